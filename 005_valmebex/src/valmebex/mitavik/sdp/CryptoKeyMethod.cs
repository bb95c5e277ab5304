using System;



namespace valmebex.mitavik.sdp
{
	/// <summary>
	///  Key methods used by the crypto attribute.
	/// </summary>	
	public abstract class CryptoKeyMethod
		:java.lang.Object
	{
		/// <summary>
		///  Gets the inline key method.
		/// </summary>
		/// <returns>The inline key method.</returns>	
		public static string getInline(){return @"inline";}
		/// <summary>
		/// "inline" is the map key that setKeySalt writes and that getKey and getSalt read.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public CryptoKeyMethod(){}
	}

}
