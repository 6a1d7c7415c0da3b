/*
 * Builds and tears down the native project manager behind the wrapper, and passes the window's and
 * the page's calls to it. The constructor allocates four native blocks, has Module1 build the
 * manager over them and registers the two settings adapters. DestroyNative undoes this in reverse
 * order and nulls _pm, and Release calls it. Every other member forwards to a Module1 function
 * with _pm, so each is usable only between construction and Release.
 */
using System.Collections.Generic;
using SdrCore;

/// <summary>
/// The half of ProjectManagerWrapper that creates and frees the core, and the members the window
/// and the page call beside the first half's.
/// </summary>
public partial class ProjectManagerWrapper
{
	public unsafe ProjectManagerWrapper()
	{
		// Each block is sized by sizeof of its struct; createProjectManager receives all four and
		// has to run before either adapter is requested.
		_pm = (ProjectManager*)Module1.@new((uint)sizeof(ProjectManager));
		_fileSystem = (FBWinFileSystem*)Module1.@new((uint)sizeof(FBWinFileSystem));
		_gui = (Gui*)Module1.@new((uint)sizeof(Gui));
		_sets = (SettingsUI*)Module1.@new((uint)sizeof(SettingsUI));
		Module1.createProjectManager(_pm, _fileSystem, _gui, _sets);
		_saw = new SettingsAdapterWrapper();
		// The adapters come from the manager that was just built, so they can be registered only
		// after createProjectManager.
		_saw.registerAdapter(Module1.settingsAdapter(_pm));
		_fsaw = new FormSettingsAdapterWrapper();
		// The form settings adapter is also kept in _fsa, because DestroyNative has to free it
		// explicitly.
		_fsaw.registerAdapter(_fsa = Module1.formSettingsAdapter(_pm));
	}

	private unsafe FormSettingsAdapter* _fsa;

	private unsafe void DestroyNative()
	{
		// Since _pm is set to null at the end, a second Release does nothing.
		if (_pm == null) return;
		// The adapter wrappers are disposed and the form settings adapter freed before the manager
		// is destroyed, since both came from it; the four blocks are deleted last, after
		// destroyProjectManager has used them.
		_saw.Dispose();
		_fsaw.Dispose();
		Module1.freeFormSettingsAdapter(_fsa);
		Module1.destroyProjectManager(_pm, _fileSystem, _gui, _sets);
		Module1.delete(_pm);
		Module1.delete(_fileSystem);
		Module1.delete(_gui);
		Module1.delete(_sets);
		_pm = null;
	}

	public void Release()
	{
		DestroyNative();
	}

	public unsafe string GetThemeName() { return Module1.themeName(_pm); }

	public unsafe string applicationName() { return Module1.applicationName(_pm); }

	public unsafe string getApplicationLanguage() { return Module1.applicationLanguage(_pm); }

	public unsafe string getLocalizedString(LocalizationStringsCodesWrapper code) { return Module1.localizedString(_pm, code); }

	public unsafe string getResourceFolder() { return Module1.resourceFolder(_pm); }

	/// <summary>
	/// Both image folders sit under the resource folder: for example, resources\images here and
	/// resources\theme-images below.
	/// </summary>
	public string getImagesResourceFolder() { return System.IO.Path.Combine(getResourceFolder(), "images"); }

	public string getImagesForThemeFolder() { return System.IO.Path.Combine(getResourceFolder(), "theme-images"); }

	public unsafe string getLogDir() { return Module1.logDir(_pm); }

	public unsafe string getThumbThemesPath() { return Module1.thumbThemesPath(_pm); }

	public unsafe string getOpenThemePath(string theme) { return Module1.openThemePath(_pm, theme); }

	public unsafe string getThemeType(string theme) { return Module1.themeType(_pm, theme); }

	public unsafe string getThemeDisplayName(string theme) { return Module1.themeDisplayName(_pm, theme); }

	public unsafe bool themesFoundForType(string type) { return Module1.themesFoundForType(_pm, type); }

	public unsafe bool importTheme(string path) { return Module1.importTheme(_pm, path); }

	public unsafe void openThemeOK(string path) { Module1.openThemeOK(_pm, path); }

	public unsafe string getOptionListsTitles() { return Module1.optionListsTitles(_pm); }

	public unsafe string getValuesForListName(string name) { return Module1.valuesForListName(_pm, name); }

