/*
 * Declares five enums of integer codes with no behaviour of their own. One is a long list of keys
 * for user-facing text. The others list export modes, steps to run after a save, default message
 * kinds and redirect kinds. Every type starts at 0, so default(T) for each one is its first
 * member. All but TypeRedirect number their members by position alone.
 */
namespace SdrCore
{
	/// <summary>
	/// Only the first member has an explicit value, and the rest count up by one in order. Blank
	/// lines do not affect numbering. That gives generalTabHelpWrapper 0,
	/// emailNotificationToMissingWrapper 3 and wrongProjectWrapper 161, for 162 members. Inserting,
	/// removing or reordering a member shifts the number of every member after it.
	/// </summary>
	public enum LocalizationStringsCodesWrapper
	{
		generalTabHelpWrapper = 0,
		emailNotificationHelpWrapper,
		emailAutoresponseHelpWrapper,

		emailNotificationToMissingWrapper,
		emailNotificationCCMissingWrapper,
		emailNotificationBCCMissingWrapper,
		emailNotificationFromMissingWrapper,
		emailNotificationNotSetWrapper,

		emailAutoresponseFromMissingWrapper,
		emailAutoresponseNotSetWrapper,
		emailNotProperlyFormattedWrapper,
		emailCheckEmailTitleWrapper,
		emailCustomizeNotificationTitleWrapper,
		emailCustomizeAutoresponseTitleWrapper,

		/// <summary>
		/// The payment group starts at 14, after the three help codes, five notification codes and
		/// six autoresponse codes above it.
		/// </summary>
		paymentCustomizeInvoiceTitleWrapper,
		paymentCheckPaymentTitleWrapper,
		paymentTabHelpWrapper,
		paymentEmailInvoiceMissingWrapper,
		paymentNoGatewayEnabledWrapper,
		paymentMessageFormatTitleWrapper,
		paymentMessageFormatFooterWrapper,
		paymentThirdPartyWrapper,
		paymentSecureSdriveWrapper,
		paymentEmailInvoiceWrapper,

		/// <summary>
		/// From here to the end no blank lines divide the members. This first one is 24, and each
		/// following line adds one.
		/// </summary>
		popupExportGeneralWrapper,
		popupPublishGeneralWrapper,
		dataSaveCSVWrapper,
		dataSaveFileCSVWrapper,
		appStoreReachLimitGeneralWrapper,
		appStoreReachLimitDescWrapper,
		appStoreDisabledFeatureWrapper,
		appStorePaidLinkWrapper,
		saveBeforeExportingWrapper,
		saveBeforePublishingWrapper,
		saveFormNeedsToBeSavedWrapper,
		saveCurrentProjectWrapper,
		saveChangesMayBeLostWrapper,
		saveInvalidCharactersWrapper,
		saveExceedMaxCharsOSXWrapper,
		saveExceedMaxCharsWinWrapper,
		saveFormChangedWrapper,
		undoPastSaveWrapper,
		undoDoYouWantWrapper,
		revertToSavedWrapper,
		revertAreYouSureWrapper,
		themeNotFoundWrapper,
		themeCancelOrApplyWrapper,
		themeChooseFolderWrapper,
		themeLoadingWrapper,
		themeBrowserTitleWrapper,
		exportChangesLostWrapper,
		exportOverwriteWrapper,
		exportSelectFolderWrapper,
		formDoesNotExistWrapper,
		formAlreadyExistWrapper,
		formReplaceWrapper,
		formNotAvailableWrapper,
		formNotPickedAddressWrapper,
		formClaimAddressWrapper,
		formPublishLoggedWrapper,
		formNotAvailableTitleWrapper,
		splashVersionWrapper,
		splashBuildWrapper,

