// Stand-in for MaterialSkin's MaterialSkinManager (the library is not served): keeps the managed forms
// and gives them the manager's colours.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MaterialSkin
{
    public class MaterialSkinManager
    {
        public static MaterialSkinManager Instance { get; } = new MaterialSkinManager();

        private readonly List<Form> formsToManage = new List<Form>();

        public Color BackgroundColor { get; set; } = Color.FromArgb(255, 255, 255);
        public Color TextColor { get; set; } = Color.FromArgb(222, 0, 0, 0);

        public void AddFormToManage(Form form)
        {
            formsToManage.Add(form);
            form.BackColor = BackgroundColor;
            form.ForeColor = TextColor;
            form.FormClosed += (sender, e) => formsToManage.Remove(form);
        }
    }
}
