// Stand-in for AeroWizard's WizardPage (the library is not served).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AeroWizard
{
    /// <summary>
    /// One page of a wizard: its controls, the buttons it allows and the page that follows it.
    /// </summary>
    public class WizardPage : Panel
    {
        private bool allowNext = true;
        private bool allowBack = true;
        private bool allowCancel = true;
        private bool showCancel = true;
        private bool showNext = true;
        private bool isFinishPage;

        public WizardPage()
        {
            Dock = DockStyle.Fill;
            Visible = false;
        }

        /// <summary>Raised each time the page is shown.</summary>
        public event EventHandler<WizardPageInitEventArgs> Initialize;

        /// <summary>Raised when the user leaves the page with Next or Finish.</summary>
        public event EventHandler<WizardPageConfirmEventArgs> Commit;

        /// <summary>Raised when the user leaves the page with Back.</summary>
        public event EventHandler<WizardPageConfirmEventArgs> Rollback;

        /// <summary>Raised when a button setting of the page changes.</summary>
        internal event EventHandler ButtonStateChanged;

        [DefaultValue(true)]
        public bool AllowNext { get => allowNext; set { allowNext = value; OnButtonStateChanged(); } }

        [DefaultValue(true)]
        public bool AllowBack { get => allowBack; set { allowBack = value; OnButtonStateChanged(); } }

        [DefaultValue(true)]
        public bool AllowCancel { get => allowCancel; set { allowCancel = value; OnButtonStateChanged(); } }

        [DefaultValue(true)]
        public bool ShowCancel { get => showCancel; set { showCancel = value; OnButtonStateChanged(); } }

        [DefaultValue(true)]
        public bool ShowNext { get => showNext; set { showNext = value; OnButtonStateChanged(); } }

        [DefaultValue(false)]
        public bool IsFinishPage { get => isFinishPage; set { isFinishPage = value; OnButtonStateChanged(); } }

        /// <summary>The page shown after this one; null means the next page of the collection.</summary>
        [DefaultValue(null)]
        public WizardPage NextPage { get; set; }

        internal bool CommitPage()
        {
            var e = new WizardPageConfirmEventArgs(this);
            Commit?.Invoke(this, e);
            return !e.Cancel;
        }

        internal bool RollbackPage()
        {
            var e = new WizardPageConfirmEventArgs(this);
            Rollback?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void InitializePage(WizardPage prevPage)
        {
            Initialize?.Invoke(this, new WizardPageInitEventArgs(this, prevPage));
        }

        private void OnButtonStateChanged()
        {
            ButtonStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
