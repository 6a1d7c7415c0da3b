/*
 * Holds the application's preferences and a project's form settings as managed objects.
 * Preferences loads itself from its settings file on construction and writes the whole file back
 * after every change it makes. FormSettingsCore keeps the live FormSettingsModel, a copy taken at
 * the last project save and a changed flag. Whenever the wrapper asks for one of six natively
 * allocated settings blocks, it copies the model into that block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using CoreWrapper.XmlSandBox;

namespace CoreWrapper.Model
{
	/// <summary>
	/// The settings adapter: the preferences and the recent projects, kept in one settings file and
	/// written whenever one changes.
	/// </summary>
	public class Preferences
	{
		/// <summary>
		/// Upper bound for recentProjects; addRecentProject trims anything past it.
		/// </summary>
		public const int MAX_RECENT_PROJECTS = 10;

		public bool showAlertPreview = true;
		public bool showAlreadySavedMessage = true;
		public bool loggingActivated;
		public bool showResponsiveTheme = true;
		public bool loadLastSDriveCredentials = true;
		/// <summary>
		/// setLoadLastSDriveCredentials blanks both of these when remembering is turned off.
		/// </summary>
		public string lastSDriveUser = "", lastSDrivePassword = "";
		/// <summary>The recent projects' paths, the newest first; a project's id is its place here.</summary>
		public List<string> recentProjects = new List<string>();

		/// <summary>
		/// Path given to the constructor; the same file is read once and then rewritten by every
		/// save.
		/// </summary>
		private readonly string _file;

		/// <summary>
		/// Field initializers run before this body, so the defaults above are already in place when
		/// SettingsFile.read fills the object.
		/// </summary>
		public Preferences(string file)
		{
			_file = file;
			SettingsFile.read(this, file);
		}

		public void save()
		{
			SettingsFile.write(this, _file);
		}

		/// <summary>
		/// Moves or adds path to the front. Any earlier entry equal to it, ignoring case, is
		/// removed first, so reopening a project never duplicates it. Example: with 10 entries and
		/// a new path, the insert makes 11 and RemoveRange(10, 1) drops the oldest. Re-adding the
		/// third entry leaves 10 entries with that path first.
		/// </summary>
		public void addRecentProject(string path)
		{
			recentProjects.RemoveAll(r => string.Equals(r, path, StringComparison.OrdinalIgnoreCase));
			recentProjects.Insert(0, path);
			if (recentProjects.Count > MAX_RECENT_PROJECTS) recentProjects.RemoveRange(MAX_RECENT_PROJECTS, recentProjects.Count - MAX_RECENT_PROJECTS);
			save();
		}

		/// <summary>
		/// Ids are list indexes, so removing one shifts every later id down by one. An id outside
		/// 0..Count-1 returns early and nothing is saved.
		/// </summary>
		public void delRecentProject(int id)
		{
			if (id < 0 || id >= recentProjects.Count) return;
			recentProjects.RemoveAt(id);
			save();
		}
	}

	/// <summary>A project's form settings, saved with it.</summary>
	public class FormSettingsModel
	{
		public string formName = "", timeZone = "";
		public bool colorboxEnabled, colorboxAutoEnabled;
		public string colorboxName = "";
		public int colorboxAutoTime;

		public bool emailPresent, notifPresent, notifCustomPresent, notifCustomFromRED;
		public string notifTo = "", notifCc = "", notifBcc = "", notifFrom = "", notifReplyTo = "", notifKey = "", notifSubject = "", notifBody = "";
		public bool autoPresent, autoCustomPresent, autoCustomFromRED;
		public string autoFrom = "", autoTo = "", autoKey = "", autoSubject = "", autoBody = "";

		public bool dataPresent, filePresent, databasePresent;
		public string fileName = "", server = "", userName = "", password = "", database = "", tableName = "";
		/// <summary>
		/// Default port, kept until the project sets another.
		/// </summary>
		public int port = 3306;

		/// <summary>
		/// Stored as an int so it can go straight into the native block's type field; it starts as
		/// the in-line redirect.
		/// </summary>
		public int redirectType = (int)SdrCore.TypeRedirect.IN_LINE;
		public string gotoPage = "", confirmPage = "", inLine = "";

		public string idSlug = "", sdriveUserName = "", urlSlug = "";

		public bool paymentPresent, useCustomSymbol;
		public string fixedPrice = "", invoiceLabel = "", currency = "", customSymbol = "", confirmPayment = "", paymentType = "";
		public bool paypalEnabled, authorizeEnabled, authorizeTest, twoCheckoutEnabled, twoCheckoutTest;
		public string paypalEmail = "", paypalToken = "", authorizeApiID = "", authorizeKey = "", twoCheckoutVendor = "", twoCheckoutKey = "";

		public string mailchimpApiKey = "", mailchimpListId = "", mailchimpSubscribe = "", mailchimpUnsubscribe = "";
		public bool mailchimpDoubleOptin;
		public List<string> mailchimpFields = new List<string>();

		/// <summary>
		/// MemberwiseClone copies every field. Strings are immutable, so sharing them between the
		/// two models is harmless. The list would be shared too, so it gets its own copy, and later
		/// edits to one model's list don't show in the other.
		/// </summary>
		public FormSettingsModel copy()
		{
			FormSettingsModel m = (FormSettingsModel)MemberwiseClone();
			m.mailchimpFields = new List<string>(mailchimpFields);
			return m;
		}
	}

	/// <summary>
	/// The form-settings adapter: keeps the project's settings and hands them to the wrapper as the
	/// native settings blocks.
	/// </summary>
	public unsafe partial class FormSettingsCore
	{
		/// <summary>
		/// Public and replaceable; load swaps in a whole new object.
		/// </summary>
		public FormSettingsModel model = new FormSettingsModel();
		/// <summary>
		/// Snapshot taken at the last saveProject or load.
		/// </summary>
		private FormSettingsModel _saved = new FormSettingsModel();
		/// <summary>
		/// Set by changed() and cleared by saveProject. isThereChanges reports this flag without
		/// comparing model to _saved, so an edit that is later reversed still counts as a change.
		/// </summary>
		private bool _changed;

		/// <summary>
		/// Each block is allocated once per instance and refilled by its accessor on every call.
		/// The wrapper therefore always gets the same pointer, and an earlier holder of it sees the
		/// latest values.
		/// </summary>
		private EmailSettings* _email = NativeText.alloc<EmailSettings>();
		private DataSettings* _data = NativeText.alloc<DataSettings>();
		private RedirectSettings* _redirect = NativeText.alloc<RedirectSettings>();
		private SDriveSettings* _sdrive = NativeText.alloc<SDriveSettings>();
		private PaymentSettings* _payment = NativeText.alloc<PaymentSettings>();
		private GeneralSettings* _general = NativeText.alloc<GeneralSettings>();

		public bool isThereChanges { get { return _changed; } }

		public void changed() { _changed = true; }

		/// <summary>Marks the current settings as saved with the project.</summary>
		public void saveProject()
		{
			_saved = model.copy();
			_changed = false;
		}

		/// <summary>
		/// Adopts m itself, not a copy, then snapshots it so that a freshly loaded project reports
		/// no changes.
		/// </summary>
		public void load(FormSettingsModel m)
		{
			model = m;
			saveProject();
		}

		/// <summary>
		/// Returns 0 when the automatic popup is off, whatever time is stored. For example, a time
		/// of 5 with auto disabled gives 0.
		/// </summary>
		public int colorboxAutoTime()
		{
			return model.colorboxAutoEnabled ? model.colorboxAutoTime : 0;
		}

		/// <summary>
		/// Nothing is cached: each call re-copies every email field of the model into the shared
		/// block, so edits made since the last call are picked up.
		/// </summary>
		public EmailSettings* emailSettings()
		{
			EmailSettings* s = _email;
			s->isPresent = model.emailPresent;
			s->notifPresent = model.notifPresent;
			NativeText.set(ref s->notifTo, model.notifTo);
			NativeText.set(ref s->notifCc, model.notifCc);
			NativeText.set(ref s->notifBcc, model.notifBcc);
			NativeText.set(ref s->notifFrom, model.notifFrom);
			NativeText.set(ref s->notifReplyTo, model.notifReplyTo);
			s->notifCustomPresent = model.notifCustomPresent;
			s->notifCustomFromRED = model.notifCustomFromRED;
			NativeText.set(ref s->notifKey, model.notifKey);
			NativeText.set(ref s->notifSubject, model.notifSubject);
			NativeText.set(ref s->notifBody, model.notifBody);
			s->autoPresent = model.autoPresent;
			NativeText.set(ref s->autoFrom, model.autoFrom);
			NativeText.set(ref s->autoTo, model.autoTo);
			s->autoCustomPresent = model.autoCustomPresent;
			s->autoCustomFromRED = model.autoCustomFromRED;
			NativeText.set(ref s->autoKey, model.autoKey);
			NativeText.set(ref s->autoSubject, model.autoSubject);
			NativeText.set(ref s->autoBody, model.autoBody);
			return s;
		}

		/// <summary>
		/// Same pattern as emailSettings, for the file and database fields; port is copied as a
		/// plain int.
		/// </summary>
		public DataSettings* dataSettings()
		{
			DataSettings* s = _data;
			s->isPresent = model.dataPresent;
			s->filePresent = model.filePresent;
			NativeText.set(ref s->fileName, model.fileName);
			s->databasePresent = model.databasePresent;
			NativeText.set(ref s->server, model.server);
			s->port = model.port;
			NativeText.set(ref s->userName, model.userName);
			NativeText.set(ref s->password, model.password);
			NativeText.set(ref s->database, model.database);
			NativeText.set(ref s->tableName, model.tableName);
			return s;
		}

		public RedirectSettings* redirectSettings()
		{
			RedirectSettings* s = _redirect;
			// The model's int goes through unchanged, so it must already hold a TypeRedirect
			// value.
			s->type = model.redirectType;
			NativeText.set(ref s->gotoPage, model.gotoPage);
			NativeText.set(ref s->confirmPage, model.confirmPage);
			NativeText.set(ref s->inLine, model.inLine);
			return s;
		}

		/// <summary>
		/// The model's sdriveUserName fills the block's userName field.
		/// </summary>
		public SDriveSettings* sdriveSettings()
		{
			SDriveSettings* s = _sdrive;
			NativeText.set(ref s->idSlug, model.idSlug);
			NativeText.set(ref s->userName, model.sdriveUserName);
			NativeText.set(ref s->urlSlug, model.urlSlug);
			return s;
		}

		/// <summary>
		/// Copies the price, currency, symbol and the three gateways' fields and flags on every
		/// call.
		/// </summary>
		public PaymentSettings* paymentSettings()
		{
			PaymentSettings* s = _payment;
			s->isPresent = model.paymentPresent;
			NativeText.set(ref s->fixedPrice, model.fixedPrice);
			NativeText.set(ref s->invoiceLabel, model.invoiceLabel);
			NativeText.set(ref s->currency, model.currency);
			s->useCustomSymbol = model.useCustomSymbol;
			NativeText.set(ref s->customSymbol, model.customSymbol);
			NativeText.set(ref s->confirmPayment, model.confirmPayment);
			NativeText.set(ref s->paymentType, model.paymentType);
			NativeText.set(ref s->paypalEmail, model.paypalEmail);
			NativeText.set(ref s->paypalToken, model.paypalToken);
			s->paypalEnabled = model.paypalEnabled;
			NativeText.set(ref s->authorizeApiID, model.authorizeApiID);
			NativeText.set(ref s->authorizeKey, model.authorizeKey);
			s->authorizeEnabled = model.authorizeEnabled;
			s->authorizeTest = model.authorizeTest;
			NativeText.set(ref s->twoCheckoutVendor, model.twoCheckoutVendor);
			NativeText.set(ref s->twoCheckoutKey, model.twoCheckoutKey);
			s->twoCheckoutEnabled = model.twoCheckoutEnabled;
			s->twoCheckoutTest = model.twoCheckoutTest;
			return s;
		}

		/// <summary>
		/// Copies the raw colorboxAutoTime even when auto is off, unlike colorboxAutoTime(), which
		/// returns 0 in that case.
		/// </summary>
		public GeneralSettings* generalSettings()
		{
			GeneralSettings* s = _general;
			NativeText.set(ref s->formName, model.formName);
			NativeText.set(ref s->timeZone, model.timeZone);
			s->colorboxEnabled = model.colorboxEnabled;
			NativeText.set(ref s->colorboxName, model.colorboxName);
			s->colorboxAutoEnabled = model.colorboxAutoEnabled;
			s->colorboxAutoTime = model.colorboxAutoTime;
			return s;
		}

		/// <summary>The default texts of the customizable messages.</summary>
		public string defaultCustomizeValue(SdrCore.WinEDefaultMessages message)
		{
			switch (message)
			{
			case SdrCore.WinEDefaultMessages.eNotificationSubject: return "New submission of [form_name]";
			case SdrCore.WinEDefaultMessages.eNotificationBody: return "A new submission of [form_name] was received:\n\n[all_fields]";
			case SdrCore.WinEDefaultMessages.eAutoresponseSubject: return "Thank you for your submission";
			case SdrCore.WinEDefaultMessages.eAutoresponseBody: return "Thank you for filling in [form_name]. We received:\n\n[all_fields]";
			case SdrCore.WinEDefaultMessages.ePaymentBody: return "Thank you for your payment.";
			case SdrCore.WinEDefaultMessages.eRedirectConfirmationMessage: return "Thank you! Your submission has been received.";
			default: return "";
			}
		}

		/// <summary>The page's form name; the settings follow a rename of the name they hold.</summary>
		public void updateNameInSettings(string name, string previousName)
		{
			if (model.formName == name) return;
			if (model.formName == "" || model.formName == previousName)
			{
				model.formName = name;
				changed();
			}
		}
	}
}
