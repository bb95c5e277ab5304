using System.Drawing;

namespace valrerel.common.windows.Properties
{
    /// <summary>
    /// The images FormAbout shows. The original image resources are not in the tree, so each is a
    /// blank placeholder of the size the form lays out; every read gives a new bitmap, as a
    /// generated resource class does.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Info_40 => Blank(40, 40);
        internal static Bitmap about_savelogs => Blank(32, 32);
        internal static Bitmap about_license_agreement => Blank(32, 32);
        internal static Bitmap about_support => Blank(32, 32);
        internal static Bitmap about_usermanual => Blank(32, 32);

        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }
    }
}
