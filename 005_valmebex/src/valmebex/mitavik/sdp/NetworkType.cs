/*
 * Supplies a fixed network-type token as a static string: getInternet returns "IN". The class is
 * abstract and has no fields, so it only holds this value.
 */
#pragma warning disable 109


namespace valmebex
{
	namespace mitavik
	{
		namespace sdp
		{
			public abstract class NetworkType : global::java.lang.Object
			{
				[global::IKVM.Attributes.LineNumberTable(15)]
				public static string getInternet()
				{
					return "IN";
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(8)]
				public NetworkType()
				{
				}
			}
		}
	}
}
