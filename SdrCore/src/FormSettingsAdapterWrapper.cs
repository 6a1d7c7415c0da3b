/*
 * Turns a borrowed native form-settings adapter into managed calls: each method passes the pointer
 * stored by registerAdapter to a Module1 entry, and the get…Settings methods copy the native
 * struct that entry points to into fresh managed wrapper objects. All members share that one
 * pointer, so registerAdapter has to run with a live adapter before any other call. After Dispose
 * every call passes null to the core. The returned wrappers are snapshots, so a getter must be
 * called again to see later native values.
 */
using System;
using System.Runtime.InteropServices;
using SdrCore;

/// <summary>
/// Reads settings through an adapter it does not own. registerAdapter must come first, and Dispose
/// only clears the pointer without deleting it.
/// </summary>
public class FormSettingsAdapterWrapper : IDisposable
{
	/// <summary>
	/// Borrowed and never freed here. It is null from construction until registerAdapter and null
	/// again after Dispose, and no member tests it before passing it on.
	/// </summary>
	private unsafe FormSettingsAdapter *_fsa;

	public unsafe FormSettingsAdapterWrapper()
	{
		_fsa = null;
	}

	private unsafe void DestroyNative()
	{
		_fsa = null;
	}

	/// <summary>
	/// A second call replaces the pointer without releasing the first adapter, since this class
	/// never owns one.
	/// </summary>
	public unsafe void registerAdapter(FormSettingsAdapter* fsa)
	{
		_fsa = fsa;
	}

	/// <summary>
	/// Each init… method passes the adapter to one core entry per settings area and returns nothing
	/// to the caller.
	/// </summary>
	public unsafe void initEmailSettings()
	{
		Module1.initEmailSettings(_fsa);
	}

	public unsafe void initDataSettings()
	{
		Module1.initDataSettings(_fsa);
	}

	public unsafe void initRedirectSettings()
	{
		Module1.initRedirectSettings(_fsa);
	}

	public unsafe void initSDriveSettings()
	{
		Module1.initSDriveSettings(_fsa);
	}

	public unsafe void initGeneralSettings()
	{
		Module1.initGeneralSettings(_fsa);
	}

	public unsafe void initPaymentSettings() { Module1.initPaymentSettings(_fsa); }

	public unsafe void initNewsletterSettings() { Module1.initNewsletterSettings(_fsa); }

	/// <summary>
	/// The core returns managed strings here, so this wrapper makes no copy from native memory.
	/// </summary>
	public unsafe string getMailChimpApiKey() { return Module1.mailChimpApiKey(_fsa); }

	public unsafe string getMailChimpListId() { return Module1.mailChimpListId(_fsa); }

	/// <summary>
	/// Copies each native field into managed objects; new string copies the bytes, so the wrapper
	/// stays valid after the native data changes.
	/// </summary>
	public unsafe EmailSetsWrapper getEmailSettings()
	{
		// The returned pointer is read field by field right away and is not kept past this method.
		EmailSettings* settings = Module1.emailSettings(_fsa);
		EmailSetsWrapper emailSetsWrapper = new EmailSetsWrapper();
		emailSetsWrapper.isPresent = settings->isPresent;
		// The parenthesized assignment stores the new NotifMessage on the wrapper and keeps a
		// local alias, so every write through notifMessage below lands in
		// emailSetsWrapper.notification.
		NotifMessage notifMessage = (emailSetsWrapper.notification = new NotifMessage());
		notifMessage.isPresent = settings->notifPresent;
		// new string on a native character pointer reads up to the terminating zero. A null field
		// pointer yields an empty string, never null, so callers cannot tell an absent value from
		// a blank one.
		notifMessage.to = new string(settings->notifTo);
		notifMessage.cc = new string(settings->notifCc);
		notifMessage.bcc = new string(settings->notifBcc);
		notifMessage.from = new string(settings->notifFrom);
		notifMessage.replyto = new string(settings->notifReplyTo);
		// Custom is built here, so the nested writes that follow never meet a null.
		notifMessage.notifCustom = new Custom();
		notifMessage.notifCustom.isPresent = settings->notifCustomPresent;
		notifMessage.notifCustom.isFromRED = settings->notifCustomFromRED;
		notifMessage.notifCustom.subject = new string(settings->notifSubject);
		notifMessage.notifCustom.body = new string(settings->notifBody);
		notifMessage.notifCustom.key = new string(settings->notifKey);
		// Same alias pattern: autoMessage is emailSetsWrapper.auto_response. The auto message
		// copies only to and from, with no cc, bcc or reply-to.
		AutoMessage autoMessage = (emailSetsWrapper.auto_response = new AutoMessage());
		autoMessage.isPresent = settings->autoPresent;
		autoMessage.to = new string(settings->autoTo);
		autoMessage.from = new string(settings->autoFrom);
		autoMessage.autoCustom = new Custom();
		autoMessage.autoCustom.isPresent = settings->autoCustomPresent;
		autoMessage.autoCustom.isFromRED = settings->autoCustomFromRED;
		autoMessage.autoCustom.subject = new string(settings->autoSubject);
		autoMessage.autoCustom.body = new string(settings->autoBody);
		autoMessage.autoCustom.key = new string(settings->autoKey);
		return emailSetsWrapper;
	}

