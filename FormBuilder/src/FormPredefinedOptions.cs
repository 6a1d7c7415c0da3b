/*
 * Lets the user pick a predefined option list by title, previews its values, and hands them to the
 * owning FormMain as a JSON string. Titles and values come from the project manager as
 * newline-separated text. Refresh rebuilds the manager's option map and reloads the titles, and
 * browse opens the option-lists folder in Explorer.
 */
using System;
using SdrCore;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace FormBuilder
{
    public class FormPredefinedOptions : Form
    {
        private ProjectManagerWrapper _manager;
        private IContainer components;
        private Button buttonPrededinedImport;
        private Button buttonPrededinedCancel;
        private Label labelTopic;
        private Label labelOptions;
        private ListBox listBoxTopics;
        private ListBox listBoxOptions;
        private Button browseLists;
        private Button refreshList;

        /// <summary>
        /// Titles are loaded here, so the first one is already selected and its options are filled
        /// before the dialog is shown.
        /// </summary>
        public FormPredefinedOptions(ProjectManagerWrapper pm)
        {
            InitializeComponent();
            this._manager = pm;
            refreshOptionsList();
        }

        private void refreshOptionsList()
        {
            listBoxTopics.Items.Clear();
            var titles = _manager.getOptionListsTitles();
            // One title per line; an empty titles string still gives one empty item, which then
            // gets selected.
            var lines = titles.Split('\n');
            listBoxTopics.Items.AddRange(lines);
            if (listBoxTopics.Items.Count > 0)
            {
                // The index was -1 after Clear, so this assignment raises SelectedIndexChanged,
                // which fills listBoxOptions.
                listBoxTopics.SelectedIndex = 0;
            }
        }

        private void buttonPrededinedCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wraps the shown options as a JSON list. Red and Blue give {"list":
        /// ["Red","Blue"]}, and no options give {"list": []}; a quote or backslash in an option
        /// is escaped.
        /// </summary>
        private void buttonPrededinedImport_Click(object sender, EventArgs e)
        {
            string itemsToAdd = "";
            itemsToAdd += "{\"list\": [";
            for (int i = 0; i < listBoxOptions.Items.Count; i++)
            {
                if (i == listBoxOptions.Items.Count - 1)
                {
                    itemsToAdd += "\"" + listBoxOptions.Items[i].ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                }
                else
                {
                    itemsToAdd += "\"" + listBoxOptions.Items[i].ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",";
                }
            }
            itemsToAdd += "]}";

            // Requires Owner to be a FormMain, set by whoever shows this form.
            FormMain wnd = (FormMain)Owner;
            wnd.selectedListValues(itemsToAdd);
            Close();
        }

        private void listBoxTopics_SelectedIndexChanged(object sender, EventArgs e)
        {
            listBoxOptions.Items.Clear();
            if (listBoxTopics.SelectedIndex >= 0)
            {
                var options = _manager.getValuesForListName(listBoxTopics.Items[listBoxTopics.SelectedIndex].ToString());
                // One value per line; lines that are empty after tabs and carriage returns are
                // removed are skipped.
                var linesOptions = options.Split('\n');
                foreach (var val in linesOptions)
                {
                    string localOption = val;
                    //strip tab and carriage return characters before importing
                    localOption = localOption.Replace("\t", "");
                    localOption = localOption.Replace("\r", "");
                    if (localOption.Length > 0)
                    {
                        listBoxOptions.Items.Add(localOption);
                    }
                }
            }
        }

        private void browseLists_Click(object sender, EventArgs e)
        {
            // The path is quoted so a folder path with spaces reaches Explorer as a single
            // argument.
            var optionListsFolder = _manager.getResourceFolder() + "\\option-lists";
            System.Diagnostics.Process.Start("explorer.exe", "\"" + optionListsFolder + "\"");
        }

		private void refreshList_Click(object sender, EventArgs e)
		{
			// The map is rebuilt before the titles are read again, so the list reflects the
			// reloaded map.
			_manager.initOptionsListMap ();
            refreshOptionsList();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPredefinedOptions));
            this.buttonPrededinedImport = new System.Windows.Forms.Button();
            this.buttonPrededinedCancel = new System.Windows.Forms.Button();
            this.labelTopic = new System.Windows.Forms.Label();
            this.labelOptions = new System.Windows.Forms.Label();
            this.listBoxTopics = new System.Windows.Forms.ListBox();
            this.listBoxOptions = new System.Windows.Forms.ListBox();
            this.browseLists = new System.Windows.Forms.Button();
            this.refreshList = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonPrededinedImport
            // 
            resources.ApplyResources(this.buttonPrededinedImport, "buttonPrededinedImport");
            this.buttonPrededinedImport.Name = "buttonPrededinedImport";
            this.buttonPrededinedImport.UseVisualStyleBackColor = true;
            this.buttonPrededinedImport.Click += new System.EventHandler(this.buttonPrededinedImport_Click);
            // 
            // buttonPrededinedCancel
            // 
            resources.ApplyResources(this.buttonPrededinedCancel, "buttonPrededinedCancel");
            this.buttonPrededinedCancel.Name = "buttonPrededinedCancel";
            this.buttonPrededinedCancel.UseVisualStyleBackColor = true;
            this.buttonPrededinedCancel.Click += new System.EventHandler(this.buttonPrededinedCancel_Click);
            // 
            // labelTopic
            // 
            resources.ApplyResources(this.labelTopic, "labelTopic");
            this.labelTopic.Name = "labelTopic";
            // 
            // labelOptions
            // 
            resources.ApplyResources(this.labelOptions, "labelOptions");
            this.labelOptions.Name = "labelOptions";
            // 
            // listBoxTopics
            // 
            this.listBoxTopics.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxTopics, "listBoxTopics");
            this.listBoxTopics.Name = "listBoxTopics";
            this.listBoxTopics.SelectedIndexChanged += new System.EventHandler(this.listBoxTopics_SelectedIndexChanged);
            // 
            // listBoxOptions
            // 
            this.listBoxOptions.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxOptions, "listBoxOptions");
            this.listBoxOptions.Name = "listBoxOptions";
            // 
            // browseLists
            // 
            resources.ApplyResources(this.browseLists, "browseLists");
            this.browseLists.Name = "browseLists";
            this.browseLists.UseVisualStyleBackColor = true;
            this.browseLists.Click += new System.EventHandler(this.browseLists_Click);
            // 
            // refreshList
            // 
            resources.ApplyResources(this.refreshList, "refreshList");
            this.refreshList.Name = "refreshList";
            this.refreshList.UseVisualStyleBackColor = true;
            this.refreshList.Click += new System.EventHandler(this.refreshList_Click);
            // 
            // FormPredefinedOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Beige;
            this.Controls.Add(this.refreshList);
            this.Controls.Add(this.browseLists);
            this.Controls.Add(this.listBoxOptions);
            this.Controls.Add(this.listBoxTopics);
            this.Controls.Add(this.labelOptions);
            this.Controls.Add(this.labelTopic);
            this.Controls.Add(this.buttonPrededinedCancel);
            this.Controls.Add(this.buttonPrededinedImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPredefinedOptions";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
