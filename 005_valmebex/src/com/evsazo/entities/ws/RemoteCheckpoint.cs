/*
 * Carries a checkpoint report as a WSBrowserPayload subtype. The report has six string fields:
 * checkpoint, session ID, device ID, error, transport and ICE server. Each field has a getter and
 * setter, and all of them are null until set.
 */
using System.Runtime.CompilerServices;
using com.fasterxml.jackson.annotation;
using com.evsazo.entities.ws;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.ws
{
	/// <summary>
	/// Gives Jackson a fixed type name for this subtype for polymorphic handling. The value is a
	/// literal string, so renaming or moving the class does not change the name that is written or
	/// matched.
	/// </summary>
	[JsonTypeName(new object[] { (byte) 64, "Lcom/fasterxml/jackson/annotation/JsonTypeName;", "value", "com.evsazo.entities.ws.RemoteCheckpoint" })]
	public class RemoteCheckpoint : WSBrowserPayload
	{
		private string checkpoint;

		private string sessionId;

		private string deviceId;

		// Error is a separate string, so a payload can carry both a checkpoint and an error.
		// Nothing here enforces that only one of them is set.
		private string error;

		private string transport;

		// Held as a single string, not a list, so each payload carries one ICE server value.
		private string iceServer;

		// This is the only constructor and it sets no fields. Every value must be filled in
		// through the setters.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(14)]
		public RemoteCheckpoint()
		{
		}

		[LineNumberTable(16)]
		public virtual string getCheckpoint()
		{
			return this.checkpoint;
		}

		[LineNumberTable(17)]
		public virtual void setCheckpoint(string checkpoint)
		{
			this.checkpoint = checkpoint;
		}

		[LineNumberTable(19)]
		public virtual string getSessionId()
		{
			return this.sessionId;
		}

		[LineNumberTable(20)]
		public virtual void setSessionId(string sessionId)
		{
			this.sessionId = sessionId;
		}

		[LineNumberTable(22)]
		public virtual string getDeviceId()
		{
			return this.deviceId;
		}

		[LineNumberTable(23)]
		public virtual void setDeviceId(string deviceId)
		{
			this.deviceId = deviceId;
		}

		[LineNumberTable(25)]
		public virtual string getError()
		{
			return this.error;
		}

		[LineNumberTable(26)]
		public virtual void setError(string error)
		{
			this.error = error;
		}

		[LineNumberTable(28)]
		public virtual string getTransport()
		{
			return this.transport;
		}

		[LineNumberTable(29)]
		public virtual void setTransport(string transport)
		{
			this.transport = transport;
		}

		[LineNumberTable(31)]
		public virtual string getIceServer()
		{
			return this.iceServer;
		}

		[LineNumberTable(32)]
		public virtual void setIceServer(string iceServer)
		{
			this.iceServer = iceServer;
		}
	}
}
