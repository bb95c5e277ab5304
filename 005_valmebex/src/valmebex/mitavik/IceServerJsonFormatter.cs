/*
 * Per-element callback for IceServer.toJsonArray. JsonSerializer.serializeObjectArray calls it
 * once for each server to get that element's JSON text, which it takes from the static
 * IceServer.toJson, so array items and single objects serialize identically.
 */
#pragma warning disable 1591
namespace valmebex.mitavik
{
	using global::System;
	
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Lfm/mitavik/IceServer;Ljava/lang/String;>;")]
	[global::IKVM.Attributes.EnclosingMethod("fm.mitavik.IceServer", "toJsonArray", "([Lfm.mitavik.IceServer;)Ljava.lang.String;")]
	[global::IKVM.Attributes.SourceFile("IceServer.java")]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "fm.mitavik.IFunctionDelegate1" })]
	internal sealed class IceServerJsonFormatter : java.lang.Object, valmebex.mitavik.IFunctionDelegate1, valmebex.mitavik.IFunction1
	{
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(357)]
		internal IceServerJsonFormatter()
		{
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(362)]
		public string invoke(global::valmebex.mitavik.IceServer iceServer)
		{
			string text1 = global::valmebex.mitavik.IceServer.toJson(iceServer);
			return text1;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(359)]
		public string getId()
		{
			// A constant identifier string, the same for every instance, naming the function it
			// wraps.
			return "fm.mitavik.IceServer.toJson";
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(357)]
		object valmebex.mitavik.IFunction1.invoke(object obj)
		{
			// The untyped call casts its argument to IceServer, so a non-IceServer element throws
			// InvalidCastException; null passes through the cast.
			return this.invoke((global::valmebex.mitavik.IceServer)obj);
		}
	}
}
#pragma warning restore 1591
