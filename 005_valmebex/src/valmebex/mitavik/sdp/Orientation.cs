/*
 * Provides three fixed orientation tokens through static getters that return "landscape",
 * "portrait" and "seascape". The class is abstract and keeps no state, so callers use only these
 * returned strings.
 */
#pragma warning disable 109


namespace valmebex
{
	namespace mitavik
	{
		namespace sdp
		{
			public abstract class Orientation : global::java.lang.Object
			{
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(8)]
				public Orientation()
				{
				}


				[global::IKVM.Attributes.LineNumberTable(15)]
				public static string getLandscape()
				{
					return "landscape";
				}


				[global::IKVM.Attributes.LineNumberTable(24)]
				public static string getPortrait()
				{
					return "portrait";
				}


				[global::IKVM.Attributes.LineNumberTable(33)]
				public static string getSeascape()
				{
					return "seascape";
				}
			}
		}
	}
}
