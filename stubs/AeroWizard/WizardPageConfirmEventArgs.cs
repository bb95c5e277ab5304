// Stand-in for AeroWizard's WizardPageConfirmEventArgs (the library is not served).
using System;

namespace AeroWizard
{
    /// <summary>
    /// Raised with a page's Commit (Next/Finish) or Rollback (Back); Cancel keeps the wizard on
    /// the page.
    /// </summary>
    public class WizardPageConfirmEventArgs : EventArgs
    {
        public WizardPageConfirmEventArgs(WizardPage page)
        {
            Page = page;
        }

        public bool Cancel { get; set; }

        public WizardPage Page { get; private set; }
    }
}
