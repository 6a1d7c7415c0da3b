using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using CoreWrapper.Model;
using SdrCore;

namespace CoreWrapper
{
	/// <summary>
	/// The exports: the save prompt and the settings check before them, and the files each writes into
	/// &lt;folder&gt;/&lt;form name&gt;&lt;exported-folder name&gt;: the form page (index.html) with its images, and for the
	/// manual exports the server-side script the form posts to with its rules and settings.
	/// </summary>
	public unsafe partial class ProjectManagerCore
	{
		public const string SCRIPT_NAME = "process.php";

		/// <summary>Asks for a save first when needed, then checks the settings, then asks for the folder.</summary>
		public void export(AfterSave kind)
		{
			bool saved = isSaved();
			if (!saved || isThereChanges())
			{
				// The message only asks whether to save: turned off, the export saves and goes on.
				if (saved && !preferences.showAlreadySavedMessage) saveProject(kind);
				else if (kind == AfterSave.THEN_MANUAL_EXPORT) gui.call<Callback_displaySaveBeforeManualExport>(d => d(saved));
				else if (kind == AfterSave.THEN_MANUAL_IFRAME_EXPORT) gui.call<Callback_displaySaveBeforeManualIFrameExport>(d => d(saved));
				else gui.call<Callback_displaySaveBeforeAutomatedExport>(d => d(saved));
				return;
			}
			int flags = settingsFlags(false);
			if (flags != 0) gui.call<Callback_displayErrorsAndWarnignAlert>(d => d(flags, (WinAfterSave)kind));
			else exportChooseDir(kind);
		}

		/// <summary>The folder an export into folder writes.</summary>
		public string exportDir(string folder)
		{
			return Path.Combine(folder, projectName(false) + localized(LocalizationStringsCodesWrapper.exportedFolderNameWrapper));
		}

		/// <summary>Writes the export of the given kind into the folder, then shows its result window.</summary>
		public void exportOK(string folder, AfterSave kind)
		{
			string name = projectName(false);
			string dir = exportDir(folder);
			Directory.CreateDirectory(dir);
			bool manual = kind != AfterSave.THEN_AUTOMATED_EXPORT;
			string action = manual ? SCRIPT_NAME : automatedActionUrl(name);
			File.WriteAllText(Path.Combine(dir, "index.html"), gui.ask<Callback_getExampleForPublish>(d => d(action, "post")));
			copyImages(Path.Combine(dir, "images"));
			if (manual) writeScript(dir);
			log("exported " + kind + " to " + dir);

			string body = gui.ask<Callback_getHtmlForPublish>(d => d(action, "post"));
			string head = gui.ask<Callback_getHeadForPublish>(d => d());
			string basePath = Path.Combine(folder, name);
			if (formSettings.model.colorboxEnabled)
			{
				string url = Path.GetFileName(dir) + "/index.html";
				string cbHead = colorboxHead(url);
				string cbBody = gui.ask<Callback_getColorboxBody>(d => d(url));
				WinExportType type = manual ? WinExportType.MANUAL_IFRAME_COLORBOX : WinExportType.AUTOMATED_EXPORT_COLORBOX;
				gui.call<Callback_displayColorboxExportWin>(d => d(cbBody, cbHead, basePath, type));
			}
			else if (kind == AfterSave.THEN_MANUAL_IFRAME_EXPORT)
			{
				string code = gui.ask<Callback_getManualIFrameCode>(d => d());
				gui.call<Callback_displayManualIFrameExportWin>(d => d(code, folder, name));
			}
			else if (manual)
			{
				gui.call<Callback_displayManualIFrameExportWin>(d => d(body, folder, name));
			}
			else
			{
				gui.call<Callback_displayAutomatedExportWin>(d => d(body, head, basePath));
			}
		}

		/// <summary>Where an automated export's form posts: the hosting service's form processing (its base URL from the setting).</summary>
		private static string automatedActionUrl(string name)
		{
			string baseUrl = (Environment.GetEnvironmentVariable("FORMBUILDER_SDRIVE_URL") ?? "").TrimEnd('/');
			return baseUrl + "/forms/" + Uri.EscapeDataString(name);
		}

		/// <summary>Copies the images the page uses into the folder (pages name them images/&lt;file name&gt;).</summary>
		private void copyImages(string imagesDir)
		{
			foreach (Match m in Regex.Matches(gui.ask<Callback_getImagesApplied>(d => d()) ?? "", "\"((?:[^\"\\\\]|\\\\.)*)\""))
			{
				string path = Regex.Unescape(m.Groups[1].Value);
				string file = Regex.Replace(path, @"^.*[\\/]", "");
				if (file == "" || !File.Exists(path)) continue;
				Directory.CreateDirectory(imagesDir);
				File.Copy(path, Path.Combine(imagesDir, file), true);
			}
		}

