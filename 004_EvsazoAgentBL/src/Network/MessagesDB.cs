/*
 * Keeps a record of received message IDs and a log of push telemetry events in two SQLite tables
 * inside one shared database file. The constructor points the base class at that file, creates
 * both tables if they are absent, and then prunes rows older than 30 days from each, so later
 * calls can assume the tables exist. Each query method opens its own short-lived SQLiteConnection
 * from the base class's ConnectionString rather than holding one open. Each query method catches
 * and logs its own errors, and callers get a neutral result (false, 0, or an empty or partial
 * list) instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using log4net;
using valrerel.common.windows.SharedPreferences;

namespace Evsazo.Agent.BL.Network
{
    /// <summary>
    /// Builds on DotNetSqliteDBBase, using its createDBFile, ExecuteNonQuery and ConnectionString,
    /// and adds its own parameterized SQL on top.
    /// </summary>
    public class MessagesDB : DotNetSqliteDBBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MessagesDB));
        
        private const string DATABASE_NAME = "messages_db";
        private const int DATABASE_VERSION = 2;
        private const string TABLE_NAME = "messages";
        private const string MESSAGE_ID = "MESSAGE_ID";
        private const string DATE_RECEIVED = "DATE_RECEIVED";
        private const string PUSH_EVENTS_TABLE = "push_events";
        private const string PUSH_EVENT_UNIQUE_ID = "unique_id";
        private const string PUSH_EVENT_ID = "event_id";
        private const string PUSH_EVENT_TYPE = "event_type";
        private const string PUSH_EVENT_DATE = "received_date";
        
        // 30 days in milliseconds
        private const long PUSH_EVENT_TTL_MILLIS = 30L * 24 * 60 * 60 * 1000;
        
        /// <summary>
        /// Order matters here: the file is set up before CreateTablesIfNeeded runs its SQL, and the
        /// tables must exist before the two cleanups query them; if table creation fails it is only
        /// logged, and each cleanup then catches its own error and returns 0.
        /// </summary>
        public MessagesDB()
        {
            // Use shared persistent database location
            createDBFile(GetFileFullPath());
            log.Info($"[PUSH_DB] MessagesDB initialized, using shared database: {GetFileFullPath()}");
            
            // Explicitly create tables in shared database
            CreateTablesIfNeeded();
            
            // Clean up messages older than 30 days on startup
            CleanOldMessages();
            
            // Clean up push events older than 30 days on startup
            CleanupOldPushEvents();
        }
        
        /// <summary>
        /// The path is built from the machine-wide CommonApplicationData folder, so every user
        /// account on the machine resolves to the same config.dat, and both tables live alongside
        /// whatever else that file stores.
        /// </summary>
        private string GetFileFullPath()
        {
            // Use the shared persistent database location used by config
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Evsazo", "config.dat");
        }
        
        /// <summary>
        /// Reports only the messages table; push_events is reached solely through the SQL in this
        /// class.
        /// </summary>
        public override string getTableName()
        {
            return TABLE_NAME;
        }
        
        private void CreateTablesIfNeeded()
        {
            // CREATE TABLE IF NOT EXISTS lets this run on every construction without touching
            // existing rows; an existing table with different columns is left as it is.
            try
            {
                // Create messages table
                var createMessagesSql = @"
                    CREATE TABLE IF NOT EXISTS messages (
                        MESSAGE_ID TEXT PRIMARY KEY,
                        DATE_RECEIVED TEXT
                    )";
                
                // MESSAGE_ID as PRIMARY KEY is what lets Insert's INSERT OR IGNORE skip a repeated
                // ID instead of adding a second row; DATE_RECEIVED is plain text holding yyyyMMdd.
                ExecuteNonQuery(createMessagesSql);
                log.Debug("[PUSH_DB] Messages table ensured");
                
                // Create push_events table for telemetry
                var createPushEventsSql = @"
                    CREATE TABLE IF NOT EXISTS push_events (
                        unique_id TEXT PRIMARY KEY,
                        event_id TEXT NOT NULL,
                        event_type TEXT NOT NULL,
                        received_date INTEGER NOT NULL
                    )";
                
                // received_date is INTEGER because it holds Unix milliseconds, letting
                // CleanupOldPushEvents prune with one numeric comparison in SQL instead of reading
                // rows back as CleanOldMessages does.
                ExecuteNonQuery(createPushEventsSql);
                log.Debug("[PUSH_DB] Push events table ensured");
            }
            catch (Exception e)
            {
                // A failure here is not rethrown, so construction still completes; later calls
                // then fail inside their own try blocks and return their fallback values.
                log.Error("[PUSH_DB] ERROR: Failed to create tables", e);
            }
        }
        
        /// <summary>
        /// Answers whether an ID was stored by checking whether the SELECT yields any row; on any
        /// error it returns false, so a caller deduplicating on this result would treat the message
        /// as new.
        /// </summary>
        public bool HasID(String messageId)
        {
            try
            {
                var sql = $"SELECT MESSAGE_ID FROM messages WHERE MESSAGE_ID = @messageId";
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        // Binding the ID as a parameter means an ID containing quotes is matched
                        // literally rather than read as SQL.
                        command.Parameters.AddWithValue("@messageId", messageId);
                        using (var reader = command.ExecuteReader())
                        {
                            var result = reader.HasRows;
                            log.Debug($"[PUSH_DB] Query: HasID({messageId}) = {result}");
                            return result;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error($"[PUSH_DB] ERROR: HasID failed for {messageId}", e);
                return false;
            }
        }
        
        /// <summary>
        /// Passing null makes the other overload stamp today's local date.
        /// </summary>
        public void Insert(String messageId)
        {
            Insert(messageId, null);
        }
        
        /// <summary>
        /// Callers supplying a date must use the yyyyMMdd form, because CleanOldMessages compares
        /// DATE_RECEIVED against its cutoff as a plain string.
        /// </summary>
        public void Insert(String messageId, String date)
        {
            try
            {
                // Default date format: YYYYMMDD
                if (string.IsNullOrEmpty(date))
                {
                    // DateTime.Now is local time, matching the local-time cutoff computed in
                    // CleanOldMessages.
                    date = DateTime.Now.ToString("yyyyMMdd");
                }
                
                // Re-inserting a known ID changes nothing: the first stored date is kept and
                // rowsAffected logs 0 instead of 1.
                var sql = "INSERT OR IGNORE INTO messages (MESSAGE_ID, DATE_RECEIVED) VALUES (@messageId, @date)";
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("@messageId", messageId);
                        command.Parameters.AddWithValue("@date", date);
                        int rowsAffected = command.ExecuteNonQuery();
                        log.Debug($"[PUSH_DB] Insert: {messageId}, date: {date}, rows affected: {rowsAffected}");
                    }
                }
            }
            catch (Exception e)
            {
                log.Error($"[PUSH_DB] ERROR: Insert failed for {messageId}", e);
            }
        }
        
        /// <summary>
        /// An ID that is not stored deletes nothing and logs 0 rows affected without raising an
        /// error.
        /// </summary>
        public void RemoveID(String messageId)
        {
            try
            {
                var sql = $"DELETE FROM messages WHERE MESSAGE_ID = @messageId";
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("@messageId", messageId);
                        int rowsAffected = command.ExecuteNonQuery();
                        log.Debug($"[PUSH_DB] Remove: {messageId}, rows affected: {rowsAffected}");
                    }
                }
            }
            catch (Exception e)
            {
                log.Error($"[PUSH_DB] ERROR: RemoveID failed for {messageId}", e);
            }
        }
        
        public int CleanOldMessages()
        {
            try
            {
                // Remove messages older than 30 days
                var cutoffDate = DateTime.Now.AddDays(-30);
                // yyyyMMdd puts year, month and day in fixed-width digits, so string order matches
                // calendar order; a stamp from an earlier month of the same year shares the first
                // four characters and then has smaller month digits, so it sorts below the cutoff.
                var cutoffDateString = cutoffDate.ToString("yyyyMMdd");
                
                // Get all messages and parse dates in C#
                var sql = $"SELECT MESSAGE_ID, DATE_RECEIVED FROM messages";
                
                // IDs are gathered first and deleted only after the reader is disposed, so no
                // DELETE runs while the SELECT over the same table is still open.
                var messagesToDelete = new List<string>();
                
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    
                    // First, collect messages that need to be deleted
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string messageId = reader.GetString(0);
                                // GetString throws on a NULL DATE_RECEIVED; the catch then returns
                                // 0, and since deletes run only after reading finishes, nothing is
                                // removed in that call.
                                string dateReceived = reader.GetString(1);
                                
                                // Compare dates in string format (YYYYMMDD)
                                if (string.Compare(dateReceived, cutoffDateString) < 0)
                                {
                                    // A stamp equal to the cutoff string is not below it, so a
                                    // message dated exactly 30 days back survives until a later
                                    // run.
                                    messagesToDelete.Add(messageId);
                                }
                            }
                        }
                    }
                    
                    // Delete old messages
                    foreach (var messageId in messagesToDelete)
                    {
                        // Each stale ID is removed with its own parameterized DELETE on the
                        // connection already open from the read.
                        var deleteSql = $"DELETE FROM messages WHERE MESSAGE_ID = @messageId";
                        using (var deleteCommand = new SQLiteCommand(deleteSql, connection))
                        {
                            deleteCommand.Parameters.AddWithValue("@messageId", messageId);
                            deleteCommand.ExecuteNonQuery();
                        }
                    }
                }
                
                log.Info($"[PUSH_DB] Cleaned {messagesToDelete.Count} old messages (>30 days), cutoff date: {cutoffDateString}");
                // The returned count is how many IDs were selected for deletion, not a sum of the
                // rows each DELETE actually affected.
                return messagesToDelete.Count;
            }
            catch (Exception e)
            {
                log.Error("[PUSH_DB] ERROR: CleanOldMessages failed", e);
                return 0;
            }
        }
        
        /**
         * Record a push event for telemetry tracking.
         * 
         * @param eventId   The event ID of the message
         * @param eventType The notification type
         */
        public void InsertPushEvent(string eventId, string eventType)
        {
            try
            {
                // Create unique ID combining timestamp and event type
                long timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                // The key joins the UTC millisecond timestamp, the event type and the eventId hash
                // code; for example, timestamp 1000, type "open" and hash 42 give "1000_open_42".
                // Two calls with the same event ID and type in the same millisecond build the same
                // key, and INSERT OR IGNORE keeps only the first. A null eventId throws here and
                // is logged by the catch.
                string uniqueId = $"{timestamp}_{eventType}_{eventId.GetHashCode()}";
                
                var sql = "INSERT OR IGNORE INTO push_events (unique_id, event_id, event_type, received_date) VALUES (@uniqueId, @eventId, @eventType, @timestamp)";
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("@uniqueId", uniqueId);
                        command.Parameters.AddWithValue("@eventId", eventId);
                        command.Parameters.AddWithValue("@eventType", eventType);
                        // The same timestamp becomes received_date, so the key and the stored time
                        // agree, and it is in UTC milliseconds as CleanupOldPushEvents expects.
                        command.Parameters.AddWithValue("@timestamp", timestamp);
                        command.ExecuteNonQuery();
                        
                        log.Debug($"[PUSH_TELEMETRY] Inserted push event: id={eventId}, type={eventType}, timestamp={timestamp}");
                    }
                }
            }
            catch (Exception e)
            {
                log.Error($"[PUSH_TELEMETRY] ERROR: InsertPushEvent failed for {eventId}", e);
            }
        }
        
        /**
         * Retrieve all push events for telemetry reporting.
         * Returns list of dictionaries containing push event data.
         * 
         * @return List of push event dictionaries with keys: uniqueId, eventId, eventType, receivedDate
         */
        public List<Dictionary<string, object>> GetAllPushEvents()
        {
            // The list is created outside the try, so on failure the caller gets whatever rows
            // were read before the error, possibly none, rather than null.
            var events = new List<Dictionary<string, object>>();
            try
            {
                var sql = "SELECT unique_id, event_id, event_type, received_date FROM push_events ORDER BY received_date ASC";
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // receivedDate is read with GetInt64 and boxed as a long of Unix
                                // milliseconds; the other three values are strings.
                                var eventData = new Dictionary<string, object>
                                {
                                    { "uniqueId", reader.GetString(0) },
                                    { "eventId", reader.GetString(1) },
                                    { "eventType", reader.GetString(2) },
                                    { "receivedDate", reader.GetInt64(3) }
                                };
                                events.Add(eventData);
                            }
                        }
                    }
                }
                
                log.Debug($"[PUSH_TELEMETRY] Retrieved {events.Count} push events for reporting");
            }
            catch (Exception e)
            {
                log.Error("[PUSH_TELEMETRY] ERROR: GetAllPushEvents failed", e);
            }
            
            return events;
        }
        
        /**
         * Clear all push events.
         */
        public void ClearPushEvents()
        {
            try
            {
                // Removes every row regardless of age and leaves the table itself in place.
                var sql = "DELETE FROM push_events";
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        int rowsAffected = command.ExecuteNonQuery();
                        log.Info($"[PUSH_TELEMETRY] Cleared {rowsAffected} push events");
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("[PUSH_TELEMETRY] ERROR: ClearPushEvents failed", e);
            }
        }
        
        /**
         * Clean up push events older than 30 days.
         * 
         * @return Number of events cleaned up
         */
        public int CleanupOldPushEvents()
        {
            try
            {
                // The cutoff is now in UTC milliseconds minus 2,592,000,000 (30 × 24 × 60 × 60 ×
                // 1000); with now at 3,000,000,000 the cutoff is 408,000,000, so rows below it are
                // deleted and a row exactly at it stays.
                long cutoffTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - PUSH_EVENT_TTL_MILLIS;
                var sql = "DELETE FROM push_events WHERE received_date < @cutoff";
                
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("@cutoff", cutoffTime);
                        int rowsAffected = command.ExecuteNonQuery();
                        log.Info($"[PUSH_DB] Cleaned {rowsAffected} old push events (>30 days), cutoff timestamp: {cutoffTime}");
                        // Unlike CleanOldMessages, this count is SQLite's affected-row total for a
                        // single DELETE.
                        return rowsAffected;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("[PUSH_DB] ERROR: CleanupOldPushEvents failed", e);
                return 0;
            }
        }
        
        public int GetMessageCount()
        {
            try
            {
                var sql = $"SELECT COUNT(*) FROM messages";
                using (var connection = new SQLiteConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        // ExecuteScalar returns COUNT(*) as a 64-bit value, which Convert.ToInt32
                        // narrows; an empty table gives 0.
                        int count = Convert.ToInt32(command.ExecuteScalar());
                        log.Debug($"[PUSH_DB] Total messages in DB: {count}");
                        return count;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("[PUSH_DB] ERROR: GetMessageCount failed", e);
                return 0;
            }
        }
        
        // Helper method to get connection string for direct SQL operations
        private string GetConnectionString()
        {
            // Each query method builds its new SQLiteConnection from this value, read from the
            // base class on every call.
            return this.ConnectionString;
        }
    }
}
