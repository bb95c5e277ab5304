/*
 * Per-element callback for IceServer.fromJsonArray. It receives each element's JSON text and
 * returns the IceServer that IceServer.fromJson builds from it. Array items therefore get the same
 * unvalidated, key-by-key fill as single objects.
 */
#pragma warning disable 1591
namespace valmebex.mitavik
{
	using global::System;
	
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Ljava/lang/String;Lfm/mitavik/IceServer;>;")]
	[global::IKVM.Attributes.EnclosingMethod("fm.mitavik.IceServer", "fromJsonArray", "(Ljava.lang.String;)[Lfm.mitavik.IceServer;")]
	[global::IKVM.Attributes.SourceFile("IceServer.java")]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "fm.mitavik.IFunctionDelegate1" })]
	internal sealed class IceServerJsonParser : java.lang.Object, valmebex.mitavik.IFunctionDelegate1, valmebex.mitavik.IFunction1
	{
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(55)]
		internal IceServerJsonParser()
		{
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(60)]
		public global::valmebex.mitavik.IceServer invoke(string iceServerJson)
		{
			global::valmebex.mitavik.IceServer result = global::valmebex.mitavik.IceServer.fromJson(iceServerJson);
			return result;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(57)]
		public string getId()
		{
			// A constant identifier string, the same for every instance, naming the function it
			// wraps.
			return "fm.mitavik.IceServer.fromJson";
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(55)]
		object valmebex.mitavik.IFunction1.invoke(object obj)
		{
			// Casts the untyped element to string before parsing, so a non-string argument throws
			// InvalidCastException.
			return this.invoke((string)obj);
		}
	}
}
#pragma warning restore 1591