		mailchimpAlwaysWrapper,
		mailchimpNeverWrapper,
		mailchimpIdenticalWrapper,
		mailchimpCreateSelectedWrapper,
		mailchimpCreateAllWrapper,
		mailchimpSelectListWrapper,
		mailchimpMailingListWrapper,
		mailchimpWarningTitleWrapper,
		preferencesReopenWrapper,
		preferencesErrorLiteWrapper,
		preferencesErrorFullWrapper,
		preferencesErrorNotificationWrapper,
		preferencesErrorAutoresponseWrapper,
		preferencesErrorMySQLIncompleteWrapper,
		preferencesErrorDataNotNeededWrapper,
		preferencesErrorDataTextFileWrapper,
		preferencesErrorDataMySQLWrapper,
		preferencesErrorDataNoPresentWrapper,
		preferencesErrorHoldOnWrapper,
		sdriveWrongAccountInfoWrapper,
		sdriveWrongRecordWrapper,
		sdriveTakeMeWrapper,
		sdriveCheckInternetWrapper,
		sdriveCouldNotConnectWrapper,
		sdriveWrongAccountTitleWrapper,
		sdriveCouldNotConnectTitleWrapper,
		warningTitleWrapper,
		helpTitleWrapper,
		aboutTitleWrapper,
		showToolbarTitleWrapper,
		hideToolbarTitleWrapper,
		informationTitleWrapper,
		alertTitleWrapper,
		imageFilesTitleWrapper,
		errorTitleWrapper,
		themeTitleWrapper,
		emailTitleWrapper,
		autoresponseTitleWrapper,
		dataTitleWrapper,
		redirectTitleWrapper,
		publishTitleWrapper,
		newsletteTitleWrapper,
		newsletterLoggedTitleWrapper,
		paymentTitleWrapper,
		generalTitleWrapper,
		thanksDefaultTextWrapper,
		browserSelectTooltipWrapper,
		browserDefaultTooltipWrapper,
		errorOpenFolderWrapper,
		errorMailchimpUpdateWrapper,
		errorMailchimpCreateWrapper,
		errorThemeLoadImagesWrapper,
		errorOpenRecentWrapper,
		errorNotFindTemplateWrapper,
		errorScriptAlertWrapper,
		errorUpdatingEmailWrapper,
		errorUpdatingDataWrapper,
		errorUpdatingRedirectWrapper,
		errorUpdatingPaymentWrapper,
		errorUpdatingSdriveWrapper,
		errorUpdatingNewsletterWrapper,
		errorUpdatingGeneralWrapper,
		connectingButtonWrapper,
		refreshingButtonWrapper,
		goButtonWrapper,
		refreshButtonWrapper,
		saveButtonWrapper,
		saveAsButtonWrapper,
		saveDotsButtonWrapper,
		dontSaveButtonWrapper,
		undoButtonWrapper,
		undoDontButtonWrapper,
		revertButtonWrapper,
		chooseButtonWrapper,
		exportFilesButtonWrapper,
		yesButtonWrapper,
		noButtonWrapper,
		helpButtonWrapper,
		closeButtonWrapper,
		cancelButtonWrapper,
		okButtonWrapper,
		exportedFolderNameWrapper,
		noThemesFoundForTypeWrapper,
		themesCorruptedWrapper,
		confirmExportWrapper,
		templateTitleWrapper,
		wrongThemeWrapper,
		themeImportFailedWrapper,
		mailchimpContinueWithoutWrapper,
		mailchimpLearnMoreWrapper,
		mailchimpMappingFailedWrapper,
		mailchimpCreationUndeterminedWrapper,
		sdriveSendingWrapper,
		sdrivePublishedWrapper,
		mailchimpRequiredUnmatchedWrapper,
		errorsWarningsExportWrapper,
		errorsWarningsPublishWrapper,
		wrongProjectWrapper,
	}

	/// <summary>
	/// Each mode is followed by a _COLORBOX variant. The plain forms therefore get even values (0,
	/// 2, 4) and the variants get the next odd value; SDRIVE_PUBLISH is 4 and
	/// SDRIVE_PUBLISH_COLORBOX is 5.
	/// </summary>
	public enum WinExportType
	{
		MANUAL_IFRAME = 0,
		MANUAL_IFRAME_COLORBOX,
		AUTOMATED_EXPORT,
		AUTOMATED_EXPORT_COLORBOX,
		SDRIVE_PUBLISH,
		SDRIVE_PUBLISH_COLORBOX,
	}

	/// <summary>
	/// Values run from THEN_NOTHING at 0 to THEN_MANUAL_IFRAME_EXPORT at 10. An unset field of this
	/// type reads as THEN_NOTHING.
	/// </summary>
	public enum WinAfterSave
	{
		THEN_NOTHING = 0,
		THEN_NEW,
		THEN_OPEN,
		THEN_OPEN_RECENT,
		THEN_OPEN_FROM_DRAG,
		THEN_EXIT,
		THEN_SEND_TO_DOCK,
		THEN_MANUAL_EXPORT,
		THEN_SDRIVE_PUBLISH,
		THEN_AUTOMATED_EXPORT,
		THEN_MANUAL_IFRAME_EXPORT,
	}

	/// <summary>
	/// Values run from eNotificationSubject at 0 to eRedirectCustomlHTML at 7, in declaration
	/// order. The notification and autoresponse subject and body pairs take 0 to 3.
	/// </summary>
	public enum WinEDefaultMessages
	{
		eNotificationSubject = 0,
		eNotificationBody,
		eAutoresponseSubject,
		eAutoresponseBody,
		ePaymentBody,
		eRedirectConfirmationMessage,
		eRedirectCustomlURL,
		eRedirectCustomlHTML,
	}

	/// <summary>
	/// Unlike the enums above, every member has an explicit value. Reordering these lines therefore
	/// leaves their numbers unchanged, and GO_TO_PAGE stays the default.
	/// </summary>
	public enum TypeRedirect
	{
		GO_TO_PAGE = 0,
		CONFIRM_PAGE = 1,
		IN_LINE = 2
	}
}
