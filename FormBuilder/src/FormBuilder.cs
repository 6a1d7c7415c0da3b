/*
 * Starts the editor as a single-instance Windows Forms application and gives COM callers a bridge
 * into it. Program.Main fixes the thread culture to en-US, checks that the .css registry
 * association reports text/css (offering to repair it), and only then runs
 * FormBuilderInstanceClass. That class creates FormMain and sends the command line of any later
 * launch to the running form. EditorApplicationManager forwards each COM-visible call to either
 * the main form or the ProjectManagerWrapper, so both must be supplied before those calls arrive.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FormBuilder.gui;
using Microsoft.VisualBasic.ApplicationServices;


namespace FormBuilder
{
    /// <summary>
    /// The ComVisible attribute exposes the class's public methods to COM clients; every method
    /// below only forwards to mForm or _manager, except platform, which returns a constant.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class EditorApplicationManager
    {
        #region constructor

        private FormMain mForm;

        private ProjectManagerWrapper _manager;

        /// <summary>
        /// Assigns neither field, while nearly every bridge method dereferences mForm or _manager,
        /// so instances meant to receive calls come from the two-argument constructor.
        /// </summary>
        public EditorApplicationManager(Form form)

        {
        }

        public EditorApplicationManager(FormMain formref, ProjectManagerWrapper pm)
        {
            this.mForm = formref;
            this._manager = pm;
        }

        #endregion

        [System.Runtime.InteropServices.ComVisible(true)]
        public void rescale() { mForm.Refresh(); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public void pushUndo_(string sundo) {
                _manager.pushUndo(sundo);
        }

        [System.Runtime.InteropServices.ComVisible(true)]
        public void displayAlert_(string smessage) { mForm.displayAlert(smessage); }



        [System.Runtime.InteropServices.ComVisible(true)]
        public string projectName() { return _manager.projectName(true);}

        [System.Runtime.InteropServices.ComVisible(true)]
        public string platform() { return "win"; }

        [System.Runtime.InteropServices.ComVisible(true)]
        public string getApplicationLanguage() { return _manager.getApplicationLanguage(); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public string getThemeType() { return _manager.getThemeType(_manager.GetThemeName()); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public void bringToFront() { mForm.BringtoFrontEx(); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public bool canStoreInDataBase() { return _manager.canStoreInDatabase(); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public bool canAttachToMail() { return _manager.canAttachToMail(); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public bool canEnablePayments() { return _manager.canEnablePayments(); }

        /// <summary>
        /// Brings the window forward before handing focus back to the given element, and always
        /// reports true.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool resetFocus(object focused_element) { mForm.BringtoFrontEx(); mForm.GiveFocusBack(focused_element); return true; }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public void getPredefinedList_(string id) { mForm.showPredefinedOptionsWindow(id); }

        /// <summary>
        /// Takes two names joined by a comma and passes them as a pair to the settings adapter.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void updateNameInSettings_(string sNames) {
            var s = sNames.Split(',');
            // "a,b" yields ("a", "b"), while "a" or "a,b,c" yields the first part with an empty
            // second name; a null argument throws at the Split.
            if (s.Count() == 2)
                _manager.formSettingsAdapter().updateNameInSettings(s[0], s[1]);
            else _manager.formSettingsAdapter().updateNameInSettings(s[0], "");
        }

        [System.Runtime.InteropServices.ComVisible(true)]
        public void getBackGroundImage_(string id) { mForm.showImageSelect(id); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public void displayAlertEnablePayments() { mForm.showAlertEnablePayments(); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public int getColorboxAutoTime() { return _manager.getColorboxAutotime(); }

        [System.Runtime.InteropServices.ComVisible(true)]
        public bool useColorbox() { return _manager.useColorbox(); }


        [System.Runtime.InteropServices.ComVisible(true)]
        public string validateConditionalRule_(string rule) { return _manager.validateConditionalRule(rule); }

        /// <summary>
        /// Hands the value to the manager's string method and returns its result unchanged.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public string obfuscate_(string value) { return _manager.obfuscateString(value); }


    }

    /// <summary>
    /// Uses the Visual Basic application framework, so a second launch signals the first process
    /// instead of opening another window.
    /// </summary>
    public class FormBuilderInstanceClass : WindowsFormsApplicationBase
    {
        public FormBuilderInstanceClass()
        {
            IsSingleInstance = true;
            StartupNextInstance += this_StartupNextInstance;
        }

        void this_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            FormMain form = MainForm as FormMain;
            // A count above one means an argument follows index 0; index 1 is forwarded, otherwise
            // an empty string tells the form to start without a file.
            if (e.CommandLine.Count() > 1)
            {
                form.LoadNewInstance(e.CommandLine[1]);
            }
            else
            {
                form.LoadNewInstance("");
            }
        }

        protected override void OnCreateMainForm()
        {
            // The framework calls this once to build the form that the application runs and later
            // launches reach through MainForm.
            MainForm = new FormMain();
        }
    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Culture is set to en-US regardless of the system locale, so formatting and UI
                // resources follow that culture on this thread.
                var language = "en-US";
                var cultureInfo = new System.Globalization.CultureInfo(language);
                System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
                System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
                
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //Fix MIME Type if needed (open project needs CSS file opened correctly)
                if (CheckCssMimeType() == false) { return; } //no fix - close

                string[] args = Environment.GetCommandLineArgs();
                FormBuilderInstanceClass instanceClass = new FormBuilderInstanceClass();
                instanceClass.Run(args);
            }
            catch (Exception e)
            {
                // Any exception from setup or from the running application is shown in a message
                // box instead of ending the process unhandled.
                MessageBox.Show("Error: \n" + e.ToString(), "Web Form Builder");
            }
        }

        /// <summary>
        /// For CSS fix
        /// </summary>
        static bool CheckCssMimeType()
        {
            //check HKCR .css
            Microsoft.Win32.RegistryKey cssKey =
                Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".css");

            // The repair path is entered when the key is missing, has no Content Type value, or
            // holds any value other than text/css.
            if (cssKey == null || cssKey.GetValue("Content Type") == null || (string)cssKey.GetValue("Content Type") != "text/css")
            {
                System.Security.Principal.WindowsPrincipal pricipal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());
                bool hasAdministrativeRight = pricipal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);

                //doesn't exist
                FormMimeTypeAlert f = new FormMimeTypeAlert();
                
                // Non-administrators see an extra note in the dialog, because writing under
                // HKEY_CLASSES_ROOT needs elevated rights.
                if (hasAdministrativeRight == false)
                {
                    f.showAdminNote();
                }
                
                var result = f.ShowDialog();
                // Only a Yes answer can lead to continuing; any other dialog result returns false
                // and the editor does not start.
                if (result == DialogResult.Yes)
                {
                    //fix it - overwrite HKCR .css, Content Type and PerceivedType (even if it exists)
                    if (hasAdministrativeRight == false)
                    {
                        MessageBox.Show("You need Administrator privileges in order to run the fix.");
                        return false;
                    }
                    else
                    {
                        // Sets the key's default value and its Content Type and PerceivedType,
                        // overwriting whatever values are there, then falls through to return
                        // true.
                        Microsoft.Win32.Registry.SetValue(@"HKEY_CLASSES_ROOT\.css", "", "CSSfile");
                        Microsoft.Win32.Registry.SetValue(@"HKEY_CLASSES_ROOT\.css", "Content Type", "text/css");
                        Microsoft.Win32.Registry.SetValue(@"HKEY_CLASSES_ROOT\.css", "PerceivedType", "text");
                    }
                }
                else { return false; }
            }
            // Reached when the association was already text/css or has just been written.
            return true;
        }
    }
}
