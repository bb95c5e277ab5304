// Stand-in for Apache Commons IO (org.apache.commons.io.FileUtils): read/write a whole file as text (UTF-8 as the platform default here).
namespace org.apache.commons.io
{
    public class FileUtils
    {
        public static string readFileToString(global::java.io.File file)
        {
            return readFileToString(file, "UTF-8");
        }

        public static string readFileToString(global::java.io.File file, string encoding)
        {
            string path = file.getPath();
            if (!System.IO.File.Exists(path))
                throw new global::java.io.FileNotFoundException("File '" + path + "' does not exist");
            return System.IO.File.ReadAllText(path, System.Text.Encoding.GetEncoding(encoding ?? "UTF-8"));
        }

        /// <summary>Writes the text, creating parent folders; the file is replaced.</summary>
        public static void writeStringToFile(global::java.io.File file, string data)
        {
            writeStringToFile(file, data, "UTF-8");
        }

        public static void writeStringToFile(global::java.io.File file, string data, string encoding)
        {
            string path = file.getPath();
            string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) System.IO.Directory.CreateDirectory(dir);
            System.IO.File.WriteAllText(path, data ?? "", new System.Text.UTF8Encoding(false));
        }
    }
}
