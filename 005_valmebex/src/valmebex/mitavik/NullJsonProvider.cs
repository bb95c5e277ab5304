/*
 * Satisfies JsonProvider without doing any work: every call to deserialize or to serialize returns
 * null, whatever its input.
 */
using valmebex.mitavik;

using System;

namespace valmebex.mitavik
{
	public class NullJsonProvider : JsonProvider
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 162, 105 })]
		public NullJsonProvider() : base()
		{
			return;
		}

		/// <summary>
		/// The input string is ignored, so every call yields null and a caller must handle a null
		/// result.
		/// </summary>
		[IKVM.Attributes.Signature("<T:Ljava/lang/Object;>(Ljava/lang/String;)TT;")]
		[IKVM.Attributes.LineNumberTable(19)]
		public override object deserialize(string valueJson)
		{
			return ((object)null);
		}

		/// <summary>
		/// Any value, null included, gives a null string, not JSON text.
		/// </summary>
		[IKVM.Attributes.Signature("<T:Ljava/lang/Object;>(TT;)Ljava/lang/String;")]
		[IKVM.Attributes.LineNumberTable(36)]
		public override string serialize(object value)
		{
			return null;
		}
	}
}
