// Stand-in for AeroWizard's WizardPageInitEventArgs (the library is not served).
namespace AeroWizard
{
    /// <summary>
    /// Raised with a page's Initialize each time the page is shown.
    /// </summary>
    public class WizardPageInitEventArgs : WizardPageConfirmEventArgs
    {
        public WizardPageInitEventArgs(WizardPage page, WizardPage prevPage) : base(page)
        {
            PreviousPage = prevPage;
        }

        public WizardPage PreviousPage { get; private set; }
    }
}
