using System;



namespace valmebex.mitavik.sdp
{
	/// <summary>
	///  Session parameters used by the crypto attribute.
	/// </summary>	
	public abstract class CryptoSessionParam
		:java.lang.Object
	{
		/// <summary>
		///  Gets the unauthenticated SRTP session parameter.
		/// </summary>
		/// <returns>The session parameter.</returns>	
		public static string getUnauthenticatedSRTP(){return @"UNAUTHENTICATED_SRTP";}


		/// <summary>
		///  Gets the unencrypted SRTCP session parameter.
		/// </summary>
		/// <returns>The session parameter.</returns>	
		public static string getUnencryptedSRTCP(){return @"UNENCRYPTED_SRTCP";}


		/// <summary>
		///  Gets the unencrypted SRTP session parameter.
		/// </summary>
		/// <returns>The session parameter.</returns>	
		public static string getUnencryptedSRTP(){return @"UNENCRYPTED_SRTP";}
		/// <summary>
		/// These are exact upper-case tokens. CryptoAttribute keeps session params as plain strings
		/// and does not check them against these names.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public CryptoSessionParam(){}
	}

}
