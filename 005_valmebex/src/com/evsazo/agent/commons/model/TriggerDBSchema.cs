using System;

namespace com.evsazo.agent.commons.model
{
	public class TriggerDBSchema : System.Object
	{
		public const string TABLE_NAME = "triggers";
		public const string TRIGGER_ID = "TRIGGER_ID";
		public const string TRIGGER_DATA = "TRIGGER_DATA";
		public const string TRIGGER_TYPE = "TRIGGER_TYPE";
		public const string ACTION_TYPE = "ACTION_TYPE";
		public const string ACTION_DATA = "ACTION_DATA";
		public const string TRIGGER_STATE = "TRIGGER_STATE";
		public const string TRIGGER_MORE_DATA1 = "TRIGGER_MORE_DATA1";
		public const string TRIGGER_MORE_DATA2 = "TRIGGER_MORE_DATA2";
		
		/// <summary>
		/// "if not exists" leaves an existing triggers table untouched, so new columns here never
		/// reach databases that already exist.
		/// </summary>
		public virtual string getCreateSQL()
		{
			return "CREATE TABLE if not exists " + TABLE_NAME + "( " + 
				TRIGGER_ID + " TEXT PRIMARY KEY," + 
				ACTION_TYPE + " TEXT, " +
				" " + ACTION_DATA + " TEXT, " +
				" " + TRIGGER_TYPE + " TEXT, " + 
				" " + TRIGGER_DATA + " TEXT, " +
				" " + TRIGGER_STATE + " TEXT, " +
				" " + TRIGGER_MORE_DATA1 + " TEXT, " +
				" " + TRIGGER_MORE_DATA2 + " TEXT " + 
				" )";
		}
		
		/// <summary>
		/// TRIGGER_ID is the primary key, so at most one row comes back.
		/// </summary>
		public virtual string getSelectByIDSQL(string triggerID)
		{
			return "SELECT * FROM " + TABLE_NAME + " where " + TRIGGER_ID + "='" + escapeValue(triggerID) + "'";
		}
		
		public virtual string getSelectByTriggerTypeSQL(string _triggerType)
		{
			return "SELECT * FROM " + TABLE_NAME + " where " + TRIGGER_TYPE + "='" + escapeValue(_triggerType) + "'";
		}
		
		public virtual string getSelectByActionTypeSQL(string _actionType)
		{
			// The column name is written out here rather than taken from ACTION_TYPE, so renaming
			// that constant means changing this text too.
			return "SELECT * FROM " + TABLE_NAME + " where ACTION_TYPE" + "='" + escapeValue(_actionType) + "'";
		}

		public virtual string getSelectByTriggerTypeAndActiveSQL(string _actionType)
		{
			// The argument is matched against TRIGGER_TYPE, not ACTION_TYPE. Only rows whose state
			// is exactly COMMAND_STATE_ACTIVE are returned, so stored states must use that
			// spelling.
			return "SELECT * FROM " + TABLE_NAME + " where " + TRIGGER_TYPE + "='" + escapeValue(_actionType) + "' AND " + TRIGGER_STATE + "='COMMAND_STATE_ACTIVE'";
		}

		public virtual string getSelectALLSQL()
		{
			return "SELECT * FROM " + TABLE_NAME;
		}
		
		/// <summary>
		/// Doubles single quotes, e.g. it's becomes it''s. A null value becomes the text null.
		/// </summary>
		private static string escapeValue(string value)
		{
			return value == null ? "null" : value.Replace("'", "''");
		}
	}
}
