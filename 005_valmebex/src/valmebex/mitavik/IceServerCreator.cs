/*
 * Factory given to JsonSerializer.deserializeObject by IceServer.fromJson. It makes the blank
 * IceServer that parsed properties are then written into.
 */
#pragma warning disable 1591
namespace valmebex.mitavik
{
	using global::System;
	
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/IceServer;>;")]
	[global::IKVM.Attributes.EnclosingMethod("fm.mitavik.IceServer", "fromJson", "(Ljava.lang.String;)Lfm.mitavik.IceServer;")]
	[global::IKVM.Attributes.SourceFile("IceServer.java")]
	internal sealed class IceServerCreator : java.lang.Object, valmebex.mitavik.IFunction0
	{
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public global::valmebex.mitavik.IceServer invoke()
		{
			// Passing null only selects the internal constructor. The new instance has no URL or
			// credentials until the property setter runs.
			return new IceServer((IceServerCreator)null);
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(23)]
		internal IceServerCreator()
		{
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(23)]
		object IFunction0.invoke()
		{
			// The untyped interface entry forwards to the typed invoke.
			return this.invoke();
		}
	}
}
#pragma warning restore 1591
