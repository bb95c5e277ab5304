/*
 * Creates a SQLite database file, runs write statements against it one at a time across the
 * process, and raises DataChanged when the file changes on disk. createDBFile must run first,
 * because it sets the path that the connection strings and the watcher read.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Threading;

namespace valrerel.common.windows.SharedPreferences
{
    public abstract class DotNetSqliteDBBase : IDisposable
    {
        public delegate void SqliteDataChangedEventHandler(object sender);

        private SQLiteConnection m_dbConnection;
        public string connectionString;
        protected string tableName;
        string fileFullPath;

        public abstract string getTableName();

        public event SqliteDataChangedEventHandler DataChanged;

        private FileSystemWatcher _fileSystemWatcher;

        /// <summary>
        /// Replaces any earlier watcher and drops errors from disposing it. Changed handlers run on
        /// a thread-pool thread.
        /// </summary>
        public void StartFileWatcher()
        {
            try
            {
                _fileSystemWatcher?.Dispose();
            }
            catch (Exception)
            {
            }


            // Watches the file's folder, filtered to the exact file name, so other files in that
            // folder raise nothing.
            _fileSystemWatcher =
                new FileSystemWatcher { Path = Path.GetDirectoryName(fileFullPath), Filter = Path.GetFileName(fileFullPath) };


            _fileSystemWatcher.Changed += (sender, args) => OnDataChanged();
            _fileSystemWatcher.EnableRaisingEvents = true;
        }
        /// <summary>
        /// The semaphore is static, so one permit is shared by every instance and subclass, and
        /// writes to different database files wait on each other.
        /// </summary>
        private static readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        private static readonly int lockTimeout = 10000;

        public string ConnectionString
        {
            get
            {
                // Pooling is off, so each using block opens a real connection. The busy timeout
                // lets SQLite wait up to 5000 ms for a lock held elsewhere.
                return "Data Source=" + fileFullPath + ";Version=3;Pooling=False;Journal Mode=Wal;BusyTimeout=5000;Synchronous=Normal;";
            }
        }

        public string ConnectionStringReadOnly
        {
            get
            {
                // The base string ends in a semicolon, so the read-only setting appends as one
                // more setting.
                return ConnectionString + "Read Only=True;";
            }
        }

        public int ExecuteNonQuery(string queryString)
        {

            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                return doExecCommand(queryString, connection);
            }
        }

        protected int ExecuteNonQuery(string queryString, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                return doExecCommand(queryString, connection, parameters);
            }
        }

        public static int doExecCommand(string queryString, SQLiteConnection connection)
        {
            return doExecCommand(queryString, connection, new SQLiteParameter[0]);
        }

        /// <summary>
        /// Waits up to lockTimeout, which is 10 seconds. Without the permit the statement is
        /// skipped and 0 is returned, which callers cannot tell from zero affected rows.
        /// </summary>
        private static int doExecCommand(string queryString, SQLiteConnection connection, SQLiteParameter[] parameters)
        {
            bool lockacquired = false;
            try
            {
                lockacquired = semaphore.Wait(TimeSpan.FromMilliseconds(lockTimeout));
                if (lockacquired)
                {

                    using (var command = new SQLiteCommand(queryString, connection))
                    {
                        command.Parameters.AddRange(parameters);
                        command.Connection.Open();

                        return command.ExecuteNonQuery();
                    }
                }


            }
            finally
            {
                if (lockacquired)
                {
                    semaphore.Release();
                }
            }


            return 0;
        }

        public void remove(string id, string tableName, string pkeyName)
        {
            // Table and column names go into the SQL text, and only the id is bound as a
            // parameter.
            string query = $"delete from {tableName} where {pkeyName} = @id ";
            ExecuteNonQuery(query, new[] { new SQLiteParameter("@id", id) });
        }

        public void createDBFile(string _fileFullPath)
        {
            tableName = getTableName();
            fileFullPath = _fileFullPath;
            // Creates missing folders and an empty file only when the file is absent; an existing
            // file is left as it is.
            if (!File.Exists(fileFullPath))
            {
                var dirName = Path.GetDirectoryName(fileFullPath);
                if (dirName != null) Directory.CreateDirectory(dirName);
                SQLiteConnection.CreateFile(fileFullPath);
            }


        }

        protected virtual void OnDataChanged()
        {
            DataChanged?.Invoke(this);
        }

        /// <summary>
        /// Releases only the watcher, since connections are opened and closed on each call.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _fileSystemWatcher?.Dispose();
            }
            catch (Exception)
            {
            }
        }
    }
}
