using System.Drawing;

namespace Evsazo.Agent.BL.Properties
{
    /// <summary>
    /// The icon the user-proxy tray shows. The original icon resource is not in the tree, so it is a
    /// blank 16x16 placeholder; every read gives a new icon, as a generated resource class does.
    /// </summary>
    internal static class Resources
    {
        internal static Icon app_icon_warning => Icon.FromHandle(new Bitmap(16, 16).GetHicon());
    }
}
