using System;



namespace valmebex.mitavik.sdp
{
	/// <summary>
	///  Various commonly used crypto suites.
	/// </summary>	
	public abstract class CryptoSuite
		:java.lang.Object
	{
		/// <summary>
		///  Gets the crypto suite from an mitavik encryption mode.
		/// </summary>
		/// <param name="encryptionMode">The encryption mode.</param>
		/// <returns>The crypto suite, or null if there is none.</returns>	
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static string getCryptoSuite(global::valmebex.mitavik.EncryptionMode encryptionMode){if(Global.equals(encryptionMode,valmebex.mitavik.EncryptionMode.getAesCM128HmacSha180()))return valmebex.mitavik.sdp.CryptoSuite.getAesCM128HmacSha180();if(Global.equals(encryptionMode,valmebex.mitavik.EncryptionMode.getAesCM128HmacSha132()))return valmebex.mitavik.sdp.CryptoSuite.getAesCm128HmacSha132();if(Global.equals(encryptionMode,valmebex.mitavik.EncryptionMode.getNullHmacSha180()))return valmebex.mitavik.sdp.CryptoSuite.getNullHmacSha180();if(Global.equals(encryptionMode,valmebex.mitavik.EncryptionMode.getNullHmacSha132()))return valmebex.mitavik.sdp.CryptoSuite.getNullHmacSha132();return null;}


		/// <summary>
		/// <para>
		///  Gets the AES_CM_128_HMAC_SHA1_80 crypto suite.
		/// </para>
		/// </summary>
		/// <returns>The crypto suite.</returns>	
		public static string getAesCM128HmacSha180(){return @"AES_CM_128_HMAC_SHA1_80";}


		/// <summary>
		/// <para>
		///  Gets the AES_CM_128_HMAC_SHA1_32 crypto suite.
		/// </para>
		/// </summary>
		/// <returns>The crypto suite.</returns>	
		public static string getAesCm128HmacSha132(){return @"AES_CM_128_HMAC_SHA1_32";}


		/// <summary>
		/// <para>
		///  Gets the NULL_HMAC_SHA1_80 crypto suite.
		/// </para>
		/// </summary>
		/// <returns>The crypto suite.</returns>	
		public static string getNullHmacSha180(){return @"NULL_HMAC_SHA1_80";}


		/// <summary>
		/// <para>
		///  Gets the NULL_HMAC_SHA1_32 crypto suite.
		/// </para>
		/// </summary>
		/// <returns>The crypto suite.</returns>	
		public static string getNullHmacSha132(){return @"NULL_HMAC_SHA1_32";}
		/// <summary>
		/// The two methods must stay in step. getCryptoSuite returns null for any mode it does not
		/// list, while getEncryptionMode returns the None mode for any suite it does not list. An
		/// unmapped mode therefore comes back as None. A new suite must be added to both methods.
		/// Its keys pass CryptoAttribute.getKey and getSalt only if it is one of the two AES_CM_128
		/// suites.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public CryptoSuite(){}

		/// <summary>
		///  Gets the mitavik encryption mode from a crypto suite.
		/// </summary>
		/// <param name="cryptoSuite"> The crypto suite.</param>
		/// <returns>The encryption mode.</returns>	
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static global::valmebex.mitavik.EncryptionMode getEncryptionMode(string cryptoSuite){if(Global.equals(cryptoSuite,valmebex.mitavik.sdp.CryptoSuite.getAesCM128HmacSha180()))return valmebex.mitavik.EncryptionMode.getAesCM128HmacSha180();if(Global.equals(cryptoSuite,valmebex.mitavik.sdp.CryptoSuite.getAesCm128HmacSha132()))return valmebex.mitavik.EncryptionMode.getAesCM128HmacSha132();if(Global.equals(cryptoSuite,valmebex.mitavik.sdp.CryptoSuite.getNullHmacSha180()))return valmebex.mitavik.EncryptionMode.getNullHmacSha180();if(Global.equals(cryptoSuite,valmebex.mitavik.sdp.CryptoSuite.getNullHmacSha132()))return valmebex.mitavik.EncryptionMode.getNullHmacSha132();return valmebex.mitavik.EncryptionMode.getNone();}
	}

}
