// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Properties, with Java's .properties
// format for load (comments, key=value / key:value / key value, escapes, line continuations).
namespace java.util
{
    [global::System.Serializable]
    public class Properties : Hashtable
    {
        protected Properties defaults;

        public Properties()
        {
        }

        public Properties(Properties defaults)
        {
            this.defaults = defaults;
        }

        public virtual object setProperty(string key, string value) => put(key, value);

        public virtual string getProperty(string key)
        {
            object v = base.get(key);
            return v is string s ? s : defaults?.getProperty(key);
        }

        public virtual string getProperty(string key, string defaultValue) => getProperty(key) ?? defaultValue;

        public virtual Set stringPropertyNames()
        {
            Set names = defaults == null ? new HashSet() : defaults.stringPropertyNames();
            Iterator it = entrySet().iterator();
            while (it.hasNext())
            {
                Map.Entry e = (Map.Entry)it.next();
                if (e.getKey() is string k && e.getValue() is string)
                {
                    names.add(k);
                }
            }
            return names;
        }

        public virtual void load(java.io.InputStream inStream)
        {
            global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream();
            byte[] b = new byte[4096];
            int n;
            while ((n = inStream.read(b)) > 0)
            {
                ms.Write(b, 0, n);
            }
            // Java reads .properties streams as ISO-8859-1
            Load(global::System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(ms.ToArray()));
        }

        private void Load(string text)
        {
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimStart(' ', '\t', '\f');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!')
                {
                    continue;
                }
                while (EndsWithContinuation(line) && i + 1 < lines.Length)
                {
                    line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
                }
                int k = 0;
                global::System.Text.StringBuilder key = new global::System.Text.StringBuilder();
                for (; k < line.Length; k++)
                {
                    char c = line[k];
                    if (c == '\\' && k + 1 < line.Length)
                    {
                        k = Unescape(line, k, key);
                        continue;
                    }
                    if (c == '=' || c == ':' || c == ' ' || c == '\t' || c == '\f')
                    {
                        break;
                    }
                    key.Append(c);
                }
                while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f'))
                {
                    k++;
                }
                if (k < line.Length && (line[k] == '=' || line[k] == ':'))
                {
                    k++;
                }
                while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f'))
                {
                    k++;
                }
                global::System.Text.StringBuilder value = new global::System.Text.StringBuilder();
                for (; k < line.Length; k++)
                {
                    if (line[k] == '\\' && k + 1 < line.Length)
                    {
                        k = Unescape(line, k, value);
                    }
                    else
                    {
                        value.Append(line[k]);
                    }
                }
                put(key.ToString(), value.ToString());
            }
        }

        private static bool EndsWithContinuation(string line)
        {
            int slashes = 0;
            for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--)
            {
                slashes++;
            }
            return slashes % 2 == 1;
        }

        private static int Unescape(string s, int k, global::System.Text.StringBuilder sb)
        {
            char c = s[++k];
            switch (c)
            {
                case 't': sb.Append('\t'); break;
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 'f': sb.Append('\f'); break;
                case 'u':
                    if (k + 4 < s.Length)
                    {
                        sb.Append((char)global::System.Convert.ToInt32(s.Substring(k + 1, 4), 16));
                        k += 4;
                    }
                    break;
                default: sb.Append(c); break;
            }
            return k;
        }
    }
}
