/*
 * Connect payload keyed by an hhid string, carrying a list of strings named devices and an untyped
 * properties map. Each value is stored and returned by reference without copying or checks, so all
 * three are null until set. A caller's edits to the list or map change this payload.
 */
using System;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadConnectHHID : global::com.evsazo.entities.ws.WSBrowserPayload
	{
		[global::IKVM.Attributes.LineNumberTable(14)]
		public virtual global::java.util.List getDevices()
		{
			return this.devices;
		}

		[global::IKVM.Attributes.LineNumberTable(18)]
		public virtual void setDevices(global::java.util.List devices)
		{
			this.devices = devices;
		}

		[global::IKVM.Attributes.LineNumberTable(22)]
		public virtual string getHhid()
		{
			return this.hhid;
		}

		[global::IKVM.Attributes.LineNumberTable(26)]
		public virtual void setHhid(string hhid)
		{
			this.hhid = hhid;
		}

		[global::IKVM.Attributes.LineNumberTable(32)]
		public virtual global::java.util.HashMap getProps()
		{
			return this.props;
		}

		[global::IKVM.Attributes.LineNumberTable(36)]
		public virtual void setProps(global::java.util.HashMap props)
		{
			this.props = props;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(12)]
		public WSBrowserPayloadConnectHHID()
		{
		}

		/// <summary>
		/// The declared element type is String, but the raw java.util.List does not enforce it at
		/// run time.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
		internal global::java.util.List devices;

		internal string hhid;

		internal global::java.util.HashMap props;
	}
}
