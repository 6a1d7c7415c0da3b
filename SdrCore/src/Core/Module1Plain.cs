/*
 * Builds and tears down the core behind the wrapper's native structs, and forwards the rest of the
 * wrapper's calls to it. createProjectManager makes one ProjectManagerCore and gives each wrapper
 * struct a handle to a part of it. It also makes two zeroed native blocks, one for the add-on
 * store and one for the RED templates, which destroyProjectManager frees again. The adapter
 * functions allocate a fresh block and handle on every call, and the caller owns both.
 */
using System;
using System.Collections.Generic;
using CoreWrapper;
using CoreWrapper.Model;
using SdrCore;

/// <summary>The core's functions that the missing half of ProjectManagerWrapper calls.</summary>
public static unsafe partial class Module1
{
	/// <summary>
	/// Same lookup as pm; it returns null once p's handle is freed.
	/// </summary>
	static ProjectManagerCore core(ProjectManager* p) { return target<ProjectManagerCore>(p->handle); }

	/// <summary>Creates the core behind the wrapper's native pointers.</summary>
	public static void createProjectManager(ProjectManager* p, FBWinFileSystem* fs, Gui* gui, SettingsUI* sets)
	{
		ProjectManagerCore c = new ProjectManagerCore();
		p->handle = handleOf(c);
		fs->handle = handleOf(c.themes);
		gui->handle = handleOf(c.gui);
		sets->handle = handleOf(c.formSettings);
		// @new zero-fills the block, so its handle stays zero until the next line sets it.
		c.appStore = (AppStore*)@new((uint)sizeof(AppStore));
		c.appStore->handle = handleOf(new AddOnStore());
		c.redTemplates = (REDTemplates*)@new((uint)sizeof(REDTemplates));
		// EmailTemplates is given the core itself.
		c.redTemplates->handle = handleOf(new EmailTemplates(c));
	}

	/// <summary>
	/// Reads the core before any handle is freed, since the core is reached through p-&gt;handle.
	/// Each block's handle is freed before the block is deleted, because free writes zero into the
	/// handle field that lives inside that block.
	/// </summary>
	public static void destroyProjectManager(ProjectManager* p, FBWinFileSystem* fs, Gui* gui, SettingsUI* sets)
	{
		ProjectManagerCore c = core(p);
		free(ref c.appStore->handle);
		delete(c.appStore);
		free(ref c.redTemplates->handle);
		delete(c.redTemplates);
		free(ref fs->handle);
		free(ref gui->handle);
		free(ref sets->handle);
		free(ref p->handle);
	}

	/// <summary>
	/// Each call makes a new block and a new handle to the one shared preferences object;
	/// destroySettingsAdapter frees the handle.
	/// </summary>
	public static SettingsAdapter* settingsAdapter(ProjectManager* p)
	{
		SettingsAdapter* s = (SettingsAdapter*)@new((uint)sizeof(SettingsAdapter));
		s->handle = handleOf(core(p).preferences);
		return s;
	}

	/// <summary>
	/// A further handle to the same formSettings that sets-&gt;handle points at.
	/// freeFormSettingsAdapter releases both the handle and the block, the handle first since it is
	/// stored in the block.
	/// </summary>
	public static FormSettingsAdapter* formSettingsAdapter(ProjectManager* p)
	{
		FormSettingsAdapter* s = (FormSettingsAdapter*)@new((uint)sizeof(FormSettingsAdapter));
		s->handle = handleOf(core(p).formSettings);
		return s;
	}

	public static void freeFormSettingsAdapter(FormSettingsAdapter* s) { free(ref s->handle); delete(s); }

