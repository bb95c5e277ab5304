/*
 * DefaultTransferFunction is a parameterless EmptyFunction whose invoke builds an HttpTransfer
 * through HttpTransferFactory.defaultCreateHttpTransfer.
 */
namespace valmebex
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using java.io;
	using java.lang;
	using System = global::System;
	
	public partial class HttpTransferFactory : java.lang.Object
	{
		[SpecialName]
		[Signature("Lfm/EmptyFunction<Lfm/HttpTransfer;>;")]
		[EnclosingMethod(null, "getHttpTransfer", "()Lfm.HttpTransfer;")]
		internal sealed class DefaultTransferFunction : EmptyFunction
		{
			[LineNumberTable(new byte[]
			{
				159, 134, 66, 159, 2,
				130
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object invoke()
			{
				// If creation throws an exception that maps to java.lang.Exception, it is dropped
				// and control falls through to return null, so callers must handle a null
				// transfer; other exceptions propagate.
				try
				{
					return HttpTransferFactory.defaultCreateHttpTransfer();
				}
				catch (System.Exception ex)
				{
					if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
				return null;
			}
			
			[LineNumberTable(27)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal DefaultTransferFunction()
			{
			}
		}
	}
}
