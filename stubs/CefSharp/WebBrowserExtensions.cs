// Stand-in for CefSharp: ExecuteScriptAsync builds the call "method(arg, ...)" with JSON-quoted arguments, as CefSharp does.
using System.Globalization;
using System.Linq;
using System.Text;
using CefSharp.WinForms;

namespace CefSharp
{
    public static class WebBrowserExtensions
    {
        public static void ExecuteScriptAsync(this ChromiumWebBrowser browser, string methodName, params object[] args)
        {
            browser.ExecuteScript(methodName + "(" + string.Join(", ", (args ?? new object[0]).Select(Encode)) + ");");
        }

        private static string Encode(object arg)
        {
            if (arg == null) return "null";
            if (arg is bool) return (bool)arg ? "true" : "false";
            if (arg is int || arg is long || arg is double || arg is float)
                return System.Convert.ToString(arg, CultureInfo.InvariantCulture);
            var text = arg.ToString();
            var sb = new StringBuilder("\"");
            foreach (var c in text)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c);
                        else sb.Append(c);
                        break;
                }
            }
            return sb.Append('"').ToString();
        }
    }
}
