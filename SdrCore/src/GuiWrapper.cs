/// <summary>
/// Singleton. Static fields initialize in order, so _services exists before Instance.
/// </summary>
public class GuiWrapper
{
	/// <summary>
	/// One store for the whole process. Each setter writes the window's pointer under a fixed key,
	/// and the core reads it back through services with get&lt;T&gt;. get&lt;T&gt; returns null
	/// when the key was never set or holds zero.
	/// </summary>
	private static readonly CBGuiServices _services = new CBGuiServices();

	/// <summary>
	/// Built once during type initialization. The private constructor below leaves this as the only
	/// instance.
	/// </summary>
	public static readonly GuiWrapper Instance = new GuiWrapper();

	/// <summary>
	/// Private, so outside code reaches the store only through Instance.
	/// </summary>
	private GuiWrapper()
	{
	}

	/// <summary>
	/// internal, so code outside this assembly can store pointers through the setters but cannot
	/// read them back through this property.
	/// </summary>
	internal CBGuiServices services
	{
		get { return _services; }
	}

	/// <summary>
	/// The key is the setter's name minus its leading set: setsetUrlToTempDir stores under
	/// setUrlToTempDir. Calling a setter again replaces the earlier pointer, and passing null
	/// stores zero, which get then treats as absent.
	/// </summary>
	public unsafe void setsetUrlToTempDir(void* f)
	{
		// Only the raw address is kept, and an IntPtr does not keep the window's delegate
		// reachable. The window must therefore hold that delegate alive for as long as the core
		// may call it.
		_services.set("setUrlToTempDir", f);
	}

	public unsafe void setdisplayOpenProject(void* f)
	{
		_services.set("displayOpenProject", f);
	}

	public unsafe void setsetWinTitle(void* f)
	{
		_services.set("setWinTitle", f);
	}

	public unsafe void setdisplaySaveProject(void* f)
	{
		_services.set("displaySaveProject", f);
	}

	public unsafe void setapplyTheme(void* f)
	{
		_services.set("applyTheme", f);
	}

	public unsafe void setdisplayOpenTheme(void* f)
	{
		_services.set("displayOpenTheme", f);
	}

	public unsafe void setdisplayOpenThemeNotFound(void* f)
	{
		_services.set("displayOpenThemeNotFound", f);
	}

	/// <summary>
	/// Getter and setter callbacks such as getHtml and setHtml are separate keys. Each needs its
	/// own setter call before the core can use it.
	/// </summary>
	public unsafe void setgetHtml(void* f)
	{
		_services.set("getHtml", f);
	}

	public unsafe void setsetHtml(void* f)
	{
		_services.set("setHtml", f);
	}

	public unsafe void setgetCounters(void* f)
	{
		_services.set("getCounters", f);
	}

	public unsafe void setsetCounters(void* f)
	{
		_services.set("setCounters", f);
	}

	public unsafe void setgetHtmlForPreview(void* f)
	{
		_services.set("getHtmlForPreview", f);
	}

	public unsafe void setgetHtmlForPublish(void* f)
	{
		_services.set("getHtmlForPublish", f);
	}

	public unsafe void setgetHeadForPublish(void* f)
	{
		_services.set("getHeadForPublish", f);
	}

	public unsafe void setgetExampleForPublish(void* f)
	{
		_services.set("getExampleForPublish", f);
	}

	public unsafe void setgetEmbeddedCode(void* f)
	{
		_services.set("getEmbeddedCode", f);
	}

	public unsafe void setgetManualIFrameCode(void* f)
	{
		_services.set("getManualIFrameCode", f);
	}

	public unsafe void setdisplayDirForExport(void* f)
	{
		_services.set("displayDirForExport", f);
	}

	public unsafe void setgetValidation(void* f)
	{
		_services.set("getValidation", f);
	}

	public unsafe void setgetImagesApplied(void* f)
	{
		_services.set("getImagesApplied", f);
	}

	public unsafe void setgetFieldsType(void* f)
	{
		_services.set("getFieldsType", f);
	}

	public unsafe void setgetSubscribeElements(void* f)
	{
		_services.set("getSubscribeElements", f);
	}

	public unsafe void setgetColorboxHeader(void* f)
	{
		_services.set("getColorboxHeader", f);
	}

	public unsafe void setgetColorboxBody(void* f)
	{
		_services.set("getColorboxBody", f);
	}

	public unsafe void setcreateMailchimpFields(void* f)
	{
		_services.set("createMailchimpFields", f);
	}

	public unsafe void setsetValidation(void* f)
	{
		_services.set("setValidation", f);
	}

	public unsafe void setsetPaymentsRules(void* f)
	{
		_services.set("setPaymentsRules", f);
	}

	/// <summary>
	/// The client and server validation callbacks are stored apart, and the core picks one by key,
	/// so setting one leaves the other returning null.
	/// </summary>
	public unsafe void setgetValidationForClient(void* f)
	{
		_services.set("getValidationForClient", f);
	}

	public unsafe void setgetValidationForServer(void* f)
	{
		_services.set("getValidationForServer", f);
	}

	public unsafe void setgetPaymentsRules(void* f)
	{
		_services.set("getPaymentsRules", f);
	}

	public unsafe void setgetPaymentsRulesForServer(void* f)
	{
		_services.set("getPaymentsRulesForServer", f);
	}

	public unsafe void setgetConditionalRulesForServer(void* f)
	{
		_services.set("getConditionalRulesForServer", f);
	}

	public unsafe void setprojectToRecentsMenu(void* f)
	{
		_services.set("projectToRecentsMenu", f);
	}

	public unsafe void setcleanRecentsMenu(void* f)
	{
		_services.set("cleanRecentsMenu", f);
	}

