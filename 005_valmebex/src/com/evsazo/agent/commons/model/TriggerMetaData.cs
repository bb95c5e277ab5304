using System;

namespace com.evsazo.agent.commons.model
{
	/// <summary>
	/// One field per column of the triggers table. The two extra fields have no accessors and are
	/// read through the public fields.
	/// </summary>
	public class TriggerMetaData : System.Object
	{
		public string triggerID;
		public string actionType;
		public string actionData;
		public string triggerType;
		public string triggerData;
		public string triggerState;
		public string triggerMoreData1; //This can be of any format
		public string triggerMoreData2; //this can be of any format
		
		/// <summary>
		/// All eight parameters are strings, so a swapped pair still compiles. Keep the order ID,
		/// action type, action data, trigger type, trigger data, state, then the two extras.
		/// </summary>
		public TriggerMetaData(string triggerID, string actionType, string actionData, string triggerType, string triggerData, string triggerState, string triggerMoreData1, string triggerMoreData2)
		{
			this.triggerID = triggerID;
			this.actionType = actionType;
			this.actionData = actionData;
			this.triggerType = triggerType;
			this.triggerData = triggerData;
			this.triggerState = triggerState;
			this.triggerMoreData1 = triggerMoreData1;
			this.triggerMoreData2 = triggerMoreData2;
		}
		
		public virtual string getTriggerID()
		{
			return triggerID;
		}
		
		public virtual void  setTriggerID(string triggerID)
		{
			this.triggerID = triggerID;
		}
		
		public virtual string getActionType()
		{
			return actionType;
		}
		
		public virtual void  setActionType(string actionType)
		{
			this.actionType = actionType;
		}
		
		public virtual string getActionData()
		{
			return actionData;
		}
		
		public virtual void  setActionData(string actionData)
		{
			this.actionData = actionData;
		}
		
		public virtual string getTriggerType()
		{
			return triggerType;
		}
		
		public virtual void  setTriggerType(string triggerType)
		{
			this.triggerType = triggerType;
		}
		
		public virtual string getTriggerData()
		{
			return triggerData;
		}
		
		public virtual void  setTriggerData(string triggerData)
		{
			this.triggerData = triggerData;
		}
		
		public virtual string getTriggerState()
		{
			return triggerState;
		}
		
		public virtual void  setTriggerState(string triggerState)
		{
			this.triggerState = triggerState;
		}

		/// <summary>
		/// Leaves every field null.
		/// </summary>
		public TriggerMetaData()
		{
		}
		
		/// <summary>
		/// C# concatenation prints a null field as nothing, so a null value and an empty string
		/// both show as ''.
		/// </summary>
		public override string ToString()
		{
			return "TriggerMetaData{" +
				"triggerID='" + triggerID + '\'' +
				", actionType='" + actionType + '\'' +
				", actionData='" + actionData + '\'' +
				", triggerType='" + triggerType + '\'' +
				", triggerData='" + triggerData + '\'' +
				", triggerState='" + triggerState + '\'' +
				", triggerMoreData1='" + triggerMoreData1 + '\'' +
				", triggerMoreData2='" + triggerMoreData2 + '\'' +
				'}';
		}
	}
}
