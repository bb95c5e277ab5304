/*
 * A HashMap typed as mapping String keys to Character values, with a serialization constructor
 * that hands its state to the base map.
 */
namespace valmebex
{
	using System;
	using System.Runtime.Serialization;
	using java.util;
	using IKVM.Attributes;
	using IKVM.Runtime;

	[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Character;>;")]
	[Serializable]
	public class CharacterMap : HashMap
	{
		private const long serialVersionUID = 1L;

		[LineNumberTable(6)]
		public CharacterMap()
		{
		}

		[HideFromJava]
		protected CharacterMap(SerializationInfo A_1, StreamingContext A_2)
			: base(A_1, A_2)
		{
		}
	}
}