	public unsafe bool hasNoValidChars(string name) { return Module1.hasNoValidChars(_pm, name); }

	public unsafe string stringByBrackes(string sections) { return Module1.stringByBrackes(_pm, sections); }

	public unsafe void openProjectOK(string path, string filename, bool asTemplate) { Module1.openProjectOK(_pm, path, filename, asTemplate); }

	/// <summary>
	/// WinAfterSave is cast to AfterSave by value, so the two enums have to keep matching numbers.
	/// </summary>
	public unsafe void saveProjectOK(string path, string filename, WinAfterSave after) { Module1.saveProjectOK(_pm, path, filename, (AfterSave)after); }

	public unsafe string projectName(bool withExtension) { return Module1.projectName(_pm, withExtension); }

	public unsafe void pushUndo(string markup) { Module1.pushUndo(_pm, markup); }

	public unsafe string undo() { return Module1.undo(_pm); }

	public unsafe string redo() { return Module1.redo(_pm); }

	public unsafe void preview(string pathToExe) { Module1.preview(_pm, pathToExe); }

	public unsafe void previewOK(string pathToExe) { Module1.previewOK(_pm, pathToExe); }

	public unsafe string copyImageToTempDir(string path) { return Module1.copyImageToTempDir(_pm, path); }

	public unsafe string obfuscateString(string value) { return Module1.obfuscateString(_pm, value); }

	public unsafe string validateConditionalRule(string rule) { return Module1.validateConditionalRule(_pm, rule); }

	/// <summary>
	/// The three exports differ only in the AfterSave value, which tells exportOK which export to
	/// run.
	/// </summary>
	public unsafe void manualExportOK(string folder) { Module1.exportOK(_pm, folder, AfterSave.THEN_MANUAL_EXPORT); }

	public unsafe void manualIFrameExportOK(string folder) { Module1.exportOK(_pm, folder, AfterSave.THEN_MANUAL_IFRAME_EXPORT); }

	public unsafe void automatedExportOK(string folder) { Module1.exportOK(_pm, folder, AfterSave.THEN_AUTOMATED_EXPORT); }

	/// <summary>
	/// This passes true for the notification; the next method passes false for the autoresponder,
	/// and both reach importEmailOK.
	/// </summary>
	public unsafe void importEmailNotificationOK(string path) { Module1.importEmailOK(_pm, path, true); }

	public unsafe void importEmailAutoResponseOK(string path) { Module1.importEmailOK(_pm, path, false); }

	public unsafe void openInRedOK(string pathToExe, string elements, bool isNotification) { Module1.openInRedOK(_pm, pathToExe, elements, isNotification); }

	/// <summary>The time zones of initTimeZonesMap and the colorbox themes of initColoBoxThemes.</summary>
	public unsafe List<string> getTimeZones() { return Module1.timeZones(_pm); }

	/// <summary>
	/// A new list comes back on each call, so changing it does not reach the core.
	/// </summary>
	public unsafe List<string> getColorboxThemes() { return Module1.colorboxThemes(_pm); }

	/// <summary>Fills info with the list's fields, each with the form's elements it can take and its match.</summary>
	public unsafe void MailChimpMatchFields(string listID, ref MailChimpListWrapper info) { Module1.mailChimpMatchFields(_pm, listID, info); }

	/// <summary>False, after the Mailchimp alert, when a required field of the list is left unmatched.</summary>
	public unsafe bool MailChimpCheckMatchFields(string listID, List<string> vControlMapping) { return Module1.mailChimpCheckMatchFields(_pm, listID, vControlMapping); }

	/// <summary>Creates form elements for the given tags; one created name (or "") a list field.</summary>
	public unsafe List<string> MailChimpGenerateFormFields(string listID, List<string> vFields) { return Module1.mailChimpGenerateFormFields(_pm, listID, vFields); }

	/// <summary>Forgets the key the lists were last asked with; the project's key serves again.</summary>
	public unsafe void forgetMailChimpKey() { Module1.mailChimpForgetKey(_pm); }

	/// <summary>The settings window's S-Drive login; the answer comes through applyAccountResult.</summary>
	public unsafe void checkSDriveAccount(string userName, string password) { Module1.checkSDriveAccount(_pm, userName, password); }

	/// <summary>The Mailchimp lists of an API key, each as "id\tname".</summary>
	public unsafe List<string> getMailChimpLists(string apiKey) { return Module1.mailChimpLists(_pm, apiKey); }
}
