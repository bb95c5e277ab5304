/*
 * Builds zip archives from files and directory trees, and extracts archives into a folder.
 * ZipCreate expands each given path into ZipRecord entries through the recursive
 * generateZipEntries. Entry names are relative to the parent folder of that path. addToZipFile
 * then writes the entries in list order. UnZip streams entries to disk and rejects any entry whose
 * canonical path falls outside the target folder. The static constructor gets an SLF4J logger
 * through a dynamically bound handle, cached in static fields.
 */
using System;
using IKVM.Runtime;
using java.io;
using java.util;
using java.util.zip;

namespace com.valrerel.kiosk.commons.tools
{
    public class ZipTools : java.lang.Object
    {
        static ZipTools()
        {
            ZipTools.log = ZipTools.lookupLogger(ikvm.@internal.ClassLiteral<ZipTools>.Value);
        }

        public static void ZipCreate(string destZip, ArrayList filesToAdd)
        {
            FileOutputStream fileOutputStream = new FileOutputStream(destZip);
            ZipOutputStream zipOutputStream = new ZipOutputStream(fileOutputStream);
            if (filesToAdd == null)
            {
                return;
            }
            // All records are collected before writing begins, so a path that fails to expand is
            // reported and skipped while the remaining paths are still archived.
            ArrayList arrayList = new ArrayList();
            Iterator iterator = filesToAdd.iterator();
            while (iterator.hasNext())
            {
                string fileToAdd = (string)iterator.next();
                try
                {
                    arrayList.addAll(ZipTools.generateZipEntries(fileToAdd));
                }
                catch (System.Exception ex)
                {
                    java.lang.Throwable.instancehelper_printStackTrace(ex);
                }
            }
            // The zip stream is closed before the file stream, so the archive's trailing directory
            // is written into the file before the file closes.
            try
            {
                ZipTools.addToZipFile(arrayList, zipOutputStream);
            }
            finally
            {
                zipOutputStream.close();
                fileOutputStream.close();
            }
        }

        /// <summary>
        /// The root is the parent of the absolute path, so the entry name keeps the item's own
        /// name. For example, directory /data/logs holding a.txt gives root /data/ and entry
        /// logs/a.txt.
        /// </summary>
        private static ArrayList generateZipEntries(string path)
        {
            File file = new File(path).getAbsoluteFile();
            return ZipTools.generateZipEntries(file.getParentFile().getAbsolutePath(), file.getAbsolutePath(), null);
        }

        /// <summary>
        /// Writes one zip entry per record, in list order.
        /// </summary>
        private static void addToZipFile(ArrayList @params, ZipOutputStream outputStream)
        {
            Iterator iterator = @params.iterator();
            while (iterator.hasNext())
            {
                ZipTools.ZipRecord zipRecord = (ZipTools.ZipRecord)iterator.next();
                File file = new File(zipRecord.getFullPath());
                ZipEntry zipEntry = new ZipEntry(zipRecord.get_entryName());
                outputStream.putNextEntry(zipEntry);
                // An empty directory is written as a data-less entry. Its name ends in "/" (see
                // get_entryName), which marks it as a directory inside the archive.
                if (file.isDirectory() && file.list().Length == 0)
                {
                    outputStream.closeEntry();
                }
                else
                {
                    FileInputStream fileInputStream = new FileInputStream(zipRecord.getFullPath());
                    byte[] buffer = new byte[1024];
                    int bytesRead;
                    // read returns -1 at end of file, so the loop stops only then. A zero-length
                    // read just writes nothing.
                    while ((bytesRead = fileInputStream.read(buffer)) >= 0)
                    {
                        outputStream.write(buffer, 0, bytesRead);
                    }
                    outputStream.closeEntry();
                    fileInputStream.close();
                }
            }
        }

        public static void UnZip(string zipFile, string _outputFolder)
        {
            // sanitizeValidPath only checks that the path can be canonicalized and returns it
            // unchanged.
            string outputFolder = ZipTools.sanitizeValidPath(_outputFolder);
            byte[] buffer = new byte[1024];
            File file = new File(outputFolder);
            if (!file.exists())
            {
                // mkdir creates only the last folder level, so the parent folders must already
                // exist.
                file.mkdir();
            }
            string canonicalFolder = file.getCanonicalPath();
            // The prefix ends in a separator so that sibling folders sharing a name prefix fail
            // the check. For example, with target /out, a resolved entry /outside/x does not start
            // with /out/ and is rejected.
            string canonicalPrefix = canonicalFolder.EndsWith(File.separator, StringComparison.Ordinal) ? canonicalFolder : canonicalFolder + File.separator;
            ZipInputStream zipInputStream = new ZipInputStream(new FileInputStream(zipFile));
            ZipEntry nextEntry = zipInputStream.getNextEntry();
            while (nextEntry != null)
            {
                string name = nextEntry.getName();
                File entryFile = new File(outputFolder + File.separator + name);
                string canonicalEntry = entryFile.getCanonicalPath();
                // An entry that resolves to the target folder itself is allowed. Any other entry
                // must lie beneath it, or extraction stops with an IOException.
                if (canonicalEntry != canonicalFolder && !canonicalEntry.StartsWith(canonicalPrefix, StringComparison.Ordinal))
                {
                    zipInputStream.close();
                    throw new IOException("Zip entry is outside of the target folder: " + name);
                }
                // Parent folders are created first, because entries can arrive before or without
                // their directory entries.
                new File(entryFile.getParent()).mkdirs();
                if (!nextEntry.isDirectory())
                {
                    FileOutputStream fileOutputStream = new FileOutputStream(entryFile);
                    int bytesRead;
                    // ZipInputStream.read returns data only for the current entry and ends at its
                    // boundary, so each file receives exactly its own bytes.
                    while ((bytesRead = zipInputStream.read(buffer)) > 0)
                    {
                        fileOutputStream.write(buffer, 0, bytesRead);
                    }
                    fileOutputStream.close();
                }
                else
                {
                    entryFile = CommonsHelper.normalazie(entryFile);
                    entryFile.mkdir();
                }
                nextEntry = zipInputStream.getNextEntry();
            }
            zipInputStream.closeEntry();
            zipInputStream.close();
        }

