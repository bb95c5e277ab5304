using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace valrerel.common.windows.Translation
{
    /// <summary>
    /// UI strings loaded from Android-style string files
    /// (&lt;resources&gt;&lt;string name="key"&gt;text&lt;/string&gt;&lt;/resources&gt;). A later file
    /// overrides keys of an earlier one; an unknown key translates to itself.
    /// </summary>
    public class TranslationManager
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(TranslationManager));

        public static TranslationManager Instance { get; } = new TranslationManager();

        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        /// <summary>
        /// Starts a new language: forgets the strings loaded so far.
        /// </summary>
        public void InitXmlLangFile()
        {
            lock (strings)
            {
                strings.Clear();
            }
        }

        public void AddAndroidLangFile(string path)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(path);
            int count = 0;
            lock (strings)
            {
                foreach (XmlElement element in doc.SelectNodes("/resources/string"))
                {
                    var name = element.GetAttribute("name");
                    if (!string.IsNullOrEmpty(name))
                    {
                        strings[name] = Unescape(element.InnerText);
                        count++;
                    }
                }
            }
            log.DebugFormat("{0} strings loaded from {1}", count, path);
        }

        public string Translate(string key)
        {
            if (key == null)
            {
                return null;
            }
            lock (strings)
            {
                string text;
                return strings.TryGetValue(key, out text) ? text : key;
            }
        }

        /// <summary>
        /// Translates the text of the control and of all controls inside it.
        /// </summary>
        public void TranslateControl(Control control)
        {
            if (!string.IsNullOrEmpty(control.Text))
            {
                control.Text = Translate(control.Text);
            }
            foreach (Control child in control.Controls)
            {
                TranslateControl(child);
            }
        }

        /// <summary>
        /// Android escapes: \n, \t, \', \", \\ and surrounding quotes.
        /// </summary>
        private static string Unescape(string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                text = text.Substring(1, text.Length - 2);
            }
            var sb = new System.Text.StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    char n = text[++i];
                    sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
