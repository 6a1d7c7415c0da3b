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
			int flags = 0;
			if (publish && m.idSlug == "") flags |= ERROR_NO_SLUG_SELECTED;
			if (m.notifPresent && (m.notifTo == "" || m.notifFrom == "")) flags |= ERROR_NOTIFICACION_INCOMPLETE;
			if (m.autoPresent && (m.autoFrom == "" || m.autoTo == "")) flags |= ERROR_AUTORESPONSE_INCOMPLETE;
			if (m.databasePresent && (m.server == "" || m.userName == "" || m.database == "" || m.tableName == ""))
				flags |= ERROR_MYSQL_INCOMPLETE;
			if (!publish && m.databasePresent) flags |= WARNING_MYSQL_SELECTED;
			if (!publish && m.filePresent) flags |= WARNING_SAVE_TO_FILE_SELECTED;
			if (!m.notifPresent && !m.autoPresent && !m.filePresent && !m.databasePresent) flags |= WARNING_NO_SETTINGS_PRESENT;
			return flags;
		}

		public void export(AfterSave kind) { }

		public void exportChooseDir(AfterSave kind)
		{
			gui.call<Callback_displayDirForExport>(d => d((WinAfterSave)kind));
		}

		public void sdrivePublish() { }

		public void checkSDriveAccount(string userName, string password) { }

		public void sdrivePublishOK() { }

		public void cancelSDriveTransfer(bool rollback) { }

		public void retrySDriveTransfer() { }

		public void replaceSDriveForm() { }

		private PaymentGatewayData* _gateway = NativeText.alloc<PaymentGatewayData>();

		public PaymentGatewayData* paymentGatewayData(int id)
		{
			return _gateway;
		}

		public void loadEmailTemplateFromProject() { }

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

		/// <summary>True when a project name holds a character a file name can't hold.</summary>
		public bool hasNoValidChars(string name)
		{
			return name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0;
		}

		#endregion
	}

	/// <summary>The email designer's templates for the notification and the autoresponder.</summary>
	public class EmailTemplates
	{
		public void loadREDTemplates(bool isNotification) { }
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
			if (pathToExe == "") Process.Start(file);
			else Process.Start(pathToExe, "\"" + file + "\"");
		}
	}
}
