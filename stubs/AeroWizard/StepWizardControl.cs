// Stand-in for AeroWizard's StepWizardControl (the library is not served): a wizard with a title
// header, a list of the steps on the left, the selected page, and Back / Next (Finish) / Cancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace AeroWizard
{
    /// <summary>
    /// Next commits the selected page (its Commit handlers may cancel) and shows its NextPage, or
    /// the following page of Pages; on the finish page (or the last page) it raises Finished and
    /// closes the form. Back rolls the page back and returns to the page shown before. Cancel raises
    /// Cancelling and closes the form unless a handler cancels. The first page is shown when the
    /// control's window is created, so handlers attached after InitializeComponent see its
    /// Initialize.
    /// </summary>
    public class StepWizardControl : Control, ISupportInitialize
    {
        private readonly Panel contentPanel = new Panel();
        private readonly FlowLayoutPanel stepPanel = new FlowLayoutPanel();
        private readonly Panel headerPanel = new Panel();
        private readonly PictureBox titleIconBox = new PictureBox();
        private readonly Label titleLabel = new Label();
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<WizardPage, string> stepTexts = new Dictionary<WizardPage, string>();
        private readonly Stack<WizardPage> history = new Stack<WizardPage>();

        private WizardPage selectedPage;
        private Icon titleIcon;
        private Font stepListFont;
        private string nextButtonText = "&Next";
        private string finishButtonText = "&Finish";
        private string backButtonToolTipText = "Return to a previous page";
        private bool initializing;

        public StepWizardControl()
        {
            Pages = new WizardPageCollection(this);

            contentPanel.Dock = DockStyle.Fill;
            contentPanel.Padding = new Padding(10);

            stepPanel.Dock = DockStyle.Left;
            stepPanel.Width = 150;
            stepPanel.FlowDirection = FlowDirection.TopDown;
            stepPanel.WrapContents = false;
            stepPanel.Padding = new Padding(10, 10, 0, 0);

            headerPanel.Dock = DockStyle.Top;
            headerPanel.Height = 48;
            titleIconBox.Location = new Point(10, 8);
            titleIconBox.Size = new Size(32, 32);
            titleIconBox.SizeMode = PictureBoxSizeMode.Zoom;
            titleLabel.Location = new Point(50, 12);
            titleLabel.AutoSize = true;
            titleLabel.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12F);
            headerPanel.Controls.Add(titleIconBox);
            headerPanel.Controls.Add(titleLabel);

            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 44;
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Padding = new Padding(0, 8, 6, 0);
            cancelButton.Text = "&Cancel";
            cancelButton.Click += (s, e) => Cancel();
            nextButton.Click += (s, e) => NextPage();
            backButton.Text = "< &Back";
            backButton.Click += (s, e) => PreviousPage();
            toolTip.SetToolTip(backButton, backButtonToolTipText);
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(nextButton);
            buttonPanel.Controls.Add(backButton);

            // Docking lays out the last added first, so the content takes what is left.
            Controls.Add(contentPanel);
            Controls.Add(stepPanel);
            Controls.Add(headerPanel);
            Controls.Add(buttonPanel);
            UpdateButtons();
        }

        public event EventHandler SelectedPageChanged;

        public event EventHandler Finished;

        public event CancelEventHandler Cancelling;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardPageCollection Pages { get; private set; }

        [Browsable(false)]
        public WizardPage SelectedPage => selectedPage;

        public string Title
        {
            get => titleLabel.Text;
            set => titleLabel.Text = value;
        }

        public Icon TitleIcon
        {
            get => titleIcon;
            set
            {
                titleIcon = value;
                titleIconBox.Image = value?.ToBitmap();
            }
        }

        public string NextButtonText
        {
            get => nextButtonText;
            set { nextButtonText = value; UpdateButtons(); }
        }

        public string FinishButtonText
        {
            get => finishButtonText;
            set { finishButtonText = value; UpdateButtons(); }
        }

        public string CancelButtonText
        {
            get => cancelButton.Text;
            set => cancelButton.Text = value;
        }

        public string BackButtonToolTipText
        {
            get => backButtonToolTipText;
            set
            {
                backButtonToolTipText = value;
                toolTip.SetToolTip(backButton, value);
            }
        }

        /// <summary>Shows the step reached (page n of all) as progress on the form's taskbar button.</summary>
        [DefaultValue(false)]
        public bool ShowProgressInTaskbarIcon { get; set; }

        public Font StepListFont
        {
            get => stepListFont ?? Font;
            set { stepListFont = value; UpdateStepList(); }
        }

        /// <summary>The text that names the page in the step list (the page's Text by default).</summary>
        public void SetStepText(WizardPage page, string text)
        {
            stepTexts[page] = text;
            UpdateStepList();
        }

        public string GetStepText(WizardPage page)
        {
            string text;
            return stepTexts.TryGetValue(page, out text) ? text : page.Text;
        }

        /// <summary>Commits the selected page and moves on, or finishes on the last page.</summary>
        public void NextPage()
        {
            var page = selectedPage;
            if (page == null || !page.CommitPage())
            {
                return;
            }
            var next = page.IsFinishPage ? null : (page.NextPage ?? PageAfter(page));
            if (next == null)
            {
                OnFinished();
                return;
            }
            history.Push(page);
            Select(next, page);
        }

        /// <summary>Rolls the selected page back and shows the page shown before it.</summary>
        public void PreviousPage()
        {
            var page = selectedPage;
            if (page == null || history.Count == 0 || !page.RollbackPage())
            {
                return;
            }
            Select(history.Pop(), page);
        }

        public void Cancel()
        {
            var e = new CancelEventArgs();
            Cancelling?.Invoke(this, e);
            if (!e.Cancel)
            {
                CloseForm(DialogResult.Cancel);
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            UpdateStepList();
            UpdateButtons();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (selectedPage == null && Pages.Count > 0)
            {
                Select(Pages[0], null);
            }
        }

        protected virtual void OnFinished()
        {
            Finished?.Invoke(this, EventArgs.Empty);
            CloseForm(DialogResult.OK);
        }

        internal void OnPageAdded(WizardPage page)
        {
            page.Visible = false;
            page.ButtonStateChanged += Page_ButtonStateChanged;
            page.TextChanged += Page_TextChanged;
            contentPanel.Controls.Add(page);
            UpdateStepList();
        }

        internal void OnPageRemoved(WizardPage page)
        {
            page.ButtonStateChanged -= Page_ButtonStateChanged;
            page.TextChanged -= Page_TextChanged;
            contentPanel.Controls.Remove(page);
            stepTexts.Remove(page);
            if (page == selectedPage)
            {
                selectedPage = null;
            }
            UpdateStepList();
            UpdateButtons();
        }

        private void Page_ButtonStateChanged(object sender, EventArgs e)
        {
            if (sender == selectedPage)
            {
                UpdateButtons();
            }
        }

        private void Page_TextChanged(object sender, EventArgs e)
        {
            UpdateStepList();
        }

        private WizardPage PageAfter(WizardPage page)
        {
            int index = Pages.IndexOf(page);
            return index >= 0 && index + 1 < Pages.Count ? Pages[index + 1] : null;
        }

        private void Select(WizardPage page, WizardPage prevPage)
        {
            if (selectedPage != null && selectedPage != page)
            {
                selectedPage.Visible = false;
            }
            selectedPage = page;
            page.Visible = true;
            page.BringToFront();
            UpdateButtons();
            UpdateStepList();
            page.InitializePage(prevPage);
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            ShowTaskbarProgress();
        }

        private void UpdateButtons()
        {
            var page = selectedPage;
            if (page == null)
            {
                nextButton.Text = nextButtonText;
                nextButton.Enabled = backButton.Enabled = false;
                return;
            }
            bool last = page.IsFinishPage || (page.NextPage == null && PageAfter(page) == null);
            nextButton.Text = last ? finishButtonText : nextButtonText;
            nextButton.Enabled = page.AllowNext;
            nextButton.Visible = page.ShowNext;
            backButton.Enabled = page.AllowBack && history.Count > 0;
            cancelButton.Enabled = page.AllowCancel;
            cancelButton.Visible = page.ShowCancel;
        }

        private void UpdateStepList()
        {
            if (initializing)
            {
                return;
            }
            stepPanel.SuspendLayout();
            stepPanel.Controls.Clear();
            foreach (var page in Pages)
            {
                var font = StepListFont;
                stepPanel.Controls.Add(new Label
                {
                    AutoSize = true,
                    Margin = new Padding(0, 0, 0, 8),
                    Text = GetStepText(page),
                    Font = page == selectedPage ? new Font(font, FontStyle.Bold) : font
                });
            }
            stepPanel.ResumeLayout();
        }

        private void ShowTaskbarProgress()
        {
            var form = FindForm();
            if (!ShowProgressInTaskbarIcon || form == null || !form.IsHandleCreated || !TaskbarManager.IsPlatformSupported)
            {
                return;
            }
            try
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal, form.Handle);
                TaskbarManager.Instance.SetProgressValue(Pages.IndexOf(selectedPage) + 1, Pages.Count, form.Handle);
            }
            catch (Exception)
            {
                // The taskbar button is decoration; the wizard goes on without it.
            }
        }

        private void CloseForm(DialogResult result)
        {
            var form = FindForm();
            if (form != null && !form.IsDisposed && form.Visible)
            {
                form.DialogResult = result;
                form.Close();
            }
        }
    }
}
