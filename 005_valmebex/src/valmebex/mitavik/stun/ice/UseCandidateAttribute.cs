/*
 * Represents the ICE USE-CANDIDATE attribute, which carries no value. Its length is zero,
 * writeValueTo writes nothing, and readValueFrom ignores the buffer and offset and returns a fresh
 * instance. The type value from getTypeValue is what identifies it.
 */
#pragma warning disable 108
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

using valmebex.mitavik.stun;
namespace valmebex.mitavik.stun.ice
{
	public class UseCandidateAttribute : Attribute
	{
		[HideFromJava]
		static UseCandidateAttribute() => Attribute.ensureInitialized();
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void ensureInitialized()
		{
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			127,
			98,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UseCandidateAttribute()
		{
		}
		
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UseCandidateAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			// A new instance is returned on every call, since there is no state to read from the
			// buffer.
			return new UseCandidateAttribute();
		}
		
		[LineNumberTable(16)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getTypeValue()
		{
			return Attribute.getUseCandidateType();
		}
		
		[LineNumberTable(28)]
		
		protected internal override int getValueLength()
		{
			return 0;
		}
		
		[LineNumberTable(52)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return "USE-CANDIDATE";
		}
		
		[LineNumberTable(72)]
		
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
		}
	}
}
