// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.File, over System.IO. As in Java the
// path is normalised (either slash becomes the platform separator, repeated and trailing separators dropped).
using System.IO;

namespace java.io
{
    [global::System.Serializable]
    public class File : java.lang.Object, java.lang.Comparable
    {
        public static readonly char separatorChar = Path.DirectorySeparatorChar;
        public static readonly string separator = Path.DirectorySeparatorChar.ToString();
        public static readonly char pathSeparatorChar = Path.PathSeparator;
        public static readonly string pathSeparator = Path.PathSeparator.ToString();

        private readonly string path;

        public File(string pathname)
        {
            if (pathname == null)
            {
                throw new java.lang.NullPointerException();
            }
            path = Normalize(pathname);
        }

        public File(string parent, string child)
        {
            if (child == null)
            {
                throw new java.lang.NullPointerException();
            }
            path = parent == null ? Normalize(child) : Join(Normalize(parent), Normalize(child));
        }

        public File(File parent, string child)
        {
            if (child == null)
            {
                throw new java.lang.NullPointerException();
            }
            path = parent == null ? Normalize(child) : Join(parent.path, Normalize(child));
        }

        private static string Join(string parent, string child)
        {
            if (parent.Length == 0)
            {
                return child.StartsWith(separator) ? child : separator + child;
            }
            if (child.StartsWith(separator))
            {
                child = child.Substring(1);
            }
            return parent.EndsWith(separator) ? parent + child : parent + separator + child;
        }

        private static string Normalize(string p)
        {
            char sep = Path.DirectorySeparatorChar;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(p.Length);
            char prev = '\0';
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                if (c == '/' || c == '\\')
                {
                    c = sep;
                }
                // keep a leading double separator on Windows (UNC), drop other repeats
                if (c == sep && prev == sep && !(sep == '\\' && i == 1))
                {
                    continue;
                }
                sb.Append(c);
                prev = c;
            }
            string r = sb.ToString();
            while (r.Length > 1 && r[r.Length - 1] == sep && !(r.Length == 3 && r[1] == ':'))
            {
                r = r.Substring(0, r.Length - 1);
            }
            return r;
        }

        private string FullPath()
        {
            try
            {
                return Path.GetFullPath(path.Length == 0 ? "." : path);
            }
            catch (global::System.Exception e)
            {
                throw new IOException("Invalid file path: " + path, e);
            }
        }

        public virtual string getName()
        {
            int i = path.LastIndexOf(separatorChar);
            return i < 0 ? path : path.Substring(i + 1);
        }

        public virtual string getPath() => path;

        public virtual string getParent()
        {
            int i = path.LastIndexOf(separatorChar);
            if (i < 0)
            {
                return null;
            }
            if (i == 0)
            {
                return path.Length > 1 ? separator : null;
            }
            if (i == 2 && path[1] == ':')
            {
                return path.Length > 3 ? path.Substring(0, 3) : null;
            }
            return path.Substring(0, i);
        }

        public virtual File getParentFile()
        {
            string p = getParent();
            return p == null ? null : new File(p);
        }

        public virtual bool isAbsolute() => Path.IsPathRooted(path) && (separatorChar == '/' || path.Length > 2 && path[1] == ':' || path.StartsWith(@"\\"));

        public virtual string getAbsolutePath()
        {
            if (isAbsolute())
            {
                return path;
            }
            return Join(Normalize(global::System.Environment.CurrentDirectory), path);
        }

        public virtual File getAbsoluteFile() => new File(getAbsolutePath());

        /// <summary>The absolute path with "." and ".." resolved; IOException when the path is not valid.</summary>
        public virtual string getCanonicalPath()
        {
            string full = FullPath();
            return Normalize(full);
        }

        public virtual File getCanonicalFile() => new File(getCanonicalPath());

        public virtual bool exists() => path.Length > 0 && (global::System.IO.File.Exists(path) || Directory.Exists(path));

        public virtual bool isDirectory() => path.Length > 0 && Directory.Exists(path);

        public virtual bool isFile() => path.Length > 0 && global::System.IO.File.Exists(path);

        public virtual bool isHidden() => getName().StartsWith(".") || (exists() && (global::System.IO.File.GetAttributes(path) & FileAttributes.Hidden) != 0);

        public virtual bool canRead() => exists();

        public virtual bool canWrite()
        {
            if (isDirectory())
            {
                return true;
            }
            return isFile() && (global::System.IO.File.GetAttributes(path) & FileAttributes.ReadOnly) == 0;
        }

