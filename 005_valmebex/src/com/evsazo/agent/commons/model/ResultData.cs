using System;
using com.fasterxml.jackson.databind.annotation;
using java.lang;
using java.lang.@annotation;

namespace com.evsazo.agent.commons.model
{
	/// <summary>
	/// Jackson serializes this request result through its getters.
	/// </summary>
	[JsonSerialize]
	public class ResultData : System.Object
	{
		internal string requestType;
		
		internal string resultStatus;
		
		internal string resultMessage;
		
		internal string deviceID;
		
		/// <summary>
		/// Leaves every field null so a JSON reader can fill them through the setters.
		/// </summary>
		public ResultData()
		{
			requestType = null;
			resultStatus = null;
			resultMessage = null;
			deviceID = null;
		}
		
		/// <summary>
		/// Each value is kept as given, and null is accepted for any of them.
		/// </summary>
		public ResultData(string requestType, string resultStatus, string resultMessage, string deviceID)
		{
			this.requestType = null;
			this.resultStatus = null;
			this.resultMessage = null;
			this.deviceID = null;
			this.requestType = requestType;
			this.resultStatus = resultStatus;
			this.resultMessage = resultMessage;
			this.deviceID = deviceID;
		}
		
		public virtual string getRequestType()
		{
			return requestType;
		}
		
		public virtual void  setRequestType(string requestType)
		{
			this.requestType = requestType;
		}
		
		public virtual string getResultStatus()
		{
			return resultStatus;
		}
		
		public virtual void  setResultStatus(string resultStatus)
		{
			this.resultStatus = resultStatus;
		}
		
		public virtual string getResultMessage()
		{
			return resultMessage;
		}
		
		public virtual void  setResultMessage(string resultMessage)
		{
			this.resultMessage = resultMessage;
		}
		
		public virtual string getDeviceID()
		{
			return deviceID;
		}
		
		public virtual void  setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}
	}
}
