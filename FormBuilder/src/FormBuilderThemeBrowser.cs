/*
 * Shows a browsable window of theme thumbnails, one per theme folder, and lets the user open,
 * import, filter and resize them. A ThumbnailController scans a folder and raises OnStart, then
 * OnAdd per image, then OnEnd. OnAdd moves to the UI thread and builds an ImageViewer whose Name
 * is the theme file name, and every later lookup by Controls.Find depends on that Name. When a
 * scan ends, the project's loaded theme or the last imported one is scrolled into view. Closing
 * only hides the form, so thumbnails persist, and activation rescans only while the panel is
 * empty.
 */
using System;
using SdrCore;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FormBuilder
{
	/// <summary>
	/// Carries the new thumbnail edge length, in pixels, to every ImageViewer subscribed to
	/// OnImageSizeChanged.
	/// </summary>
	public class ThumbnailImageEventArgs : EventArgs
	{
		public int Size;

		public ThumbnailImageEventArgs(int size)
		{
			Size = size;
		}
	}

	public class FormBuilderThemeBrowser : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private ThumbnailFlowLayoutPanel flowLayoutPanelMain;

		private System.Windows.Forms.Panel panelMain;

		private System.Windows.Forms.TrackBar trackBarSize;

		private System.Windows.Forms.PictureBox pictureBox1;

		private System.Windows.Forms.PictureBox pictureBox2;

		private System.Windows.Forms.Button themebrowserClose;

		private System.Windows.Forms.Button resetStyles;

		private System.Windows.Forms.Button buttonImportTheme;

		private System.Windows.Forms.Button button1;

		private System.Windows.Forms.ComboBox themes_filter;

		private System.Windows.Forms.Label labelThemesFilter;

		private System.Windows.Forms.Panel panelDummy;
		private System.Windows.Forms.Label labelDummy;

		/// <summary>
		/// Scans theme folders; its OnStart, OnAdd and OnEnd events fill the panel.
		/// </summary>
		private ThumbnailController m_Controller;

		/// <summary>
		/// The highlighted thumbnail; each new selection clears the previous one first, so at most
		/// one stays active through these paths.
		/// </summary>
		private ImageViewer m_ActiveImageViewer;

		private ProjectManagerWrapper _projectmanager;

		private FormMain _mainForm;

		/// <summary>
		/// Set by a thumbnail click so that the next makeSelectedElementVisble call leaves the
		/// scroll position alone; that call always resets it.
		/// </summary>
		private bool bComesFromClick;
		/// <summary>
		/// Set on every initThemeBrowser call: true makes OnEnd select the project's loaded theme,
		/// false makes it scroll to lastImportedTheme.
		/// </summary>
		private bool bUpdateBrowserAfterInit;
		private string lastImportedTheme;
		/// <summary>
		/// Root folder holding one subfolder per theme, taken from the project manager in the
		/// constructor.
		/// </summary>
		private string sThemespath;
		/// <summary>
		/// Filter index whose thumbnails are currently shown, restored when a chosen filter has no
		/// themes.
		/// </summary>
		private int lastFilterIndex;

		/// <summary>
		/// Set just before the filter is reset in code, so the SelectedIndexChanged that this
		/// raises is ignored exactly once.
		/// </summary>
		private bool bAbortRefresh;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBuilderThemeBrowser));
			this.panelMain = new System.Windows.Forms.Panel();
			this.flowLayoutPanelMain = new FormBuilder.ThumbnailFlowLayoutPanel();
			this.trackBarSize = new System.Windows.Forms.TrackBar();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.themebrowserClose = new System.Windows.Forms.Button();
			this.resetStyles = new System.Windows.Forms.Button();
			this.buttonImportTheme = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.themes_filter = new System.Windows.Forms.ComboBox();
			this.labelThemesFilter = new System.Windows.Forms.Label();
			this.panelDummy = new System.Windows.Forms.Panel();
			this.labelDummy = new System.Windows.Forms.Label();
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelDummy.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Controls.Add(this.flowLayoutPanelMain);
			this.panelMain.Name = "panelMain";
			// 
			// flowLayoutPanelMain
			// 
			resources.ApplyResources(this.flowLayoutPanelMain, "flowLayoutPanelMain");
			this.flowLayoutPanelMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.flowLayoutPanelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.flowLayoutPanelMain.CausesValidation = false;
			this.flowLayoutPanelMain.Name = "flowLayoutPanelMain";
			this.flowLayoutPanelMain.SizeChanged += new System.EventHandler(this.flowLayoutPanelMain_SizeChanged);
			// 
			// trackBarSize
			// 
			resources.ApplyResources(this.trackBarSize, "trackBarSize");
			this.trackBarSize.LargeChange = 1;
			this.trackBarSize.Maximum = 4;
			this.trackBarSize.Name = "trackBarSize";
			this.trackBarSize.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarSize.Value = 2;
			this.trackBarSize.ValueChanged += new System.EventHandler(this.trackBarSize_ValueChanged);
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// themebrowserClose
			// 
			resources.ApplyResources(this.themebrowserClose, "themebrowserClose");
			this.themebrowserClose.Name = "themebrowserClose";
			this.themebrowserClose.UseVisualStyleBackColor = true;
			this.themebrowserClose.Click += new System.EventHandler(this.themebrowserClose_Click);
			// 
			// resetStyles
			// 
			resources.ApplyResources(this.resetStyles, "resetStyles");
			this.resetStyles.Name = "resetStyles";
			this.resetStyles.UseVisualStyleBackColor = true;
			this.resetStyles.Click += new System.EventHandler(this.resetStyles_Click);
			// 
			// buttonImportTheme
			// 
			resources.ApplyResources(this.buttonImportTheme, "buttonImportTheme");
			this.buttonImportTheme.Name = "buttonImportTheme";
			this.buttonImportTheme.UseVisualStyleBackColor = true;
			this.buttonImportTheme.Click += new System.EventHandler(this.buttonImportTheme_Click);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// themes_filter
			// 
			resources.ApplyResources(this.themes_filter, "themes_filter");
			this.themes_filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.themes_filter.FormattingEnabled = true;
			this.themes_filter.Items.AddRange(new object[] {
            resources.GetString("themes_filter.Items"),
            resources.GetString("themes_filter.Items1"),
            resources.GetString("themes_filter.Items2")});
			this.themes_filter.Name = "themes_filter";
			this.themes_filter.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.themes_filter_MouseWheel);
			this.themes_filter.SelectedIndexChanged += new System.EventHandler(this.themes_filter_SelectedIndexChanged);
			// 
			// labelThemesFilter
			// 
			resources.ApplyResources(this.labelThemesFilter, "labelThemesFilter");
			this.labelThemesFilter.Name = "labelThemesFilter";
			// 
			// panelDummy
			// 
			resources.ApplyResources(this.panelDummy, "panelDummy");
			this.panelDummy.BackColor = System.Drawing.Color.Black;
			this.panelDummy.Controls.Add(this.labelDummy);
			this.panelDummy.Name = "panelDummy";
			// 
			// labelDummy
			// 
			resources.ApplyResources(this.labelDummy, "labelDummy");
			this.labelDummy.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.labelDummy.Name = "labelDummy";
			// 
			// FormBuilderThemeBrowser
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelThemesFilter);
			this.Controls.Add(this.themes_filter);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.buttonImportTheme);
			this.Controls.Add(this.resetStyles);
			this.Controls.Add(this.themebrowserClose);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.trackBarSize);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.panelDummy);
			this.Name = "FormBuilderThemeBrowser";
			this.Activated += new System.EventHandler(this.FormBuilderThemeBrowser_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBuilderThemeBrowser_FormClosing);
			this.panelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelDummy.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Public methods

		public event ThumbnailImageEventHandler OnImageSizeChanged;
		/// <summary>
		/// Maps trackbar values 0..4 to 80..400 pixels; the designer default of 2 gives 80 * 3 =
		/// 240.
		/// </summary>
		private int ImageSize
		{
			get { return (80 * (trackBarSize.Value + 1)); }
		}

		/// <summary>
		/// Event handlers are attached before any scan can start; no thumbnails load here, because
		/// they come later from Activated or a filter change.
		/// </summary>
		public FormBuilderThemeBrowser(ProjectManagerWrapper pm, FormMain mF)
		{
			InitializeComponent();
			bComesFromClick = false;
			bUpdateBrowserAfterInit = true;
			lastImportedTheme = "Web_Form_Builder_Default_Responsive.fbt";
			sThemespath = "";


			m_Controller = new ThumbnailController();
			m_Controller.OnStart += m_Controller_OnStart;
			m_Controller.OnAdd += m_Controller_OnAdd;
			m_Controller.OnEnd += m_Controller_OnEnd;

			_projectmanager = pm;
			_mainForm = mF;

			themes_filter.SelectedIndex = ThemeTypeIndexes.ALL;
			lastFilterIndex = ThemeTypeIndexes.ALL;

			bAbortRefresh = false;

			sThemespath = _projectmanager.getThumbThemesPath();
			this.flowLayoutPanelMain.Select();
		}

		/// <summary>
		/// Records how OnEnd should select, then hands the folder to the controller, whose OnAdd
		/// events deliver the thumbnails; the GetFiles call throws on a missing folder before
		/// scanning begins.
		/// </summary>
		public void initThemeBrowser(string themespath, bool refreshView)
		{
			bUpdateBrowserAfterInit = refreshView;
			System.IO.DirectoryInfo folder = new DirectoryInfo(themespath);
			var fileCount = folder.GetFiles().Length;

			m_Controller.AddFolder(themespath);
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			m_Controller.CancelScanning = true;
		}


		/// <summary>
		/// Layout stays suspended for the whole scan, and the filter is disabled so it can't clear
		/// the panel while thumbnails arrive; OnEnd undoes both.
		/// </summary>
		private void m_Controller_OnStart(object sender, ThumbnailControllerEventArgs e)
		{
			this.flowLayoutPanelMain.SuspendLayout();
			themes_filter.Enabled = false;
			labelThemesFilter.Enabled = false;
			this.Text = _projectmanager.getLocalizedString(LocalizationStringsCodesWrapper.themeLoadingWrapper);
		}

		/// <summary>
		/// When raised from another thread, the call is repeated on the UI thread; once the window
		/// handle no longer exists, the image is dropped instead of touching controls.
		/// </summary>
		private void m_Controller_OnAdd(object sender, ThumbnailControllerEventArgs e)
		{
			if (this.InvokeRequired && this.IsHandleCreated)
			{
				this.Invoke(new ThumbnailControllerEventHandler(m_Controller_OnAdd), new object[] { sender, e });
			}
			else
			{
				if (!this.IsHandleCreated)
					return;
				AddImage(e.ImageFilename);
				this.Invalidate();
			}
		}

		private void m_Controller_OnEnd(object sender, ThumbnailControllerEventArgs e)
		{
			// Raised off the UI thread, the call is repeated on it; the control changes and the
			// selection run only there.
			if (this.InvokeRequired)
			{
				this.Invoke(new ThumbnailControllerEventHandler(m_Controller_OnEnd), new object[] { sender, e });
			}
			else
			{
				this.Text = _projectmanager.getLocalizedString(LocalizationStringsCodesWrapper.themeBrowserTitleWrapper);
				this.flowLayoutPanelMain.ResumeLayout(true);
				themes_filter.Enabled = true;
				labelThemesFilter.Enabled = true;

				// Puts the placeholder panel, shown during a filter refresh, back behind the
				// thumbnails.
				panelDummy.SendToBack();
				panelMain.BringToFront();
				WindowState = FormWindowState.Normal;

				if (bUpdateBrowserAfterInit)
				{
					string loadedTheme = _projectmanager.GetThemeName();
					selectLoaded(loadedTheme);
				}
				else
				{
					selectImported(lastImportedTheme);
				}
			}
		}

		/// <summary>
		/// The theme name is the image's folder name plus ".fbt", so themes\Ocean\preview.png gives
		/// Ocean.fbt and every image in one folder maps to the same theme.
		/// </summary>
		private string getThemeNameFromImagePath(string imageFilename)
		{
			FileInfo fInfo = new FileInfo(imageFilename);
			string folder = fInfo.DirectoryName;
			DirectoryInfo dInfo = new DirectoryInfo(folder);
			string theme_name = dInfo.Name+".fbt";
			return theme_name;
		}

		/// <summary>
		/// Matches by control Name, which AddImageApply sets to the theme file name, so this
		/// detects a thumbnail already present for that theme.
		/// </summary>
		public bool checkThemeExists(string stheme_name)
		{
			Control[] cFind = flowLayoutPanelMain.Controls.Find(stheme_name, true);
			if (cFind.Length > 0)
			{
				return true;
			}
			return false;
		}
		public delegate void DelegateAddImage(string imageFilename);

		/// <summary>
		/// Adds a thumbnail only if its theme has none yet and its type passes the current filter,
		/// where ALL accepts any type. The viewer keeps the image path in Tag and subscribes to
		/// OnImageSizeChanged, so trackbar changes resize it.
		/// </summary>
		public void AddImageApply(string imageFilename)
		{
			int size = ImageSize;

			string theme_name = getThemeNameFromImagePath(imageFilename);
			string theme_type = _projectmanager.getThemeType(theme_name);

			if (!checkThemeExists(theme_name))
			{
				if (themes_filter.SelectedIndex == ThemeTypeIndexes.ALL || (themes_filter.SelectedIndex == ThemeTypeIndexes.RESPONSIVE && theme_type == "responsive")
					|| (themes_filter.SelectedIndex == ThemeTypeIndexes.STANDARD && theme_type == "standard"))
				{
					ImageViewer imageViewer = new ImageViewer();

					imageViewer.LoadImage(imageFilename, 768, 768);
					imageViewer.Width = size;
					imageViewer.Height = size;
					imageViewer.IsThumbnail = true;
					imageViewer.Tag = imageFilename;
					imageViewer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imageViewer_MouseClick);

					imageViewer.ImageType = theme_type;

					imageViewer.Name = theme_name;

					imageViewer.ImageDisplayName = _projectmanager.getThemeDisplayName(theme_name);

					imageViewer.ImageOpenThemePath = _projectmanager.getOpenThemePath(theme_name);

					OnImageSizeChanged += imageViewer.ImageSizeChanged;
					flowLayoutPanelMain.Controls.Add(imageViewer);

					//Code for the right order of the top themes
					if (imageViewer.ImageDisplayName == "Blank" || imageViewer.ImageDisplayName == "Default" ||
						imageViewer.ImageDisplayName == "Transparent" || imageViewer.ImageDisplayName == "Default - Responsive")
					{
						// Blank, Default and "Default - Responsive" are each moved to index 0 as
						// they arrive, and Transparent to index 2, so their final relative order
						// follows the scan order.
						if (imageViewer.ImageDisplayName == "Transparent")
						{
							flowLayoutPanelMain.Controls.SetChildIndex(imageViewer, 2);
						}
						else
						{
							flowLayoutPanelMain.Controls.SetChildIndex(imageViewer, 0);
						}
					}
				}
			}
		}
		/// <summary>
		/// Runs AddImageApply through Invoke, which blocks until it finishes and needs the window
		/// handle to exist.
		/// </summary>
		public void AddImage(string imageFilename)
		{
			DelegateAddImage d = new DelegateAddImage(AddImageApply);
			this.Invoke(d, new object[] { imageFilename });
		}


		/// <summary>
		/// Moves the highlight and marks the selection as click-driven, so the next visibility pass
		/// won't scroll; then asks the project manager to open the theme at the viewer's path.
		/// </summary>
		private void imageViewer_MouseClick(object sender, MouseEventArgs e)
		{
			if (m_ActiveImageViewer != null)
			{
				m_ActiveImageViewer.IsActive = false;
			}
			m_ActiveImageViewer = (ImageViewer)sender;
			m_ActiveImageViewer.IsActive = true;
			bComesFromClick = true;

			_projectmanager.openThemeOK(m_ActiveImageViewer.ImageOpenThemePath);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Cancelling the close and hiding the form keeps this instance and its thumbnails for the
		/// next showing; the close button also ends up here.
		/// </summary>
		private void FormBuilderThemeBrowser_FormClosing(object sender, FormClosingEventArgs e)
		{
			Hide();
			e.Cancel = true;
		}

		private void themebrowserClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Scrolls only when a scrollbar is visible, an element is given and the call didn't follow
		/// a click. With the scroll at 0, element.Top is the element's offset within the content,
		/// so assigning it brings the element to the top edge.
		/// </summary>
		public void makeSelectedElementVisble(ImageViewer element)
		{
			if (this.flowLayoutPanelMain.VerticalScroll.Visible == true &&
				element != null && bComesFromClick == false)
			{
				flowLayoutPanelMain.VerticalScroll.Value = 0;//To force refresh of control positions
				element.Parent.Parent.Height += 1; //To force refresh of control positions
				element.Parent.Parent.Height -= 1; //To force refresh of control positions

				int elementTopPos = element.Top;

				this.flowLayoutPanelMain.VerticalScroll.Value = elementTopPos;

				element.Parent.Parent.Height += 1; //To force refresh of control positions
				element.Parent.Parent.Height -= 1; //To force refresh of control positions

			}
			bComesFromClick = false;
		}

		/// <summary>
		/// Looks up the project manager's current theme name rather than using themeName. If no
		/// thumbnail matches, the old highlight is cleared, but m_ActiveImageViewer still refers to
		/// it.
		/// </summary>
		public void selectLoaded(string themeName)
		{
			string loadedTheme = _projectmanager.GetThemeName();
			Control[] cFind = flowLayoutPanelMain.Controls.Find(loadedTheme, true);

			if (cFind.Length > 0)
			{
				ImageViewer loadedTheme_ImageViewer = (ImageViewer)cFind[0];

				if (m_ActiveImageViewer != null)
				{
					m_ActiveImageViewer.IsActive = false;
				}
				m_ActiveImageViewer = loadedTheme_ImageViewer;

				m_ActiveImageViewer.IsActive = true;
				makeSelectedElementVisble(loadedTheme_ImageViewer);
			}
			else
			{
				if (m_ActiveImageViewer != null)
				{
					m_ActiveImageViewer.IsActive = false;
				}
			}
		}
		/// <summary>
		/// Counts every child of the panel; Activated rescans only when this is 0.
		/// </summary>
		public int numberLoadedThemes()
		{
			return flowLayoutPanelMain.Controls.Count;
		}

		public void setLastImportedTheme(string themeName)
		{
			lastImportedTheme = themeName;
		}
		/// <summary>
		/// Only scrolls to the imported theme; unlike selectLoaded it leaves the highlight
		/// unchanged.
		/// </summary>
		private void selectImported(string themeName)
		{
			Control[] cFind = flowLayoutPanelMain.Controls.Find(themeName, true);
			if (cFind.Length > 0)
			{
				ImageViewer importedTheme_ImageViewer = (ImageViewer)cFind[0];
				makeSelectedElementVisble(importedTheme_ImageViewer);
			}
		}
		#endregion

		private void resetStyles_Click(object sender, EventArgs e)
		{
			_mainForm.callResetStyles();
			this.BringToFront();
		}

		/// <summary>
		/// Spreads thumbnails across rows by setting left margins, and treats the first control's
		/// width as every control's width. nrNextRow is the index where the second row starts (0 if
		/// all share one row); nr is one less than the first count whose total width exceeds the
		/// panel. Example: panel 1000, thumbnails 240: i = 5 gives 1200 &gt; 1000, so nr = 4. If
		/// the row break is also at 4, each row's first thumbnail gets (1000 - 960) / 5 = 8 and the
		/// others 40 / 8 = 5. An empty panel is left unchanged. Row starts are read from current
		/// Top values, so a repeat call can differ after relayout.
		/// </summary>
		private void updateImagesPosition()
		{
			this.SuspendLayout();
			int nr = 0;
			int nrNextRow = 0;

			for (int i = 0; i < flowLayoutPanelMain.Controls.Count; i++)
			{
				if (i < flowLayoutPanelMain.Controls.Count - 1)
				{
					//Search for second row
					if (flowLayoutPanelMain.Controls[i].Top != flowLayoutPanelMain.Controls[i + 1].Top)
					{
						nrNextRow = i + 1;
						break;
					}

				}
			}

			for (int i = 0; i < flowLayoutPanelMain.Controls.Count; i++)
			{
				int totalWidth = flowLayoutPanelMain.Controls[0].Width * i;
				if (totalWidth > flowLayoutPanelMain.Width)
				{
					nr = i - 1;
					break;
				}
			}

			for (int i = 0; i < flowLayoutPanelMain.Controls.Count; i++)
			{
				if (nr == nrNextRow)
				{
					if ((nr > 0 && i % nr == 0) || i == 0)
					{
						int freespaceX = (flowLayoutPanelMain.Width - flowLayoutPanelMain.Controls[0].Width * nr) / 5;
						flowLayoutPanelMain.Controls[i].Margin = new Padding(freespaceX, 0, 0, 0);
					}
					else
					{
						int freespaceX = (flowLayoutPanelMain.Width - flowLayoutPanelMain.Controls[0].Width * nr) / 8;
						flowLayoutPanelMain.Controls[i].Margin = new Padding(freespaceX, 0, 0, 0);
					}
				}
				else
				{
					if ((nrNextRow > 0 && i % nrNextRow == 0) || i == 0)
					{
						int freespaceX = (flowLayoutPanelMain.Width - flowLayoutPanelMain.Controls[0].Width * nrNextRow) / 5;
						flowLayoutPanelMain.Controls[i].Margin = new Padding(freespaceX, 0, 0, 0);
					}
					else
					{
						int freespaceX = (flowLayoutPanelMain.Width - flowLayoutPanelMain.Controls[0].Width * nrNextRow) / 8;
						flowLayoutPanelMain.Controls[i].Margin = new Padding(freespaceX, 0, 0, 0);
					}

				}

			}
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Raises the size one step, and ValueChanged handles the resize; at the maximum one extra
		/// margin pass runs, which is all that happens when the value was already at the maximum.
		/// </summary>
		private void pictureBox2_Click(object sender, EventArgs e)
		{
			if (trackBarSize.Value < trackBarSize.Maximum)
			{
				trackBarSize.Value += 1;
			}
			if (trackBarSize.Value == trackBarSize.Maximum)
			{
				updateImagesPosition();
			}
		}

		/// <summary>
		/// Lowers the size one step; at values 1 and 0, two extra margin passes follow the ones
		/// ValueChanged already ran.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			if (trackBarSize.Value > trackBarSize.Minimum)
			{
				trackBarSize.Value -= 1;
			}
			if (trackBarSize.Value <= 1)
			{
				updateImagesPosition();
				updateImagesPosition();
			}
		}

		/// <summary>
		/// Resizes every subscribed thumbnail, scrolls back to the active one, then recomputes
		/// margins, twice more at values 1 and below. Any exception is only written to the console.
		/// </summary>
		private void trackBarSize_ValueChanged(object sender, EventArgs e)
		{
			try
			{

				OnImageSizeChanged(this, new ThumbnailImageEventArgs(ImageSize));
				if (m_ActiveImageViewer != null)
				{
					makeSelectedElementVisble(m_ActiveImageViewer);
				}
				else
				{
					makeSelectedElementVisble(m_ActiveImageViewer);
				}
				this.flowLayoutPanelMain.Select();

				updateImagesPosition();
				if (this.trackBarSize.Value <= 1)
				{
					updateImagesPosition();
					updateImagesPosition();
				}
			}
			catch
			{
				Console.WriteLine("trackBarSize_ValueChanged Failed");
			}
		}

		/// <summary>
		/// One margin pass always runs, a second at values 1 and below, a third at the minimum
		/// value and a fourth when the form is also maximized.
		/// </summary>
		private void flowLayoutPanelMain_SizeChanged(object sender, EventArgs e)
		{
			updateImagesPosition();
			if (this.trackBarSize.Value <= 1)
			{
				updateImagesPosition();
			}
			if (this.trackBarSize.Value == this.trackBarSize.Minimum)
			{
				updateImagesPosition();
			}
			if (this.WindowState == FormWindowState.Maximized && this.trackBarSize.Value == this.trackBarSize.Minimum)
			{
				updateImagesPosition();
			}
		}

		/// <summary>
		/// Only after a successful import does this scan the new theme's subfolder,
		/// sThemespath\name, with refreshView false, so OnEnd scrolls to the chosen file name. A
		/// failed import shows a localized alert and leaves the panel unchanged. Because
		/// AddImageApply skips existing names, re-importing a shown theme adds no duplicate.
		/// </summary>
		private void buttonImportTheme_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofdialog = new OpenFileDialog();
			ofdialog.Filter = _projectmanager.applicationName() + " Files (.fbt)|*.fbt";
			ofdialog.FilterIndex = 1;
			ofdialog.Multiselect = false;

			DialogResult result = ofdialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				string foFileName = ofdialog.FileName;
				string themeFile = Path.GetFileName(foFileName);
				string themeName = Path.GetFileNameWithoutExtension(foFileName);

				if (!_projectmanager.importTheme(foFileName))
				{
					_mainForm.displayAlert(_projectmanager.getLocalizedString(LocalizationStringsCodesWrapper.themeImportFailedWrapper));
					return;
				}

				string themepath = this.sThemespath + "\\" + themeName;
				lastImportedTheme = themeFile;
				this.initThemeBrowser(themepath, false);

			}
		}

		/// <summary>
		/// Activation starts a full scan only while no thumbnails are loaded, so reactivating a
		/// filled browser does not rescan; errors are shown in a message box.
		/// </summary>
		private void FormBuilderThemeBrowser_Activated(object sender, EventArgs e)
		{

			//check if there are themes loaded
			try
			{
				int loadedThemes = numberLoadedThemes();
				if (loadedThemes == 0)
				{
					this.initThemeBrowser(sThemespath, true);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error: \n" + ex.ToString(), "Theme Browser");
			}
		}

		/// <summary>
		/// Forwards to the controller and swallows a ThreadAbortException raised from that call.
		/// </summary>
		public void callAbortWorkingThread()
		{
			try
			{
				m_Controller.callAbortWorkingThread();
			}
			catch (System.Threading.ThreadAbortException)
			{
			}
		}

		/// <summary>
		/// Quoting the path keeps folders with spaces intact for explorer.exe.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			string themesPath = _projectmanager.getImagesForThemeFolder();

			System.Diagnostics.Process.Start("explorer.exe", "\"" + themesPath + "\"");
		}

		/// <summary>
		/// Only the RESPONSIVE choice is checked for available themes; other choices refresh
		/// directly. A refresh covers the list with the placeholder panel, unsubscribes and
		/// disposes each thumbnail, clears the panel and rescans the whole root under the new
		/// filter.
		/// </summary>
		private void themes_filter_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if(bAbortRefresh)
				{
					bAbortRefresh = false;
					return;
				}
				else if (themes_filter.SelectedIndex == lastFilterIndex)
				{
					//Nothing changed
					return;
				}
				string themTypeString = "standard";
				bool themesFound = true;
				if (themes_filter.SelectedIndex == ThemeTypeIndexes.RESPONSIVE)
				{
					themTypeString = "responsive";
					themesFound = _projectmanager.themesFoundForType(themTypeString);
				}

				if ((sThemespath != null) && (sThemespath != "") &&
					themesFound == true)
				{
					panelMain.SendToBack();
					this.panelDummy.BringToFront();
					// The removed thumbnails are released and leave the size event.
					foreach (ImageViewer viewer in this.flowLayoutPanelMain.Controls.OfType<ImageViewer>().ToList())
					{
						OnImageSizeChanged -= viewer.ImageSizeChanged;
						viewer.Dispose();
					}
					this.flowLayoutPanelMain.Controls.Clear();
					this.initThemeBrowser(sThemespath, true);
					lastFilterIndex = themes_filter.SelectedIndex;
				}
				// The localized message is split on "|#|" and its first two parts are passed to
				// the alert. The selection is then put back, with bAbortRefresh set so the event
				// this raises is skipped.
				if (!themesFound)
				{
					string alertMessages_all = _projectmanager.getLocalizedString(LocalizationStringsCodesWrapper.noThemesFoundForTypeWrapper);
					string[] delimStringAlert = { "|#|" };
					string[] alertMessages = alertMessages_all.Split(delimStringAlert, StringSplitOptions.None);
					FormEditorAlerts alerW = new FormEditorAlerts(alertMessages[0], alertMessages[1], _projectmanager);
					alerW.ShowDialog(this);

					bAbortRefresh = true;

					themes_filter.SelectedIndex = lastFilterIndex;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error: \n" + ex.ToString(), "Theme Browser");
			}
		}

		/// <summary>
		/// Marking wheel events as handled keeps scrolling over the closed combo box from changing
		/// the filter.
		/// </summary>
		private void themes_filter_MouseWheel(object sender, MouseEventArgs e)
		{
			((HandledMouseEventArgs)e).Handled = true;
		}
	}
}
