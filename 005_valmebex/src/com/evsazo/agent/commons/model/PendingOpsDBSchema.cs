using System;

namespace com.evsazo.agent.commons.model
{
	public class PendingOpsDBSchema : System.Object
	{
		//ALL THE OPS WE QUEUE/UNQUEUE SHUD ONLY EVER HAVE THESE METADATA FIELDS.
		//DONT EVER ADD NEW FIELDS.
		//BUT OP_EXTRA SHUD BE GENERIC TYPE FIELD ON WHICH WE CAN PUT JSON
		//if needed
		public const string TABLE_NAME = "pending_ops";
		public const string OP_ID = "OP_ID";
		public const string OP_DATA = "OP_DATA";
		public const string OP_TYPE = "OP_TYPE";
		public const string OP_ORIGINAL_TIME = "OP_ORIGINAL_TIME";
		public const string OP_LAST_ATTEMPT = "OP_LAST_ATTEMPT";
		public const string OP_TTL = "OP_TTL";
		public const string IS_NETWORK = "IS_NETWORK";
		public const string CURR_WAIT_INTERVAL = "CURR_WAIT_INTERVAL";
		public const string OP_CURR_STATE = "OP_CURR_STATE";
		public const string OP_MAX_WAIT_INTERVAL = "OP_MAX_WAIT_INTERVAL";
		public const string OP_INTERVAL_EXPONENT = "OP_INTERVAL_EXPONENT";
		public const string OP_EXTRA = "OP_EXTRA";
		
		/// <summary>
		/// Schema for the pending-ops queue. "if not exists" leaves an existing table as it is, so
		/// a column added here never reaches a database that was already created.
		/// </summary>
		public virtual string getCreateSQL()
		{
			return "CREATE TABLE if not exists " + TABLE_NAME + "( " +
				OP_ID + " TEXT PRIMARY KEY," +
				OP_TYPE + " TEXT, " +
				" " + OP_DATA + " TEXT, " +
				" " + OP_CURR_STATE + " TEXT, " +
				" " + OP_ORIGINAL_TIME + " INTEGER, " +
				" " + OP_LAST_ATTEMPT + " INTEGER, " +
				" " + IS_NETWORK + " INTEGER, " +
				" " + OP_TTL + " INTEGER, " +
				" " + CURR_WAIT_INTERVAL + " INTEGER, " +
				" " + OP_MAX_WAIT_INTERVAL + " INTEGER, " +
				" " + OP_INTERVAL_EXPONENT + " REAL, " +
				" " + OP_EXTRA + " TEXT " +
				" )";
		}
		
		/// <summary>
		/// OP_ID is the primary key, so this matches at most one row.
		/// </summary>
		public virtual string pendingOpsByID(string opID)
		{
			return "SELECT * FROM " + TABLE_NAME + " where " + OP_ID + "='" + escapeValue(opID) + "'";
		}
		
		public virtual string allOpsQuery()
		{
			return "SELECT * FROM " + TABLE_NAME;
		}
		
		/// <summary>
		/// Doubles single quotes so the value stays inside its quoted literal, e.g. it's becomes
		/// it''s. A null value turns into the text null inside the quotes.
		/// </summary>
		private static string escapeValue(string value)
		{
			return value == null ? "null" : value.Replace("'", "''");
		}
	}
}