        /// <summary>
        /// getCanonicalPath throws IOException for a path that cannot be resolved. Its result is
        /// discarded, and the original string is returned.
        /// </summary>
        public static string sanitizeValidPath(string path)
        {
            File file = new File(path);
            file.getCanonicalPath();
            return path;
        }

        /// <summary>
        /// Appends records to params (or to a new list when it is null) and returns that list.
        /// Files and empty directories each give one record. Non-empty directories recurse into
        /// their children, with the same root kept throughout.
        /// </summary>
        private static ArrayList generateZipEntries(string root, string path, ArrayList @params)
        {
            if (@params == null)
            {
                @params = new ArrayList();
            }
            File file = new File(path);
            if (file.isFile())
            {
                @params.add(new ZipTools.ZipRecord(root, path));
                return @params;
            }
            if (file.isDirectory())
            {
                if (file.listFiles().Length > 0)
                {
                    File[] children = file.listFiles();
                    int childCount = children.Length;
                    for (int i = 0; i < childCount; i++)
                    {
                        File child = children[i];
                        ZipTools.generateZipEntries(root, child.getAbsolutePath(), @params);
                    }
                }
                else
                {
                    @params.add(new ZipTools.ZipRecord(root, path));
                }
            }
            return @params;
        }

        /// <summary>
        /// The first call binds org.slf4j.LoggerFactory.getLogger(Class) and caches the handle.
        /// Each call then invokes that handle with the given class.
        /// </summary>
        internal static object lookupLogger(java.lang.Class forClass)
        {
            if (ZipTools.getLoggerHandle == null)
            {
                ZipTools.getLoggerHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<java.lang.Class, object>>(6, "org.slf4j.LoggerFactory", "getLogger", "(Ljava.lang.Class;)Lorg.slf4j.Logger;", ZipTools.getCallerId());
            }
            return ZipTools.getLoggerHandle.Invoke(forClass);
        }

        /// <summary>
        /// Lazily creates one caller-identity object and reuses it for the logger lookup.
        /// </summary>
        internal static ikvm.@internal.CallerID getCallerId()
        {
            if (ZipTools.callerId == null)
            {
                ZipTools.callerId = new ZipTools.LoggerCallerId();
            }
            return ZipTools.callerId;
        }

        public ZipTools()
        {
        }

        /// <summary>
        /// Holds the logger obtained in the static constructor.
        /// </summary>
        internal static object log;

        internal static MH<java.lang.Class, object> getLoggerHandle;

        private static ikvm.@internal.CallerID callerId;

        /// <summary>
        /// Pairs a root folder, stored with a trailing separator, with a full path. The zip entry
        /// name is derived from the two.
        /// </summary>
        internal class ZipRecord : java.lang.Object
        {
            /// <summary>
            /// Uses the parent folder of the given path as root.
            /// </summary>
            public ZipRecord(string rootInfo)
            {
                File file = new File(rootInfo);
                this.set_root(file.getParentFile().getAbsolutePath());
                this.fullPath = rootInfo;
            }

            public ZipRecord(string rootPath, string fullPath)
            {
                this.set_root(rootPath);
                this.fullPath = fullPath;
            }

            public override string toString()
            {
                return new java.lang.StringBuilder().append("ZipRecord{root='").append(this.root).append('\'').append(", fullPath='").append(this.fullPath).append('\'').append(", entryName='").append(this.get_entryName()).append('\'').append('}').toString();
            }

            /// <summary>
            /// Appends the platform separator unless the root already ends with it. This keeps the
            /// prefix stripped in get_entryName from leaving a leading separator.
            /// </summary>
            public virtual void set_root(string r)
            {
                string lastChar = java.lang.String.instancehelper_substring(r, java.lang.String.instancehelper_length(r) - 1);
                if (!java.lang.String.instancehelper_equalsIgnoreCase(lastChar, File.separator))
                {
                    r = r + File.separator;
                }
                this.root = r;
            }

            /// <summary>
            /// Strips the root prefix from fullPath. For example, root /data/ and fullPath
            /// /data/logs/a.txt give logs/a.txt. An empty directory also gets a trailing "/".
            /// </summary>
            public virtual string get_entryName()
            {
                File file = new File(this.fullPath);
                string result;
                if (file.isDirectory() && file.list().Length == 0)
                {
                    result = java.lang.String.instancehelper_substring(this.fullPath, java.lang.String.instancehelper_length(this.root), java.lang.String.instancehelper_length(this.fullPath)) + "/";
                }
                else
                {
                    result = java.lang.String.instancehelper_substring(this.fullPath, java.lang.String.instancehelper_length(this.root), java.lang.String.instancehelper_length(this.fullPath));
                }
                return result;
            }

            public virtual string get_root()
            {
                return this.root;
            }

            public virtual string getFullPath()
            {
                return this.fullPath;
            }

            public virtual void setFullPath(string v)
            {
                this.fullPath = v;
            }

            private string root;

            private string fullPath;
        }

        /// <summary>
        /// Empty caller identity passed to the dynamic logger lookup.
        /// </summary>
        private sealed class LoggerCallerId : ikvm.@internal.CallerID
        {
            internal LoggerCallerId()
            {
            }
        }
    }
}