	public unsafe void setdisplayColorboxExportWin(void* f)
	{
		_services.set("displayColorboxExportWin", f);
	}

	public unsafe void setdisplayManualIFrameExportWin(void* f)
	{
		_services.set("displayManualIFrameExportWin", f);
	}

	public unsafe void setdisplayAutomatedExportWin(void* f)
	{
		_services.set("displayAutomatedExportWin", f);
	}

	public unsafe void setdisplaySDrivePublishWin(void* f)
	{
		_services.set("displaySDrivePublishWin", f);
	}

	public unsafe void setdisplaySaveBeforeManualExport(void* f)
	{
		_services.set("displaySaveBeforeManualExport", f);
	}

	public unsafe void setdisplaySaveBeforeManualIFrameExport(void* f)
	{
		_services.set("displaySaveBeforeManualIFrameExport", f);
	}

	public unsafe void setdisplaySaveBeforeAutomatedExport(void* f)
	{
		_services.set("displaySaveBeforeAutomatedExport", f);
	}

	public unsafe void setdisplaySaveBeforeSDrivePublish(void* f)
	{
		_services.set("displaySaveBeforeSDrivePublish", f);
	}

	public unsafe void setdisplayResponsiveAlert(void* f)
	{
		_services.set("displayResponsiveAlert", f);
	}

	public unsafe void setdisplayNewsLetterMessage(void* f)
	{
		_services.set("displayNewsLetterMessage", f);
	}

	public unsafe void setgetIdProject(void* f)
	{
		_services.set("getIdProject", f);
	}

	public unsafe void setdisplayAlertPreview(void* f)
	{
		_services.set("displayAlertPreview", f);
	}

	public unsafe void setexit(void* f)
	{
		_services.set("exit", f);
	}

	public unsafe void setsendToDock(void* f)
	{
		_services.set("sendToDock", f);
	}

	public unsafe void setdisplayNotExistsProject(void* f)
	{
		_services.set("displayNotExistsProject", f);
	}

	public unsafe void setgetPathFromDrag(void* f)
	{
		_services.set("getPathFromDrag", f);
	}

	public unsafe void setgetFilenameFromDrag(void* f)
	{
		_services.set("getFilenameFromDrag", f);
	}

	public unsafe void setdisplayAlert(void* f)
	{
		_services.set("displayAlert", f);
	}

	public unsafe void setrevertUndoBeforeSave(void* f)
	{
		_services.set("revertUndoBeforeSave", f);
	}

	public unsafe void setdoUndo(void* f)
	{
		_services.set("doUndo", f);
	}

	public unsafe void setdisabledDatabase(void* f)
	{
		_services.set("disabledDatabase", f);
	}

	public unsafe void setdisabledMailNotif(void* f)
	{
		_services.set("disabledMailNotif", f);
	}

	public unsafe void setrefreshEditor(void* f)
	{
		_services.set("refreshEditor", f);
	}

	/// <summary>
	/// The key must match the core's lookup letter for letter. The dictionary uses the default
	/// ordinal comparer for strings, so any difference in spelling or case makes get return null.
	/// </summary>
	public unsafe void setdisplayErrorsAndWarnignAlert(void* f)
	{
		_services.set("displayErrorsAndWarnignAlert", f);
	}

	public unsafe void setthereisChanges(void* f)
	{
		_services.set("thereisChanges", f);
	}

	public unsafe void setapplyAccountResult(void* f)
	{
		_services.set("applyAccountResult", f);
	}

	public unsafe void setgetBuildVersion(void* f)
	{
		_services.set("getBuildVersion", f);
	}

	/// <summary>
	/// startTransfer, finishedProgress and setMessageProgress are independent entries. Nothing here
	/// ties them together or enforces the order in which the core calls them.
	/// </summary>
	public unsafe void setstartTransfer(void* f)
	{
		_services.set("startTransfer", f);
	}

	public unsafe void setfinishedProgress(void* f)
	{
		_services.set("finishedProgress", f);
	}

	public unsafe void setsetMessageProgress(void* f)
	{
		_services.set("setMessageProgress", f);
	}

	/// <summary>
	/// Each set takes the store's lock, so pointers can be stored from any thread while the core
	/// reads others.
	/// </summary>
	public unsafe void setsetNotification(void* f)
	{
		_services.set("setNotification", f);
	}

	public unsafe void setupdateThemeBrowserSelectedTheme(void* f)
	{
		_services.set("updateThemeBrowserSelectedTheme", f);
	}

	public unsafe void setconfirmReplaceForm(void* f)
	{
		_services.set("confirmReplaceForm", f);
	}

	/// <summary>
	/// Like every key, this text is used exactly as written, and a reader asking under a different
	/// spelling gets null.
	/// </summary>
	public unsafe void setdiplayMaximunFormsForSlugReached(void* f)
	{
		_services.set("diplayMaximunFormsForSlugReached", f);
	}

	public unsafe void settemplateToTemplatesMenu(void* f)
	{
		_services.set("templateToTemplatesMenu", f);
	}

	public unsafe void setclearREDTemplates(void* f)
	{
		_services.set("clearREDTemplates", f);
	}

	public unsafe void setredTemplateToSettings(void* f)
	{
		_services.set("redTemplateToSettings", f);
	}

	public unsafe void setdisplayImportEmail(void* f)
	{
		_services.set("displayImportEmail", f);
	}

	/// <summary>
	/// A new callback needs only another setter with its key. The store accepts any name, and
	/// get&lt;T&gt; fixes the delegate type only when the core reads the pointer.
	/// </summary>
	public unsafe void setsetEmailTemplate(void* f)
	{
		_services.set("setEmailTemplate", f);
	}
}
