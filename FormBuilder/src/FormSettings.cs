/*
 * Lets the user edit one form's settings on tabbed pages, and passes them to the core only after
 * they pass validation. Every show calls fill, which rebuilds all controls from the stored
 * settings, so edits from a cancelled visit leave nothing behind. On OK the core pulls the values
 * back by name through settingText, settingFlag and settingNumber. These find controls by Tag, or
 * read the selected Item of the template, address and list combos. Public methods let other parts
 * push in account results and email templates, and the template methods repost themselves to the
 * UI thread when needed. A tab requested while the window is hidden is remembered and selected on
 * the next show.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SdrCore;

namespace FormBuilder
{
    /// <summary>
    /// The project settings window: a tab for each group of the form settings. Each time it is shown
    /// it is filled from the form-settings adapter; OK hands the edited values to the core
    /// (init…Settings, which read them through SettingsUIServices by the field names kept in the
    /// controls' Tag), Cancel leaves the settings as they were.
    /// </summary>
    public class FormSettings : Form
    {
        /// <summary>An entry of the template, slug and list combos.</summary>
        private class Item
        {
            /// <summary>
            /// key identifies the entry to the core (a template name, address id or list id), path
            /// holds a template file or the form's address, and text is what the combo shows; an
            /// Item with an empty key stands for no choice.
            /// </summary>
            public string key = "", path = "", text = "";
            /// <summary>
            /// Marks a template that came from the email designer; the same key with a different
            /// origin is kept as a separate entry (see findTemplate).
            /// </summary>
            public bool fromRED;
            /// <summary>
            /// Gives the combo its display text, so key and path stay hidden from the user.
            /// </summary>
            public override string ToString() { return text; }
        }

        /// <summary>
        /// Created once per settings window and reused each time Match fields is pressed.
        /// </summary>
        public FormFieldsMatchingWindow _fMatchingWindow;

        private FormMain _mainForm;
        private ProjectManagerWrapper _projectManager;
        /// <summary>
        /// True only when OK passed validation and every init…Settings call ran; it is reset on
        /// each show, so Cancel or closing leaves it false.
        /// </summary>
        private bool _endedOK;
        /// <summary>
        /// Set by setSelectedTabByFlags or setPaymentsTabSelected, then applied and cleared on the
        /// next show; null keeps the tab that was last open.
        /// </summary>
        private TabPage _tabToShow;

        public FormSettings(FormMain fm, ProjectManagerWrapper pm)
        {
            _mainForm = fm;
            _projectManager = pm;
            InitializeComponent();
            _fMatchingWindow = new FormFieldsMatchingWindow(pm);
            // Registers this instance as the window SettingsUIServices reads, so the core's
            // init…Settings calls pull their values from these controls.
            SettingsUIServices.window = this;
            // Gateway indexes 0, 1 and 2 in the core fill the first, second and third group boxes;
            // their texts are set once here, not on each show.
            showGateway(0, checkBoxPayPalEnabled, labelPayPal1, labelPayPal2, checkBoxPayPalTest, linkLabelPayPal, groupBoxPayPal);
            showGateway(1, checkBoxAuthorizeEnabled, labelAuthorize1, labelAuthorize2, checkBoxAuthorizeTest, linkLabelAuthorize, groupBoxAuthorize);
            showGateway(2, checkBoxTwoCheckoutEnabled, labelTwoCheckout1, labelTwoCheckout2, checkBoxTwoCheckoutTest, linkLabelTwoCheckout, groupBoxTwoCheckout);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.TabControl tabControlSettings;
        public System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageEmail;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.TabPage tabPageRedirect;
        private System.Windows.Forms.TabPage tabPagePayments;
        private System.Windows.Forms.TabPage tabPagePublish;
        private System.Windows.Forms.TabPage tabPageNewsletter;
        private System.Windows.Forms.Label labelFormName;
        private System.Windows.Forms.TextBox textBoxFormName;
        private System.Windows.Forms.Label labelTimeZone;
        private System.Windows.Forms.ComboBox comboBoxTimeZone;
        private System.Windows.Forms.CheckBox checkBoxColorbox;
        private System.Windows.Forms.Label labelColorboxTheme;
        private System.Windows.Forms.ComboBox comboBoxColorboxTheme;
        private System.Windows.Forms.CheckBox checkBoxColorboxAuto;
        private System.Windows.Forms.NumericUpDown numericUpDownColorboxTime;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.GroupBox groupBoxNotification;
        private System.Windows.Forms.GroupBox groupBoxAutoresponder;
        private System.Windows.Forms.CheckBox checkBoxNotif;
        private System.Windows.Forms.Label labelNotifTo;
        private System.Windows.Forms.TextBox textBoxNotifTo;
        private System.Windows.Forms.Label labelNotifCc;
        private System.Windows.Forms.TextBox textBoxNotifCc;
        private System.Windows.Forms.Label labelNotifBcc;
        private System.Windows.Forms.TextBox textBoxNotifBcc;
        private System.Windows.Forms.Label labelNotifFrom;
        private System.Windows.Forms.TextBox textBoxNotifFrom;
        private System.Windows.Forms.Label labelNotifReplyTo;
        private System.Windows.Forms.TextBox textBoxNotifReplyTo;
        private System.Windows.Forms.CheckBox checkBoxNotifCustom;
        private System.Windows.Forms.Label labelNotifTemplate;
        private System.Windows.Forms.ComboBox comboBoxNotifTemplate;
        private System.Windows.Forms.Button buttonNotifImport;
        private System.Windows.Forms.Button buttonNotifDesigner;
        private System.Windows.Forms.Label labelNotifSubject;
        private System.Windows.Forms.TextBox textBoxNotifSubject;
        private System.Windows.Forms.Label labelNotifBody;
        private System.Windows.Forms.TextBox textBoxNotifBody;
        private System.Windows.Forms.Button buttonNotifDefault;
        private System.Windows.Forms.CheckBox checkBoxAuto;
        private System.Windows.Forms.Label labelAutoFrom;
        private System.Windows.Forms.TextBox textBoxAutoFrom;
        private System.Windows.Forms.Label labelAutoTo;
        private System.Windows.Forms.ComboBox comboBoxAutoTo;
        private System.Windows.Forms.CheckBox checkBoxAutoCustom;
        private System.Windows.Forms.Label labelAutoTemplate;
        private System.Windows.Forms.ComboBox comboBoxAutoTemplate;
        private System.Windows.Forms.Button buttonAutoImport;
        private System.Windows.Forms.Button buttonAutoDesigner;
        private System.Windows.Forms.Label labelAutoSubject;
        private System.Windows.Forms.TextBox textBoxAutoSubject;
        private System.Windows.Forms.Label labelAutoBody;
        private System.Windows.Forms.TextBox textBoxAutoBody;
        private System.Windows.Forms.Button buttonAutoDefault;
        private System.Windows.Forms.CheckBox checkBoxFile;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.CheckBox checkBoxDatabase;
        private System.Windows.Forms.Label labelDatabaseUnpaid;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.TextBox textBoxServer;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelDatabase;
        private System.Windows.Forms.TextBox textBoxDatabase;
        private System.Windows.Forms.Label labelTableName;
        private System.Windows.Forms.TextBox textBoxTableName;
        private System.Windows.Forms.Label labelRedirect;
        private System.Windows.Forms.RadioButton radioButtonGotoPage;
        private System.Windows.Forms.TextBox textBoxGotoPage;
        private System.Windows.Forms.RadioButton radioButtonConfirmPage;
        private System.Windows.Forms.TextBox textBoxConfirmPage;
        private System.Windows.Forms.Button buttonConfirmDefault;
        private System.Windows.Forms.RadioButton radioButtonInLine;
        private System.Windows.Forms.TextBox textBoxInLine;
        private System.Windows.Forms.CheckBox checkBoxPayments;
        private System.Windows.Forms.Label labelFixedPrice;
        private System.Windows.Forms.TextBox textBoxFixedPrice;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.ComboBox comboBoxCurrency;
        private System.Windows.Forms.CheckBox checkBoxCustomSymbol;
        private System.Windows.Forms.TextBox textBoxCustomSymbol;
        private System.Windows.Forms.Label labelInvoiceLabel;
        private System.Windows.Forms.TextBox textBoxInvoiceLabel;
        private System.Windows.Forms.Label labelPaymentType;
        private System.Windows.Forms.ComboBox comboBoxPaymentType;
        private System.Windows.Forms.Label labelConfirmPayment;
        private System.Windows.Forms.TextBox textBoxConfirmPayment;
        private System.Windows.Forms.GroupBox groupBoxPayPal;
        private System.Windows.Forms.CheckBox checkBoxPayPalEnabled;
        private System.Windows.Forms.Label labelPayPal1;
        private System.Windows.Forms.TextBox textBoxPayPal1;
        private System.Windows.Forms.Label labelPayPal2;
        private System.Windows.Forms.TextBox textBoxPayPal2;
        private System.Windows.Forms.CheckBox checkBoxPayPalTest;
        private System.Windows.Forms.LinkLabel linkLabelPayPal;
        private System.Windows.Forms.GroupBox groupBoxAuthorize;
        private System.Windows.Forms.CheckBox checkBoxAuthorizeEnabled;
        private System.Windows.Forms.Label labelAuthorize1;
        private System.Windows.Forms.TextBox textBoxAuthorize1;
        private System.Windows.Forms.Label labelAuthorize2;
        private System.Windows.Forms.TextBox textBoxAuthorize2;
        private System.Windows.Forms.CheckBox checkBoxAuthorizeTest;
        private System.Windows.Forms.LinkLabel linkLabelAuthorize;
        private System.Windows.Forms.GroupBox groupBoxTwoCheckout;
        private System.Windows.Forms.CheckBox checkBoxTwoCheckoutEnabled;
        private System.Windows.Forms.Label labelTwoCheckout1;
        private System.Windows.Forms.TextBox textBoxTwoCheckout1;
        private System.Windows.Forms.Label labelTwoCheckout2;
        private System.Windows.Forms.TextBox textBoxTwoCheckout2;
        private System.Windows.Forms.CheckBox checkBoxTwoCheckoutTest;
        private System.Windows.Forms.LinkLabel linkLabelTwoCheckout;
        private System.Windows.Forms.Label labelSDrive;
        private System.Windows.Forms.Label labelSDriveUser;
        private System.Windows.Forms.TextBox textBoxSDriveUser;
        private System.Windows.Forms.Label labelSDrivePassword;
        private System.Windows.Forms.TextBox textBoxSDrivePassword;
        private System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.Panel panelLogged;
        private System.Windows.Forms.Label labelSlug;
        private System.Windows.Forms.ComboBox comboBoxSlug;
        private System.Windows.Forms.Label labelNewsletter;
        private System.Windows.Forms.Label labelApiKey;
        private System.Windows.Forms.TextBox textBoxApiKey;
        private System.Windows.Forms.Button buttonGetLists;
        private System.Windows.Forms.Label labelList;
        private System.Windows.Forms.ComboBox comboBoxList;
        private System.Windows.Forms.Button buttonMatchFields;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolTip toolTipSettings;
        /// <summary>
        /// The Tag strings set below are the names controlFor looks up. Controls with no Tag (the
        /// template, address and list combos, the radio buttons, the account password box) cannot
        /// be found by name. They are reached only through the special cases in settingText,
        /// settingFlag and settingNumber.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageEmail = new System.Windows.Forms.TabPage();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.tabPageRedirect = new System.Windows.Forms.TabPage();
            this.tabPagePayments = new System.Windows.Forms.TabPage();
            this.tabPagePublish = new System.Windows.Forms.TabPage();
            this.tabPageNewsletter = new System.Windows.Forms.TabPage();
            this.labelFormName = new System.Windows.Forms.Label();
            this.textBoxFormName = new System.Windows.Forms.TextBox();
            this.labelTimeZone = new System.Windows.Forms.Label();
            this.comboBoxTimeZone = new System.Windows.Forms.ComboBox();
            this.checkBoxColorbox = new System.Windows.Forms.CheckBox();
            this.labelColorboxTheme = new System.Windows.Forms.Label();
            this.comboBoxColorboxTheme = new System.Windows.Forms.ComboBox();
            this.checkBoxColorboxAuto = new System.Windows.Forms.CheckBox();
            this.numericUpDownColorboxTime = new System.Windows.Forms.NumericUpDown();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.groupBoxNotification = new System.Windows.Forms.GroupBox();
            this.groupBoxAutoresponder = new System.Windows.Forms.GroupBox();
            this.checkBoxNotif = new System.Windows.Forms.CheckBox();
            this.labelNotifTo = new System.Windows.Forms.Label();
            this.textBoxNotifTo = new System.Windows.Forms.TextBox();
            this.labelNotifCc = new System.Windows.Forms.Label();
            this.textBoxNotifCc = new System.Windows.Forms.TextBox();
            this.labelNotifBcc = new System.Windows.Forms.Label();
            this.textBoxNotifBcc = new System.Windows.Forms.TextBox();
            this.labelNotifFrom = new System.Windows.Forms.Label();
            this.textBoxNotifFrom = new System.Windows.Forms.TextBox();
            this.labelNotifReplyTo = new System.Windows.Forms.Label();
            this.textBoxNotifReplyTo = new System.Windows.Forms.TextBox();
            this.checkBoxNotifCustom = new System.Windows.Forms.CheckBox();
            this.labelNotifTemplate = new System.Windows.Forms.Label();
            this.comboBoxNotifTemplate = new System.Windows.Forms.ComboBox();
            this.buttonNotifImport = new System.Windows.Forms.Button();
            this.buttonNotifDesigner = new System.Windows.Forms.Button();
            this.labelNotifSubject = new System.Windows.Forms.Label();
            this.textBoxNotifSubject = new System.Windows.Forms.TextBox();
            this.labelNotifBody = new System.Windows.Forms.Label();
            this.textBoxNotifBody = new System.Windows.Forms.TextBox();
            this.buttonNotifDefault = new System.Windows.Forms.Button();
            this.checkBoxAuto = new System.Windows.Forms.CheckBox();
            this.labelAutoFrom = new System.Windows.Forms.Label();
            this.textBoxAutoFrom = new System.Windows.Forms.TextBox();
            this.labelAutoTo = new System.Windows.Forms.Label();
            this.comboBoxAutoTo = new System.Windows.Forms.ComboBox();
            this.checkBoxAutoCustom = new System.Windows.Forms.CheckBox();
            this.labelAutoTemplate = new System.Windows.Forms.Label();
            this.comboBoxAutoTemplate = new System.Windows.Forms.ComboBox();
            this.buttonAutoImport = new System.Windows.Forms.Button();
            this.buttonAutoDesigner = new System.Windows.Forms.Button();
            this.labelAutoSubject = new System.Windows.Forms.Label();
            this.textBoxAutoSubject = new System.Windows.Forms.TextBox();
            this.labelAutoBody = new System.Windows.Forms.Label();
            this.textBoxAutoBody = new System.Windows.Forms.TextBox();
            this.buttonAutoDefault = new System.Windows.Forms.Button();
            this.checkBoxFile = new System.Windows.Forms.CheckBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.checkBoxDatabase = new System.Windows.Forms.CheckBox();
            this.labelDatabaseUnpaid = new System.Windows.Forms.Label();
            this.labelServer = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.textBoxDatabase = new System.Windows.Forms.TextBox();
            this.labelTableName = new System.Windows.Forms.Label();
            this.textBoxTableName = new System.Windows.Forms.TextBox();
            this.labelRedirect = new System.Windows.Forms.Label();
            this.radioButtonGotoPage = new System.Windows.Forms.RadioButton();
            this.textBoxGotoPage = new System.Windows.Forms.TextBox();
            this.radioButtonConfirmPage = new System.Windows.Forms.RadioButton();
            this.textBoxConfirmPage = new System.Windows.Forms.TextBox();
            this.buttonConfirmDefault = new System.Windows.Forms.Button();
            this.radioButtonInLine = new System.Windows.Forms.RadioButton();
            this.textBoxInLine = new System.Windows.Forms.TextBox();
            this.checkBoxPayments = new System.Windows.Forms.CheckBox();
            this.labelFixedPrice = new System.Windows.Forms.Label();
            this.textBoxFixedPrice = new System.Windows.Forms.TextBox();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.comboBoxCurrency = new System.Windows.Forms.ComboBox();
            this.checkBoxCustomSymbol = new System.Windows.Forms.CheckBox();
            this.textBoxCustomSymbol = new System.Windows.Forms.TextBox();
            this.labelInvoiceLabel = new System.Windows.Forms.Label();
            this.textBoxInvoiceLabel = new System.Windows.Forms.TextBox();
            this.labelPaymentType = new System.Windows.Forms.Label();
            this.comboBoxPaymentType = new System.Windows.Forms.ComboBox();
            this.labelConfirmPayment = new System.Windows.Forms.Label();
            this.textBoxConfirmPayment = new System.Windows.Forms.TextBox();
            this.groupBoxPayPal = new System.Windows.Forms.GroupBox();
            this.checkBoxPayPalEnabled = new System.Windows.Forms.CheckBox();
            this.labelPayPal1 = new System.Windows.Forms.Label();
            this.textBoxPayPal1 = new System.Windows.Forms.TextBox();
            this.labelPayPal2 = new System.Windows.Forms.Label();
            this.textBoxPayPal2 = new System.Windows.Forms.TextBox();
            this.checkBoxPayPalTest = new System.Windows.Forms.CheckBox();
            this.linkLabelPayPal = new System.Windows.Forms.LinkLabel();
            this.groupBoxAuthorize = new System.Windows.Forms.GroupBox();
            this.checkBoxAuthorizeEnabled = new System.Windows.Forms.CheckBox();
            this.labelAuthorize1 = new System.Windows.Forms.Label();
            this.textBoxAuthorize1 = new System.Windows.Forms.TextBox();
            this.labelAuthorize2 = new System.Windows.Forms.Label();
            this.textBoxAuthorize2 = new System.Windows.Forms.TextBox();
            this.checkBoxAuthorizeTest = new System.Windows.Forms.CheckBox();
            this.linkLabelAuthorize = new System.Windows.Forms.LinkLabel();
            this.groupBoxTwoCheckout = new System.Windows.Forms.GroupBox();
            this.checkBoxTwoCheckoutEnabled = new System.Windows.Forms.CheckBox();
            this.labelTwoCheckout1 = new System.Windows.Forms.Label();
            this.textBoxTwoCheckout1 = new System.Windows.Forms.TextBox();
            this.labelTwoCheckout2 = new System.Windows.Forms.Label();
            this.textBoxTwoCheckout2 = new System.Windows.Forms.TextBox();
            this.checkBoxTwoCheckoutTest = new System.Windows.Forms.CheckBox();
            this.linkLabelTwoCheckout = new System.Windows.Forms.LinkLabel();
            this.labelSDrive = new System.Windows.Forms.Label();
            this.labelSDriveUser = new System.Windows.Forms.Label();
            this.textBoxSDriveUser = new System.Windows.Forms.TextBox();
            this.labelSDrivePassword = new System.Windows.Forms.Label();
            this.textBoxSDrivePassword = new System.Windows.Forms.TextBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.panelLogged = new System.Windows.Forms.Panel();
            this.labelSlug = new System.Windows.Forms.Label();
            this.comboBoxSlug = new System.Windows.Forms.ComboBox();
            this.labelNewsletter = new System.Windows.Forms.Label();
            this.labelApiKey = new System.Windows.Forms.Label();
            this.textBoxApiKey = new System.Windows.Forms.TextBox();
            this.buttonGetLists = new System.Windows.Forms.Button();
            this.labelList = new System.Windows.Forms.Label();
            this.comboBoxList = new System.Windows.Forms.ComboBox();
            this.buttonMatchFields = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolTipSettings = new System.Windows.Forms.ToolTip(this.components);
            this.tabControlSettings.SuspendLayout();
            this.SuspendLayout();
            this.tabControlSettings.Controls.Add(this.tabPageGeneral);
            this.tabControlSettings.Controls.Add(this.tabPageEmail);
            this.tabControlSettings.Controls.Add(this.tabPageData);
            this.tabControlSettings.Controls.Add(this.tabPageRedirect);
            this.tabControlSettings.Controls.Add(this.tabPagePayments);
            this.tabControlSettings.Controls.Add(this.tabPagePublish);
            this.tabControlSettings.Controls.Add(this.tabPageNewsletter);
            this.tabControlSettings.Location = new System.Drawing.Point(8, 8);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.Size = new System.Drawing.Size(624, 470);
            this.tabPageGeneral.Controls.Add(this.labelFormName);
            this.tabPageGeneral.Controls.Add(this.textBoxFormName);
            this.tabPageGeneral.Controls.Add(this.labelTimeZone);
            this.tabPageGeneral.Controls.Add(this.comboBoxTimeZone);
            this.tabPageGeneral.Controls.Add(this.checkBoxColorbox);
            this.tabPageGeneral.Controls.Add(this.labelColorboxTheme);
            this.tabPageGeneral.Controls.Add(this.comboBoxColorboxTheme);
            this.tabPageGeneral.Controls.Add(this.checkBoxColorboxAuto);
            this.tabPageGeneral.Controls.Add(this.numericUpDownColorboxTime);
            this.tabPageGeneral.Controls.Add(this.labelSeconds);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Text = "General";
            this.tabPageEmail.Controls.Add(this.groupBoxNotification);
            this.tabPageEmail.Controls.Add(this.groupBoxAutoresponder);
            this.tabPageEmail.Name = "tabPageEmail";
            this.tabPageEmail.Text = "Email";
            this.tabPageData.Controls.Add(this.checkBoxFile);
            this.tabPageData.Controls.Add(this.labelFileName);
            this.tabPageData.Controls.Add(this.textBoxFileName);
            this.tabPageData.Controls.Add(this.checkBoxDatabase);
            this.tabPageData.Controls.Add(this.labelDatabaseUnpaid);
            this.tabPageData.Controls.Add(this.labelServer);
            this.tabPageData.Controls.Add(this.textBoxServer);
            this.tabPageData.Controls.Add(this.labelPort);
            this.tabPageData.Controls.Add(this.numericUpDownPort);
            this.tabPageData.Controls.Add(this.labelUserName);
            this.tabPageData.Controls.Add(this.textBoxUserName);
            this.tabPageData.Controls.Add(this.labelPassword);
            this.tabPageData.Controls.Add(this.textBoxPassword);
            this.tabPageData.Controls.Add(this.labelDatabase);
            this.tabPageData.Controls.Add(this.textBoxDatabase);
            this.tabPageData.Controls.Add(this.labelTableName);
            this.tabPageData.Controls.Add(this.textBoxTableName);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Text = "Data";
            this.tabPageRedirect.Controls.Add(this.labelRedirect);
            this.tabPageRedirect.Controls.Add(this.radioButtonGotoPage);
            this.tabPageRedirect.Controls.Add(this.textBoxGotoPage);
            this.tabPageRedirect.Controls.Add(this.radioButtonConfirmPage);
            this.tabPageRedirect.Controls.Add(this.textBoxConfirmPage);
            this.tabPageRedirect.Controls.Add(this.buttonConfirmDefault);
            this.tabPageRedirect.Controls.Add(this.radioButtonInLine);
            this.tabPageRedirect.Controls.Add(this.textBoxInLine);
            this.tabPageRedirect.Name = "tabPageRedirect";
            this.tabPageRedirect.Text = "Redirect";
            this.tabPagePayments.Controls.Add(this.checkBoxPayments);
            this.tabPagePayments.Controls.Add(this.labelFixedPrice);
            this.tabPagePayments.Controls.Add(this.textBoxFixedPrice);
            this.tabPagePayments.Controls.Add(this.labelCurrency);
            this.tabPagePayments.Controls.Add(this.comboBoxCurrency);
            this.tabPagePayments.Controls.Add(this.checkBoxCustomSymbol);
            this.tabPagePayments.Controls.Add(this.textBoxCustomSymbol);
            this.tabPagePayments.Controls.Add(this.labelInvoiceLabel);
            this.tabPagePayments.Controls.Add(this.textBoxInvoiceLabel);
            this.tabPagePayments.Controls.Add(this.labelPaymentType);
            this.tabPagePayments.Controls.Add(this.comboBoxPaymentType);
            this.tabPagePayments.Controls.Add(this.labelConfirmPayment);
            this.tabPagePayments.Controls.Add(this.textBoxConfirmPayment);
            this.tabPagePayments.Controls.Add(this.groupBoxPayPal);
            this.tabPagePayments.Controls.Add(this.groupBoxAuthorize);
            this.tabPagePayments.Controls.Add(this.groupBoxTwoCheckout);
            this.tabPagePayments.Name = "tabPagePayments";
            this.tabPagePayments.Text = "Payments";
            this.tabPagePublish.Controls.Add(this.labelSDrive);
            this.tabPagePublish.Controls.Add(this.labelSDriveUser);
            this.tabPagePublish.Controls.Add(this.textBoxSDriveUser);
            this.tabPagePublish.Controls.Add(this.labelSDrivePassword);
            this.tabPagePublish.Controls.Add(this.textBoxSDrivePassword);
            this.tabPagePublish.Controls.Add(this.buttonLogin);
            this.tabPagePublish.Controls.Add(this.panelLogged);
            this.tabPagePublish.Name = "tabPagePublish";
            this.tabPagePublish.Text = "Publish";
            this.tabPageNewsletter.Controls.Add(this.labelNewsletter);
            this.tabPageNewsletter.Controls.Add(this.labelApiKey);
            this.tabPageNewsletter.Controls.Add(this.textBoxApiKey);
            this.tabPageNewsletter.Controls.Add(this.buttonGetLists);
            this.tabPageNewsletter.Controls.Add(this.labelList);
            this.tabPageNewsletter.Controls.Add(this.comboBoxList);
            this.tabPageNewsletter.Controls.Add(this.buttonMatchFields);
            this.tabPageNewsletter.Name = "tabPageNewsletter";
            this.tabPageNewsletter.Text = "Newsletter";
            this.labelFormName.Location = new System.Drawing.Point(12, 19);
            this.labelFormName.Name = "labelFormName";
            this.labelFormName.Size = new System.Drawing.Size(114, 20);
            this.labelFormName.Text = "Form name:";
            this.textBoxFormName.Location = new System.Drawing.Point(130, 16);
            this.textBoxFormName.Name = "textBoxFormName";
            this.textBoxFormName.Size = new System.Drawing.Size(300, 22);
            this.textBoxFormName.Tag = "formName";
            this.labelTimeZone.Location = new System.Drawing.Point(12, 49);
            this.labelTimeZone.Name = "labelTimeZone";
            this.labelTimeZone.Size = new System.Drawing.Size(114, 20);
            this.labelTimeZone.Text = "Time zone:";
            this.comboBoxTimeZone.Location = new System.Drawing.Point(130, 46);
            this.comboBoxTimeZone.Name = "comboBoxTimeZone";
            this.comboBoxTimeZone.Size = new System.Drawing.Size(300, 22);
            this.comboBoxTimeZone.Tag = "timeZone";
            this.comboBoxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkBoxColorbox.Location = new System.Drawing.Point(12, 84);
            this.checkBoxColorbox.Name = "checkBoxColorbox";
            this.checkBoxColorbox.Size = new System.Drawing.Size(400, 22);
            this.checkBoxColorbox.Text = "Open the form in a colorbox (a box over the page)";
            this.checkBoxColorbox.Tag = "colorboxEnabled";
            this.labelColorboxTheme.Location = new System.Drawing.Point(12, 115);
            this.labelColorboxTheme.Name = "labelColorboxTheme";
            this.labelColorboxTheme.Size = new System.Drawing.Size(114, 20);
            this.labelColorboxTheme.Text = "Colorbox theme:";
            this.comboBoxColorboxTheme.Location = new System.Drawing.Point(130, 112);
            this.comboBoxColorboxTheme.Name = "comboBoxColorboxTheme";
            this.comboBoxColorboxTheme.Size = new System.Drawing.Size(200, 22);
            this.comboBoxColorboxTheme.Tag = "colorboxName";
            this.comboBoxColorboxTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkBoxColorboxAuto.Location = new System.Drawing.Point(12, 144);
            this.checkBoxColorboxAuto.Name = "checkBoxColorboxAuto";
            this.checkBoxColorboxAuto.Size = new System.Drawing.Size(180, 22);
            this.checkBoxColorboxAuto.Text = "Open it automatically after";
            this.checkBoxColorboxAuto.Tag = "colorboxAutoEnabled";
            this.numericUpDownColorboxTime.Location = new System.Drawing.Point(196, 144);
            this.numericUpDownColorboxTime.Name = "numericUpDownColorboxTime";
            this.numericUpDownColorboxTime.Size = new System.Drawing.Size(60, 22);
            this.numericUpDownColorboxTime.Tag = "colorboxAutoTime";
            this.numericUpDownColorboxTime.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.labelSeconds.Location = new System.Drawing.Point(262, 147);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(80, 20);
            this.labelSeconds.Text = "seconds";
            this.groupBoxNotification.Controls.Add(this.checkBoxNotif);
            this.groupBoxNotification.Controls.Add(this.labelNotifTo);
            this.groupBoxNotification.Controls.Add(this.textBoxNotifTo);
            this.groupBoxNotification.Controls.Add(this.labelNotifCc);
            this.groupBoxNotification.Controls.Add(this.textBoxNotifCc);
            this.groupBoxNotification.Controls.Add(this.labelNotifBcc);
            this.groupBoxNotification.Controls.Add(this.textBoxNotifBcc);
            this.groupBoxNotification.Controls.Add(this.labelNotifFrom);
            this.groupBoxNotification.Controls.Add(this.textBoxNotifFrom);
            this.groupBoxNotification.Controls.Add(this.labelNotifReplyTo);
            this.groupBoxNotification.Controls.Add(this.textBoxNotifReplyTo);
            this.groupBoxNotification.Controls.Add(this.checkBoxNotifCustom);
            this.groupBoxNotification.Controls.Add(this.labelNotifTemplate);
            this.groupBoxNotification.Controls.Add(this.comboBoxNotifTemplate);
            this.groupBoxNotification.Controls.Add(this.buttonNotifImport);
            this.groupBoxNotification.Controls.Add(this.buttonNotifDesigner);
            this.groupBoxNotification.Controls.Add(this.labelNotifSubject);
            this.groupBoxNotification.Controls.Add(this.textBoxNotifSubject);
            this.groupBoxNotification.Controls.Add(this.labelNotifBody);
            this.groupBoxNotification.Controls.Add(this.textBoxNotifBody);
            this.groupBoxNotification.Controls.Add(this.buttonNotifDefault);
            this.groupBoxNotification.Location = new System.Drawing.Point(6, 6);
            this.groupBoxNotification.Name = "groupBoxNotification";
            this.groupBoxNotification.Size = new System.Drawing.Size(300, 430);
            this.groupBoxNotification.Text = "Notification";
            this.groupBoxAutoresponder.Controls.Add(this.checkBoxAuto);
            this.groupBoxAutoresponder.Controls.Add(this.labelAutoFrom);
            this.groupBoxAutoresponder.Controls.Add(this.textBoxAutoFrom);
            this.groupBoxAutoresponder.Controls.Add(this.labelAutoTo);
            this.groupBoxAutoresponder.Controls.Add(this.comboBoxAutoTo);
            this.groupBoxAutoresponder.Controls.Add(this.checkBoxAutoCustom);
            this.groupBoxAutoresponder.Controls.Add(this.labelAutoTemplate);
            this.groupBoxAutoresponder.Controls.Add(this.comboBoxAutoTemplate);
            this.groupBoxAutoresponder.Controls.Add(this.buttonAutoImport);
            this.groupBoxAutoresponder.Controls.Add(this.buttonAutoDesigner);
            this.groupBoxAutoresponder.Controls.Add(this.labelAutoSubject);
            this.groupBoxAutoresponder.Controls.Add(this.textBoxAutoSubject);
            this.groupBoxAutoresponder.Controls.Add(this.labelAutoBody);
            this.groupBoxAutoresponder.Controls.Add(this.textBoxAutoBody);
            this.groupBoxAutoresponder.Controls.Add(this.buttonAutoDefault);
            this.groupBoxAutoresponder.Location = new System.Drawing.Point(310, 6);
            this.groupBoxAutoresponder.Name = "groupBoxAutoresponder";
            this.groupBoxAutoresponder.Size = new System.Drawing.Size(300, 430);
            this.groupBoxAutoresponder.Text = "Autoresponder";
            this.checkBoxNotif.Location = new System.Drawing.Point(8, 20);
            this.checkBoxNotif.Name = "checkBoxNotif";
            this.checkBoxNotif.Size = new System.Drawing.Size(280, 22);
            this.checkBoxNotif.Text = "Send a notification email for each submission";
            this.checkBoxNotif.Tag = "notifPresent";
            this.labelNotifTo.Location = new System.Drawing.Point(8, 51);
            this.labelNotifTo.Name = "labelNotifTo";
            this.labelNotifTo.Size = new System.Drawing.Size(70, 20);
            this.labelNotifTo.Text = "To:";
            this.textBoxNotifTo.Location = new System.Drawing.Point(80, 48);
            this.textBoxNotifTo.Name = "textBoxNotifTo";
            this.textBoxNotifTo.Size = new System.Drawing.Size(210, 22);
            this.textBoxNotifTo.Tag = "notifTo";
            this.labelNotifCc.Location = new System.Drawing.Point(8, 77);
            this.labelNotifCc.Name = "labelNotifCc";
            this.labelNotifCc.Size = new System.Drawing.Size(70, 20);
            this.labelNotifCc.Text = "Cc:";
            this.textBoxNotifCc.Location = new System.Drawing.Point(80, 74);
            this.textBoxNotifCc.Name = "textBoxNotifCc";
            this.textBoxNotifCc.Size = new System.Drawing.Size(210, 22);
            this.textBoxNotifCc.Tag = "notifCc";
            this.labelNotifBcc.Location = new System.Drawing.Point(8, 103);
            this.labelNotifBcc.Name = "labelNotifBcc";
            this.labelNotifBcc.Size = new System.Drawing.Size(70, 20);
            this.labelNotifBcc.Text = "Bcc:";
            this.textBoxNotifBcc.Location = new System.Drawing.Point(80, 100);
            this.textBoxNotifBcc.Name = "textBoxNotifBcc";
            this.textBoxNotifBcc.Size = new System.Drawing.Size(210, 22);
            this.textBoxNotifBcc.Tag = "notifBcc";
            this.labelNotifFrom.Location = new System.Drawing.Point(8, 129);
            this.labelNotifFrom.Name = "labelNotifFrom";
            this.labelNotifFrom.Size = new System.Drawing.Size(70, 20);
            this.labelNotifFrom.Text = "From:";
            this.textBoxNotifFrom.Location = new System.Drawing.Point(80, 126);
            this.textBoxNotifFrom.Name = "textBoxNotifFrom";
            this.textBoxNotifFrom.Size = new System.Drawing.Size(210, 22);
            this.textBoxNotifFrom.Tag = "notifFrom";
            this.labelNotifReplyTo.Location = new System.Drawing.Point(8, 155);
            this.labelNotifReplyTo.Name = "labelNotifReplyTo";
            this.labelNotifReplyTo.Size = new System.Drawing.Size(70, 20);
            this.labelNotifReplyTo.Text = "Reply-to:";
            this.textBoxNotifReplyTo.Location = new System.Drawing.Point(80, 152);
            this.textBoxNotifReplyTo.Name = "textBoxNotifReplyTo";
            this.textBoxNotifReplyTo.Size = new System.Drawing.Size(210, 22);
            this.textBoxNotifReplyTo.Tag = "notifReplyTo";
            this.checkBoxNotifCustom.Location = new System.Drawing.Point(8, 178);
            this.checkBoxNotifCustom.Name = "checkBoxNotifCustom";
            this.checkBoxNotifCustom.Size = new System.Drawing.Size(280, 22);
            this.checkBoxNotifCustom.Text = "Customize the message";
            this.checkBoxNotifCustom.Tag = "notifCustomPresent";
            this.labelNotifTemplate.Location = new System.Drawing.Point(8, 207);
            this.labelNotifTemplate.Name = "labelNotifTemplate";
            this.labelNotifTemplate.Size = new System.Drawing.Size(70, 20);
            this.labelNotifTemplate.Text = "Template:";
            this.comboBoxNotifTemplate.Location = new System.Drawing.Point(80, 204);
            this.comboBoxNotifTemplate.Name = "comboBoxNotifTemplate";
            this.comboBoxNotifTemplate.Size = new System.Drawing.Size(210, 22);
            this.comboBoxNotifTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonNotifImport.Location = new System.Drawing.Point(80, 230);
            this.buttonNotifImport.Name = "buttonNotifImport";
            this.buttonNotifImport.Size = new System.Drawing.Size(100, 24);
            this.buttonNotifImport.Text = "Import...";
            this.buttonNotifDesigner.Location = new System.Drawing.Point(186, 230);
            this.buttonNotifDesigner.Name = "buttonNotifDesigner";
            this.buttonNotifDesigner.Size = new System.Drawing.Size(104, 24);
            this.buttonNotifDesigner.Text = "Email designer...";
            this.labelNotifSubject.Location = new System.Drawing.Point(8, 263);
            this.labelNotifSubject.Name = "labelNotifSubject";
            this.labelNotifSubject.Size = new System.Drawing.Size(70, 20);
            this.labelNotifSubject.Text = "Subject:";
            this.textBoxNotifSubject.Location = new System.Drawing.Point(80, 260);
            this.textBoxNotifSubject.Name = "textBoxNotifSubject";
            this.textBoxNotifSubject.Size = new System.Drawing.Size(210, 22);
            this.textBoxNotifSubject.Tag = "notifSubject";
            this.labelNotifBody.Location = new System.Drawing.Point(8, 289);
            this.labelNotifBody.Name = "labelNotifBody";
            this.labelNotifBody.Size = new System.Drawing.Size(70, 20);
            this.labelNotifBody.Text = "Message:";
            this.textBoxNotifBody.Location = new System.Drawing.Point(80, 286);
            this.textBoxNotifBody.Name = "textBoxNotifBody";
            this.textBoxNotifBody.Size = new System.Drawing.Size(210, 96);
            this.textBoxNotifBody.Tag = "notifBody";
            this.textBoxNotifBody.Multiline = true;
            this.textBoxNotifBody.AcceptsReturn = true;
            this.textBoxNotifBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.buttonNotifDefault.Location = new System.Drawing.Point(210, 386);
            this.buttonNotifDefault.Name = "buttonNotifDefault";
            this.buttonNotifDefault.Size = new System.Drawing.Size(80, 24);
            this.buttonNotifDefault.Text = "Default";
            this.checkBoxAuto.Location = new System.Drawing.Point(8, 20);
            this.checkBoxAuto.Name = "checkBoxAuto";
            this.checkBoxAuto.Size = new System.Drawing.Size(280, 22);
            this.checkBoxAuto.Text = "Answer the person who sent the form";
            this.checkBoxAuto.Tag = "autoPresent";
            this.labelAutoFrom.Location = new System.Drawing.Point(8, 51);
            this.labelAutoFrom.Name = "labelAutoFrom";
            this.labelAutoFrom.Size = new System.Drawing.Size(70, 20);
            this.labelAutoFrom.Text = "From:";
            this.textBoxAutoFrom.Location = new System.Drawing.Point(80, 48);
            this.textBoxAutoFrom.Name = "textBoxAutoFrom";
            this.textBoxAutoFrom.Size = new System.Drawing.Size(210, 22);
            this.textBoxAutoFrom.Tag = "autoFrom";
            this.labelAutoTo.Location = new System.Drawing.Point(8, 77);
            this.labelAutoTo.Name = "labelAutoTo";
            this.labelAutoTo.Size = new System.Drawing.Size(70, 20);
            this.labelAutoTo.Text = "To the field:";
            this.comboBoxAutoTo.Location = new System.Drawing.Point(80, 74);
            this.comboBoxAutoTo.Name = "comboBoxAutoTo";
            this.comboBoxAutoTo.Size = new System.Drawing.Size(210, 22);
            this.comboBoxAutoTo.Tag = "autoTo";
            this.checkBoxAutoCustom.Location = new System.Drawing.Point(8, 178);
            this.checkBoxAutoCustom.Name = "checkBoxAutoCustom";
            this.checkBoxAutoCustom.Size = new System.Drawing.Size(280, 22);
            this.checkBoxAutoCustom.Text = "Customize the message";
            this.checkBoxAutoCustom.Tag = "autoCustomPresent";
            this.labelAutoTemplate.Location = new System.Drawing.Point(8, 207);
            this.labelAutoTemplate.Name = "labelAutoTemplate";
            this.labelAutoTemplate.Size = new System.Drawing.Size(70, 20);
            this.labelAutoTemplate.Text = "Template:";
            this.comboBoxAutoTemplate.Location = new System.Drawing.Point(80, 204);
            this.comboBoxAutoTemplate.Name = "comboBoxAutoTemplate";
            this.comboBoxAutoTemplate.Size = new System.Drawing.Size(210, 22);
            this.comboBoxAutoTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonAutoImport.Location = new System.Drawing.Point(80, 230);
            this.buttonAutoImport.Name = "buttonAutoImport";
            this.buttonAutoImport.Size = new System.Drawing.Size(100, 24);
            this.buttonAutoImport.Text = "Import...";
            this.buttonAutoDesigner.Location = new System.Drawing.Point(186, 230);
            this.buttonAutoDesigner.Name = "buttonAutoDesigner";
            this.buttonAutoDesigner.Size = new System.Drawing.Size(104, 24);
            this.buttonAutoDesigner.Text = "Email designer...";
            this.labelAutoSubject.Location = new System.Drawing.Point(8, 263);
            this.labelAutoSubject.Name = "labelAutoSubject";
            this.labelAutoSubject.Size = new System.Drawing.Size(70, 20);
            this.labelAutoSubject.Text = "Subject:";
            this.textBoxAutoSubject.Location = new System.Drawing.Point(80, 260);
            this.textBoxAutoSubject.Name = "textBoxAutoSubject";
            this.textBoxAutoSubject.Size = new System.Drawing.Size(210, 22);
            this.textBoxAutoSubject.Tag = "autoSubject";
            this.labelAutoBody.Location = new System.Drawing.Point(8, 289);
            this.labelAutoBody.Name = "labelAutoBody";
            this.labelAutoBody.Size = new System.Drawing.Size(70, 20);
            this.labelAutoBody.Text = "Message:";
            this.textBoxAutoBody.Location = new System.Drawing.Point(80, 286);
            this.textBoxAutoBody.Name = "textBoxAutoBody";
            this.textBoxAutoBody.Size = new System.Drawing.Size(210, 96);
            this.textBoxAutoBody.Tag = "autoBody";
            this.textBoxAutoBody.Multiline = true;
            this.textBoxAutoBody.AcceptsReturn = true;
            this.textBoxAutoBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.buttonAutoDefault.Location = new System.Drawing.Point(210, 386);
            this.buttonAutoDefault.Name = "buttonAutoDefault";
            this.buttonAutoDefault.Size = new System.Drawing.Size(80, 24);
            this.buttonAutoDefault.Text = "Default";
            this.checkBoxFile.Location = new System.Drawing.Point(12, 16);
            this.checkBoxFile.Name = "checkBoxFile";
            this.checkBoxFile.Size = new System.Drawing.Size(400, 22);
            this.checkBoxFile.Text = "Save the submissions to a CSV file";
            this.checkBoxFile.Tag = "filePresent";
            this.labelFileName.Location = new System.Drawing.Point(12, 47);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(114, 20);
            this.labelFileName.Text = "File name:";
            this.textBoxFileName.Location = new System.Drawing.Point(130, 44);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(300, 22);
            this.textBoxFileName.Tag = "fileName";
            this.checkBoxDatabase.Location = new System.Drawing.Point(12, 90);
            this.checkBoxDatabase.Name = "checkBoxDatabase";
            this.checkBoxDatabase.Size = new System.Drawing.Size(300, 22);
            this.checkBoxDatabase.Text = "Save the submissions to a MySQL database";
            this.checkBoxDatabase.Tag = "databasePresent";
            this.labelDatabaseUnpaid.Location = new System.Drawing.Point(316, 93);
            this.labelDatabaseUnpaid.Name = "labelDatabaseUnpaid";
            this.labelDatabaseUnpaid.Size = new System.Drawing.Size(290, 20);
            this.labelDatabaseUnpaid.Text = "(the database add-on is not enabled)";
            this.labelServer.Location = new System.Drawing.Point(12, 121);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(114, 20);
            this.labelServer.Text = "Server:";
            this.textBoxServer.Location = new System.Drawing.Point(130, 118);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(300, 22);
            this.textBoxServer.Tag = "server";
            this.labelPort.Location = new System.Drawing.Point(12, 149);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(114, 20);
            this.labelPort.Text = "Port:";
            this.numericUpDownPort.Location = new System.Drawing.Point(130, 146);
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownPort.Tag = "port";
            this.numericUpDownPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.labelUserName.Location = new System.Drawing.Point(12, 177);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(114, 20);
            this.labelUserName.Text = "User name:";
            this.textBoxUserName.Location = new System.Drawing.Point(130, 174);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(300, 22);
            this.textBoxUserName.Tag = "userName";
            this.labelPassword.Location = new System.Drawing.Point(12, 205);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(114, 20);
            this.labelPassword.Text = "Password:";
            this.textBoxPassword.Location = new System.Drawing.Point(130, 202);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(300, 22);
            this.textBoxPassword.Tag = "password";
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.labelDatabase.Location = new System.Drawing.Point(12, 233);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(114, 20);
            this.labelDatabase.Text = "Database:";
            this.textBoxDatabase.Location = new System.Drawing.Point(130, 230);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(300, 22);
            this.textBoxDatabase.Tag = "database";
            this.labelTableName.Location = new System.Drawing.Point(12, 261);
            this.labelTableName.Name = "labelTableName";
            this.labelTableName.Size = new System.Drawing.Size(114, 20);
            this.labelTableName.Text = "Table:";
            this.textBoxTableName.Location = new System.Drawing.Point(130, 258);
            this.textBoxTableName.Name = "textBoxTableName";
            this.textBoxTableName.Size = new System.Drawing.Size(300, 22);
            this.textBoxTableName.Tag = "tableName";
            this.labelRedirect.Location = new System.Drawing.Point(12, 12);
            this.labelRedirect.Name = "labelRedirect";
            this.labelRedirect.Size = new System.Drawing.Size(500, 20);
            this.labelRedirect.Text = "After the form is sent:";
            this.radioButtonGotoPage.Location = new System.Drawing.Point(12, 36);
            this.radioButtonGotoPage.Name = "radioButtonGotoPage";
            this.radioButtonGotoPage.Size = new System.Drawing.Size(160, 22);
            this.radioButtonGotoPage.Text = "Go to this page:";
            this.textBoxGotoPage.Location = new System.Drawing.Point(176, 36);
            this.textBoxGotoPage.Name = "textBoxGotoPage";
            this.textBoxGotoPage.Size = new System.Drawing.Size(420, 22);
            this.textBoxGotoPage.Tag = "gotoPage";
            this.radioButtonConfirmPage.Location = new System.Drawing.Point(12, 66);
            this.radioButtonConfirmPage.Name = "radioButtonConfirmPage";
            this.radioButtonConfirmPage.Size = new System.Drawing.Size(160, 36);
            this.radioButtonConfirmPage.Text = "Show a confirmation page:";
            this.textBoxConfirmPage.Location = new System.Drawing.Point(176, 66);
            this.textBoxConfirmPage.Name = "textBoxConfirmPage";
            this.textBoxConfirmPage.Size = new System.Drawing.Size(420, 120);
            this.textBoxConfirmPage.Tag = "confirmPage";
            this.textBoxConfirmPage.Multiline = true;
            this.textBoxConfirmPage.AcceptsReturn = true;
            this.textBoxConfirmPage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.buttonConfirmDefault.Location = new System.Drawing.Point(516, 190);
            this.buttonConfirmDefault.Name = "buttonConfirmDefault";
            this.buttonConfirmDefault.Size = new System.Drawing.Size(80, 24);
            this.buttonConfirmDefault.Text = "Default";
            this.radioButtonInLine.Location = new System.Drawing.Point(12, 222);
            this.radioButtonInLine.Name = "radioButtonInLine";
            this.radioButtonInLine.Size = new System.Drawing.Size(160, 36);
            this.radioButtonInLine.Text = "Show a message in the page:";
            this.textBoxInLine.Location = new System.Drawing.Point(176, 222);
            this.textBoxInLine.Name = "textBoxInLine";
            this.textBoxInLine.Size = new System.Drawing.Size(420, 120);
            this.textBoxInLine.Tag = "inLine";
            this.textBoxInLine.Multiline = true;
            this.textBoxInLine.AcceptsReturn = true;
            this.textBoxInLine.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.checkBoxPayments.Location = new System.Drawing.Point(12, 10);
            this.checkBoxPayments.Name = "checkBoxPayments";
            this.checkBoxPayments.Size = new System.Drawing.Size(300, 22);
            this.checkBoxPayments.Text = "Take payments with this form";
            this.checkBoxPayments.Tag = "paymentPresent";
            this.labelFixedPrice.Location = new System.Drawing.Point(12, 41);
            this.labelFixedPrice.Name = "labelFixedPrice";
            this.labelFixedPrice.Size = new System.Drawing.Size(90, 20);
            this.labelFixedPrice.Text = "Fixed price:";
            this.textBoxFixedPrice.Location = new System.Drawing.Point(104, 38);
            this.textBoxFixedPrice.Name = "textBoxFixedPrice";
            this.textBoxFixedPrice.Size = new System.Drawing.Size(90, 22);
            this.textBoxFixedPrice.Tag = "fixedPrice";
            this.labelCurrency.Location = new System.Drawing.Point(206, 41);
            this.labelCurrency.Name = "labelCurrency";
            this.labelCurrency.Size = new System.Drawing.Size(60, 20);
            this.labelCurrency.Text = "Currency:";
            this.comboBoxCurrency.Location = new System.Drawing.Point(268, 38);
            this.comboBoxCurrency.Name = "comboBoxCurrency";
            this.comboBoxCurrency.Size = new System.Drawing.Size(70, 22);
            this.comboBoxCurrency.Tag = "currency";
            this.comboBoxCurrency.Items.AddRange(new object[] { "USD", "EUR", "GBP", "CAD", "AUD" });
            this.checkBoxCustomSymbol.Location = new System.Drawing.Point(350, 38);
            this.checkBoxCustomSymbol.Name = "checkBoxCustomSymbol";
            this.checkBoxCustomSymbol.Size = new System.Drawing.Size(120, 22);
            this.checkBoxCustomSymbol.Text = "Own symbol:";
            this.checkBoxCustomSymbol.Tag = "useCustomSymbol";
            this.textBoxCustomSymbol.Location = new System.Drawing.Point(472, 38);
            this.textBoxCustomSymbol.Name = "textBoxCustomSymbol";
            this.textBoxCustomSymbol.Size = new System.Drawing.Size(40, 22);
            this.textBoxCustomSymbol.Tag = "customSymbol";
            this.labelInvoiceLabel.Location = new System.Drawing.Point(12, 69);
            this.labelInvoiceLabel.Name = "labelInvoiceLabel";
            this.labelInvoiceLabel.Size = new System.Drawing.Size(90, 20);
            this.labelInvoiceLabel.Text = "Invoice label:";
            this.textBoxInvoiceLabel.Location = new System.Drawing.Point(104, 66);
            this.textBoxInvoiceLabel.Name = "textBoxInvoiceLabel";
            this.textBoxInvoiceLabel.Size = new System.Drawing.Size(234, 22);
            this.textBoxInvoiceLabel.Tag = "invoiceLabel";
            this.labelPaymentType.Location = new System.Drawing.Point(350, 69);
            this.labelPaymentType.Name = "labelPaymentType";
            this.labelPaymentType.Size = new System.Drawing.Size(50, 20);
            this.labelPaymentType.Text = "Type:";
            this.comboBoxPaymentType.Location = new System.Drawing.Point(404, 66);
            this.comboBoxPaymentType.Name = "comboBoxPaymentType";
            this.comboBoxPaymentType.Size = new System.Drawing.Size(192, 22);
            this.comboBoxPaymentType.Tag = "paymentType";
            this.comboBoxPaymentType.Items.AddRange(new object[] { "Fixed price", "Priced fields" });
            this.labelConfirmPayment.Location = new System.Drawing.Point(12, 97);
            this.labelConfirmPayment.Name = "labelConfirmPayment";
            this.labelConfirmPayment.Size = new System.Drawing.Size(90, 20);
            this.labelConfirmPayment.Text = "Confirmation:";
            this.textBoxConfirmPayment.Location = new System.Drawing.Point(104, 94);
            this.textBoxConfirmPayment.Name = "textBoxConfirmPayment";
            this.textBoxConfirmPayment.Size = new System.Drawing.Size(492, 22);
            this.textBoxConfirmPayment.Tag = "confirmPayment";
            this.groupBoxPayPal.Controls.Add(this.checkBoxPayPalEnabled);
            this.groupBoxPayPal.Controls.Add(this.labelPayPal1);
            this.groupBoxPayPal.Controls.Add(this.textBoxPayPal1);
            this.groupBoxPayPal.Controls.Add(this.labelPayPal2);
            this.groupBoxPayPal.Controls.Add(this.textBoxPayPal2);
            this.groupBoxPayPal.Controls.Add(this.checkBoxPayPalTest);
            this.groupBoxPayPal.Controls.Add(this.linkLabelPayPal);
            this.groupBoxPayPal.Location = new System.Drawing.Point(6, 124);
            this.groupBoxPayPal.Name = "groupBoxPayPal";
            this.groupBoxPayPal.Size = new System.Drawing.Size(600, 100);
            this.checkBoxPayPalEnabled.Location = new System.Drawing.Point(8, 16);
            this.checkBoxPayPalEnabled.Name = "checkBoxPayPalEnabled";
            this.checkBoxPayPalEnabled.Size = new System.Drawing.Size(400, 22);
            this.checkBoxPayPalEnabled.Tag = "paypalEnabled";
            this.labelPayPal1.Location = new System.Drawing.Point(8, 45);
            this.labelPayPal1.Name = "labelPayPal1";
            this.labelPayPal1.Size = new System.Drawing.Size(150, 20);
            this.textBoxPayPal1.Location = new System.Drawing.Point(160, 42);
            this.textBoxPayPal1.Name = "textBoxPayPal1";
            this.textBoxPayPal1.Size = new System.Drawing.Size(250, 22);
            this.textBoxPayPal1.Tag = "paypalEmail";
            this.labelPayPal2.Location = new System.Drawing.Point(8, 71);
            this.labelPayPal2.Name = "labelPayPal2";
            this.labelPayPal2.Size = new System.Drawing.Size(150, 20);
            this.textBoxPayPal2.Location = new System.Drawing.Point(160, 68);
            this.textBoxPayPal2.Name = "textBoxPayPal2";
            this.textBoxPayPal2.Size = new System.Drawing.Size(250, 22);
            this.textBoxPayPal2.Tag = "paypalToken";
            this.checkBoxPayPalTest.Location = new System.Drawing.Point(420, 42);
            this.checkBoxPayPalTest.Name = "checkBoxPayPalTest";
            this.checkBoxPayPalTest.Size = new System.Drawing.Size(170, 22);
            this.linkLabelPayPal.Location = new System.Drawing.Point(420, 71);
            this.linkLabelPayPal.Name = "linkLabelPayPal";
            this.linkLabelPayPal.Size = new System.Drawing.Size(170, 20);
            this.linkLabelPayPal.Text = "Create an account";
            this.groupBoxAuthorize.Controls.Add(this.checkBoxAuthorizeEnabled);
            this.groupBoxAuthorize.Controls.Add(this.labelAuthorize1);
            this.groupBoxAuthorize.Controls.Add(this.textBoxAuthorize1);
            this.groupBoxAuthorize.Controls.Add(this.labelAuthorize2);
            this.groupBoxAuthorize.Controls.Add(this.textBoxAuthorize2);
            this.groupBoxAuthorize.Controls.Add(this.checkBoxAuthorizeTest);
            this.groupBoxAuthorize.Controls.Add(this.linkLabelAuthorize);
            this.groupBoxAuthorize.Location = new System.Drawing.Point(6, 228);
            this.groupBoxAuthorize.Name = "groupBoxAuthorize";
            this.groupBoxAuthorize.Size = new System.Drawing.Size(600, 100);
            this.checkBoxAuthorizeEnabled.Location = new System.Drawing.Point(8, 16);
            this.checkBoxAuthorizeEnabled.Name = "checkBoxAuthorizeEnabled";
            this.checkBoxAuthorizeEnabled.Size = new System.Drawing.Size(400, 22);
            this.checkBoxAuthorizeEnabled.Tag = "authorizeEnabled";
            this.labelAuthorize1.Location = new System.Drawing.Point(8, 45);
            this.labelAuthorize1.Name = "labelAuthorize1";
            this.labelAuthorize1.Size = new System.Drawing.Size(150, 20);
            this.textBoxAuthorize1.Location = new System.Drawing.Point(160, 42);
            this.textBoxAuthorize1.Name = "textBoxAuthorize1";
            this.textBoxAuthorize1.Size = new System.Drawing.Size(250, 22);
            this.textBoxAuthorize1.Tag = "authorizeApiID";
            this.labelAuthorize2.Location = new System.Drawing.Point(8, 71);
            this.labelAuthorize2.Name = "labelAuthorize2";
            this.labelAuthorize2.Size = new System.Drawing.Size(150, 20);
            this.textBoxAuthorize2.Location = new System.Drawing.Point(160, 68);
            this.textBoxAuthorize2.Name = "textBoxAuthorize2";
            this.textBoxAuthorize2.Size = new System.Drawing.Size(250, 22);
            this.textBoxAuthorize2.Tag = "authorizeKey";
            this.checkBoxAuthorizeTest.Location = new System.Drawing.Point(420, 42);
            this.checkBoxAuthorizeTest.Name = "checkBoxAuthorizeTest";
            this.checkBoxAuthorizeTest.Size = new System.Drawing.Size(170, 22);
            this.checkBoxAuthorizeTest.Tag = "authorizeTest";
            this.linkLabelAuthorize.Location = new System.Drawing.Point(420, 71);
            this.linkLabelAuthorize.Name = "linkLabelAuthorize";
            this.linkLabelAuthorize.Size = new System.Drawing.Size(170, 20);
            this.linkLabelAuthorize.Text = "Create an account";
            this.groupBoxTwoCheckout.Controls.Add(this.checkBoxTwoCheckoutEnabled);
            this.groupBoxTwoCheckout.Controls.Add(this.labelTwoCheckout1);
            this.groupBoxTwoCheckout.Controls.Add(this.textBoxTwoCheckout1);
            this.groupBoxTwoCheckout.Controls.Add(this.labelTwoCheckout2);
            this.groupBoxTwoCheckout.Controls.Add(this.textBoxTwoCheckout2);
            this.groupBoxTwoCheckout.Controls.Add(this.checkBoxTwoCheckoutTest);
            this.groupBoxTwoCheckout.Controls.Add(this.linkLabelTwoCheckout);
            this.groupBoxTwoCheckout.Location = new System.Drawing.Point(6, 332);
            this.groupBoxTwoCheckout.Name = "groupBoxTwoCheckout";
            this.groupBoxTwoCheckout.Size = new System.Drawing.Size(600, 100);
            this.checkBoxTwoCheckoutEnabled.Location = new System.Drawing.Point(8, 16);
            this.checkBoxTwoCheckoutEnabled.Name = "checkBoxTwoCheckoutEnabled";
            this.checkBoxTwoCheckoutEnabled.Size = new System.Drawing.Size(400, 22);
            this.checkBoxTwoCheckoutEnabled.Tag = "twoCheckoutEnabled";
            this.labelTwoCheckout1.Location = new System.Drawing.Point(8, 45);
            this.labelTwoCheckout1.Name = "labelTwoCheckout1";
            this.labelTwoCheckout1.Size = new System.Drawing.Size(150, 20);
            this.textBoxTwoCheckout1.Location = new System.Drawing.Point(160, 42);
            this.textBoxTwoCheckout1.Name = "textBoxTwoCheckout1";
            this.textBoxTwoCheckout1.Size = new System.Drawing.Size(250, 22);
            this.textBoxTwoCheckout1.Tag = "twoCheckoutVendor";
            this.labelTwoCheckout2.Location = new System.Drawing.Point(8, 71);
            this.labelTwoCheckout2.Name = "labelTwoCheckout2";
            this.labelTwoCheckout2.Size = new System.Drawing.Size(150, 20);
            this.textBoxTwoCheckout2.Location = new System.Drawing.Point(160, 68);
            this.textBoxTwoCheckout2.Name = "textBoxTwoCheckout2";
            this.textBoxTwoCheckout2.Size = new System.Drawing.Size(250, 22);
            this.textBoxTwoCheckout2.Tag = "twoCheckoutKey";
            this.checkBoxTwoCheckoutTest.Location = new System.Drawing.Point(420, 42);
            this.checkBoxTwoCheckoutTest.Name = "checkBoxTwoCheckoutTest";
            this.checkBoxTwoCheckoutTest.Size = new System.Drawing.Size(170, 22);
            this.checkBoxTwoCheckoutTest.Tag = "twoCheckoutTest";
            this.linkLabelTwoCheckout.Location = new System.Drawing.Point(420, 71);
            this.linkLabelTwoCheckout.Name = "linkLabelTwoCheckout";
            this.linkLabelTwoCheckout.Size = new System.Drawing.Size(170, 20);
            this.linkLabelTwoCheckout.Text = "Create an account";
            this.labelSDrive.Location = new System.Drawing.Point(12, 12);
            this.labelSDrive.Name = "labelSDrive";
            this.labelSDrive.Size = new System.Drawing.Size(580, 20);
            this.labelSDrive.Text = "Publish the form on S-Drive with this account:";
            this.labelSDriveUser.Location = new System.Drawing.Point(12, 43);
            this.labelSDriveUser.Name = "labelSDriveUser";
            this.labelSDriveUser.Size = new System.Drawing.Size(114, 20);
            this.labelSDriveUser.Text = "User name:";
            this.textBoxSDriveUser.Location = new System.Drawing.Point(130, 40);
            this.textBoxSDriveUser.Name = "textBoxSDriveUser";
            this.textBoxSDriveUser.Size = new System.Drawing.Size(200, 22);
            this.textBoxSDriveUser.Tag = "sdriveUserName";
            this.labelSDrivePassword.Location = new System.Drawing.Point(12, 71);
            this.labelSDrivePassword.Name = "labelSDrivePassword";
            this.labelSDrivePassword.Size = new System.Drawing.Size(114, 20);
            this.labelSDrivePassword.Text = "Password:";
            this.textBoxSDrivePassword.Location = new System.Drawing.Point(130, 68);
            this.textBoxSDrivePassword.Name = "textBoxSDrivePassword";
            this.textBoxSDrivePassword.Size = new System.Drawing.Size(200, 22);
            this.textBoxSDrivePassword.UseSystemPasswordChar = true;
            this.buttonLogin.Location = new System.Drawing.Point(336, 67);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(80, 24);
            this.buttonLogin.Text = "Login";
            this.panelLogged.Controls.Add(this.labelSlug);
            this.panelLogged.Controls.Add(this.comboBoxSlug);
            this.panelLogged.Location = new System.Drawing.Point(6, 100);
            this.panelLogged.Name = "panelLogged";
            this.panelLogged.Size = new System.Drawing.Size(600, 60);
            this.panelLogged.Visible = false;
            this.labelSlug.Location = new System.Drawing.Point(6, 9);
            this.labelSlug.Name = "labelSlug";
            this.labelSlug.Size = new System.Drawing.Size(116, 20);
            this.labelSlug.Text = "Form address:";
            this.comboBoxSlug.Location = new System.Drawing.Point(124, 6);
            this.comboBoxSlug.Name = "comboBoxSlug";
            this.comboBoxSlug.Size = new System.Drawing.Size(440, 22);
            this.comboBoxSlug.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.labelNewsletter.Location = new System.Drawing.Point(12, 12);
            this.labelNewsletter.Name = "labelNewsletter";
            this.labelNewsletter.Size = new System.Drawing.Size(580, 20);
            this.labelNewsletter.Text = "Add the people who fill in the form to a Mailchimp list:";
            this.labelApiKey.Location = new System.Drawing.Point(12, 43);
            this.labelApiKey.Name = "labelApiKey";
            this.labelApiKey.Size = new System.Drawing.Size(114, 20);
            this.labelApiKey.Text = "API key:";
            this.textBoxApiKey.Location = new System.Drawing.Point(130, 40);
            this.textBoxApiKey.Name = "textBoxApiKey";
            this.textBoxApiKey.Size = new System.Drawing.Size(300, 22);
            this.textBoxApiKey.Tag = "mailchimpApiKey";
            this.buttonGetLists.Location = new System.Drawing.Point(436, 39);
            this.buttonGetLists.Name = "buttonGetLists";
            this.buttonGetLists.Size = new System.Drawing.Size(90, 24);
            this.buttonGetLists.Text = "Get lists";
            this.labelList.Location = new System.Drawing.Point(12, 71);
            this.labelList.Name = "labelList";
            this.labelList.Size = new System.Drawing.Size(114, 20);
            this.labelList.Text = "List:";
            this.comboBoxList.Location = new System.Drawing.Point(130, 68);
            this.comboBoxList.Name = "comboBoxList";
            this.comboBoxList.Size = new System.Drawing.Size(300, 22);
            this.comboBoxList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonMatchFields.Location = new System.Drawing.Point(436, 67);
            this.buttonMatchFields.Name = "buttonMatchFields";
            this.buttonMatchFields.Size = new System.Drawing.Size(90, 24);
            this.buttonMatchFields.Text = "Match fields";
            this.buttonOK.Location = new System.Drawing.Point(464, 486);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 26);
            this.buttonOK.Text = "OK";
            this.buttonCancel.Location = new System.Drawing.Point(552, 486);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 26);
            this.buttonCancel.Text = "Cancel";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonNotifImport.Click += new System.EventHandler(this.buttonNotifImport_Click);
            this.buttonAutoImport.Click += new System.EventHandler(this.buttonAutoImport_Click);
            this.buttonNotifDesigner.Click += new System.EventHandler(this.buttonNotifDesigner_Click);
            this.buttonAutoDesigner.Click += new System.EventHandler(this.buttonAutoDesigner_Click);
            this.buttonNotifDefault.Click += new System.EventHandler(this.buttonNotifDefault_Click);
            this.buttonAutoDefault.Click += new System.EventHandler(this.buttonAutoDefault_Click);
            this.buttonConfirmDefault.Click += new System.EventHandler(this.buttonConfirmDefault_Click);
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            this.buttonGetLists.Click += new System.EventHandler(this.buttonGetLists_Click);
            this.buttonMatchFields.Click += new System.EventHandler(this.buttonMatchFields_Click);
            this.checkBoxPayments.Click += new System.EventHandler(this.checkBoxPayments_Click);
            this.linkLabelPayPal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            this.linkLabelAuthorize.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            this.linkLabelTwoCheckout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            this.comboBoxNotifTemplate.SelectedIndexChanged += new System.EventHandler(this.comboBoxNotifTemplate_SelectedIndexChanged);
            this.comboBoxAutoTemplate.SelectedIndexChanged += new System.EventHandler(this.comboBoxAutoTemplate_SelectedIndexChanged);
            this.VisibleChanged += new System.EventHandler(this.FormSettings_VisibleChanged);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.tabControlSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region filling

        /// <summary>
        /// Copies one gateway's title, box labels, test label and help text from the core into its
        /// group. The test box is hidden when the gateway has no test mode, and the link's Tag
        /// keeps the address that linkLabel_LinkClicked opens.
        /// </summary>
        private void showGateway(int id, CheckBox enabled, Label label1, Label label2, CheckBox test, LinkLabel link, GroupBox box)
        {
            PaymentGatewayDataWrapper g = _projectManager.getPaymentGatewayData(id);
            enabled.Text = g.title;
            label1.Text = g.label1;
            label2.Text = g.label2;
            test.Text = g.label3;
            test.Visible = g.hasTest;
            link.Tag = g.linkCreate;
            toolTipSettings.SetToolTip(box, g.help);
            toolTipSettings.SetToolTip(enabled, g.help);
        }

        /// <summary>
        /// Rebuilds the combo and selects the saved value. A value missing from the list is
        /// appended so it stays selectable: values {A, B} with selected C give A, B, C with C
        /// chosen. An empty selected leaves nothing chosen.
        /// </summary>
        private static void fillCombo(ComboBox combo, List<string> values, string selected)
        {
            combo.Items.Clear();
            foreach (string v in values) combo.Items.Add(v);
            if (selected != "" && !values.Contains(selected)) combo.Items.Add(selected);
            combo.SelectedItem = selected != "" ? selected : null;
        }

        /// <summary>
        /// Index 0 holds the "(none)" entry with an empty key, which settingText reports as no
        /// template; the saved template, if any, is then added with no file path and selected.
        /// </summary>
        private static void fillTemplates(ComboBox combo, Custom custom)
        {
            combo.Items.Clear();
            combo.Items.Add(new Item { text = "(none)" });
            combo.SelectedIndex = 0;
            if (custom.key != "") setTemplate(combo, custom.key, "", custom.isFromRED);
        }

        /// <summary>Adds the template (or updates the one of the same name and origin) and selects it.</summary>
        private static void setTemplate(ComboBox combo, string key, string path, bool fromRED)
        {
            // Matching is by key and origin, so the same name from the designer and from an import
            // gives two entries.
            Item item = findTemplate(combo, key, fromRED);
            if (item == null) combo.Items.Add(item = new Item { key = key, text = key, fromRED = fromRED });
            // An empty path keeps whatever path an existing entry already has.
            if (path != "") item.path = path;
            // When the selection actually moves, this raises SelectedIndexChanged, which loads the
            // template file into the subject and body boxes.
            combo.SelectedItem = item;
        }

        private static Item findTemplate(ComboBox combo, string key, bool fromRED)
        {
            // Entries with an empty key, such as "(none)", never match.
            foreach (Item i in combo.Items) if (i.key == key && i.key != "" && i.fromRED == fromRED) return i;
            return null;
        }

        private static Item selected(ComboBox combo)
        {
            // With nothing selected an empty Item comes back, so callers read "" and false instead
            // of handling null.
            return combo.SelectedItem as Item ?? new Item();
        }

        /// <summary>Fills every tab from the form-settings adapter.</summary>
        private void fill()
        {
            // Reads each settings group from the adapter in tab order and overwrites every
            // control; because this runs on each show, edits left from a cancelled visit are
            // discarded.
            FormSettingsAdapterWrapper fsa = _projectManager.formSettingsAdapter();

            GeneralSettingsWrapper g = fsa.getGeneralSettings();
            textBoxFormName.Text = g.formName;
            fillCombo(comboBoxTimeZone, _projectManager.getTimeZones(), g.timeZone);
            checkBoxColorbox.Checked = g.colorboxEnabled;
            fillCombo(comboBoxColorboxTheme, _projectManager.getColorboxThemes(), g.colorboxName);
            checkBoxColorboxAuto.Checked = g.colorboxAutoEnabled;
            // NumericUpDown.Value throws outside Minimum..Maximum (0..3600 here), so the stored
            // value is clamped first: 5000 becomes 3600 and -1 becomes 0.
            numericUpDownColorboxTime.Value = Math.Max(0, Math.Min(3600, g.colorboxAutoTime));

            EmailSetsWrapper e = fsa.getEmailSettings();
            NotifMessage n = e.notification;
            checkBoxNotif.Checked = n.isPresent;
            textBoxNotifTo.Text = n.to;
            textBoxNotifCc.Text = n.cc;
            textBoxNotifBcc.Text = n.bcc;
            textBoxNotifFrom.Text = n.from;
            textBoxNotifReplyTo.Text = n.replyto;
            checkBoxNotifCustom.Checked = n.notifCustom.isPresent;
            textBoxNotifSubject.Text = n.notifCustom.subject;
            textBoxNotifBody.Text = n.notifCustom.body;
            fillTemplates(comboBoxNotifTemplate, n.notifCustom);
            AutoMessage a = e.auto_response;
            checkBoxAuto.Checked = a.isPresent;
            textBoxAutoFrom.Text = a.from;
            // Only the saved target field is listed for now; fillEmailFields later rebuilds the
            // list and keeps this value through comboBoxAutoTo.Text.
            fillCombo(comboBoxAutoTo, new List<string>(), a.to);
            // Mono's page has no document while the dialog is being shown: the fields come after.
            BeginInvoke(new Action(fillEmailFields));
            checkBoxAutoCustom.Checked = a.autoCustom.isPresent;
            textBoxAutoSubject.Text = a.autoCustom.subject;
            textBoxAutoBody.Text = a.autoCustom.body;
            fillTemplates(comboBoxAutoTemplate, a.autoCustom);
            _projectManager.loadREDNotifTemplates();
            _projectManager.loadREDAutoTemplates();

            DataSetsWrapper d = fsa.getDataSettings();
            checkBoxFile.Checked = d.textFile.isPresent;
            textBoxFileName.Text = d.textFile.fileName;
            bool database = _projectManager.canStoreInDatabase();
            // A saved database choice shows as checked only when the core allows database storage;
            // otherwise the box is disabled and the add-on note appears.
            checkBoxDatabase.Checked = d.bbdd.isPresent && database;
            checkBoxDatabase.Enabled = database;
            labelDatabaseUnpaid.Visible = !database;
            textBoxServer.Text = d.bbdd.server;
            // Clamped to the box's 0..65535 range, for the same reason as the colorbox time.
            numericUpDownPort.Value = Math.Max(0, Math.Min(65535, d.bbdd.port));
            textBoxUserName.Text = d.bbdd.userName;
            textBoxPassword.Text = d.bbdd.password;
            textBoxDatabase.Text = d.bbdd.database;
            textBoxTableName.Text = d.bbdd.tableName;

            RedirectSetsWrapper r = fsa.getRedirectSettings();
            // At most one radio matches the stored type; if none does, all stay clear and
            // settingNumber then reports IN_LINE.
            radioButtonGotoPage.Checked = r.type == TypeRedirect.GO_TO_PAGE;
            radioButtonConfirmPage.Checked = r.type == TypeRedirect.CONFIRM_PAGE;
            radioButtonInLine.Checked = r.type == TypeRedirect.IN_LINE;
            textBoxGotoPage.Text = r.gotoPage;
            textBoxConfirmPage.Text = r.confirmPage;
            textBoxInLine.Text = r.inLine;

            PaymentSettingsWrapper p = fsa.getPaymentSettings();
            // Setting Checked from code raises no Click, so a stored choice that payments no
            // longer allow is simply shown unchecked, with no alert.
            checkBoxPayments.Checked = p.isPresent && _projectManager.canEnablePayments();
            textBoxFixedPrice.Text = p.fixedPrice;
            // The currency and payment-type combos are editable, so stored text outside their
            // lists is shown as it is.
            comboBoxCurrency.Text = p.currency;
            checkBoxCustomSymbol.Checked = p.useCustomSymbol;
            textBoxCustomSymbol.Text = p.customSymbol;
            textBoxInvoiceLabel.Text = p.invoiceLabel;
            comboBoxPaymentType.Text = p.paymentType;
            textBoxConfirmPayment.Text = p.confirmPayment;
            checkBoxPayPalEnabled.Checked = p.paypalWPS.enabled;
            textBoxPayPal1.Text = p.paypalWPS.email;
            textBoxPayPal2.Text = p.paypalWPS.token;
            checkBoxAuthorizeEnabled.Checked = p.authorizeNet.enabled;
            textBoxAuthorize1.Text = p.authorizeNet.apiID;
            textBoxAuthorize2.Text = p.authorizeNet.key;
            checkBoxAuthorizeTest.Checked = p.authorizeNet.test;
            checkBoxTwoCheckoutEnabled.Checked = p.twoCheckout.enabled;
            textBoxTwoCheckout1.Text = p.twoCheckout.vendor;
            textBoxTwoCheckout2.Text = p.twoCheckout.key;
            checkBoxTwoCheckoutTest.Checked = p.twoCheckout.test;

            SDriveSetsWrapper s = fsa.getSDriveSettings();
            textBoxSDriveUser.Text = s.userName;
            // The account password is never refilled; only the Login button uses it.
            textBoxSDrivePassword.Text = "";
            comboBoxSlug.Items.Clear();
            // Until a login refreshes the list, only the saved address is listed. Its id goes in
            // key and its address in path and text, and Items.Add returns the index that is then
            // selected.
            if (s.idSlug != "") comboBoxSlug.SelectedIndex = comboBoxSlug.Items.Add(new Item { key = s.idSlug, path = s.urlSlug, text = s.urlSlug });
            panelLogged.Visible = s.idSlug != "";

            textBoxApiKey.Text = fsa.getMailChimpApiKey();
            comboBoxList.Items.Clear();
            string listId = fsa.getMailChimpListId();
            // Only the saved list id is known here, so it is also shown as the text until Get
            // lists brings names.
            if (listId != "") comboBoxList.SelectedIndex = comboBoxList.Items.Add(new Item { key = listId, text = listId });
        }

        /// <summary>
        /// Runs after fill through BeginInvoke. It splits FormMain's comma list and strips the
        /// brackets: "[email],[Email 2]," gives email and Email 2, and the empty tail is dropped.
        /// It then rebuilds the target-field combo, keeping the current value.
        /// </summary>
        private void fillEmailFields()
        {
            List<string> fields = new List<string>();
            foreach (string f in _mainForm.getEmailNames().Split(',')) if (f.Trim('[', ']') != "") fields.Add(f.Trim('[', ']'));
            fillCombo(comboBoxAutoTo, fields, comboBoxAutoTo.Text);
        }

        #endregion

        #region the edited values, read by the core through SettingsUIServices

        /// <summary>
        /// Depth-first search of the control tree for the first control whose Tag equals name, in
        /// Controls order; null when none matches. name.Equals(object) is false for a null or
        /// non-string Tag.
        /// </summary>
        private Control controlFor(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
            {
                if (name.Equals(c.Tag)) return c;
                Control found = controlFor(c, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Item combos show one thing and store another, so these names are answered from the
        /// selected Item: urlSlug gives the address shown, idSlug gives its id. Any other name
        /// gives the tagged control's Text, or "" when no control carries that Tag.
        /// </summary>
        public string settingText(string name)
        {
            switch (name)
            {
            case "notifKey": return selected(comboBoxNotifTemplate).key;
            case "autoKey": return selected(comboBoxAutoTemplate).key;
            case "idSlug": return selected(comboBoxSlug).key;
            case "urlSlug": return selected(comboBoxSlug).path;
            case "mailchimpListId": return selected(comboBoxList).key;
            }
            Control c = controlFor(this, name);
            return c == null ? "" : c.Text;
        }

        /// <summary>
        /// Template origin comes from the selected Item; any other name needs a tagged CheckBox,
        /// and a missing or non-CheckBox control reads as false.
        /// </summary>
        public bool settingFlag(string name)
        {
            switch (name)
            {
            case "notifCustomFromRED": return selected(comboBoxNotifTemplate).fromRED;
            case "autoCustomFromRED": return selected(comboBoxAutoTemplate).fromRED;
            }
            CheckBox c = controlFor(this, name) as CheckBox;
            return c != null && c.Checked;
        }

        public int settingNumber(string name)
        {
            // The redirect choice has no Tag, so it comes from the radios in order: GotoPage, then
            // ConfirmPage, and IN_LINE when neither is checked.
            if (name == "redirectType") return (int)(radioButtonGotoPage.Checked ? TypeRedirect.GO_TO_PAGE : radioButtonConfirmPage.Checked ? TypeRedirect.CONFIRM_PAGE : TypeRedirect.IN_LINE);
            NumericUpDown c = controlFor(this, name) as NumericUpDown;
            // A missing or non-numeric control gives 0; the decimal value is cast to int.
            return c == null ? 0 : (int)c.Value;
        }

        #endregion

        #region what FormMain and GuiServices call

        /// <summary>
        /// False unless the last visit ended through OK with no fault shown.
        /// </summary>
        public bool hasEndedOK() { return _endedOK; }

        /// <summary>
        /// Reads the stored payment settings, not the checkbox, so unsaved edits in the window do
        /// not change the result; it needs both the core's permission and the stored choice.
        /// </summary>
        public bool getEnablePaymentsState()
        {
            return _projectManager.canEnablePayments() && _projectManager.formSettingsAdapter().getPaymentSettings().isPresent;
        }

        /// <summary>
        /// Opens the tab of the first error or warning in the flags (FbConstants) when the window is
        /// next shown: Mono draws a tab selected while the window is hidden under the old one's controls.
        /// </summary>
        public void setSelectedTabByFlags(int flags)
        {
            // Checks run in priority order, so flags holding both ERROR_NO_SLUG_SELECTED and
            // ERROR_MYSQL_INCOMPLETE open the Publish tab; flags that match none leave any earlier
            // choice in place.
            uint f = (uint)flags;
            if ((f & FbConstants.ERROR_NO_SLUG_SELECTED) != 0) _tabToShow = tabPagePublish;
            else if ((f & (FbConstants.ERROR_NOTIFICACION_INCOMPLETE | FbConstants.ERROR_AUTORESPONSE_INCOMPLETE)) != 0) _tabToShow = tabPageEmail;
            else if ((f & (FbConstants.ERROR_MYSQL_INCOMPLETE | FbConstants.WARNING_MYSQL_SELECTED | FbConstants.WARNING_SAVE_TO_FILE_SELECTED | FbConstants.WARNING_NO_SETTINGS_PRESENT)) != 0)
                _tabToShow = tabPageData;
        }

        /// <summary>
        /// Applied on the next show, like the flag-driven choice.
        /// </summary>
        public void setPaymentsTabSelected() { _tabToShow = tabPagePayments; }

        /// <summary>The S-Drive login succeeded: sites holds one "id\turl" line for each form address.</summary>
        public void applyAccountSuccess(String sites)
        {
            // The current id is read before the list is cleared, so the same address can be
            // reselected.
            string current = selected(comboBoxSlug).key;
            comboBoxSlug.Items.Clear();
            foreach (string line in sites.Split('\n'))
            {
                // Trim('\r') allows CRLF line ends; lines without a tab or with an empty id are
                // skipped.
                string[] parts = line.Trim('\r').Split('\t');
                if (parts.Length < 2 || parts[0] == "") continue;
                int i = comboBoxSlug.Items.Add(new Item { key = parts[0], path = parts[1], text = parts[1] });
                // The first kept line is selected, and a later line replaces it when its id equals
                // the previous choice: with current b and lines a, b, entry b ends up selected.
                if (parts[0] == current || comboBoxSlug.SelectedIndex < 0) comboBoxSlug.SelectedIndex = i;
            }
            panelLogged.Visible = true;
        }

        public void hideLoggedUserPanel() { panelLogged.Visible = false; }

        /// <summary>Drops the email designer's templates, but the selected one.</summary>
        public void clearREDTemplates(bool isNotification)
        {
            // A call from another thread is reposted to the UI thread with BeginInvoke and returns
            // at once, before the removal runs.
            if (InvokeRequired) { BeginInvoke(new Action<bool>(clearREDTemplates), isNotification); return; }
            ComboBox combo = isNotification ? comboBoxNotifTemplate : comboBoxAutoTemplate;
            // Walking backwards keeps the indexes of unvisited entries valid after RemoveAt.
            // Stopping above 0 keeps "(none)", and the selected entry stays so the selection does
            // not change.
            for (int i = combo.Items.Count - 1; i > 0; i--)
                if (((Item)combo.Items[i]).fromRED && i != combo.SelectedIndex) combo.Items.RemoveAt(i);
        }

        public void redTemplateToSettings(string key, string path, string tooltip, bool isNotification)
        {
            // Adds a designer template, or updates the path of the one with the same key, without
            // touching the selection; calls from another thread are reposted like
            // clearREDTemplates.
            if (InvokeRequired) { BeginInvoke(new Action<string, string, string, bool>(redTemplateToSettings), key, path, tooltip, isNotification); return; }
            ComboBox combo = isNotification ? comboBoxNotifTemplate : comboBoxAutoTemplate;
            Item item = findTemplate(combo, key, true);
            if (item == null) combo.Items.Add(item = new Item { key = key, text = key, fromRED = true });
            item.path = path;
        }

        public void displayImportEmail(bool isNotification)
        {
            _mainForm.openImportFromRed(isNotification);
        }

        public void setEmailTemplate(string key, string path, bool isFromRED, bool isNotification)
        {
            if (InvokeRequired) { BeginInvoke(new Action<string, string, bool, bool>(setEmailTemplate), key, path, isFromRED, isNotification); return; }
            // Selecting raises SelectedIndexChanged only when the selection moves. showTemplate is
            // therefore also called directly, so a template that was already selected still has
            // its file loaded.
            setTemplate(isNotification ? comboBoxNotifTemplate : comboBoxAutoTemplate, key, path, isFromRED);
            (isNotification ? checkBoxNotifCustom : checkBoxAutoCustom).Checked = true;
            showTemplate(isNotification);
        }

        #endregion

        #region events

        private void FormSettings_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding tells the core to forget the list-service key. Each show resets _endedOK,
            // refills every tab and applies a pending tab choice once.
            if (!Visible) { _projectManager.forgetMailChimpKey(); return; }
            _endedOK = false;
            fill();
            if (_tabToShow != null) tabControlSettings.SelectedTab = _tabToShow;
            _tabToShow = null;
        }

        /// <summary>The code for an address box: missing when it is needed and empty, malformed when one of its addresses is not one.</summary>
        private static LocalizationStringsCodesWrapper? addressFault(TextBox box, bool needed, LocalizationStringsCodesWrapper missing, LocalizationStringsCodesWrapper malformed)
        {
            // Returns null when the box is fine. The text is trimmed first so blanks count as
            // empty, and only non-empty text goes to isEmailList.
            string text = box.Text.Trim();
            if (text == "") return needed ? missing : (LocalizationStringsCodesWrapper?)null;
            return CoreWrapper.ProjectManagerCore.isEmailList(text) ? (LocalizationStringsCodesWrapper?)null : malformed;
        }

        /// <summary>Shows the first fault of the email and payment parts turned on on its tab; false when there is none.</summary>
        private bool showSettingsFault()
        {
            // The ?? chain stops at the first box that reports a code. It checks the
            // notification's To, Cc, Bcc and From, then the autoresponder's From, and checks
            // payments only when the email part found nothing.
            const LocalizationStringsCodesWrapper malformed = LocalizationStringsCodesWrapper.emailNotProperlyFormattedWrapper;
            LocalizationStringsCodesWrapper? fault = null;
            if (checkBoxNotif.Checked)
                fault = addressFault(textBoxNotifTo, true, LocalizationStringsCodesWrapper.emailNotificationToMissingWrapper, malformed)
                    ?? addressFault(textBoxNotifCc, false, malformed, LocalizationStringsCodesWrapper.emailNotificationCCMissingWrapper)
                    ?? addressFault(textBoxNotifBcc, false, malformed, LocalizationStringsCodesWrapper.emailNotificationBCCMissingWrapper)
                    ?? addressFault(textBoxNotifFrom, true, LocalizationStringsCodesWrapper.emailNotificationFromMissingWrapper, malformed);
            if (fault == null && checkBoxAuto.Checked)
                fault = addressFault(textBoxAutoFrom, true, LocalizationStringsCodesWrapper.emailAutoresponseFromMissingWrapper, malformed);
            // payment is true only when no email fault was found; it also picks the tab and the
            // message title below.
            bool payment = fault == null && checkBoxPayments.Checked;
            // With payments on, having no gateway enabled is a fault; otherwise only the first
            // gateway's address box is checked, and only when that gateway is on.
            if (payment && !checkBoxPayPalEnabled.Checked && !checkBoxAuthorizeEnabled.Checked && !checkBoxTwoCheckoutEnabled.Checked)
                fault = LocalizationStringsCodesWrapper.paymentNoGatewayEnabledWrapper;
            else if (payment && checkBoxPayPalEnabled.Checked)
                fault = addressFault(textBoxPayPal1, true, LocalizationStringsCodesWrapper.paymentEmailInvoiceMissingWrapper, malformed);
            if (fault == null) return false;
            // Switches to the tab that holds the faulty box before the warning appears, so the
            // user lands where the value must be corrected.
            tabControlSettings.SelectedTab = payment ? tabPagePayments : tabPageEmail;
            MessageBox.Show(this, _projectManager.getLocalizedString(fault.Value), _projectManager.getLocalizedString(payment ?
                LocalizationStringsCodesWrapper.paymentCheckPaymentTitleWrapper : LocalizationStringsCodesWrapper.emailCheckEmailTitleWrapper), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// Nothing is written while a fault is shown. Each init…Settings call reads these controls
        /// through SettingsUIServices, so they must still hold the edited values. _endedOK is set
        /// only after all the calls have run.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (showSettingsFault()) return;
            FormSettingsAdapterWrapper fsa = _projectManager.formSettingsAdapter();
            fsa.initGeneralSettings();
            fsa.initEmailSettings();
            fsa.initDataSettings();
            fsa.initRedirectSettings();
            fsa.initSDriveSettings();
            fsa.initPaymentSettings();
            fsa.initNewsletterSettings();
            _endedOK = true;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without any init call, so the stored settings keep their values and _endedOK
            // stays false from the last show.
            Close();
        }

        /// <summary>A chosen template's file shows its subject and body in the boxes and customizes the message.</summary>
        private void showTemplate(bool isNotification)
        {
            // Reads the file at the selected entry's path; when read returns null, the boxes and
            // the Customize box are left as they are.
            CoreWrapper.EmailTemplateFile t = CoreWrapper.EmailTemplateFile.read(selected(isNotification ? comboBoxNotifTemplate : comboBoxAutoTemplate).path);
            if (t == null) return;
            (isNotification ? textBoxNotifSubject : textBoxAutoSubject).Text = t.subject;
            (isNotification ? textBoxNotifBody : textBoxAutoBody).Text = t.body;
            (isNotification ? checkBoxNotifCustom : checkBoxAutoCustom).Checked = true;
        }

        private void comboBoxNotifTemplate_SelectedIndexChanged(object sender, EventArgs e) { showTemplate(true); }

        private void comboBoxAutoTemplate_SelectedIndexChanged(object sender, EventArgs e) { showTemplate(false); }

        private void buttonNotifImport_Click(object sender, EventArgs e) { displayImportEmail(true); }

        private void buttonAutoImport_Click(object sender, EventArgs e) { displayImportEmail(false); }

        /// <summary>
        /// Opens the first installed designer with the form's element names; with none installed,
        /// only a message is shown.
        /// </summary>
        private void openDesigner(bool isNotification)
        {
            ApplicationData[] apps = _mainForm.getREDApps();
            if (apps.Length == 0)
            {
                MessageBox.Show(this, "No email designer is installed.", _projectManager.applicationName());
                return;
            }
            _mainForm.openInRED(apps[0].Path, _mainForm.getElementsNames(), isNotification);
        }

        private void buttonNotifDesigner_Click(object sender, EventArgs e) { openDesigner(true); }

        private void buttonAutoDesigner_Click(object sender, EventArgs e) { openDesigner(false); }

        /// <summary>
        /// Fills the boxes with FormMain's default texts for the given code: 1 for the
        /// notification, 2 for the autoresponder and 3 for the confirmation page. The confirmation
        /// page has no subject box, hence the null subject.
        /// </summary>
        private void defaults(int code, TextBox subject, TextBox body)
        {
            string s = "", b = "";
            _mainForm.getDefaultMessagesValues(code, ref s, ref b);
            if (subject != null) subject.Text = s;
            body.Text = b;
        }

        private void buttonNotifDefault_Click(object sender, EventArgs e) { defaults(1, textBoxNotifSubject, textBoxNotifBody); }

        private void buttonAutoDefault_Click(object sender, EventArgs e) { defaults(2, textBoxAutoSubject, textBoxAutoBody); }

        private void buttonConfirmDefault_Click(object sender, EventArgs e) { defaults(3, null, textBoxConfirmPage); }

        private void checkBoxPayments_Click(object sender, EventArgs e)
        {
            // Click comes after the box toggles, so Checked already holds the new state.
            // Unchecking always passes; checking is undone with an alert when the core does not
            // allow payments.
            if (!checkBoxPayments.Checked || _projectManager.canEnablePayments()) return;
            checkBoxPayments.Checked = false;
            new AlertEnablePayments().ShowDialog(this);
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The three gateway links share this handler; each link's Tag holds the
            // account-creation address set in showGateway.
            CoreWrapper.ProjectManagerCore.openInDefaultProgram((string)((Control)sender).Tag);
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            // The credentials go to the core exactly as typed; nothing in the window changes here.
            _projectManager.checkSDriveAccount(textBoxSDriveUser.Text, textBoxSDrivePassword.Text);
        }

        private void buttonGetLists_Click(object sender, EventArgs e)
        {
            // Entries come as "id\tname" or as a bare id, which is then also shown. The previously
            // chosen id is reselected if it is still offered; otherwise the first list is
            // selected.
            string current = selected(comboBoxList).key;
            comboBoxList.Items.Clear();
            foreach (string list in _projectManager.getMailChimpLists(textBoxApiKey.Text))
            {
                string[] parts = list.Split('\t');
                int i = comboBoxList.Items.Add(new Item { key = parts[0], text = parts.Length > 1 ? parts[1] : parts[0] });
                if (parts[0] == current || comboBoxList.SelectedIndex < 0) comboBoxList.SelectedIndex = i;
            }
        }

        private void buttonMatchFields_Click(object sender, EventArgs e)
        {
            // An empty key means no list is chosen (see selected), so the matching window is not
            // opened.
            Item list = selected(comboBoxList);
            if (list.key == "") return;
            _fMatchingWindow.Show(this, list.text, list.key);
        }

        #endregion
    }
}