	public unsafe DataSetsWrapper getDataSettings()
	{
		DataSettings* settings = Module1.dataSettings(_fsa);
		DataSetsWrapper dataSetsWrapper = new DataSetsWrapper();
		dataSetsWrapper.isPresent = settings->isPresent;
		// saveFile and saveDatabase are aliases of the wrapper's textFile and bbdd fields, set by
		// the same kind of parenthesized assignment.
		SaveFile saveFile = (dataSetsWrapper.textFile = new SaveFile());
		saveFile.isPresent = settings->filePresent;
		saveFile.fileName = new string(settings->fileName);
		SaveDatabase saveDatabase = (dataSetsWrapper.bbdd = new SaveDatabase());
		saveDatabase.isPresent = settings->databasePresent;
		// port is copied as a number, while every other database field goes through new string.
		saveDatabase.port = settings->port;
		saveDatabase.server = new string(settings->server);
		saveDatabase.userName = new string(settings->userName);
		saveDatabase.password = new string(settings->password);
		saveDatabase.database = new string(settings->database);
		saveDatabase.tableName = new string(settings->tableName);
		return dataSetsWrapper;
	}

	public unsafe RedirectSetsWrapper getRedirectSettings()
	{
		RedirectSettings* settings = Module1.redirectSettings(_fsa);
		RedirectSetsWrapper redirectSetsWrapper = new RedirectSetsWrapper();
		// The type selects the target; any other value falls back to IN_LINE.
		switch (settings->type)
		{
		// The (int) casts let the enum members serve as case labels against the native int.
		// IN_LINE has no case of its own, so its value reaches it through default.
		case (int)TypeRedirect.GO_TO_PAGE:
			redirectSetsWrapper.type = TypeRedirect.GO_TO_PAGE;
			break;
		case (int)TypeRedirect.CONFIRM_PAGE:
			redirectSetsWrapper.type = TypeRedirect.CONFIRM_PAGE;
			break;
		default:
			redirectSetsWrapper.type = TypeRedirect.IN_LINE;
			break;
		}
		// All three targets are copied whatever the type.
		redirectSetsWrapper.gotoPage = new string(settings->gotoPage);
		redirectSetsWrapper.confirmPage = new string(settings->confirmPage);
		redirectSetsWrapper.inLine = new string(settings->inLine);
		return redirectSetsWrapper;
	}

	public unsafe SDriveSetsWrapper getSDriveSettings()
	{
		// No presence flag is read for this area; only the three strings are copied.
		SDriveSettings* settings = Module1.sdriveSettings(_fsa);
		SDriveSetsWrapper sDriveSetsWrapper = new SDriveSetsWrapper();
		sDriveSetsWrapper.idSlug = new string(settings->idSlug);
		sDriveSetsWrapper.userName = new string(settings->userName);
		sDriveSetsWrapper.urlSlug = new string(settings->urlSlug);
		return sDriveSetsWrapper;
	}

