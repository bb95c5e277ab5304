using System;

namespace com.evsazo.agent.commons.model
{
	/// <summary>
	/// Tunnel session data. Both fields stay null until their setters run.
	/// </summary>
	public class WSTunnelData : System.Object
	{
		internal string session;
		internal string dataServerHost;
		
		public WSTunnelData()
		{
			//Empty Constructor required for jackson json serializing
		}
		
		public virtual string getSession()
		{
			return session;
		}
		
		public virtual void  setSession(string session)
		{
			this.session = session;
		}
		
		public virtual string getDataServerHost()
		{
			return dataServerHost;
		}
		
		public virtual void  setDataServerHost(string dataServerHost)
		{
			this.dataServerHost = dataServerHost;
		}
	}
}
