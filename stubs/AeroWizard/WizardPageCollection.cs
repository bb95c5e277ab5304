// Stand-in for AeroWizard's WizardPageCollection (the library is not served).
using System.Collections.ObjectModel;

namespace AeroWizard
{
    /// <summary>
    /// The pages of a wizard in their order; adding or removing a page tells the wizard.
    /// </summary>
    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly StepWizardControl owner;

        internal WizardPageCollection(StepWizardControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            owner.OnPageAdded(item);
        }

        protected override void SetItem(int index, WizardPage item)
        {
            owner.OnPageRemoved(this[index]);
            base.SetItem(index, item);
            owner.OnPageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            var page = this[index];
            base.RemoveItem(index);
            owner.OnPageRemoved(page);
        }

        protected override void ClearItems()
        {
            var pages = new System.Collections.Generic.List<WizardPage>(this);
            base.ClearItems();
            foreach (var page in pages)
            {
                owner.OnPageRemoved(page);
            }
        }
    }
}
