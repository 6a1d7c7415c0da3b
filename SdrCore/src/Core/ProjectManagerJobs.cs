using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using CoreWrapper.Model;
using SdrCore;

namespace CoreWrapper
{
	public unsafe partial class ProjectManagerCore
	{
		#region themes

		public void openTheme()
		{
			gui.call<Callback_displayOpenTheme>(d => d());
		}

		/// <summary>Applies the theme file at path to the project.</summary>
		public void openThemeOK(string path)
		{
			ThemeFile t = ThemeFile.read(path);
			if (t == null)
			{
				gui.call<Callback_displayAlert>(d => d(localized(LocalizationStringsCodesWrapper.wrongThemeWrapper)));
				return;
			}
			if (!File.Exists(themes.path(Path.GetFileName(path)))) themes.import(path);
			themeName = Path.GetFileName(path);
			gui.call<Callback_applyTheme>(d => d(t.css, t.jsPlugins, t.cssPlugins));
			gui.call<Callback_updateThemeBrowserSelectedTheme>(d => d());
			// As after undoing past the save, no undo depth is the saved one until the next save.
			_savedUndoDepth = -1;
			setChanges(true);
			if (t.type == "responsive" && preferences.showResponsiveTheme)
				gui.call<Callback_displayResponsiveAlert>(d => d());
		}

		#endregion

		#region lists

		/// <summary>Rereads the option lists: one file a list in the resource folder's option-lists.</summary>
		public void initOptionsListMap()
		{
			optionLists.Clear();
			string dir = Path.Combine(resourceFolder(), "option-lists");
			if (!Directory.Exists(dir)) return;
			foreach (string f in Directory.GetFiles(dir, "*.txt"))
			{
				List<string> values = new List<string>();
				foreach (string line in File.ReadAllLines(f)) if (line.Trim() != "") values.Add(line.Trim());
				optionLists[Path.GetFileNameWithoutExtension(f)] = values;
			}
		}

		public string optionListsTitles()
		{
			return string.Join("\n", optionLists.Keys);
		}

		public string valuesForListName(string name)
		{
			List<string> values;
			return optionLists.TryGetValue(name, out values) ? string.Join("\n", values) : "";
		}

		public void initTimeZonesMap()
		{
			timeZones.Clear();
			foreach (TimeZoneInfo z in TimeZoneInfo.GetSystemTimeZones()) timeZones.Add(z.Id);
		}

		/// <summary>The page's colorbox head for a form's address, styled by the chosen colorbox theme.</summary>
		public string colorboxHead(string url)
		{
			string head = gui.ask<Callback_getColorboxHeader>(d => d(url));
			string css = Path.Combine(dataDir, "colorbox", formSettings.model.colorboxName, "colorbox.css");
			if (formSettings.model.colorboxName != "" && File.Exists(css)) head += "\n<style>" + File.ReadAllText(css) + "</style>";
			return head;
		}

		public void initColorboxThemes()
		{
			colorboxThemes.Clear();
			string dir = Path.Combine(dataDir, "colorbox");
			if (Directory.Exists(dir))
				foreach (string d in Directory.GetDirectories(dir)) colorboxThemes.Add(Path.GetFileName(d));
			colorboxThemes.Sort(StringComparer.OrdinalIgnoreCase);
		}

		#endregion

		#region export and publish

		// The error and warning flags of the settings check (FbConstants' values).
		public const int ERROR_NO_SLUG_SELECTED = 1 << 0;
		public const int ERROR_NOTIFICACION_INCOMPLETE = 1 << 1;
		public const int ERROR_AUTORESPONSE_INCOMPLETE = 1 << 2;
		public const int ERROR_MYSQL_INCOMPLETE = 1 << 3;
		public const int WARNING_MYSQL_SELECTED = 1 << 4;
		public const int WARNING_SAVE_TO_FILE_SELECTED = 1 << 5;
		public const int WARNING_NO_SETTINGS_PRESENT = 1 << 6;

		/// <summary>What the form settings miss or leave doubtful for an export or a publish.</summary>
		public int settingsFlags(bool publish)
		{
			FormSettingsModel m = formSettings.model;
			bool database = m.databasePresent && paid(AddOnStore.DATABASE);
			int flags = 0;
			if (publish && m.idSlug == "") flags |= ERROR_NO_SLUG_SELECTED;
			if (m.notifPresent && (!isEmailList(m.notifTo) || !isEmailList(m.notifFrom))) flags |= ERROR_NOTIFICACION_INCOMPLETE;
			if (m.autoPresent && (!isEmailList(m.autoFrom) || m.autoTo == "")) flags |= ERROR_AUTORESPONSE_INCOMPLETE;
			if (database && (m.server == "" || m.userName == "" || m.database == "" || m.tableName == ""))
				flags |= ERROR_MYSQL_INCOMPLETE;
			if (!publish && database) flags |= WARNING_MYSQL_SELECTED;
			if (!publish && m.filePresent) flags |= WARNING_SAVE_TO_FILE_SELECTED;
			if (!m.notifPresent && !m.autoPresent && !m.filePresent && !database) flags |= WARNING_NO_SETTINGS_PRESENT;
			return flags;
		}