		/// <summary>Writes the server-side script, its rules (rules.json), its settings (settings.php) and the confirmation page.</summary>
		private void writeScript(string dir)
		{
			File.Copy(Path.Combine(dataDir, "export", SCRIPT_NAME), Path.Combine(dir, SCRIPT_NAME), true);
			string validation = orEmpty(gui.ask<Callback_getValidationForServer>(d => d()), "{\"fields\":[]}");
			string payments = paid(AddOnStore.PAYMENTS) ? orEmpty(gui.ask<Callback_getPaymentsRulesForServer>(d => d()), "[]") : "[]";
			string conditions = orEmpty(gui.ask<Callback_getConditionalRulesForServer>(d => d()), "[]");
			File.WriteAllText(Path.Combine(dir, "rules.json"),
				"{\"validation\":" + validation + ",\"payments\":" + payments + ",\"conditions\":" + conditions + "}\n");
			// A PHP file, so the web server runs it instead of handing out the passwords it holds.
			File.WriteAllText(Path.Combine(dir, "settings.php"), "<?php\nreturn json_decode(<<<'JSON'\n" + scriptSettings() + "\nJSON\n, true);\n");
			FormSettingsModel m = formSettings.model;
			string message = m.confirmPage != "" ? m.confirmPage : formSettings.defaultCustomizeValue(WinEDefaultMessages.eRedirectConfirmationMessage);
			File.WriteAllText(Path.Combine(dir, "confirmation.html"), "<!DOCTYPE html>\n<html>\n<head>\n" + gui.ask<Callback_getHeadForPublish>(d => d()) +
				"<title>" + WebUtility.HtmlEncode(projectName(false)) + "</title>\n</head>\n<body>\n<div class=\"fb-form\"><p class=\"fb-message\">" +
				WebUtility.HtmlEncode(message).Replace("\n", "<br>") + "</p></div>\n</body>\n</html>\n");
		}

		/// <summary>Whether the add-on store says the feature is paid: an export takes an add-on feature only then.</summary>
		public bool paid(string feature) { return Module1.target<AddOnStore>(appStore->handle).isPaid(feature); }

		private static string orEmpty(string json, string empty) { return string.IsNullOrEmpty(json) ? empty : json; }

		/// <summary>The form settings the script carries out, as one JSON line; default texts where none were customized.</summary>
		private string scriptSettings()
		{
			FormSettingsModel m = formSettings.model;
			Dictionary<string, object> s = new Dictionary<string, object>();
			s["formName"] = m.formName != "" ? m.formName : projectName(false);
			s["notifPresent"] = m.notifPresent;
			s["notifTo"] = m.notifTo; s["notifCc"] = m.notifCc; s["notifBcc"] = m.notifBcc; s["notifFrom"] = m.notifFrom; s["notifReplyTo"] = m.notifReplyTo;
			bool custom = m.notifCustomPresent;
			s["notifSubject"] = custom && m.notifSubject != "" ? m.notifSubject : formSettings.defaultCustomizeValue(WinEDefaultMessages.eNotificationSubject);
			s["notifBody"] = custom && m.notifBody != "" ? m.notifBody : formSettings.defaultCustomizeValue(WinEDefaultMessages.eNotificationBody);
			s["autoPresent"] = m.autoPresent;
			s["autoFrom"] = m.autoFrom; s["autoTo"] = m.autoTo;
			custom = m.autoCustomPresent;
			s["autoSubject"] = custom && m.autoSubject != "" ? m.autoSubject : formSettings.defaultCustomizeValue(WinEDefaultMessages.eAutoresponseSubject);
			s["autoBody"] = custom && m.autoBody != "" ? m.autoBody : formSettings.defaultCustomizeValue(WinEDefaultMessages.eAutoresponseBody);
			s["filePresent"] = m.filePresent;
			s["fileName"] = m.fileName;
			s["databasePresent"] = m.databasePresent && paid(AddOnStore.DATABASE);
			s["server"] = m.server; s["port"] = m.port; s["userName"] = m.userName; s["password"] = m.password; s["database"] = m.database; s["tableName"] = m.tableName;
			s["redirectType"] = m.redirectType;
			s["gotoPage"] = m.gotoPage;
			s["inLine"] = m.inLine != "" ? m.inLine : formSettings.defaultCustomizeValue(WinEDefaultMessages.eRedirectConfirmationMessage);
			s["paymentPresent"] = m.paymentPresent && paid(AddOnStore.PAYMENTS);
			s["fixedPrice"] = m.fixedPrice;
			s["currency"] = m.currency;
			StringBuilder b = new StringBuilder("{");
			foreach (KeyValuePair<string, object> p in s)
			{
				if (b.Length > 1) b.Append(',');
				b.Append(jsonString(p.Key)).Append(':');
				if (p.Value is bool) b.Append((bool)p.Value ? "true" : "false");
				else if (p.Value is int) b.Append((int)p.Value);
				else b.Append(jsonString((string)p.Value));
			}
			// The newsletter subscription (see mailChimpSubscribeConfig), null when the form subscribes nobody.
			b.Append(",\"newsletter\":").Append(orEmpty(mailChimpSubscribeConfig(), "null"));
			return b.Append('}').ToString();
		}

		private static string jsonString(string v)
		{
			StringBuilder b = new StringBuilder("\"");
			foreach (char c in v ?? "")
			{
				if (c == '"' || c == '\\') b.Append('\\').Append(c);
				else if (c < ' ') b.AppendFormat("\\u{0:x4}", (int)c);
				else b.Append(c);
			}
			return b.Append('"').ToString();
		}
	}
}
