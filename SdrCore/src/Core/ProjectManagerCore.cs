/*
 * Keeps the state of the open project (its path, theme, change mark and the undo depth at the last
 * save) and runs new, open, save and undo for the window. The page is driven through gui: gui.call
 * pushes the project's parts to the page, and gui.ask fetches them back when saving or undoing.
 * Opening reads a ProjectFile and changes state only after the read succeeds. Saving collects
 * every part from the page, writes the file, and then runs the follow-up named by AfterSave, which
 * may start a new project or open another one. The change mark combines _changes with the form
 * settings' own mark, and the window title is rebuilt from it each time setChanges runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CoreWrapper.Model;
using CoreWrapper.XmlSandBox;
using SdrCore;

namespace CoreWrapper
{
	/// <summary>The project manager: the core's jobs that ProjectManagerWrapper calls.</summary>
	public unsafe partial class ProjectManagerCore
	{
		public const int FULL_VERSION = 0;
		public const string DEFAULT_THEME = "Web_Form_Builder_Default_Responsive.fbt";
		public const string NEW_FORM_TITLE = "new form";

		public readonly GuiCore gui = new GuiCore();
		public readonly UndoStack undoStack = new UndoStack();
		public readonly Preferences preferences;
		public readonly FormSettingsCore formSettings = new FormSettingsCore();
		public readonly ThemeStore themes;
		public readonly Localization strings;
		/// <summary>
		/// appStore and redTemplates are raw pointers that the constructor never sets, so they stay
		/// null until a caller assigns them.
		/// </summary>
		public AppStore* appStore;
		public REDTemplates* redTemplates;

		/// <summary>
		/// tempDir carries the process id, so two running instances never share the copied editor
		/// page.
		/// </summary>
		public readonly string appDir, dataDir, userDir, tempDir;

		// The project
		public string projectPath = "";
		public string themeName = DEFAULT_THEME;
		/// <summary>
		/// Only covers edits to the page; formSettings keeps its own mark, and isThereChanges
		/// combines the two.
		/// </summary>
		private bool _changes;
		/// <summary>
		/// The undo depth at the last save or load. undo and redo compare against it to decide
		/// whether the page is back to its saved state. revertBeforeSave sets it to -1 so that no
		/// later depth matches.
		/// </summary>
		private int _savedUndoDepth;

		/// <summary>
		/// Keys are sorted and compared without regard to case, so "Countries" and "countries" name
		/// the same list.
		/// </summary>
		public readonly SortedDictionary<string, List<string>> optionLists = new SortedDictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		public readonly List<string> timeZones = new List<string>();
		public readonly List<string> colorboxThemes = new List<string>();

		public ProjectManagerCore()
		{
			appDir = Path.GetDirectoryName(typeof(ProjectManagerCore).Assembly.Location);
			dataDir = Path.Combine(appDir, "data");
			userDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FormBuilder");
			// Directory.CreateDirectory below succeeds even when these folders already exist, so a
			// restart reuses them.
			tempDir = Path.Combine(Path.GetTempPath(), "FormBuilder-" + System.Diagnostics.Process.GetCurrentProcess().Id);
			Directory.CreateDirectory(userDir);
			Directory.CreateDirectory(tempDir);
			preferences = new Preferences(Path.Combine(userDir, "settings.xml"));
			strings = new Localization(Path.Combine(dataDir, "strings", "en.xml"));
			themes = new ThemeStore(Path.Combine(dataDir, "themes"), Path.Combine(userDir, "themes"), Path.Combine(userDir, "thumbs"));
			// Seeds the user's Resources folder from the data folder without overwriting anything
			// the user has there. The two subfolders are then made even if the data folder has
			// none.
			copyMissing(Path.Combine(dataDir, "resources"), resourceFolder());
			Directory.CreateDirectory(Path.Combine(resourceFolder(), "images"));
			Directory.CreateDirectory(Path.Combine(resourceFolder(), "theme-images"));
		}

		/// <summary>
		/// Recurses through subfolders before copying files, and always creates the target folder,
		/// even when the source is missing. A file that already exists in the target is kept as it
		/// is. For example, if Resources already holds images/a.png, only files the target lacks
		/// are copied.
		/// </summary>
		private static void copyMissing(string from, string to)
		{
			Directory.CreateDirectory(to);
			if (!Directory.Exists(from)) return;
			foreach (string d in Directory.GetDirectories(from)) copyMissing(d, Path.Combine(to, Path.GetFileName(d)));
			foreach (string f in Directory.GetFiles(from))
			{
				string t = Path.Combine(to, Path.GetFileName(f));
				if (!File.Exists(t)) File.Copy(f, t);
			}
		}

		public string resourceFolder() { return Path.Combine(userDir, "Resources"); }

		public string logDir() { return Path.Combine(userDir, "logs"); }

		/// <summary>Writes a line to the log while logging is activated.</summary>
		public void log(string message)
		{
			// With logging off nothing is written and the log folder is never created. Each line
			// starts with the local time in the sortable "s" pattern.
			if (!preferences.loggingActivated) return;
			Directory.CreateDirectory(logDir());
			File.AppendAllText(Path.Combine(logDir(), "formbuilder.log"), DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
		}

		public string localized(LocalizationStringsCodesWrapper code) { return strings.get(code); }

		public string applicationName() { return "Web Form Builder"; }

		#region project

		/// <summary>
		/// True while either the page or the form settings hold unsaved edits. Either one alone is
		/// enough to put " *" in the title.
		/// </summary>
		public bool isThereChanges() { return _changes || formSettings.isThereChanges; }

		/// <summary>
		/// An empty path means the project has never been written; this includes a project opened
		/// as a template.
		/// </summary>
		public bool isSaved() { return projectPath != ""; }

		/// <summary>Records whether the project has unsaved changes; the title marks them with "*".</summary>
		public void setChanges(bool changes)
		{
			// _changes is set before the title is built because isThereChanges reads it. The " *"
			// can still appear after setChanges(false) while formSettings reports changes of its
			// own.
			_changes = changes;
			gui.call<Callback_thereisChanges>(d => d(changes));
			gui.call<Callback_setWinTitle>(d => d(projectName(false) + (isThereChanges() ? " *" : "")));
		}

		/// <summary>The project's name: its file name, or "new form"; with extension when asked.</summary>
		public string projectName(bool withExtension)
		{
			// For projectPath C:\f\contact.fb this gives "contact", or "contact.fb" with the
			// extension. With no path it gives "new form".
			if (projectPath == "") return NEW_FORM_TITLE;
			return withExtension ? Path.GetFileName(projectPath) : Path.GetFileNameWithoutExtension(projectPath);
		}

		/// <summary>
		/// Copies the editor page to the temp folder, with the project's theme already in it, and shows it.
		/// </summary>
		private void showEditor()
		{
			string dir = Path.Combine(tempDir, "editor");
			// copyMissing leaves stale files in the temp editor folder untouched. index.html is
			// therefore rewritten from the data folder on every call, so it always carries the
			// current theme.
			copyMissing(Path.Combine(dataDir, "editor"), dir);
			ThemeFile t = ThemeFile.read(themes.path(themeName));
			string page = File.ReadAllText(Path.Combine(dataDir, "editor", "index.html"));
			// The theme CSS lands only if index.html holds exactly this empty style tag. When the
			// theme file cannot be read, the tag stays empty.
			page = page.Replace("<style id=\"theme\"></style>", "<style id=\"theme\">" + (t == null ? "" : t.css) + "</style>");
			File.WriteAllText(Path.Combine(dir, "index.html"), page);
			gui.call<Callback_setUrlToTempDir>(d => d(Path.Combine(dir, "index.html")));
		}

		public void newProject()
		{
			projectPath = "";
			themeName = DEFAULT_THEME;
			formSettings.load(withLastSDriveUser(new FormSettingsModel()));
			undoStack.clear();
			// Depth 0 with no path: undo never asks about reverting here, because isSaved is
			// false.
			_savedUndoDepth = 0;
			showEditor();
			applyTheme();
			setChanges(false);
			tellUnpaid();
			log("new project");
		}

		/// <summary>Fills in the last S-Drive user name where the settings have none, while the preference says so.</summary>
		private FormSettingsModel withLastSDriveUser(FormSettingsModel m)
		{
			// Only an empty user name is filled in, and only while the preference is on; a name
			// stored in the project always wins.
			if (m.sdriveUserName == "" && preferences.loadLastSDriveCredentials) m.sdriveUserName = preferences.lastSDriveUser;
			return m;
		}

		public void applyTheme()
		{
			ThemeFile t = ThemeFile.read(themes.path(themeName));
			// A missing or unreadable theme leaves the page's current styling in place.
			if (t == null) return;
			gui.call<Callback_applyTheme>(d => d(t.css, t.jsPlugins, t.cssPlugins));
		}

		public void openProject()
		{
			gui.call<Callback_displayOpenProject>(d => d());
		}

		public void openRecentProject(int id)
		{
			// An id outside the recent list is ignored. The stored path serves as both path and
			// file name.
			if (id >= 0 && id < preferences.recentProjects.Count)
				openProjectOK(preferences.recentProjects[id], preferences.recentProjects[id], false);
		}

		/// <summary>Opens a project file; a template opens as a new, unsaved project.</summary>
		public void openProjectOK(string path, string filename, bool asTemplate)
		{
			// Every check and the read come before any state changes. A missing or unreadable file
			// therefore leaves the current project, its undo history and its change mark
			// untouched.
			if (!File.Exists(path))
			{
				gui.call<Callback_displayNotExistsProject>(d => d());
				return;
			}
			ProjectFile p;
			try { p = ProjectFile.read(path); }
			catch (Exception)
			{
				gui.call<Callback_displayAlert>(d => d(localized(LocalizationStringsCodesWrapper.wrongProjectWrapper)));
				return;
			}
			// A template keeps no path, so the next save asks for a location and the template file
			// is never overwritten. It is also kept off the recent list below.
			projectPath = asTemplate ? "" : path;
			formSettings.load(withLastSDriveUser(p.settings));
			undoStack.clear();
			_savedUndoDepth = 0;
			gui.call<Callback_setHtml>(d => d(p.html));
			gui.call<Callback_setCounters>(d => d(p.counters));
			gui.call<Callback_setValidation>(d => d(p.validation));
			gui.call<Callback_setPaymentsRules>(d => d(p.paymentsRules));
			loadEmailTemplateFromProject();
			tellUnpaid();
			if (!asTemplate) preferences.addRecentProject(path);
			mailChimpForgetKey();
			// A project saved without a theme gets the default one.
			themeName = p.theme == "" ? DEFAULT_THEME : p.theme;
			setChanges(false);
			// Asked after the change mark is cleared: Use Default marks the project changed.
			if (p.theme != "" && !File.Exists(themes.path(p.theme)))
			{
				// The theme is cleared from the page before the user is asked, while themeName
				// keeps the missing name.
				gui.call<Callback_applyTheme>(d => d("", "", ""));
				gui.call<Callback_displayOpenThemeNotFound>(d => d(p.theme));
			}
			else
			{
				applyTheme();
				gui.call<Callback_updateThemeBrowserSelectedTheme>(d => d());
			}
			log("opened " + path);
		}

		public void saveProject(AfterSave after)
		{
			if (projectPath == "")
			{
				// With no path the save dialog is shown instead, and the follow-up is passed on
				// with it.
				gui.call<Callback_displaySaveProject>(d => d(projectName(false), (WinAfterSave)after));
				return;
			}
			saveProjectOK(projectPath, projectPath, after);
		}

		public void saveProjectAs()
		{
			gui.call<Callback_displaySaveProject>(d => d(projectName(false), WinAfterSave.THEN_NOTHING));
		}

		/// <summary>Writes the project's file, then carries out what was asked to follow the save.</summary>
		public void saveProjectOK(string path, string filename, AfterSave after)
		{
			// The page is read for every part before anything is written. If p.write throws,
			// projectPath, the saved depth and the change mark all keep their old values.
			ProjectFile p = new ProjectFile();
			p.html = gui.ask<Callback_getHtml>(d => d());
			p.counters = gui.ask<Callback_getCounters>(d => d());
			p.validation = gui.ask<Callback_getValidation>(d => d());
			p.paymentsRules = gui.ask<Callback_getPaymentsRules>(d => d());
			p.imagesApplied = gui.ask<Callback_getImagesApplied>(d => d());
			p.theme = themeName;
			p.settings = formSettings.model;
			p.write(path);
			projectPath = path;
			formSettings.saveProject();
			// Records the current undo depth as the saved state. undo asks before going below it,
			// and undo or redo that returns to it clears the change mark.
			_savedUndoDepth = undoStack.depth;
			preferences.addRecentProject(path);
			setChanges(false);
			log("saved " + path);
			// Runs last, because the follow-up may replace the whole project, for example with
			// THEN_NEW or THEN_OPEN.
			afterSave(after);
		}

		private void afterSave(AfterSave after)
		{
			switch (after)
			{
			case AfterSave.THEN_NEW:
				newProject();
				break;
			case AfterSave.THEN_OPEN:
				openProject();
				break;
			case AfterSave.THEN_OPEN_FROM_DRAG:
				string dragged = gui.ask<Callback_getPathFromDrag>(d => d());
				// An empty dragged path means nothing to open; the save is still done.
				if (dragged != "") openProjectOK(dragged, gui.ask<Callback_getFilenameFromDrag>(d => d()), false);
				break;
			case AfterSave.THEN_EXIT:
				gui.call<Callback_exit>(d => d());
				break;
			case AfterSave.THEN_SEND_TO_DOCK:
				gui.call<Callback_sendToDock>(d => d());
				break;
			case AfterSave.THEN_MANUAL_EXPORT:
			case AfterSave.THEN_MANUAL_IFRAME_EXPORT:
			case AfterSave.THEN_AUTOMATED_EXPORT:
				// All three export kinds go to export with the same AfterSave value, which tells
				// them apart.
				export(after);
				break;
			case AfterSave.THEN_SDRIVE_PUBLISH:
				sdrivePublish();
				break;
			}
		}

		public void revertToSave()
		{
			// Reloads the file from disk, dropping the undo history and every unsaved edit. Does
			// nothing for a project that was never saved.
			if (projectPath != "") openProjectOK(projectPath, projectPath, false);
		}

		/// <summary>A second launch's file, handed over through getPathFromDrag.</summary>
		public void processFileFromFileManager()
		{
			string path = gui.ask<Callback_getPathFromDrag>(d => d());
			if (path != "") openProjectOK(path, gui.ask<Callback_getFilenameFromDrag>(d => d()), false);
		}

		public void loadRecentProjects()
		{
			gui.call<Callback_cleanRecentsMenu>(d => d());
			for (int i = 0; i < preferences.recentProjects.Count; i++)
			{
				// Each callback captures its own copy of the index; capturing the loop variable
				// would hand every callback the final value if it ran later.
				int id = i;
				gui.call<Callback_projectToRecentsMenu>(d => d(preferences.recentProjects[id], id));
			}
		}

		public void loadTemplates()
		{
			string dir = Path.Combine(dataDir, "templates");
			// Plain templates are listed before payment templates. Each folder is sorted without
			// regard to case, and a missing folder is skipped.
			foreach (bool payments in new[] { false, true })
			{
				string templatesDir = payments ? Path.Combine(dir, "payments") : dir;
				if (!Directory.Exists(templatesDir)) continue;
				string[] files = Directory.GetFiles(templatesDir, "*.fb");
				Array.Sort(files, StringComparer.OrdinalIgnoreCase);
				foreach (string f in files)
				{
					gui.call<Callback_templateToTemplatesMenu>(d => d(f, "", payments));
				}
			}
		}

		#endregion

		#region undo

		public void pushUndo(string markup)
		{
			undoStack.push(markup);
			// Any pushed markup marks the project changed, even if it matches the saved page.
			setChanges(true);
		}

		/// <summary>Undoing past the last save asks first (revertUndoBeforeSave) and gives "" then.</summary>
		public string undo()
		{
			// Saved at depth 3 and still at depth 3: undo would go below the save, so the user is
			// asked and "" is returned without undoing.
			if (isSaved() && undoStack.depth == _savedUndoDepth)
			{
				gui.call<Callback_revertUndoBeforeSave>(d => d());
				return "";
			}
			string markup = undoStack.undo(gui.ask<Callback_getHtml>(d => d()));
			// Undo from depth 4 to a saved depth of 3 clears the mark; landing anywhere else sets
			// it.
			setChanges(undoStack.depth != _savedUndoDepth);
			return markup;
		}

		public string redo()
		{
			string markup = undoStack.redo(gui.ask<Callback_getHtml>(d => d()));
			// The same rule as undo: redoing back onto the saved depth clears the change mark.
			setChanges(undoStack.depth != _savedUndoDepth);
			return markup;
		}

		/// <summary>The user chose to undo past the save: the page is given the markup.</summary>
		public void revertBeforeSave()
		{
			string markup = undoStack.undo(gui.ask<Callback_getHtml>(d => d()));
			// With the saved depth at -1, the check in undo no longer stops at the old save, and
			// the mark stays set until the next save.
			_savedUndoDepth = -1;
			setChanges(true);
			// An empty result leaves the page unchanged.
			if (markup != "") gui.call<Callback_doUndo>(d => d(markup));
		}

		#endregion
	}
}
