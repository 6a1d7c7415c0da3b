/*
 * Lets the user map each field of a remote list to a form element, choose which elements drive
 * subscribe and unsubscribe, and pick single or double opt-in, then stores the result through the
 * project manager. Show loads the list's field info, fills the grid and both combo boxes through
 * updateUIData, and opens the window modally. In the grid, column 0 holds the field tag and column
 * 1 the chosen element name, with "-" marking an unmapped field; the OK, create and button-enable
 * code all read that marker. Creating fields asks the core to generate the missing elements,
 * reloads the info without rebuilding the rows, then writes the new names into rows still marked
 * "-".
 */
using System;
using SdrCore;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace FormBuilder
{
    /// <summary>
    /// Modal dialog for one list at a time; listID is set by Show and used by every core call until
    /// the window closes.
    /// </summary>
    public class FormFieldsMatchingWindow : Form
    {
        /// <summary>
        /// Show stores an empty string here when given a null id, so later calls receive "" rather
        /// than null.
        /// </summary>
        private string listID;
        private ProjectManagerWrapper _projectManager;
		private ColumnHeader columnHeaderName;
		private ColumnHeader columnHeaderGrd;
        private IContainer components;
        private Panel panel1;
        private ListViewEx listViewExMatchingFields;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button buttonMatchingOk;
        private Button buttonMatchingCancel;
        private Label label25;
        private ComboBox comboBoxSubscribe;
        private Label label4;
        private ComboBox comboBoxUnSubscribe;
        private Label label5;
        private Label label6;
        private Label labelListEditedName;
        private RadioButton radioButtonSingle;
        private RadioButton radioButtonDouble;
        private Button buttonCSelectFields;

        /// <summary>
        /// Cell combo editors in the grid hide once their selection changes; the grid's owner and
        /// contents are set later, in Show.
        /// </summary>
        public FormFieldsMatchingWindow(ProjectManagerWrapper manager)
        {
            this.InitializeComponent();
            _projectManager = manager;
            listViewExMatchingFields.HideComboAfterSelChange = true;         
        }

        /// <summary>
        /// Fills every control before ShowDialog so the dialog opens with the stored mapping; when
        /// the core returns no fields, nothing is shown.
        /// </summary>
        public void Show(Form window, string slistName, string slistId)
        {
            labelListEditedName.Text = slistName;
            this.listID = slistId != null ? slistId : "";

            var info = new MailChimpListWrapper();
            // The core fills info through the ref argument.
            _projectManager.MailChimpMatchFields(listID, ref info);
            // No fields: the list could not be read, and the core has said so.
            if (info.vFields.Count == 0) return;
            // true rebuilds the rows and takes the opt-in and subscribe choices from the stored
            // settings rather than from the current combos.
            updateUIData(info,true);

            listViewExMatchingFields.setOwner(this);
            // Runs after the rows exist, because the button's caption and enabled state are
            // computed from them.
            setLabelAndStatusForCreationButton();

            this.ShowDialog(window);
        }

		/// <summary>
		/// Deselects every selected row; both closing paths call it before Close.
		/// </summary>
		private void resetSelectedIndexes()
		{

			for(int i=0; i < listViewExMatchingFields.Items.Count; i++)
			{
				if(listViewExMatchingFields.Items[i].Selected == true)
				{
					listViewExMatchingFields.Items[i].Selected = false;
				}	
			}
		} 
        
        /// <summary>
        /// Cancel stores nothing; an open cell combo is hidden first so it does not stay on screen.
        /// </summary>
        private void buttonMatchingCancel_Click(object sender, EventArgs e)
        {
            listViewExMatchingFields.HideComboIfVisible();
			resetSelectedIndexes();
            this.Close();
        }

        /// <summary>
        /// Saves and closes only when MailChimpCheckMatchFields accepts the mapping; otherwise the
        /// dialog stays open with the user's edits.
        /// </summary>
        private void buttonMatchingOk_Click(object sender, EventArgs e)
        {
            List<string> vControlMapping = new List<string>();

            for (int i = 0; i < listViewExMatchingFields.Items.Count; i++)
            {
                // One entry per row in row order, so entry i belongs to field i: rows (email,
                // Email1) and (fname, -) give ["Email1", ""].
                if (listViewExMatchingFields.Items[i].SubItems[1].Text != "-")
                {
                    vControlMapping.Add(listViewExMatchingFields.Items[i].SubItems[1].Text);
                }
                else
                {
                    vControlMapping.Add("");
                }                
            }

            listViewExMatchingFields.HideComboIfVisible();

			if (_projectManager.MailChimpCheckMatchFields(listID, vControlMapping))
			{
                // Double opt-in is stored as true unless Single is checked.
                var doubleOpt = radioButtonSingle.Checked ? false : true;
				// Stores the two combo texts, the mapping and the opt-in flag together for this
				// list.
				_projectManager.formSettingsAdapter().setMailChimpFields(listID, comboBoxSubscribe.SelectedItem.ToString(),
                    comboBoxUnSubscribe.SelectedItem.ToString(), vControlMapping, doubleOpt);
				
				resetSelectedIndexes();
				this.Close();
			}
        }

        /// <summary>
        /// Shared by both combo boxes; equal indexes only raise an informational message and the
        /// choice is left as it is. It also runs when code sets SelectedIndex, as updateUIData
        /// does.
        /// </summary>
        private void subscribe_unsubscribe_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxSubscribe.SelectedIndex == comboBoxUnSubscribe.SelectedIndex)
            {
                MessageBox.Show(this, _projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpIdenticalWrapper), _projectManager.applicationName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// The two radio handlers keep exactly one of the pair checked. Setting the other button
        /// re-enters its handler, which assigns this one the value it already has, so no further
        /// event fires and the recursion stops.
        /// </summary>
        private void radioButtonDouble_CheckedChanged(object sender, EventArgs e)
        {
			if(radioButtonDouble.Checked)
			{
				radioButtonSingle.Checked = false;
			}
			else
			{
				radioButtonSingle.Checked = true;
			}
        }

        private void radioButtonSingle_CheckedChanged(object sender, EventArgs e)
        {
			if(radioButtonSingle.Checked)
			{
				radioButtonDouble.Checked = false;
			}
			else
			{
				radioButtonDouble.Checked = true;
			}
        }

        /// <summary>
        /// Creates form elements for unmapped rows: the selected rows if any are selected,
        /// otherwise all rows. Afterwards the info is reloaded with updateFields false, so the rows
        /// and the user's unsaved mappings stay, and updateCreatedFields fills in the new names.
        /// </summary>
        private void buttonCSelectFields_Click(object sender, EventArgs e)
        {

            listViewExMatchingFields.HideComboIfVisible();
            var vFieldsTosend = new List<string>();

            if (listViewExMatchingFields.SelectedIndices.Count > 0)
            {
                for (int j = 0; j < listViewExMatchingFields.SelectedIndices.Count; j++)
                {
                    if (listViewExMatchingFields.Items[listViewExMatchingFields.SelectedIndices[j]].SubItems[1].Text == "-")
                    {
                        // Sends the field tag from column 0, not an element name.
                        vFieldsTosend.Add(listViewExMatchingFields.Items[listViewExMatchingFields.SelectedIndices[j]].SubItems[0].Text);
                    }
                }
            }
            else
            {
                for (int i = 0; i < listViewExMatchingFields.Items.Count; i++)
                {
                    if (listViewExMatchingFields.Items[i].SubItems[1].Text == "-")
                    {
                        vFieldsTosend.Add(listViewExMatchingFields.Items[i].SubItems[0].Text);
                    }
                }
            }

            // vCreated is read by position: updateCreatedFields uses it only when it has one entry
            // per row, and "" means nothing was created for that row.
            List<string> vCreated = _projectManager.MailChimpGenerateFormFields(listID,vFieldsTosend);                

            var listInfo = new MailChimpListWrapper();
            _projectManager.MailChimpMatchFields(listID, ref listInfo);
            updateUIData(listInfo,false);
            updateCreatedFields(vCreated);
            setLabelAndStatusForCreationButton();
            
        }

        /// <summary>
        /// With updateFields true, rebuilds the rows and takes the opt-in flag and the subscribe
        /// and unsubscribe names from listInfo; with false, keeps the rows and reselects the names
        /// the combos showed before. In both modes the per-row choices and both combo lists are
        /// rebuilt. Any exception is shown in a message box with the list id and name instead of
        /// propagating.
        /// </summary>
        private void updateUIData( MailChimpListWrapper listInfo,  bool updateFields)
        {
            // Read before the Clear calls below, which empty the combo text.
            string selectedValueComboBoxSubscribe = comboBoxSubscribe.Text;

            string selectedValueComboBoxUnSubscribe = comboBoxUnSubscribe.Text;

            comboBoxSubscribe.Items.Clear();
            comboBoxUnSubscribe.Items.Clear();

            if (updateFields)
            {
                listViewExMatchingFields.Items.Clear();

                if (listInfo.doubleoptin)
                {
                    radioButtonSingle.Checked = false;
                    radioButtonDouble.Checked = true;
                }
                else
                {
                    radioButtonSingle.Checked = true;
                    radioButtonDouble.Checked = false;
                }

                selectedValueComboBoxSubscribe = listInfo.subscribeName;
                selectedValueComboBoxUnSubscribe = listInfo.unsubscribeName;
            }
            
            // Cell choices are rebuilt in both modes, so element names added by a reload appear in
            // the row combos.
            listViewExMatchingFields.ClearComboxesCellsData();

            listViewExMatchingFields.AddSubItem = true;

            try
            {
                for (int i = 0; i < listInfo.vFields.Count; i++)
                {
                    StringCollection cellsForSelection = new StringCollection();
                    // The choice list is "-" followed by the field's candidate names: names [A, B]
                    // give ["-", "A", "B"].
                    String[] items = new String[listInfo.vFields[i].vTypeNames.Count + 1];
                    items[0] = "-";
                    bool selected = false;
                    for (int f = 1; f <= listInfo.vFields[i].vTypeNames.Count; f++)
                    {
                        items[f] = listInfo.vFields[i].vTypeNames[f - 1];

                        // A stored element name is shown only if it is still among the candidates;
                        // otherwise the row shows "-".
                        if (listInfo.vFields[i].vTypeNames[f - 1] == listInfo.vFields[i].formElementName)
                        {
                            selected = true;
                        }
                    }
                    cellsForSelection.AddRange(items);

                    listViewExMatchingFields.AddComboBoxCell(i, 1, cellsForSelection);
                    
                    if (updateFields)
                    {
                        // Row i is appended here, so Items[i] is the row just added and row index
                        // stays equal to field index.
                        var item = new ListViewItem("");
                        listViewExMatchingFields.Items.Add(item);
                        listViewExMatchingFields.Items[i].SubItems[0].Text = listInfo.vFields[i].mailchimpTag;
                        if (selected)
                        {
                            listViewExMatchingFields.Items[i].SubItems.Add(listInfo.vFields[i].formElementName);
                        }
                        else
                        {
                            listViewExMatchingFields.Items[i].SubItems.Add("-");
                        }
                    }
                }

                // Each column takes about half the width; past 7 rows the second column is 15
                // pixels narrower. A 400-pixel list gives 198 and 198, or 198 and 183.
                columnHeaderName.Width = listViewExMatchingFields.Width / 2 - 2;

                if (listViewExMatchingFields.Items.Count <= 7)
                {
                    columnHeaderGrd.Width = listViewExMatchingFields.Width / 2 - 2;
                }
                else
                {
                    columnHeaderGrd.Width = listViewExMatchingFields.Width / 2 - 17;
                }


                // Both combos share one list: the two localized always and never strings at
                // indexes 0 and 1, then the subscribe elements from index 2, so elements [X, Y]
                // give [always, never, X, Y].
                var vElements = new string[listInfo.vSubscribeElements.Count + 2];
                vElements[0] = _projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpAlwaysWrapper);
                vElements[1] = _projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpNeverWrapper);
                int indexOfSelectedSubscribe = -1;
                int indexOfSelectedUnSubscribe = -1;

                for (int j = 2; j <= listInfo.vSubscribeElements.Count+1;j++ )
                {
                    vElements[j] = listInfo.vSubscribeElements[j - 2];
                    
                    // Matching is by text against the elements only, so a previous value equal to
                    // one of the two fixed strings is not found here and falls back to the
                    // defaults below.
                    if (listInfo.vSubscribeElements[j - 2] == selectedValueComboBoxSubscribe)
                    {
                        indexOfSelectedSubscribe = j;
                    }
                    
                    if (listInfo.vSubscribeElements[j - 2] == selectedValueComboBoxUnSubscribe)
                    {
                        indexOfSelectedUnSubscribe = j;
                    }

                }
                comboBoxSubscribe.Items.AddRange(vElements);
                comboBoxUnSubscribe.Items.AddRange(vElements);

                // Without a match, subscribe defaults to index 0 and unsubscribe to index 1.
                if (indexOfSelectedSubscribe >= 0)
                {
                    comboBoxSubscribe.SelectedIndex = indexOfSelectedSubscribe;
                }
                else
                {
                    comboBoxSubscribe.SelectedIndex = 0;
                }
                if (indexOfSelectedUnSubscribe >= 0)
                {
                    comboBoxUnSubscribe.SelectedIndex = indexOfSelectedUnSubscribe;
                }
                else
                {
                    comboBoxUnSubscribe.SelectedIndex = 1; //SET DEFAULT VALUE -1 means is not set or something wrong happen
                }
            }
            catch (Exception ex)
            {
                string error = string.Format(_projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpMappingFailedWrapper),ex.ToString(),listID,labelListEditedName.Text);
                MessageBox.Show(error, _projectManager.applicationName());
            }
        }

        /// <summary>
        /// Applies names only when vCreated has exactly one entry per row; any other count changes
        /// nothing. Only rows still showing "-" take a non-empty name, so mappings the user already
        /// chose are kept.
        /// </summary>
        private void updateCreatedFields(List<string> vCreated)
        {
            if (vCreated.Count != listViewExMatchingFields.Items.Count)
            {
                return;
            }

            for(int i=0;i<vCreated.Count;i++)
            {
                if (listViewExMatchingFields.Items[i].SubItems[1].Text == "-" && vCreated[i] != "")
                {
                    listViewExMatchingFields.Items[i].SubItems[1].Text = vCreated[i];
                }
            }
        }

        private void listViewExMatchingFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            setLabelAndStatusForCreationButton();
        }

        /// <summary>
        /// Enables the create button when at least one row in scope (the selected rows, or all rows
        /// when none is selected) still shows "-"; with no rows it stays disabled. Errors are
        /// reported in a message box.
        /// </summary>
        private void enableCreationButton()
        {
            try
            {
                bool enable = false;
                if (listViewExMatchingFields.SelectedIndices.Count > 0)
                {
                    for (int i = 0; i < listViewExMatchingFields.SelectedIndices.Count; i++)
                    {
                        if (listViewExMatchingFields.Items[listViewExMatchingFields.SelectedIndices[i]].SubItems[1].Text == "-")
                        {
                            enable = true;
                            break;
                        }
                    }
                }
                else{
                    for (int i = 0; i < listViewExMatchingFields.Items.Count; i++)
                    {
                        if (listViewExMatchingFields.Items[i].SubItems[1].Text == "-")
                        {
                            enable = true;
                            break;
                        }
                    }
                }
                buttonCSelectFields.Enabled = enable;
            }
            catch (Exception ex)
            {
                string error = string.Format(_projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpCreationUndeterminedWrapper), ex.ToString());
                MessageBox.Show(error, _projectManager.applicationName());
            }

        }
        
        /// <summary>
        /// Called from Show, after field creation and on each selection change, so the caption
        /// always names the current scope before enableCreationButton sets whether the button can
        /// be clicked.
        /// </summary>
        public void setLabelAndStatusForCreationButton()
        {
            if (listViewExMatchingFields.SelectedIndices.Count > 0)
            {
                buttonCSelectFields.Text = _projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpCreateSelectedWrapper);
            }
            else
            {
                buttonCSelectFields.Text =  _projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpCreateAllWrapper);
            }

            enableCreationButton();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFieldsMatchingWindow));
            this.panel1 = new System.Windows.Forms.Panel();
            this.listViewExMatchingFields = new FormBuilder.ListViewEx();
            this.columnHeaderName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderGrd = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonMatchingOk = new System.Windows.Forms.Button();
            this.buttonMatchingCancel = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.comboBoxSubscribe = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxUnSubscribe = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelListEditedName = new System.Windows.Forms.Label();
            this.radioButtonSingle = new System.Windows.Forms.RadioButton();
            this.radioButtonDouble = new System.Windows.Forms.RadioButton();
            this.buttonCSelectFields = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.listViewExMatchingFields);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // listViewExMatchingFields
            // 
            this.listViewExMatchingFields.AccessibleDescription = null;
            this.listViewExMatchingFields.AccessibleName = null;
            resources.ApplyResources(this.listViewExMatchingFields, "listViewExMatchingFields");
            this.listViewExMatchingFields.BackgroundImage = null;
            this.listViewExMatchingFields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewExMatchingFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderGrd});
            this.listViewExMatchingFields.FullRowSelect = true;
            this.listViewExMatchingFields.GridLines = true;
            this.listViewExMatchingFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewExMatchingFields.Name = "listViewExMatchingFields";
            this.listViewExMatchingFields.UseCompatibleStateImageBehavior = false;
            this.listViewExMatchingFields.View = System.Windows.Forms.View.Details;
            this.listViewExMatchingFields.SelectedIndexChanged += new System.EventHandler(this.listViewExMatchingFields_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderGrd
            // 
            resources.ApplyResources(this.columnHeaderGrd, "columnHeaderGrd");
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // buttonMatchingOk
            // 
            this.buttonMatchingOk.AccessibleDescription = null;
            this.buttonMatchingOk.AccessibleName = null;
            resources.ApplyResources(this.buttonMatchingOk, "buttonMatchingOk");
            this.buttonMatchingOk.BackgroundImage = null;
            this.buttonMatchingOk.Font = null;
            this.buttonMatchingOk.Name = "buttonMatchingOk";
            this.buttonMatchingOk.UseVisualStyleBackColor = true;
            this.buttonMatchingOk.Click += new System.EventHandler(this.buttonMatchingOk_Click);
            // 
            // buttonMatchingCancel
            // 
            this.buttonMatchingCancel.AccessibleDescription = null;
            this.buttonMatchingCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonMatchingCancel, "buttonMatchingCancel");
            this.buttonMatchingCancel.BackgroundImage = null;
            this.buttonMatchingCancel.Font = null;
            this.buttonMatchingCancel.Name = "buttonMatchingCancel";
            this.buttonMatchingCancel.UseVisualStyleBackColor = true;
            this.buttonMatchingCancel.Click += new System.EventHandler(this.buttonMatchingCancel_Click);
            // 
            // label25
            // 
            this.label25.AccessibleDescription = null;
            this.label25.AccessibleName = null;
            resources.ApplyResources(this.label25, "label25");
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label25.Font = null;
            this.label25.Name = "label25";
            // 
            // comboBoxSubscribe
            // 
            this.comboBoxSubscribe.AccessibleDescription = null;
            this.comboBoxSubscribe.AccessibleName = null;
            resources.ApplyResources(this.comboBoxSubscribe, "comboBoxSubscribe");
            this.comboBoxSubscribe.BackgroundImage = null;
            this.comboBoxSubscribe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSubscribe.Font = null;
            this.comboBoxSubscribe.FormattingEnabled = true;
            this.comboBoxSubscribe.Name = "comboBoxSubscribe";
            this.comboBoxSubscribe.SelectedIndexChanged += new System.EventHandler(this.subscribe_unsubscribe_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // comboBoxUnSubscribe
            // 
            this.comboBoxUnSubscribe.AccessibleDescription = null;
            this.comboBoxUnSubscribe.AccessibleName = null;
            resources.ApplyResources(this.comboBoxUnSubscribe, "comboBoxUnSubscribe");
            this.comboBoxUnSubscribe.BackgroundImage = null;
            this.comboBoxUnSubscribe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnSubscribe.Font = null;
            this.comboBoxUnSubscribe.FormattingEnabled = true;
            this.comboBoxUnSubscribe.Name = "comboBoxUnSubscribe";
            this.comboBoxUnSubscribe.SelectedIndexChanged += new System.EventHandler(this.subscribe_unsubscribe_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // labelListEditedName
            // 
            this.labelListEditedName.AccessibleDescription = null;
            this.labelListEditedName.AccessibleName = null;
            resources.ApplyResources(this.labelListEditedName, "labelListEditedName");
            this.labelListEditedName.Font = null;
            this.labelListEditedName.Name = "labelListEditedName";
            // 
            // radioButtonSingle
            // 
            this.radioButtonSingle.AccessibleDescription = null;
            this.radioButtonSingle.AccessibleName = null;
            resources.ApplyResources(this.radioButtonSingle, "radioButtonSingle");
            this.radioButtonSingle.BackgroundImage = null;
            this.radioButtonSingle.Font = null;
            this.radioButtonSingle.Name = "radioButtonSingle";
            this.radioButtonSingle.TabStop = true;
            this.radioButtonSingle.UseVisualStyleBackColor = true;
            this.radioButtonSingle.CheckedChanged += new System.EventHandler(this.radioButtonSingle_CheckedChanged);
            // 
            // radioButtonDouble
            // 
            this.radioButtonDouble.AccessibleDescription = null;
            this.radioButtonDouble.AccessibleName = null;
            resources.ApplyResources(this.radioButtonDouble, "radioButtonDouble");
            this.radioButtonDouble.BackgroundImage = null;
            this.radioButtonDouble.Font = null;
            this.radioButtonDouble.Name = "radioButtonDouble";
            this.radioButtonDouble.TabStop = true;
            this.radioButtonDouble.UseVisualStyleBackColor = true;
            this.radioButtonDouble.CheckedChanged += new System.EventHandler(this.radioButtonDouble_CheckedChanged);
            // 
            // buttonCSelectFields
            // 
            this.buttonCSelectFields.AccessibleDescription = null;
            this.buttonCSelectFields.AccessibleName = null;
            resources.ApplyResources(this.buttonCSelectFields, "buttonCSelectFields");
            this.buttonCSelectFields.BackgroundImage = null;
            this.buttonCSelectFields.Font = null;
            this.buttonCSelectFields.Name = "buttonCSelectFields";
            this.buttonCSelectFields.UseVisualStyleBackColor = true;
            this.buttonCSelectFields.Click += new System.EventHandler(this.buttonCSelectFields_Click);
            // 
            // FormFieldsMatchingWindow
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.buttonCSelectFields);
            this.Controls.Add(this.radioButtonDouble);
            this.Controls.Add(this.radioButtonSingle);
            this.Controls.Add(this.labelListEditedName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxUnSubscribe);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxSubscribe);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.buttonMatchingCancel);
            this.Controls.Add(this.buttonMatchingOk);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFieldsMatchingWindow";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
