using System;



namespace valmebex.mitavik.sdp
{
	/// <summary>
	///  Describes the clear encryption key, as described in Session Description Protocol information about encryption keys as described in http://tools.ietf.org/html/rfc4566#section-9.1.
	/// </summary>
	public class ClearEncryptionKey
		:global::valmebex.mitavik.sdp.EncryptionKey
	{
		/// <summary>
		///  Initializes a new instance of the <see cref="ClearEncryptionKey"/> class.
		/// </summary>
		/// <param name="encryptionKey">The encryption key.</param>	
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public ClearEncryptionKey(string encryptionKey){global::valmebex.mitavik.sdp.ClearEncryptionKey _self=this;if(encryptionKey==null){global::System.Exception exception=new java.lang.Exception("encryptionKey cannot be null.");throw new java.lang.RuntimeException(exception);}_self.setEncryptionKey(encryptionKey);}

        /// <summary>
        ///  Sets the encryption key.
        /// </summary>
        /// <param name="value">The encryption key.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void setEncryptionKey(string value){this._encryptionKey=value;}
		/// <summary>
		/// Never null once constructed, because the constructor rejects null and the setter is
		/// private. The key is written verbatim after the method name, so key "abc" gives
		/// "clear:abc" and an empty key gives "clear:".
		/// </summary>
		private string _encryptionKey;

        /// <summary>
        ///  Gets the encryption key.
        /// </summary>
        /// <returns>The encryption key.</returns>
		public virtual string getEncryptionKey(){return this._encryptionKey;}

        /// <summary>
        ///  Gets the method and value.
        /// </summary>
        /// <returns>The method and value.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal override string getMethodAndValue(){java.lang.StringBuilder str=new java.lang.StringBuilder();StringBuilderExtensions.append(str,"clear:");StringBuilderExtensions.append(str,this.getEncryptionKey());return str.toString();}
	}

}
