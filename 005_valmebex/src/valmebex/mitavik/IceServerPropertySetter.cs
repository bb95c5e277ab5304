/*
 * Property callback for IceServer.fromJson. JsonSerializer.deserializeObject calls invoke with the
 * blank instance from IceServerCreator, a key name and that key's JSON value text. Only url,
 * username and password are routed, each to IceServer's matching internal assign method.
 */
#pragma warning disable 1591
namespace valmebex.mitavik
{
	using global::System;
	
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/IceServer;Ljava/lang/String;Ljava/lang/String;>;")]
	[global::IKVM.Attributes.EnclosingMethod("fm.mitavik.IceServer", "fromJson", "(Ljava.lang.String;)Lfm.mitavik.IceServer;")]
	[global::IKVM.Attributes.SourceFile("IceServer.java")]
	internal sealed class IceServerPropertySetter : java.lang.Object, valmebex.mitavik.IAction3
	{
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(27)]
		internal IceServerPropertySetter()
		{
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 98, 99, 100, 110, 110, 143, 110, 207, 175 })]
		public void invoke(global::valmebex.mitavik.IceServer iceServer, string name, string valueJson)
		{
			// A null name is ignored, as is any key other than the three known ones, so extra JSON
			// fields are dropped without error.
			if (name != null)
			{
				// Keys must match exactly. Each value is decoded with deserializeString and stored
				// without the null checks or URL normalization of the public constructors.
				if (!global::valmebex.mitavik.Global.equals(name, "url"))
				{
					if (global::valmebex.mitavik.Global.equals(name, "username"))
					{
						global::valmebex.mitavik.IceServer.assignUsername(iceServer, global::valmebex.mitavik.JsonSerializer.deserializeString(valueJson));
					}
					else if (global::valmebex.mitavik.Global.equals(name, "password"))
					{
						global::valmebex.mitavik.IceServer.assignPassword(iceServer, global::valmebex.mitavik.JsonSerializer.deserializeString(valueJson));
					}
				}
				else
				{
					global::valmebex.mitavik.IceServer.assignUrl(iceServer, global::valmebex.mitavik.JsonSerializer.deserializeString(valueJson));
				}
			}
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(27)]
		void valmebex.mitavik.IAction3.invoke(object obj1, object obj2, object obj3)
		{
			// Casts the untyped arguments to IceServer, string and string before forwarding; wrong
			// types throw InvalidCastException.
			this.invoke((global::valmebex.mitavik.IceServer)obj1, (string)obj2, (string)obj3);
		}
	}
}
#pragma warning restore 1591
