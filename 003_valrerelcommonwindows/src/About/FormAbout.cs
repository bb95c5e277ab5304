namespace valrerel.common.windows.About {

    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Drawing;
    using valrerel.common.windows.ProcessTools;

    #endregion //Using Directives

    public class FormAbout : valrerel.common.windows.FormChildWindow.FormChildWindow {

        #region Private Static Members

        /// <summary>
        /// Shared logger, used when the clipboard copy fails and to record the user name before
        /// opening the user guide.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Width given to every Pen that draws the separator lines in OnLoad's paint handlers.
        /// </summary>
        private const float PEN_WIDTH = -1f;

        #endregion //Private Static Members

        #region Public Properties

        private string _setupVersion = "";
        /// <summary>
        /// Simple assembly names (case-sensitive match) allowed into the list view; the constructor
        /// always holds its own copy here.
        /// </summary>
        private List<string> _projectsAssemblies;
        private string _assememblyDisplayVersion;
        private string _supportUrl = "";
        private bool _showSupport;
        private string _userGuideUrl = "";
        private bool _showUserGuide;
        private bool _showSaveLogs = false;
        private Action _saveLogsAction;
        private bool _showActivationSection = true;
        private string _pid = "";
        private string _daysLeft = "";
        /// <summary>
        /// Values of zero or below hide the client count row; the default of -1 keeps it hidden.
        /// </summary>
        private int _clientsCountNumber= -1;

        public bool ShowActivationSection {
            get { return _showActivationSection; }
            set { _showActivationSection=value; }
        }

        public string Pid {
            get { return _pid; }
            set { _pid=value; }
        }

        public string DaysLeft {
            get { return _daysLeft; }
            set { _daysLeft=value; }
        }

        public int ClientsCountNumber {
            get { return _clientsCountNumber; }
            set { _clientsCountNumber=value; }
        }

        public string SetupVersion {
            get { return _setupVersion; }
            set { _setupVersion = value; }
        }

        /// <summary>
        /// List of assembly name that belong to this project.
        /// This will be used to display the version of the assembly to the user
        /// </summary>
        public List<string> ProjectsAssemblies {
            get { return _projectsAssemblies; }
            set { _projectsAssemblies = value; }
        }

        /// <summary>
        /// Has no backing field and reads and writes the header label directly.
        /// </summary>
        public string Title {
            get { return labelTitle.Text; }
            set { labelTitle.Text = value; }
        }

        public string AssememblyDisplayVersion {
            get { return _assememblyDisplayVersion; }
            set { _assememblyDisplayVersion = value; }
        }

        public string SupportUrl {
            get { return _supportUrl; }
            set { _supportUrl = value; }
        }

        /// <summary>
        /// The setter reruns RefeshData, which forces the flag back to false when UserGuideUrl is
        /// empty, so assign the URL before turning this on.
        /// </summary>
        public bool ShowUserGuide {
            get { return _showUserGuide; }
            set { _showUserGuide = value; RefeshData();}
        }

        public string UserGuideUrl {
            get { return _userGuideUrl; }
            set { _userGuideUrl = value; }
        }

        /// <summary>
        /// Works like ShowUserGuide: an empty SupportUrl resets this to false inside RefeshData, so
        /// set the URL first.
        /// </summary>
        public bool ShowSupport {
            get { return _showSupport; }
            set { _showSupport = value; RefeshData();}
        }

        /// <summary>
        /// No URL check applies here, so the link can show while SaveLogsAction is null; clicking
        /// it then does nothing.
        /// </summary>
        public bool ShowSaveLogs {
            get { return _showSaveLogs; }
            set { _showSaveLogs = value; RefeshData();}
        }

        public Action SaveLogsAction {
            get { return _saveLogsAction; }
            set { _saveLogsAction = value; }
        }

        #endregion //Public Properties

        #region Constructor/Destructor
        public FormAbout(string supportUrl, bool showUserGuide, string userGuideUrl) : this(null, null) {
            //Set the main properties
            this._supportUrl = supportUrl;
            this._showUserGuide = showUserGuide;
            this._userGuideUrl = userGuideUrl;

            //Display the right icon
            base.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.Info_40.GetHicon());
        }

        public FormAbout() : this("",null, "", (string)null, "", false, "", false, "", false, null, true) {
        }

        public FormAbout(string title, List<string> projectsAssemblies, 
            string setupVersion = "", 
            string customString = null, 
            String assememblyDisplayVersion = "", 
            bool showSupport = false, 
            string supportUrl = "",
            bool showUserGuide = false,
            string userGuideUrl = "",
            bool showSaveLogs = false,
            Action saveLogsAction = null,
            bool showActivationSection = true,
            string pid="",
            string daysLeft="", 
            int clientsCountNumber=-1
            )
        {
            //1st: Initialize component
            InitializeComponent();
            MaterialSkin.MaterialSkinManager.Instance.AddFormToManage(this);

            //2nd: Set the main proeprties
            if(string.IsNullOrEmpty(title))
                this.Title = OEM.GetProduct();
            else
                this.Title = title;

            if(string.IsNullOrEmpty(customString))
                this.labelCopyright.Text = OEM.GetCopyright();
            else {
                this.labelCopyright.Text = customString;
            }
            if(projectsAssemblies == null) {
                projectsAssemblies = new List<string>();
            }
            // Copies the list so that adding the entry assembly name below never changes the
            // caller's list.
            this._projectsAssemblies = new List<string>(projectsAssemblies);

            //Display the right icon
            this.Icon = OEM.GetIcon();

            //3rd: Refresh information
            Title = this.Title;
            this.AssememblyDisplayVersion = assememblyDisplayVersion;
            this.labelVersion.Text = AssemblyHelper.GetAssembleyVersion(AssememblyDisplayVersion, Assembly.GetEntryAssembly().GetName().Version.ToString());

            //4th: Add the entry assembly (if not in the list)
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            // The entry assembly is added so that it passes the name filter in
            // AddAssemblyToListview. The Contains check keeps it from being listed twice.
            if(!this._projectsAssemblies.Contains(entryAssembly.GetName().Name)) {
                this._projectsAssemblies.Add(entryAssembly.GetName().Name);
            }

            this.SetupVersion = setupVersion;
            this._showSupport  = showSupport;
            this._showUserGuide = showUserGuide;
            this._supportUrl = supportUrl;
            this._userGuideUrl = userGuideUrl;
            this._showSaveLogs = showSaveLogs;
            this._saveLogsAction = saveLogsAction;
            this._showActivationSection = showActivationSection;
            this._pid = pid;
            this._daysLeft = daysLeft;
            this._clientsCountNumber = clientsCountNumber;
            // Row 3 of the main table holds the bottom link panel and is 140 in the designer. This
            // value must be read before RefeshData, which subtracts from it.
            orgHeight = tableLayoutPanelMain.RowStyles[3].Height;
            RefeshData();
        }

        /// <summary>
        /// Designed height of the bottom link row. RefeshData always works from this baseline, so
        /// repeated calls do not shrink the row again and again.
        /// </summary>
        float orgHeight;

        /// <summary>
        /// Called from the constructor and from the three Show* setters; it only updates controls
        /// from the current field values.
        /// </summary>
        private void RefeshData() {
            // A link with no target is never shown, whatever the caller asked for.
            if(string.IsNullOrEmpty(this._supportUrl)) {
                this._showSupport = false;
            }
            if(string.IsNullOrEmpty(this._userGuideUrl)) {
                this._showUserGuide = false;
            }


            // Each hidden link row takes 26 off the bottom row. For example, with support and save
            // logs hidden and the user guide shown, the height is 140 - 52 = 88. With all three
            // hidden it is 140 - 78 = 62.
            int adjustHeight = 0;
            if (!this.ShowSupport)
			{
				adjustHeight += 26;
			}
            if (!this.ShowUserGuide)
			{
				adjustHeight += 26;
			}
            if (!this.ShowSaveLogs)
			{
				adjustHeight += 26;
			}


            //Everything relates to the user guide
            this.linkLabelUserManual.Visible = this.ShowUserGuide;
            this.pictureBoxUserManual.Visible = this.ShowUserGuide;

            //Everything relates to the support
            this.linkLabelSupport.Visible = this.ShowSupport;
            this.pictureBoxSupport.Visible = this.ShowSupport;

            //Everything relates to the save logs
            this.linkLabelSaveLogs.Visible = this.ShowSaveLogs;
            this.pictureBoxSaveLogs.Visible = this.ShowSaveLogs;

            tableLayoutPanelMain.RowStyles[3].Height = orgHeight - adjustHeight;
			// The license section's visibility is set here, and OnLoad checks it to decide whether
			// to draw that section's top line.
			tableLayoutPanelLicense.Visible = ShowActivationSection;
            textBoxCurrPID.Text = Pid;
            labelDaysLeft.Text = DaysLeft;
            // An empty DaysLeft hides both the value and its caption label.
            if (!string.IsNullOrEmpty(DaysLeft))
            {
                labelDaysLeft.Visible = true;
            }
            else
            {
                labelDaysLeft.Visible = false;
            }
            labelDaysLeftLabel.Visible = labelDaysLeft.Visible;
            // A count of 0 or below hides the value and its caption and blanks the text, so the
            // designer's "--" never shows.
            if (ClientsCountNumber <= 0)
            {
                labelClientsCountNumber.Visible = false;
                labelClientCount.Visible = false;
                labelClientsCountNumber.Text ="";
            }
            else
            {
                labelClientsCountNumber.Visible = true;
                labelClientCount.Visible = true;
                labelClientsCountNumber.Text = ClientsCountNumber.ToString();
            }
        }
        #endregion //Constructor/Destructor

        #region Component Events And Support Methods

        /// <summary>
        /// Assemblies are collected when the window loads, not when it is built, so changes made to
        /// ProjectsAssemblies or SetupVersion after construction still apply.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            //Allow to show tooltips
            this.listViewAssemblies.ShowItemToolTips = true;

            //Get all the assemblies that are in use in the current application
            List<Assembly> applicationAssemblies = GetListOfEntryAssemblyWithReferences();

            //Fill the list view with the assemblies
            FillListview(applicationAssemblies);

            base.OnLoad(e);

            //now draw the lines
            if(tableLayoutPanelLicense.Visible) {
                // Draws a light grey line across the top edge of the license panel on each
                // repaint.
                tableLayoutPanelLicense.Paint += (object sender, PaintEventArgs args) => {
                    args.Graphics.DrawLine(new Pen(Color.FromArgb(255, 220, 220, 220), PEN_WIDTH), 0, 0, tableLayoutPanelLicense.Bounds.Width, 0);
                };
            }
            tableLayoutPanelBottom.Paint += (object sender, PaintEventArgs args) => {
                args.Graphics.DrawLine(new Pen(Color.FromArgb(255, 220, 220, 220), PEN_WIDTH), 6, 0, tableLayoutPanelBottom.Bounds.Width - 6, 0);
            };
        }

        /// <summary>
        /// Clears the list first, so calling this again does not add duplicate rows.
        /// </summary>
        private void FillListview(List<Assembly> assemblies) {
            //first clear the old assemblies in the list view
            this.listViewAssemblies.Items.Clear();

            foreach(Assembly assembly in assemblies) { 
                AddAssemblyToListview(assembly);
            }

            //now add the setup version
            if(!string.IsNullOrEmpty(SetupVersion)) {
                ListViewItem item = new ListViewItem();
                item.Text = "Setup Build Date Version";
                item.SubItems.Add(SetupVersion);
                // The empty third sub-item keeps three columns in this row, which
                // CopySelectedToClipboard reads by index.
                item.SubItems.Add("");
                item.BackColor = System.Drawing.Color.WhiteSmoke;
                this.listViewAssemblies.Items.Add(item);
            }
        }

        /// <summary>
        /// Rows hold name, version and file location. Assemblies whose simple name is not in
        /// _projectsAssemblies are skipped.
        /// </summary>
        private void AddAssemblyToListview(Assembly assembly) {
            string name = assembly.GetName().Name;
            string version = assembly.GetName().Version.ToString();
            string filePath = assembly.Location;

            //Add only the assembly that belong to this project
            if(_projectsAssemblies.Contains(name)) {
                ListViewItem item = new ListViewItem();
                item.Text = name;
                item.SubItems.Add(version);
                item.SubItems.Add(filePath);
                this.listViewAssemblies.Items.Add(item);
            }
        }

        /// <summary>
        /// Get all the assemblies  
        /// http://stackoverflow.com/questions/21090422/list-all-used-assemblies
        /// </summary>
        /// <returns></returns>
        List<Assembly> GetListOfEntryAssemblyWithReferences() {
            // Looks only one level deep: the entry assembly first, then each assembly it
            // references directly, loaded by name.
            var usedAssemblies = new List<Assembly>();
            Assembly assembly = Assembly.GetEntryAssembly();
            usedAssemblies.Add(assembly);
            foreach(AssemblyName assemblyName in assembly.GetReferencedAssemblies()) {
                // A reference that fails to load is left out of the list without any report.
                try {
                    Assembly referencedAssembly = Assembly.Load(assemblyName);
                    usedAssemblies.Add(referencedAssembly);
                } catch(Exception) {
                }

            }
            return usedAssemblies;
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Handle the contextual menu of the listview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewAssemblies_MouseClick(object sender, MouseEventArgs e) {
            // The context menu opens only on a right click over an existing row; a click on empty
            // space shows nothing.
            ListView listView = sender as ListView;
            if(e.Button == MouseButtons.Right) {
                ListViewItem currItem = listView.GetItemAt(e.X, e.Y);
                if(currItem!= null) {
                    this.contextMenuStripListView.Show(listView, e.Location);
                }
            }
        }

        /// <summary>
        /// Copy the item to the clipboard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCopy_Click(object sender, EventArgs e) {
            CopySelectedToClipboard();
        }

        private void CopySelectedToClipboard() {
            try {
                String text = "";
                foreach(ListViewItem item in this.listViewAssemblies.SelectedItems) {
                    text = string.Format("{0}{1},\t{2},\t{3}\n", text, item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text);
                }
                if(!string.IsNullOrEmpty(text)) {
                    Clipboard.SetText(text);
                }
            } catch(Exception ex) {
                // Clipboard errors are logged and not rethrown, so a failed copy leaves the window
                // open.
                log.Error("", ex);
            }
        }

        /// <summary>
        /// Ctrl+C copies the selected rows and then still goes to the base handler. The key is
        /// therefore not marked as handled here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            //manage CTRL+C
            if(keyData == (Keys.Control | Keys.C)) {
                CopySelectedToClipboard();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void linkLabelLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Shown modally with this window as its owner.
            var formLicense = new FormLicenseAgreement();
            formLicense.ShowDialog(this);
        }

        private void linkLabelUserManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            log.DebugFormat("Current Username: {0}", Environment.UserName);
            // When the process runs under an account named "system", the URL goes to
            // ScheduleTaskHelper.RunProcessAsCurrentUser instead of being started by this process.
            // Otherwise it is opened through the shell.
            if(Environment.UserName.Equals("system", StringComparison.OrdinalIgnoreCase)) {
                //visit the page and start as the current user
                ScheduleTaskHelper.RunProcessAsCurrentUser(UserGuideUrl, "");
            } else {
                //visit the page normally
                System.Diagnostics.Process.Start(UserGuideUrl);
            }
        }

        private void linkLabelSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            System.Diagnostics.Process.Start(SupportUrl);
        }

        private void linkLabelSaveLogs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The wait cursor stays on while the action runs on the UI thread; with no action set
            // the click does nothing.
            if(SaveLogsAction != null) {
                this.Cursor = Cursors.WaitCursor;
                SaveLogsAction.Invoke();
                this.Cursor = Cursors.Default;
            }
        }

        #endregion //Component Events And Support Methods

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.ListView listViewAssemblies;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderVersion;
        private System.Windows.Forms.ColumnHeader columnHeaderFilePath;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        public System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripListView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
        private System.Windows.Forms.LinkLabel linkLabelLicense;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.LinkLabel linkLabelUserManual;
        private System.Windows.Forms.LinkLabel linkLabelSupport;
        private System.Windows.Forms.PictureBox pictureBoxUserManual;
        private System.Windows.Forms.PictureBox pictureBoxSupport;
        private System.Windows.Forms.PictureBox pictureBoxLicenseAgreement;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.PictureBox pictureBoxSaveLogs;
        private System.Windows.Forms.LinkLabel linkLabelSaveLogs;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLicense;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxCurrPID;
        private System.Windows.Forms.Label labelDaysLeftLabel;
        private System.Windows.Forms.Label labelDaysLeft;
        private System.Windows.Forms.Label labelClientCount;
        private System.Windows.Forms.Label labelClientsCountNumber;

        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.listViewAssemblies = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFilePath = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxSaveLogs = new System.Windows.Forms.PictureBox();
            this.linkLabelSaveLogs = new System.Windows.Forms.LinkLabel();
            this.pictureBoxLicenseAgreement = new System.Windows.Forms.PictureBox();
            this.pictureBoxSupport = new System.Windows.Forms.PictureBox();
            this.linkLabelUserManual = new System.Windows.Forms.LinkLabel();
            this.linkLabelSupport = new System.Windows.Forms.LinkLabel();
            this.linkLabelLicense = new System.Windows.Forms.LinkLabel();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.pictureBoxUserManual = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelLicense = new System.Windows.Forms.TableLayoutPanel();
            this.labelClientsCountNumber = new System.Windows.Forms.Label();
            this.labelClientCount = new System.Windows.Forms.Label();
            this.labelDaysLeft = new System.Windows.Forms.Label();
            this.labelDaysLeftLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxCurrPID = new System.Windows.Forms.TextBox();
            this.contextMenuStripListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.tableLayoutPanelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSaveLogs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLicenseAgreement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSupport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUserManual)).BeginInit();
            this.tableLayoutPanelLicense.SuspendLayout();
            this.contextMenuStripListView.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelTop, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.listViewAssemblies, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelBottom, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLicense, 0, 2);
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(4, 64);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(567, 435);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelTop.ColumnCount = 3;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Controls.Add(this.labelVersion, 2, 0);
            this.tableLayoutPanelTop.Controls.Add(this.labelTitle, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.pictureBoxIcon, 0, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(561, 46);
            this.tableLayoutPanelTop.TabIndex = 1;
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelVersion.ForeColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.labelVersion.Location = new System.Drawing.Point(107, 13);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(61, 20);
            this.labelVersion.TabIndex = 4;
            this.labelVersion.Text = "Version";
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.labelTitle.Location = new System.Drawing.Point(61, 13);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(40, 20);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Title";
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = Properties.Resources.Info_40;
            this.pictureBoxIcon.Location = new System.Drawing.Point(15, 3);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxIcon.TabIndex = 2;
            this.pictureBoxIcon.TabStop = false;
            // 
            // listViewAssemblies
            // 
            this.listViewAssemblies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewAssemblies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderVersion,
            this.columnHeaderFilePath});
            this.listViewAssemblies.FullRowSelect = true;
            this.listViewAssemblies.Location = new System.Drawing.Point(3, 55);
            this.listViewAssemblies.Name = "listViewAssemblies";
            this.listViewAssemblies.Size = new System.Drawing.Size(561, 127);
            this.listViewAssemblies.TabIndex = 0;
            this.listViewAssemblies.UseCompatibleStateImageBehavior = false;
            this.listViewAssemblies.View = System.Windows.Forms.View.Details;
            this.listViewAssemblies.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewAssemblies_MouseClick);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 144;
            // 
            // columnHeaderVersion
            // 
            this.columnHeaderVersion.Text = "Version";
            this.columnHeaderVersion.Width = 82;
            // 
            // columnHeaderFilePath
            // 
            this.columnHeaderFilePath.Text = "File Path";
            this.columnHeaderFilePath.Width = 340;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.ColumnCount = 2;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBottom.Controls.Add(this.pictureBoxSaveLogs, 0, 4);
            this.tableLayoutPanelBottom.Controls.Add(this.linkLabelSaveLogs, 1, 4);
            this.tableLayoutPanelBottom.Controls.Add(this.pictureBoxLicenseAgreement, 0, 3);
            this.tableLayoutPanelBottom.Controls.Add(this.pictureBoxSupport, 0, 2);
            this.tableLayoutPanelBottom.Controls.Add(this.linkLabelUserManual, 1, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.linkLabelSupport, 1, 2);
            this.tableLayoutPanelBottom.Controls.Add(this.linkLabelLicense, 1, 3);
            this.tableLayoutPanelBottom.Controls.Add(this.labelCopyright, 0, 5);
            this.tableLayoutPanelBottom.Controls.Add(this.pictureBoxUserManual, 0, 1);
            this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 295);
            this.tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 6;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(567, 140);
            this.tableLayoutPanelBottom.TabIndex = 2;
            // 
            // pictureBoxSaveLogs
            // 
            this.pictureBoxSaveLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBoxSaveLogs.BackgroundImage = Properties.Resources.about_savelogs;
            this.pictureBoxSaveLogs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxSaveLogs.Location = new System.Drawing.Point(3, 87);
            this.pictureBoxSaveLogs.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pictureBoxSaveLogs.Name = "pictureBoxSaveLogs";
            this.pictureBoxSaveLogs.Size = new System.Drawing.Size(18, 21);
            this.pictureBoxSaveLogs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxSaveLogs.TabIndex = 12;
            this.pictureBoxSaveLogs.TabStop = false;
            // 
            // linkLabelSaveLogs
            // 
            this.linkLabelSaveLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabelSaveLogs.AutoSize = true;
            this.linkLabelSaveLogs.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelSaveLogs.LinkColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.linkLabelSaveLogs.Location = new System.Drawing.Point(24, 90);
            this.linkLabelSaveLogs.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.linkLabelSaveLogs.Name = "linkLabelSaveLogs";
            this.linkLabelSaveLogs.Size = new System.Drawing.Size(59, 15);
            this.linkLabelSaveLogs.TabIndex = 11;
            this.linkLabelSaveLogs.TabStop = true;
            this.linkLabelSaveLogs.Text = "save_logs";
            this.linkLabelSaveLogs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSaveLogs_LinkClicked);
            // 
            // pictureBoxLicenseAgreement
            // 
            this.pictureBoxLicenseAgreement.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBoxLicenseAgreement.BackgroundImage = Properties.Resources.about_license_agreement;
            this.pictureBoxLicenseAgreement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxLicenseAgreement.Location = new System.Drawing.Point(3, 59);
            this.pictureBoxLicenseAgreement.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pictureBoxLicenseAgreement.Name = "pictureBoxLicenseAgreement";
            this.pictureBoxLicenseAgreement.Size = new System.Drawing.Size(18, 21);
            this.pictureBoxLicenseAgreement.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLicenseAgreement.TabIndex = 10;
            this.pictureBoxLicenseAgreement.TabStop = false;
            // 
            // pictureBoxSupport
            // 
            this.pictureBoxSupport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBoxSupport.BackgroundImage = Properties.Resources.about_support;
            this.pictureBoxSupport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxSupport.Location = new System.Drawing.Point(3, 32);
            this.pictureBoxSupport.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pictureBoxSupport.Name = "pictureBoxSupport";
            this.pictureBoxSupport.Size = new System.Drawing.Size(18, 21);
            this.pictureBoxSupport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxSupport.TabIndex = 9;
            this.pictureBoxSupport.TabStop = false;
            // 
            // linkLabelUserManual
            // 
            this.linkLabelUserManual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabelUserManual.AutoSize = true;
            this.linkLabelUserManual.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelUserManual.LinkColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.linkLabelUserManual.Location = new System.Drawing.Point(24, 8);
            this.linkLabelUserManual.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.linkLabelUserManual.Name = "linkLabelUserManual";
            this.linkLabelUserManual.Size = new System.Drawing.Size(76, 15);
            this.linkLabelUserManual.TabIndex = 6;
            this.linkLabelUserManual.TabStop = true;
            this.linkLabelUserManual.Text = "user_manual";
            this.linkLabelUserManual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelUserManual.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUserManual_LinkClicked);
            // 
            // linkLabelSupport
            // 
            this.linkLabelSupport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabelSupport.AutoSize = true;
            this.linkLabelSupport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelSupport.LinkColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.linkLabelSupport.Location = new System.Drawing.Point(24, 35);
            this.linkLabelSupport.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.linkLabelSupport.Name = "linkLabelSupport";
            this.linkLabelSupport.Size = new System.Drawing.Size(50, 15);
            this.linkLabelSupport.TabIndex = 7;
            this.linkLabelSupport.TabStop = true;
            this.linkLabelSupport.Text = "support";
            this.linkLabelSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSupport_LinkClicked);
            // 
            // linkLabelLicense
            // 
            this.linkLabelLicense.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabelLicense.AutoSize = true;
            this.linkLabelLicense.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelLicense.LinkColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.linkLabelLicense.Location = new System.Drawing.Point(24, 62);
            this.linkLabelLicense.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.linkLabelLicense.Name = "linkLabelLicense";
            this.linkLabelLicense.Size = new System.Drawing.Size(112, 15);
            this.linkLabelLicense.TabIndex = 5;
            this.linkLabelLicense.TabStop = true;
            this.linkLabelLicense.Text = "license_agreement";
            this.linkLabelLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLicense_LinkClicked);
            // 
            // labelCopyright
            // 
            this.labelCopyright.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCopyright.AutoSize = true;
            this.tableLayoutPanelBottom.SetColumnSpan(this.labelCopyright, 2);
            this.labelCopyright.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright.ForeColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.labelCopyright.Location = new System.Drawing.Point(3, 119);
            this.labelCopyright.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(61, 15);
            this.labelCopyright.TabIndex = 4;
            this.labelCopyright.Text = "Copyright";
            // 
            // pictureBoxUserManual
            // 
            this.pictureBoxUserManual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBoxUserManual.BackgroundImage = Properties.Resources.about_usermanual;
            this.pictureBoxUserManual.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxUserManual.Location = new System.Drawing.Point(3, 5);
            this.pictureBoxUserManual.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pictureBoxUserManual.Name = "pictureBoxUserManual";
            this.pictureBoxUserManual.Size = new System.Drawing.Size(18, 21);
            this.pictureBoxUserManual.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxUserManual.TabIndex = 8;
            this.pictureBoxUserManual.TabStop = false;
            // 
            // tableLayoutPanelLicense
            // 
            this.tableLayoutPanelLicense.AutoSize = true;
            this.tableLayoutPanelLicense.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelLicense.ColumnCount = 2;
            this.tableLayoutPanelLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLicense.Controls.Add(this.labelClientsCountNumber, 1, 4);
            this.tableLayoutPanelLicense.Controls.Add(this.labelClientCount, 0, 4);
            this.tableLayoutPanelLicense.Controls.Add(this.labelDaysLeft, 1, 3);
            this.tableLayoutPanelLicense.Controls.Add(this.labelDaysLeftLabel, 0, 3);
            this.tableLayoutPanelLicense.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanelLicense.Controls.Add(this.textBoxCurrPID, 1, 2);
            this.tableLayoutPanelLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLicense.Location = new System.Drawing.Point(3, 193);
            this.tableLayoutPanelLicense.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.tableLayoutPanelLicense.Name = "tableLayoutPanelLicense";
            this.tableLayoutPanelLicense.RowCount = 5;
            this.tableLayoutPanelLicense.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelLicense.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLicense.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLicense.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLicense.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLicense.Size = new System.Drawing.Size(561, 94);
            this.tableLayoutPanelLicense.TabIndex = 3;
            // 
            // labelClientsCountNumber
            // 
            this.labelClientsCountNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelClientsCountNumber.AutoSize = true;
            this.labelClientsCountNumber.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClientsCountNumber.Location = new System.Drawing.Point(122, 71);
            this.labelClientsCountNumber.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.labelClientsCountNumber.Name = "labelClientsCountNumber";
            this.labelClientsCountNumber.Size = new System.Drawing.Size(17, 15);
            this.labelClientsCountNumber.TabIndex = 9;
            this.labelClientsCountNumber.Text = "--";
            // 
            // labelClientCount
            // 
            this.labelClientCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelClientCount.AutoSize = true;
            this.labelClientCount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClientCount.Location = new System.Drawing.Point(3, 70);
            this.labelClientCount.Margin = new System.Windows.Forms.Padding(3, 6, 3, 9);
            this.labelClientCount.Name = "labelClientCount";
            this.labelClientCount.Size = new System.Drawing.Size(113, 15);
            this.labelClientCount.TabIndex = 8;
            this.labelClientCount.Text = "about_clients_count";
            // 
            // labelDaysLeft
            // 
            this.labelDaysLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDaysLeft.AutoSize = true;
            this.labelDaysLeft.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDaysLeft.Location = new System.Drawing.Point(122, 43);
            this.labelDaysLeft.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.labelDaysLeft.Name = "labelDaysLeft";
            this.labelDaysLeft.Size = new System.Drawing.Size(87, 15);
            this.labelDaysLeft.TabIndex = 7;
            this.labelDaysLeft.Text = "days_unlimited";
            // 
            // labelDaysLeftLabel
            // 
            this.labelDaysLeftLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDaysLeftLabel.AutoSize = true;
            this.labelDaysLeftLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDaysLeftLabel.Location = new System.Drawing.Point(3, 43);
            this.labelDaysLeftLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.labelDaysLeftLabel.Name = "labelDaysLeftLabel";
            this.labelDaysLeftLabel.Size = new System.Drawing.Size(89, 15);
            this.labelDaysLeftLabel.TabIndex = 6;
            this.labelDaysLeftLabel.Text = "about_days_left";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 16);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 15);
            this.label5.TabIndex = 2;
            this.label5.Text = "about_productid";
            // 
            // textBoxCurrPID
            // 
            this.textBoxCurrPID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxCurrPID.BackColor = System.Drawing.Color.White;
            this.textBoxCurrPID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCurrPID.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCurrPID.Location = new System.Drawing.Point(122, 16);
            this.textBoxCurrPID.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.textBoxCurrPID.Name = "textBoxCurrPID";
            this.textBoxCurrPID.ReadOnly = true;
            this.textBoxCurrPID.Size = new System.Drawing.Size(274, 16);
            this.textBoxCurrPID.TabIndex = 5;
            // 
            // contextMenuStripListView
            // 
            this.contextMenuStripListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopy});
            this.contextMenuStripListView.Name = "contextMenuStripListView";
            this.contextMenuStripListView.Size = new System.Drawing.Size(170, 26);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItemCopy.Text = "Copy to clipboard";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(576, 506);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(576, 420);
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "about";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSaveLogs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLicenseAgreement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSupport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUserManual)).EndInit();
            this.tableLayoutPanelLicense.ResumeLayout(false);
            this.tableLayoutPanelLicense.PerformLayout();
            this.contextMenuStripListView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion //Windows Form Designer generated code
    }
}