	public unsafe PaymentSettingsWrapper getPaymentSettings()
	{
		PaymentSettings* settings = Module1.paymentSettings(_fsa);
		PaymentSettingsWrapper paymentSettingsWrapper = new PaymentSettingsWrapper();
		paymentSettingsWrapper.isPresent = settings->isPresent;
		// fixedPrice arrives as text rather than a number, so any parsing is left to the caller.
		paymentSettingsWrapper.fixedPrice = new string(settings->fixedPrice);
		paymentSettingsWrapper.invoiceLabel = new string(settings->invoiceLabel);
		paymentSettingsWrapper.currency = new string(settings->currency);
		paymentSettingsWrapper.useCustomSymbol = settings->useCustomSymbol;
		paymentSettingsWrapper.customSymbol = new string(settings->customSymbol);
		paymentSettingsWrapper.paymentType = new string(settings->paymentType);
		paymentSettingsWrapper.confirmPayment = new string(settings->confirmPayment);
		// The gateway objects are not created here. PaymentSettingsWrapper must already hold
		// paypalWPS, authorizeNet and twoCheckout, or these writes throw.
		PayPalWPSWrapper paypalWPS = paymentSettingsWrapper.paypalWPS;
		paypalWPS.email = new string(settings->paypalEmail);
		paypalWPS.token = new string(settings->paypalToken);
		paypalWPS.enabled = settings->paypalEnabled;
		AuthorizeNetWrapper authorizeNet = paymentSettingsWrapper.authorizeNet;
		authorizeNet.apiID = new string(settings->authorizeApiID);
		authorizeNet.key = new string(settings->authorizeKey);
		authorizeNet.enabled = settings->authorizeEnabled;
		authorizeNet.test = settings->authorizeTest;
		TwoCheckoutWrapper twoCheckout = paymentSettingsWrapper.twoCheckout;
		twoCheckout.vendor = new string(settings->twoCheckoutVendor);
		twoCheckout.key = new string(settings->twoCheckoutKey);
		twoCheckout.enabled = settings->twoCheckoutEnabled;
		twoCheckout.test = settings->twoCheckoutTest;
		return paymentSettingsWrapper;
	}

	public unsafe GeneralSettingsWrapper getGeneralSettings()
	{
		GeneralSettings* settings = Module1.generalSettings(_fsa);
		GeneralSettingsWrapper generalSettingsWrapper = new GeneralSettingsWrapper();
		generalSettingsWrapper.formName = new string(settings->formName);
		generalSettingsWrapper.timeZone = new string(settings->timeZone);
		generalSettingsWrapper.colorboxEnabled = settings->colorboxEnabled;
		generalSettingsWrapper.colorboxName = new string(settings->colorboxName);
		generalSettingsWrapper.colorboxAutoEnabled = settings->colorboxAutoEnabled;
		// This is a copy taken now. getColorboxAutoTime instead asks the core on each call.
		generalSettingsWrapper.colorboxAutoTime = settings->colorboxAutoTime;
		return generalSettingsWrapper;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereChanges()
	{
		return Module1.isThereChanges(_fsa);
	}

	public unsafe void saveProject()
	{
		// Saves through the adapter. Unlike ProjectManagerWrapper.saveProject, it takes no
		// after-save choice.
		Module1.saveProject(_fsa);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool useColorBox()
	{
		return Module1.useColorbox(_fsa);
	}

	public unsafe int getColorboxAutoTime()
	{
		return Module1.colorboxAutoTime(_fsa);
	}

	/// <summary>
	/// The new name comes first and the previous one second, in the same order the core receives
	/// them.
	/// </summary>
	public unsafe void updateNameInSettings(string name, string previousName)
	{
		Module1.updateNameInSettings(_fsa, name, previousName);
	}

	public unsafe string getDefaultCustomizeValue(WinEDefaultMessages message)
	{
		return Module1.defaultCustomizeValue(_fsa, message);
	}

	public unsafe void setMailChimpFields(string listID, string subscribeName, string unsubscribeName, System.Collections.Generic.List<string> vControlMapping, bool doubleOptin)
	{
		Module1.setMailChimpFields(_fsa, listID, subscribeName, unsubscribeName, vControlMapping, doubleOptin);
	}

	/// <summary>
	/// With managed false nothing changes. Disposing twice is harmless, because clearing an already
	/// null pointer has no further effect.
	/// </summary>
	protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool managed)
	{
		if (managed)
		{
			_fsa = null;
		}
	}

	public void Dispose()
	{
		Dispose(managed: true);
		GC.SuppressFinalize(this);
	}
}
