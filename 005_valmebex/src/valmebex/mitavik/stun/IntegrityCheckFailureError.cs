/*
 * Represents a STUN integrity check failure as an Error carrying
 * ErrorCode.StunIntegrityCheckFailure. Its description is built from the error code text and a
 * trimmed message, and a default message is filled in when none was given.
 */
#pragma warning disable 108
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik.stun
{
	public class IntegrityCheckFailureError : Error
	{
		[LineNumberTable(new byte[]
		{
			159,
			135,
			130,
			111
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IntegrityCheckFailureError(string message) : base(ErrorCode.StunIntegrityCheckFailure, message)
		{
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			139,
			162,
			109,
			105,
			140,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getDescription()
		{
			string text = base.getErrorCode().toString();
			// A null message is replaced in place, so the default text stays stored and later
			// getMessage calls return it too.
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 431 Integrity Check Failure.");
			}
			string message = base.getMessage();
			return StringExtensions.concat(text, " ", java.lang.String.instancehelper_trim(message));
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			133,
			162,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IntegrityCheckFailureError() : this(null)
		{
		}
	}
}
