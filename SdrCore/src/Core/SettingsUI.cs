/*
 * Carries the settings window's edits into the project and gives the window the email templates it
 * offers. SettingsUI finds the callbacks the window registered by delegate type name, and turns a
 * missing callback into an empty value. FormSettingsCore's init methods pull each field through
 * SettingsUI and compare it with the model, and report a change at most once per group.
 * EmailTemplateFile and EmailTemplates read the .fbe files in a folder kept for each message under
 * the user directory; ProjectManagerCore hands that folder to the external designer and reloads it
 * once the designer exits. Module1's entries turn native pointers into these objects and forward
 * the calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using CoreWrapper.Model;
using SdrCore;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FormBuilder.Tests")]

namespace CoreWrapper
{
	// The settings window's callbacks as the core calls them (SettingsUIServices registers them with
	// SettingsUIWrapper): the edited value of a FormSettingsModel field, by the field's name.
	[return: MarshalAs(UnmanagedType.LPWStr)] public delegate string Callback_getSettingText([In][MarshalAs(UnmanagedType.LPWStr)]string name);
	public delegate bool Callback_getSettingFlag([In][MarshalAs(UnmanagedType.LPWStr)]string name);
	public delegate int Callback_getSettingNumber([In][MarshalAs(UnmanagedType.LPWStr)]string name);

	/// <summary>The core's side of the settings window: calls the callbacks SettingsUIWrapper stored.</summary>
	public static class SettingsUI
	{
		static T get<T>() where T : class
		{
			// The key is the delegate type's name without its "Callback_" prefix, so
			// Callback_getSettingText is looked up as "getSettingText".
			return SettingsUIWrapper.Instance.services.get<T>(typeof(T).Name.Substring("Callback_".Length));
		}

		public static string text(string name)
		{
			Callback_getSettingText d = get<Callback_getSettingText>();
			// With no registered callback, or one that returns null, the result is "", so a string
			// field filled through take never becomes null.
			return d == null ? "" : (d(name) ?? "");
		}

		public static bool flag(string name)
		{
			Callback_getSettingFlag d = get<Callback_getSettingFlag>();
			// With no callback the flag reads as false; with no number callback the number below
			// reads as 0.
			return d != null && d(name);
		}

		public static int number(string name)
		{
			Callback_getSettingNumber d = get<Callback_getSettingNumber>();
			return d == null ? 0 : d(name);
		}
	}

	/// <summary>An email template file (.fbe): a subject and a body in plain XML.</summary>
	public class EmailTemplateFile
	{
		/// <summary>
		/// Both stay "" when the file lacks the element, so a read template never holds null texts.
		/// </summary>
		public string subject = "", body = "";

		/// <summary>The template at path, or null when it is not one.</summary>
		public static EmailTemplateFile read(string path)
		{
			// Any failure, whether a missing file or bad XML, lands in the catch and gives null,
			// the same answer as a root element other than email.
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(path);
				if (doc.DocumentElement.Name != "email") return null;
				EmailTemplateFile t = new EmailTemplateFile();
				// These are relative XPath names, so only the root's direct children count, and
				// the first of each name is used.
				XmlNode s = doc.DocumentElement.SelectSingleNode("subject"), b = doc.DocumentElement.SelectSingleNode("body");
				if (s != null) t.subject = s.InnerText;
				if (b != null) t.body = b.InnerText;
				return t;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	/// <summary>
	/// The email designer's templates for the notification and the autoresponder: the .fbe files the
	/// designer writes in the folder the core gives it, one folder for each message.
	/// </summary>
	public class EmailTemplates
	{
		private readonly ProjectManagerCore _core;

		public EmailTemplates(ProjectManagerCore core)
		{
			_core = core;
		}

		public string folder(bool isNotification)
		{
			// For example, with isNotification true the result is
			// userDir\email-templates\notification.
			return Path.Combine(_core.userDir, "email-templates", isNotification ? "notification" : "autoresponder");
		}

		public void loadREDTemplates(bool isNotification)
		{
			// The window's list is cleared first, even when the folder is missing, so templates
			// deleted since the last load drop out.
			_core.gui.call<Callback_clearREDTemplates>(d => d(isNotification));
			string dir = folder(isNotification);
			if (!Directory.Exists(dir)) return;
			string[] files = Directory.GetFiles(dir, "*.fbe");
			// The case-insensitive sort lists a.fbe, B.fbe and c.fbe in that order, whatever order
			// the file system returns them in.
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			foreach (string f in files)
			{
				EmailTemplateFile t = EmailTemplateFile.read(f);
				// Files that fail to read as email templates are skipped without a message.
				if (t == null) continue;
				// The file name without .fbe is the key that the model later keeps as notifKey or
				// autoKey.
				string key = Path.GetFileNameWithoutExtension(f);
				_core.gui.call<Callback_redTemplateToSettings>(d => d(key, f, t.subject, isNotification));
			}
		}
	}

}

namespace CoreWrapper.Model
{
	/// <summary>The edited values of the settings window, taken in by the init…Settings.</summary>
	public partial class FormSettingsCore
	{
		/// <summary>
		/// Set by any take that changed a field and cleared by endTake, so it covers the group of
		/// one init call.
		/// </summary>
		private bool _edited;

		/// <summary>
		/// Each overload reads one value by name and writes the field only when it differs, so an
		/// unchanged value leaves _edited as it was.
		/// </summary>
		void take(ref string field, string name) { string v = SettingsUI.text(name); if (v != field) { field = v; _edited = true; } }
		void take(ref bool field, string name) { bool v = SettingsUI.flag(name); if (v != field) { field = v; _edited = true; } }
		void take(ref int field, string name) { int v = SettingsUI.number(name); if (v != field) { field = v; _edited = true; } }

		/// <summary>A change marks the project changed and tells the window.</summary>
		void endTake()
		{
			// Without an edit the project is neither marked changed nor reported, so opening a tab
			// and leaving it untouched records nothing.
			if (!_edited) return;
			_edited = false;
			changed();
			new GuiCore().call<Callback_thereisChanges>(d => d(true));
		}

		public void initGeneralSettings()
		{
			take(ref model.formName, "formName");
			take(ref model.timeZone, "timeZone");
			take(ref model.colorboxEnabled, "colorboxEnabled");
			take(ref model.colorboxName, "colorboxName");
			take(ref model.colorboxAutoEnabled, "colorboxAutoEnabled");
			take(ref model.colorboxAutoTime, "colorboxAutoTime");
			// endTake comes after every take, so all the changes above add up to a single report.
			endTake();
		}

		public void initEmailSettings()
		{
			take(ref model.notifPresent, "notifPresent");
			take(ref model.notifTo, "notifTo");
			take(ref model.notifCc, "notifCc");
			take(ref model.notifBcc, "notifBcc");
			take(ref model.notifFrom, "notifFrom");
			take(ref model.notifReplyTo, "notifReplyTo");
			take(ref model.notifCustomPresent, "notifCustomPresent");
			takeMessage(ref model.notifKey, ref model.notifCustomFromRED, ref model.notifSubject, ref model.notifBody, "notif");
			take(ref model.autoPresent, "autoPresent");
			take(ref model.autoFrom, "autoFrom");
			take(ref model.autoTo, "autoTo");
			take(ref model.autoCustomPresent, "autoCustomPresent");
			takeMessage(ref model.autoKey, ref model.autoCustomFromRED, ref model.autoSubject, ref model.autoBody, "auto");
			// This field is derived rather than read: it is true when either message is on. For
			// example, notifPresent false with autoPresent true gives true.
			model.emailPresent = model.notifPresent || model.autoPresent;
			endTake();
		}

		/// <summary>
		/// A message's template (its key and origin) and the subject and body the window shows: a chosen
		/// template's text is put in the window's boxes as it is chosen, so what is seen is what is kept.
		/// </summary>
		void takeMessage(ref string key, ref bool fromRED, ref string subject, ref string body, string prefix)
		{
			// The names join the prefix and a suffix, so the prefix "notif" reads notifKey,
			// notifCustomFromRED, notifSubject and notifBody.
			take(ref key, prefix + "Key");
			take(ref fromRED, prefix + "CustomFromRED");
			take(ref subject, prefix + "Subject");
			take(ref body, prefix + "Body");
		}

		public void initDataSettings()
		{
			take(ref model.filePresent, "filePresent");
			take(ref model.fileName, "fileName");
			take(ref model.databasePresent, "databasePresent");
			take(ref model.server, "server");
			take(ref model.port, "port");
			take(ref model.userName, "userName");
			take(ref model.password, "password");
			take(ref model.database, "database");
			take(ref model.tableName, "tableName");
			// This is derived like emailPresent: data is present when the file or the database
			// output is on.
			model.dataPresent = model.filePresent || model.databasePresent;
			endTake();
		}

		public void initRedirectSettings()
		{
			take(ref model.redirectType, "redirectType");
			take(ref model.gotoPage, "gotoPage");
			take(ref model.confirmPage, "confirmPage");
			take(ref model.inLine, "inLine");
			endTake();
		}

		public void initSDriveSettings()
		{
			take(ref model.sdriveUserName, "sdriveUserName");
			take(ref model.idSlug, "idSlug");
			take(ref model.urlSlug, "urlSlug");
			endTake();
		}

		public void initPaymentSettings()
		{
			take(ref model.paymentPresent, "paymentPresent");
			take(ref model.fixedPrice, "fixedPrice");
			take(ref model.invoiceLabel, "invoiceLabel");
			take(ref model.currency, "currency");
			take(ref model.useCustomSymbol, "useCustomSymbol");
			take(ref model.customSymbol, "customSymbol");
			take(ref model.confirmPayment, "confirmPayment");
			take(ref model.paymentType, "paymentType");
			take(ref model.paypalEnabled, "paypalEnabled");
			take(ref model.paypalEmail, "paypalEmail");
			take(ref model.paypalToken, "paypalToken");
			take(ref model.authorizeEnabled, "authorizeEnabled");
			take(ref model.authorizeApiID, "authorizeApiID");
			take(ref model.authorizeKey, "authorizeKey");
			take(ref model.authorizeTest, "authorizeTest");
			take(ref model.twoCheckoutEnabled, "twoCheckoutEnabled");
			take(ref model.twoCheckoutVendor, "twoCheckoutVendor");
			take(ref model.twoCheckoutKey, "twoCheckoutKey");
			take(ref model.twoCheckoutTest, "twoCheckoutTest");
			endTake();
		}

		public void initNewsletterSettings()
		{
			take(ref model.mailchimpApiKey, "mailchimpApiKey");
			take(ref model.mailchimpListId, "mailchimpListId");
			endTake();
		}
	}

}

namespace CoreWrapper
{
	public unsafe partial class ProjectManagerCore
	{
		/// <summary>
		/// One native block serves every paymentGatewayData call, and each call overwrites its
		/// texts, so a pointer returned earlier shows the texts of the id asked for last.
		/// </summary>
		private PaymentGatewayData* _gateway = NativeText.alloc<PaymentGatewayData>();

		/// <summary>A payment gateway's texts: 0 PayPal Website Payments Standard, 1 Authorize.Net, 2 2Checkout.</summary>
		public PaymentGatewayData* paymentGatewayData(int id)
		{
			PaymentGatewayData* g = _gateway;
			string[] t;
			// Each array holds the title, three labels, the sign-up link and the help text, in
			// that order; an unknown id gets six empty texts.
			switch (id)
			{
			case 0:
				t = new[] { "PayPal Website Payments Standard", "PayPal email:", "Identity token:", "",
					"https://www.paypal.com/signup", "The payment goes to the PayPal account of this email; the identity token confirms it back to the form." };
				break;
			case 1:
				t = new[] { "Authorize.Net", "API login ID:", "Transaction key:", "Test mode",
					"https://www.authorize.net/sign-up/", "The API login ID and the transaction key are in the merchant interface's Account > Settings > API Credentials." };
				break;
			case 2:
				t = new[] { "2Checkout", "Vendor account number:", "Secret word:", "Demo mode",
					"https://www.2checkout.com/signup", "The account number and the secret word are in the account's Site Management page." };
				break;
			default:
				t = new[] { "", "", "", "", "", "" };
				break;
			}
			NativeText.set(ref g->title, t[0]);
			NativeText.set(ref g->label1, t[1]);
			NativeText.set(ref g->label2, t[2]);
			NativeText.set(ref g->label3, t[3]);
			NativeText.set(ref g->linkCreate, t[4]);
			NativeText.set(ref g->help, t[5]);
			// Only gateways 1 and 2 get a test-mode box, and their third label names it; gateway
			// 0's third label is empty.
			g->hasTest = id == 1 || id == 2;
			return g;
		}

		/// <summary>Tells the page which paid features are off, as a project opens.</summary>
		public void tellUnpaid()
		{
			// Each unpaid add-on sends its own callback; a paid one sends nothing, so the page
			// keeps that feature.
			AddOnStore store = Module1.target<AddOnStore>(appStore->handle);
			if (!store.isPaid(AddOnStore.DATABASE)) gui.call<Callback_disabledDatabase>(d => d());
			if (!store.isPaid(AddOnStore.ATTACH_TO_MAIL)) gui.call<Callback_disabledMailNotif>(d => d());
		}

		/// <summary>A template file (.fbe) chosen for the notification or the autoresponder.</summary>
		public void importEmailOK(string path, bool isNotification)
		{
			// The file is only checked here. The window gets the name without extension as the
			// key, along with the path, and false marks the template as not coming from the
			// designer.
			if (EmailTemplateFile.read(path) == null)
			{
				gui.call<Callback_displayAlert>(d => d(localized(LocalizationStringsCodesWrapper.errorNotFindTemplateWrapper)));
				return;
			}
			gui.call<Callback_setEmailTemplate>(d => d(Path.GetFileNameWithoutExtension(path), path, false, isNotification));
		}

		/// <summary>
		/// Opens the email designer with the folder it keeps the message's templates in and the form's
		/// fields; when it ends, its templates are offered again.
		/// </summary>
		public void openInRedOK(string pathToExe, string elements, bool isNotification)
		{
			EmailTemplates templates = Module1.target<EmailTemplates>(redTemplates->handle);
			string dir = templates.folder(isNotification);
			// The folder is created so that the designer can write into it on first use.
			Directory.CreateDirectory(dir);
			// Both arguments are wrapped in quotes; quotes inside elements are removed so that its
			// text stays a single argument.
			ProcessStartInfo info = new ProcessStartInfo(pathToExe, "\"" + dir + "\" \"" + elements.Replace("\"", "") + "\"");
			info.UseShellExecute = false;
			Process p = Process.Start(info);
			// A background thread waits for the designer to exit and then reloads that message's
			// templates on itself, not on the caller's thread; being a background thread, it does
			// not keep the process alive.
			new Thread(() => { p.WaitForExit(); templates.loadREDTemplates(isNotification); }) { IsBackground = true }.Start();
		}

		/// <summary>Shows the templates the project's messages use in the settings window.</summary>
		public void loadEmailTemplateFromProject()
		{
			FormSettingsModel m = formSettings.model;
			// Only messages with a key are sent. The path is "" because the model keeps the key
			// and its origin, not the file.
			if (m.notifKey != "") gui.call<Callback_setEmailTemplate>(d => d(m.notifKey, "", m.notifCustomFromRED, true));
			if (m.autoKey != "") gui.call<Callback_setEmailTemplate>(d => d(m.autoKey, "", m.autoCustomFromRED, false));
		}
	}
}

public static unsafe partial class Module1
{
	public static void initPaymentSettings(FormSettingsAdapter* f) { fsa(f).initPaymentSettings(); }
	public static void initNewsletterSettings(FormSettingsAdapter* f) { fsa(f).initNewsletterSettings(); }
	public static string mailChimpApiKey(FormSettingsAdapter* f) { return fsa(f).model.mailchimpApiKey; }
	public static string mailChimpListId(FormSettingsAdapter* f) { return fsa(f).model.mailchimpListId; }
	/// <summary>
	/// Both lists are new copies, so a caller that changes them leaves the core's lists as they
	/// are.
	/// </summary>
	public static List<string> timeZones(ProjectManager* p) { return new List<string>(pm(p).timeZones); }
	public static List<string> colorboxThemes(ProjectManager* p) { return new List<string>(pm(p).colorboxThemes); }
	public static void importEmailOK(ProjectManager* p, string path, bool isNotification) { pm(p).importEmailOK(path, isNotification); }
	public static void openInRedOK(ProjectManager* p, string pathToExe, string elements, bool isNotification) { pm(p).openInRedOK(pathToExe, elements, isNotification); }
}
