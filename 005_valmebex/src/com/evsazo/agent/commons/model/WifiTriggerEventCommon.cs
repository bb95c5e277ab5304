using System;
using java.lang;

namespace com.evsazo.agent.commons.model
{
	/// <summary>
	/// isConnected is a boxed java.lang.Boolean and may be null, so check it before treating it as
	/// true or false.
	/// </summary>
	public class WifiTriggerEventCommon : System.Object
	{
		internal string triggerID;
		internal java.lang.Boolean isConnected;
		
		public WifiTriggerEventCommon(string triggerID, java.lang.Boolean isConnected)
		{
			this.triggerID = triggerID;
			this.isConnected = isConnected;
		}
		
		public virtual string getTriggerID()
		{
			return triggerID;
		}
		
		public virtual void  setTriggerID(string triggerID)
		{
			this.triggerID = triggerID;
		}
		
		public virtual java.lang.Boolean getIsConnected()
		{
			return isConnected;
		}
		
		public virtual void  setIsConnected(java.lang.Boolean isConnected)
		{
			this.isConnected = isConnected;
		}
	}
}