		/// <summary>Whether text is an email address, or several separated by commas or semicolons.</summary>
		public static bool isEmailList(string text)
		{
			foreach (string a in text.Split(',', ';'))
				if (!Regex.IsMatch(a.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$")) return false;
			return true;
		}

		public void exportChooseDir(AfterSave kind)
		{
			gui.call<Callback_displayDirForExport>(d => d((WinAfterSave)kind));
		}


		#endregion

		#region page helpers

		/// <summary>Wraps each comma-separated name in brackets: "a,b" gives "[a],[b]".</summary>
		public string stringByBrackes(string sections)
		{
			if (string.IsNullOrEmpty(sections)) return "";
			string[] parts = sections.Split(',');
			for (int i = 0; i < parts.Length; i++) parts[i] = "[" + parts[i].Trim() + "]";
			return string.Join(",", parts);
		}

		/// <summary>
		/// Writes each character as an HTML character reference, so that an address in a published
		/// page shows and works as usual but is not plain text to address harvesters.
		/// </summary>
		public string obfuscateString(string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in value ?? "") sb.Append("&#").Append((int)c).Append(';');
			return sb.ToString();
		}

		/// <summary>
		/// Checks a conditional rule of the page, {"name","if","op","value"}: "" when it is good, else
		/// what is wrong with it.
		/// </summary>
		public string validateConditionalRule(string rule)
		{
			Dictionary<string, string> r = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(rule ?? "", "\"(\\w+)\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\""))
				r[m.Groups[1].Value] = Regex.Unescape(m.Groups[2].Value);
			string name, field, op, value;
			r.TryGetValue("name", out name);
			r.TryGetValue("if", out field);
			r.TryGetValue("op", out op);
			r.TryGetValue("value", out value);
			if (string.IsNullOrEmpty(field)) return "The condition needs the name of the field it depends on.";
			if (field == name) return "A field can't depend on itself.";
			if (op != "==" && op != "!=") return "The condition compares with = or !=.";
			if (string.IsNullOrEmpty(value)) return "The condition needs the value to compare with.";
			return "";
		}

		/// <summary>True when a project name holds a character a file name can't hold.</summary>
		public bool hasNoValidChars(string name)
		{
			return name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0;
		}

		#endregion
	}
}

namespace CoreWrapper
{
	public unsafe partial class ProjectManagerCore
	{
		/// <summary>Asks first while the preview alert is on.</summary>
		public void preview(string pathToExe)
		{
			if (preferences.showAlertPreview) gui.call<Callback_displayAlertPreview>(d => d(pathToExe));
			else previewOK(pathToExe);
		}

		/// <summary>Writes the page's preview into the temp folder and opens it in the browser.</summary>
		public void previewOK(string pathToExe)
		{
			string dir = Path.Combine(tempDir, "preview");
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, "index.html");
			File.WriteAllText(file, gui.ask<Callback_getHtmlForPreview>(d => d()));
			copyImagesApplied(dir);
			log("preview " + file);
			if (pathToExe == "") openInDefaultProgram(file);
			else Process.Start(pathToExe, "\"" + file + "\"");
		}

		/// <summary>Opens a file or an address with the system's default program for it.</summary>
		public static void openInDefaultProgram(string target)
		{
			try
			{
				Process.Start(target);
			}
			catch (System.ComponentModel.Win32Exception)
			{
				// Mono's shell execute opens only programs on Linux; xdg-open is the system's opener there.
				Process.Start("xdg-open", "\"" + target + "\"");
			}
		}

		/// <summary>Copies the images the page applied (a JSON list of paths) into dir\images.</summary>
		public void copyImagesApplied(string dir)
		{
			string list = gui.ask<Callback_getImagesApplied>(d => d());
			foreach (Match m in Regex.Matches(list, "\"((?:[^\"\\\\]|\\\\.)*)\""))
			{
				string path = Regex.Unescape(m.Groups[1].Value);
				if (!File.Exists(path)) continue;
				Directory.CreateDirectory(Path.Combine(dir, "images"));
				File.Copy(path, Path.Combine(dir, "images", Path.GetFileName(path)), true);
			}
		}

		/// <summary>Copies a background image the user chose into the temp folder; the page uses the copy.</summary>
		public string copyImageToTempDir(string path)
		{
			string dir = Path.Combine(tempDir, "images");
			Directory.CreateDirectory(dir);
			string copy = Path.Combine(dir, Path.GetFileName(path));
			File.Copy(path, copy, true);
			return copy;
		}
	}
}
