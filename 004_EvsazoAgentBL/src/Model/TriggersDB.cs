using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using com.evsazo.agent.commons.model;
using log4net;
using valrerel.common.windows;
using valrerel.common.windows.SharedPreferences;

namespace Evsazo.Agent.BL.Model
{
    /// <summary>
    /// The triggers (schedules, policy triggers) in the agent's SQLite file, one row per trigger id, in the
    /// table TriggerDBSchema describes.
    /// </summary>
    public class TriggersDB : DotNetSqliteDBBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TriggersDB));

        private static readonly string[] Columns =
        {
            TriggerDBSchema.TRIGGER_ID, TriggerDBSchema.ACTION_TYPE, TriggerDBSchema.ACTION_DATA, TriggerDBSchema.TRIGGER_TYPE,
            TriggerDBSchema.TRIGGER_DATA, TriggerDBSchema.TRIGGER_STATE, TriggerDBSchema.TRIGGER_MORE_DATA1, TriggerDBSchema.TRIGGER_MORE_DATA2
        };

        private readonly TriggerDBSchema schema = new TriggerDBSchema();

        public TriggersDB()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), OEM.GetProduct(), "triggers.dat"))
        {
        }

        public TriggersDB(string fileFullPath)
        {
            createDBFile(fileFullPath);
            ExecuteNonQuery(schema.getCreateSQL());
        }

        public override string getTableName()
        {
            return TriggerDBSchema.TABLE_NAME;
        }

        public TriggerMetaData getTriggerMetaDataByID(string triggerID)
        {
            var list = Query(schema.getSelectByIDSQL(triggerID));
            return list.size() > 0 ? (TriggerMetaData)list.get(0) : null;
        }

        public java.util.List getTriggerMetaDataByTriggerType(string triggerType)
        {
            return Query(schema.getSelectByTriggerTypeSQL(triggerType));
        }

        public java.util.List getActiveTriggerMetaDataByTriggerType(string triggerType)
        {
            return Query(schema.getSelectByTriggerTypeAndActiveSQL(triggerType));
        }

        /// <summary>
        /// The triggers a policy brought (saved with the action type "policy").
        /// </summary>
        public java.util.List getPolicyTriggerMetaDatas()
        {
            return Query(schema.getSelectByActionTypeSQL("policy"));
        }

        public java.util.List getTriggerMetaDatas()
        {
            return Query(schema.getSelectALLSQL());
        }

        public void removeById(string triggerID)
        {
            remove(triggerID, TriggerDBSchema.TABLE_NAME, TriggerDBSchema.TRIGGER_ID);
        }

        public void updateDBTriggerStatus(string triggerID, string newState)
        {
            updateDBTriggerField(triggerID, TriggerDBSchema.TRIGGER_STATE, newState);
        }

        /// <summary>
        /// fieldName is one of the TriggerDBSchema columns.
        /// </summary>
        public void updateDBTriggerField(string triggerID, string fieldName, string newValue)
        {
            var column = Columns.FirstOrDefault(c => string.Equals(c, fieldName, StringComparison.OrdinalIgnoreCase));
            if (column == null || column == TriggerDBSchema.TRIGGER_ID)
                throw new ArgumentException("Not a trigger field: " + fieldName, nameof(fieldName));
            ExecuteNonQuery($"UPDATE {TriggerDBSchema.TABLE_NAME} SET {column} = @value WHERE {TriggerDBSchema.TRIGGER_ID} = @id",
                new[] { new SQLiteParameter("@value", newValue), new SQLiteParameter("@id", triggerID) });
        }

        /// <summary>
        /// Inserts the trigger, or replaces the stored one with the same id.
        /// </summary>
        public void save(TriggerMetaData t)
        {
            ExecuteNonQuery($"INSERT OR REPLACE INTO {TriggerDBSchema.TABLE_NAME} ({string.Join(", ", Columns)}) " +
                            "VALUES (@id, @actionType, @actionData, @triggerType, @triggerData, @triggerState, @moreData1, @moreData2)",
                new[]
                {
                    new SQLiteParameter("@id", t.triggerID), new SQLiteParameter("@actionType", t.actionType),
                    new SQLiteParameter("@actionData", t.actionData), new SQLiteParameter("@triggerType", t.triggerType),
                    new SQLiteParameter("@triggerData", t.triggerData), new SQLiteParameter("@triggerState", t.triggerState),
                    new SQLiteParameter("@moreData1", t.triggerMoreData1), new SQLiteParameter("@moreData2", t.triggerMoreData2)
                });
        }

        private java.util.List Query(string sql)
        {
            var list = new java.util.ArrayList();
            try
            {
                using (var connection = new SQLiteConnection(ConnectionStringReadOnly))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.add(new TriggerMetaData(Text(reader, TriggerDBSchema.TRIGGER_ID), Text(reader, TriggerDBSchema.ACTION_TYPE),
                                Text(reader, TriggerDBSchema.ACTION_DATA), Text(reader, TriggerDBSchema.TRIGGER_TYPE),
                                Text(reader, TriggerDBSchema.TRIGGER_DATA), Text(reader, TriggerDBSchema.TRIGGER_STATE),
                                Text(reader, TriggerDBSchema.TRIGGER_MORE_DATA1), Text(reader, TriggerDBSchema.TRIGGER_MORE_DATA2)));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Reading triggers failed: " + sql, e);
            }
            return list;
        }

        private static string Text(SQLiteDataReader reader, string column)
        {
            var value = reader[column];
            return value == null || value is DBNull ? null : value.ToString();
        }
    }
}
