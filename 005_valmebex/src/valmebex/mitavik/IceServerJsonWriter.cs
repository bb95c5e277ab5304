/*
 * Write callback for IceServer.toJson. The server is captured when the callback is built. When
 * JsonSerializer.serializeObject calls invoke, it adds url, username and password entries to the
 * map it is given, each holding the serializeString result for that field.
 */
#pragma warning disable 1591
namespace valmebex.mitavik
{
	using global::System;
	
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/IceServer;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
	[global::IKVM.Attributes.EnclosingMethod("fm.mitavik.IceServer", "toJson", "(Lfm.mitavik.IceServer;)Ljava.lang.String;")]
	[global::IKVM.Attributes.SourceFile("IceServer.java")]
	internal sealed class IceServerJsonWriter : java.lang.Object, valmebex.mitavik.IAction2
	{
		/// <summary>
		/// The server captured by toJson. invoke reads this field, not its i parameter, although
		/// toJson passes the same object for both.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal global::valmebex.mitavik.IceServer iceServer;
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(332)]
		internal IceServerJsonWriter(global::valmebex.mitavik.IceServer iceServer)
		{
			this.iceServer = iceServer;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.Signature("(Lfm/mitavik/IceServer;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 59, 130, 110, 159, 3, 110, 159, 3, 110, 159, 3 })]
		public void invoke(global::valmebex.mitavik.IceServer i, global::java.util.HashMap jsonObject)
		{
			// Null fields are skipped, so a URL-only STUN server yields a map containing only url.
			if (this.iceServer.getUrl() != null)
			{
				// The value stored under each key is what serializeString returns for the field,
				// not the raw string.
				global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "url", global::valmebex.mitavik.JsonSerializer.serializeString(this.iceServer.getUrl()));
			}
			if (this.iceServer.getUsername() != null)
			{
				global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "username", global::valmebex.mitavik.JsonSerializer.serializeString(this.iceServer.getUsername()));
			}
			if (this.iceServer.getPassword() != null)
			{
				global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "password", global::valmebex.mitavik.JsonSerializer.serializeString(this.iceServer.getPassword()));
			}
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(332)]
		void valmebex.mitavik.IAction2.invoke(object obj1, object obj2)
		{
			// The untyped entry casts its two arguments to IceServer and HashMap before
			// forwarding; wrong types throw InvalidCastException.
			this.invoke((global::valmebex.mitavik.IceServer)obj1, (global::java.util.HashMap)obj2);
		}
	}
}
#pragma warning restore 1591
