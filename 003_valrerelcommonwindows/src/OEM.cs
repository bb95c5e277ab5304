using System;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security.Principal;
using log4net;
using System.Linq;

namespace valrerel.common.windows
{
    public class OEM
    {
        static readonly ILog log = LogManager.GetLogger(typeof(OEM));

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr handle);

        public static Image GetLogo()
        {
            // Image.FromFile throws if res\logo.png is missing or is not a valid image, and the
            // exception reaches the caller.
            return Image.FromFile(Path.Combine(GetBaseDir(), "res", "logo.png"));
        }

        public static string GerReadme()
        {
            // Only the path is built; whether the file exists is not checked here.
            return Path.Combine(GetBaseDir(), "res", "README.rtf");
        }

        public static Icon GetIcon()
        {
            // The cast to Icon selects the Icon overload, because a bare null would be ambiguous
            // between the Bitmap and Icon overloads.
            return GetIcon((Icon)null);
        }

        public static Icon GetIcon(Bitmap defaultIcon)
        {
            Icon iDefaultIcon = null;
            if (defaultIcon != null)
            {
                // A bitmap default is turned into an icon through its GDI icon handle before
                // delegating, so the icon file on disk still takes precedence when it loads.
                iDefaultIcon = Icon.FromHandle(defaultIcon.GetHicon());
            }

            return GetIcon(iDefaultIcon);
        }

        public static Icon GetIcon(Icon defaultIcon = null)
        {
            // Any failure loading res\icon.ico, such as a missing or corrupt file, yields the
            // supplied default, which may be null.
            try
            {
                return new Icon(Path.Combine(GetBaseDir(), "res", "icon.ico"));
            }catch(Exception e)
            {
                return defaultIcon;
            }
        }

        public static string GetBaseDir()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        public static string GetProduct()
        {
            return GetAttributeValue<AssemblyProductAttribute>(a => a.Product);
        }

        public static string GetShortProduct()
        {
            var assemblyCustomProperties =
                Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCustomProperties.AssemblyShortProductNameAttribute), false)
                    .Cast<AssemblyCustomProperties.AssemblyShortProductNameAttribute>();
            // Reads the custom short-name attribute and returns an empty string when none is
            // declared; GetCommonConfigDir then yields the bare common data folder, since
            // combining a path with an empty string returns the path unchanged.
            return assemblyCustomProperties.FirstOrDefault()?.ShortProductName ?? "";
        }

        public static string GetCompany()
        {
            return GetAttributeValue<AssemblyCompanyAttribute>(a => a.Company);
        }

        public static string GetCopyright()
        {
            return GetAttributeValue<AssemblyCopyrightAttribute>(a => a.Copyright);
        }

        public static string GetAttributeValue<TAttr>(Func<TAttr, string> resolveFunc, string defaultResult = null)
            where TAttr : Attribute
        {
            // Only the attributes declared on the entry assembly itself are read, because inherit
            // is false.
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(TAttr), false);
            if (attributes.Length > 0)
            {
                // Only the first attribute is resolved; for example, GetCompany returns null when
                // no AssemblyCompanyAttribute is declared, because defaultResult is null there.
                return resolveFunc((TAttr)attributes[0]);
            }
            // The same default is returned when the attribute is absent.
            return defaultResult;
        }

        public static int GetAttributeValueInt<TAttr>(Func<TAttr, int> resolveFunc, int defaultResult = 0)
            where TAttr : Attribute
        {
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(TAttr), false);
            if (attributes.Length > 0)
            {
                return resolveFunc((TAttr)attributes[0]);
            }
            return defaultResult;
        }

        public static bool GetAttributeValueBool<TAttr>(Func<TAttr, bool> resolveFunc, bool defaultResult)
            where TAttr : Attribute
        {
            // Unlike the string and int variants, this variant also catches exceptions thrown by
            // the lookup or by the resolver and returns the default in that case.
            try
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(TAttr), false);
                if (attributes.Length > 0)
                {
                    return resolveFunc((TAttr)attributes[0]);
                }
            }catch(Exception e)
            {
                return defaultResult;
            }
            
           return defaultResult;
        }

        public static Dictionary<string,string> GetAttributeValueDictionary<TAttr>(Func<TAttr, Dictionary<string, string>> resolveFunc, Dictionary<string,string> defaultResult = null)
           where TAttr : Attribute
        {
            // If no attribute matches or any exception is thrown, the method ends with null.
            try
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(TAttr), false);
                if (attributes.Length > 0)
                {
                    return resolveFunc((TAttr)attributes[0]);
                }
            }
            catch (Exception e)
            {
                
            }

            return null;
        }

        public static string GetCommonConfigDir()
        {
            // For example, with short name "App", this yields the App folder under the common
            // application data directory.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), GetShortProduct());
        }
    }
}