        public virtual long length() => isFile() ? new FileInfo(path).Length : 0L;

        public virtual long lastModified()
        {
            if (!exists())
            {
                return 0L;
            }
            global::System.DateTime t = isDirectory() ? Directory.GetLastWriteTimeUtc(path) : global::System.IO.File.GetLastWriteTimeUtc(path);
            return (long)(t - new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc)).TotalMilliseconds;
        }

        public virtual bool setLastModified(long time)
        {
            if (!exists())
            {
                return false;
            }
            global::System.DateTime t = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc).AddMilliseconds(time);
            if (isDirectory())
            {
                Directory.SetLastWriteTimeUtc(path, t);
            }
            else
            {
                global::System.IO.File.SetLastWriteTimeUtc(path, t);
            }
            return true;
        }

        /// <summary>The names in this folder, or null when it is not a folder.</summary>
        public virtual string[] list()
        {
            if (!isDirectory())
            {
                return null;
            }
            try
            {
                string[] entries = Directory.GetFileSystemEntries(path);
                for (int i = 0; i < entries.Length; i++)
                {
                    entries[i] = Path.GetFileName(entries[i]);
                }
                return entries;
            }
            catch (global::System.Exception)
            {
                return null;
            }
        }

        public virtual File[] listFiles()
        {
            string[] names = list();
            if (names == null)
            {
                return null;
            }
            File[] files = new File[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                files[i] = new File(this, names[i]);
            }
            return files;
        }

        public virtual bool mkdir()
        {
            if (exists())
            {
                return false;
            }
            string parent = getParent();
            if (parent != null && !Directory.Exists(parent))
            {
                return false;
            }
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (global::System.Exception)
            {
                return false;
            }
        }

        public virtual bool mkdirs()
        {
            if (exists())
            {
                return false;
            }
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (global::System.Exception)
            {
                return false;
            }
        }

        public virtual bool createNewFile()
        {
            try
            {
                using (new FileStream(path, FileMode.CreateNew))
                {
                }
                return true;
            }
            catch (global::System.IO.IOException) when (exists())
            {
                return false;
            }
            catch (global::System.Exception e)
            {
                throw new IOException(e.Message, e);
            }
        }

        /// <summary>Deletes a file or an empty folder.</summary>
        public virtual bool delete()
        {
            try
            {
                if (isDirectory())
                {
                    Directory.Delete(path, false);
                    return true;
                }
                if (isFile())
                {
                    global::System.IO.File.Delete(path);
                    return true;
                }
            }
            catch (global::System.Exception)
            {
            }
            return false;
        }

        public virtual bool renameTo(File dest)
        {
            if (dest == null)
            {
                throw new java.lang.NullPointerException();
            }
            try
            {
                if (isDirectory())
                {
                    Directory.Move(path, dest.path);
                    return true;
                }
                if (isFile() && !dest.exists())
                {
                    global::System.IO.File.Move(path, dest.path);
                    return true;
                }
            }
            catch (global::System.Exception)
            {
            }
            return false;
        }

        public virtual bool setReadOnly()
        {
            if (!isFile())
            {
                return exists();
            }
            global::System.IO.File.SetAttributes(path, global::System.IO.File.GetAttributes(path) | FileAttributes.ReadOnly);
            return true;
        }

        public static File createTempFile(string prefix, string suffix)
        {
            return createTempFile(prefix, suffix, null);
        }

        public static File createTempFile(string prefix, string suffix, File directory)
        {
            if (prefix == null)
            {
                throw new java.lang.NullPointerException();
            }
            if (prefix.Length < 3)
            {
                throw new java.lang.IllegalArgumentException("Prefix string too short");
            }
            string dir = directory?.getPath() ?? Path.GetTempPath();
            while (true)
            {
                File f = new File(dir, prefix + (global::System.Guid.NewGuid().GetHashCode() & 0x7fffffff) + (suffix ?? ".tmp"));
                if (f.createNewFile())
                {
                    return f;
                }
            }
        }

        public virtual int compareTo(object other) => string.CompareOrdinal(path, ((File)other).path);

        public override bool equals(object obj) => obj is File f && string.Equals(path, f.path, separatorChar == '\\' ? global::System.StringComparison.OrdinalIgnoreCase : global::System.StringComparison.Ordinal);

        public override int hashCode() => (separatorChar == '\\' ? path.ToLowerInvariant() : path).GetHashCode() ^ 1234321;

        public override string toString() => path;
    }
}
