using System;

namespace valmebex.mitavik.sdp {
	/// <summary>
	/// Base64 encryption key
	/// </summary>
	public class Base64EncryptionKey : EncryptionKey {

		#region Fields

		/// <summary>
		/// Holds the key exactly as passed in. It is set once by the constructor, and its content
		/// is not checked for being valid base64.
		/// </summary>
		private string _encodedEncryptionKey;

		#endregion

		#region Constructors

		/// <summary>
		/// Create a new instance of Base64EncryptionKey.
		/// </summary>
		/// <param name="encodedEncryptionKey">The encoded encryption key.</param>
		public Base64EncryptionKey(string encodedEncryptionKey){
			// A null key is rejected here, so getMethodAndValue never appends a missing key.
			if(encodedEncryptionKey == null) {
				throw new System.Exception("encodedEncryptionKey cannot be null.");
			}
			setEncodedEncryptionKey(encodedEncryptionKey);
		}

		#endregion

		#region Getters/Setters

		private void setEncodedEncryptionKey(string value) {
			_encodedEncryptionKey = value;
		}

		/// <summary>
		/// Gets the encoded encryption key.
		/// </summary>
		/// <returns>The encoded encryption key.</returns>
		virtual public string getEncodedEncryptionKey() {
			return _encodedEncryptionKey;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the key method and value.
		/// </summary>
		/// <returns>The result</returns>
		internal override string getMethodAndValue() {
			// Prefixes the method name and a colon to the stored text. For example, the key
			// "abc123" gives "base64:abc123".
			java.lang.StringBuilder builder = new java.lang.StringBuilder();
			((java.lang.StringBuilder)builder.append("base64:")).append(getEncodedEncryptionKey());
			return builder.toString();
		}

		#endregion
	}
}