	public static string themeName(ProjectManager* p) { return core(p).themeName; }
	public static string applicationName(ProjectManager* p) { return core(p).applicationName(); }
	/// <summary>
	/// Always "en"; p is not read.
	/// </summary>
	public static string applicationLanguage(ProjectManager* p) { return "en"; }
	public static string localizedString(ProjectManager* p, LocalizationStringsCodesWrapper code) { return core(p).localized(code); }
	public static string resourceFolder(ProjectManager* p) { return core(p).resourceFolder(); }
	public static string logDir(ProjectManager* p) { return core(p).logDir(); }
	public static string thumbThemesPath(ProjectManager* p) { return core(p).themes.thumbsPath; }
	public static string openThemePath(ProjectManager* p, string theme) { return core(p).themes.path(theme); }
	public static string themeType(ProjectManager* p, string theme) { return core(p).themes.type(theme); }
	public static string themeDisplayName(ProjectManager* p, string theme) { return core(p).themes.displayName(theme); }
	public static bool themesFoundForType(ProjectManager* p, string type) { return core(p).themes.foundForType(type); }
	public static bool importTheme(ProjectManager* p, string path) { return core(p).themes.import(path); }
	public static void openThemeOK(ProjectManager* p, string path) { core(p).openThemeOK(path); }
	public static string optionListsTitles(ProjectManager* p) { return core(p).optionListsTitles(); }
	public static string valuesForListName(ProjectManager* p, string name) { return core(p).valuesForListName(name); }
	public static bool hasNoValidChars(ProjectManager* p, string name) { return core(p).hasNoValidChars(name); }
	public static string stringByBrackes(ProjectManager* p, string s) { return core(p).stringByBrackes(s); }
	public static void openProjectOK(ProjectManager* p, string path, string filename, bool asTemplate) { core(p).openProjectOK(path, filename, asTemplate); }
	public static void saveProjectOK(ProjectManager* p, string path, string filename, AfterSave after) { core(p).saveProjectOK(path, filename, after); }
	public static string projectName(ProjectManager* p, bool withExtension) { return core(p).projectName(withExtension); }
	/// <summary>
	/// The undo entries are markup strings; pushUndo takes one, and undo and redo each return one.
	/// </summary>
	public static void pushUndo(ProjectManager* p, string markup) { core(p).pushUndo(markup); }
	public static string undo(ProjectManager* p) { return core(p).undo(); }
	public static string redo(ProjectManager* p) { return core(p).redo(); }
	public static void preview(ProjectManager* p, string pathToExe) { core(p).preview(pathToExe); }
	public static void previewOK(ProjectManager* p, string pathToExe) { core(p).previewOK(pathToExe); }
	public static string copyImageToTempDir(ProjectManager* p, string path) { return core(p).copyImageToTempDir(path); }
	public static string obfuscateString(ProjectManager* p, string value) { return core(p).obfuscateString(value); }
	public static string validateConditionalRule(ProjectManager* p, string rule) { return core(p).validateConditionalRule(rule); }
	public static void checkSDriveAccount(ProjectManager* p, string userName, string password) { core(p).checkSDriveAccount(userName, password); }
	public static List<string> mailChimpLists(ProjectManager* p, string apiKey) { return core(p).mailChimpLists(apiKey); }
	public static void exportOK(ProjectManager* p, string folder, AfterSave kind) { core(p).exportOK(folder, kind); }
	public static void mailChimpMatchFields(ProjectManager* p, string listID, MailChimpListWrapper info) { core(p).mailChimpMatchFields(listID, info); }
	public static bool mailChimpCheckMatchFields(ProjectManager* p, string listID, List<string> mapping) { return core(p).mailChimpCheckMatchFields(listID, mapping); }
	public static void mailChimpForgetKey(ProjectManager* p) { core(p).mailChimpForgetKey(); }
	public static List<string> mailChimpGenerateFormFields(ProjectManager* p, string listID, List<string> tags) { return core(p).mailChimpGenerateFormFields(listID, tags); }
}

public static unsafe partial class Module1
{
	static FormSettingsCore settings(FormSettingsAdapter* f) { return target<FormSettingsCore>(f->handle); }

	public static void updateNameInSettings(FormSettingsAdapter* f, string name, string previousName) { settings(f).updateNameInSettings(name, previousName); }
	public static string defaultCustomizeValue(FormSettingsAdapter* f, WinEDefaultMessages message) { return settings(f).defaultCustomizeValue(message); }
	/// <summary>
	/// Reads the model once and edits it in place. The mapping is copied, so later changes to the
	/// caller's list don't reach the settings. changed() then marks the project modified; nothing
	/// is written to disk here.
	/// </summary>
	public static void setMailChimpFields(FormSettingsAdapter* f, string listID, string subscribeName, string unsubscribeName, List<string> mapping, bool doubleOptin)
	{
		FormSettingsModel m = settings(f).model;
		m.mailchimpListId = listID;
		m.mailchimpSubscribe = subscribeName;
		m.mailchimpUnsubscribe = unsubscribeName;
		m.mailchimpFields = new List<string>(mapping);
		m.mailchimpDoubleOptin = doubleOptin;
		settings(f).changed();
	}
}
