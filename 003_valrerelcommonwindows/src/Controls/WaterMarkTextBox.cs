using System.Drawing;
using System.Windows.Forms;

namespace valrerel.common.windows.Controls
{
    /// <summary>
    /// A TextBox that shows a hint (the watermark) in WaterMarkColor while it is empty and not
    /// focused.
    /// </summary>
    public class WaterMarkTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        private string waterMarkText = "";
        private Color waterMarkColor = Color.Gray;

        public string WaterMarkText
        {
            get { return waterMarkText; }
            set { waterMarkText = value ?? ""; Invalidate(); }
        }

        public Color WaterMarkColor
        {
            get { return waterMarkColor; }
            set { waterMarkColor = value; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && waterMarkText.Length > 0)
            {
                using (var g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, waterMarkText, Font, ClientRectangle, waterMarkColor, BackColor,
                        TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
                }
            }
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }
    }
}
