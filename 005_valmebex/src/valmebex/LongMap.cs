/*
 * A java.util.HashMap whose declared Java signature maps String keys to Long values, and which
 * adds no behaviour of its own.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace valmebex
{
	[Serializable]
	[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Long;>;")]
	public class LongMap : java.util.HashMap
	{
		private const long serialVersionUID = 1L;
		[LineNumberTable(6), MethodImpl(MethodImplOptions.NoInlining)]
		public LongMap()
		{
		}

		/// <summary>
		/// Lets .NET serialization rebuild the map from stored data.
		/// </summary>
		[HideFromJava]
		protected LongMap(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
