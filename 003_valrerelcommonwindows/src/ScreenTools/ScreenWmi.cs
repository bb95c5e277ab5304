using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;

namespace valrerel.common.windows.ScreenTools
{
    /// <summary>
    /// The screens as WMI reports them (Win32_VideoController's current resolution), which unlike
    /// System.Windows.Forms.Screen is not scaled by the process's DPI awareness. Screens are laid
    /// out left to right in the order WMI lists them.
    /// </summary>
    public class ScreenWmi
    {
        public ScreenWmi(string deviceName, Rectangle bounds)
        {
            DeviceName = deviceName;
            Bounds = bounds;
        }

        public string DeviceName { get; private set; }
        public Rectangle Bounds { get; private set; }

        public static ScreenWmi[] AllScreens
        {
            get
            {
                var controllers = new List<KeyValuePair<string, Size>>();
                using (var searcher = new ManagementObjectSearcher(
                    "SELECT Name, CurrentHorizontalResolution, CurrentVerticalResolution FROM Win32_VideoController"))
                using (var results = searcher.Get())
                {
                    foreach (ManagementBaseObject controller in results)
                    {
                        var width = controller["CurrentHorizontalResolution"];
                        var height = controller["CurrentVerticalResolution"];
                        if (width == null || height == null)
                        {
                            // A controller with no display attached.
                            continue;
                        }
                        controllers.Add(new KeyValuePair<string, Size>(controller["Name"]?.ToString(),
                            new Size(Convert.ToInt32(width), Convert.ToInt32(height))));
                    }
                }
                return FromResolutions(controllers);
            }
        }

        internal static ScreenWmi[] FromResolutions(IList<KeyValuePair<string, Size>> resolutions)
        {
            var screens = new ScreenWmi[resolutions.Count];
            int x = 0;
            for (int i = 0; i < screens.Length; i++)
            {
                screens[i] = new ScreenWmi(resolutions[i].Key, new Rectangle(new Point(x, 0), resolutions[i].Value));
                x += resolutions[i].Value.Width;
            }
            return screens;
        }
    }
}
