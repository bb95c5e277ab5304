using System;



namespace valmebex.mitavik.sdp
{
	/// <summary>
    ///  Describes the CharacterSetAttribute attribute, as described in Session Description Protocol character sets as described in http://tools.ietf.org/html/rfc4566#section-6.
	/// </summary>
    public class CharacterSetAttribute
	:global::valmebex.mitavik.sdp.Attribute
	{
        /// <summary>
        ///  Returns a new instance of the <see cref="CharacterSetAttribute"/> class from an attribute value. 
        /// </summary>
        /// <param name="value"> The value of the attribute.</param>
        /// <returns>
        ///  A new instance of the <see cref="CharacterSetAttribute"/> class.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static global::valmebex.mitavik.sdp.CharacterSetAttribute fromAttributeValue(string value){return new global::valmebex.mitavik.sdp.CharacterSetAttribute(value);}

        /// <summary>
        ///  Sets the character set.
        /// </summary>
        /// <param name="value">The value.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void setCharacterSet(string value){this._characterSet=value;}
		/// <summary>
		/// Never null once constructed, because the constructor rejects null and the setter is
		/// private. Any other text, including an empty string, is kept as given. fromAttributeValue
		/// stores the value unchanged and getAttributeValue returns this field, so a parsed charset
		/// is written back exactly as read. The null check runs before the attribute type is set.
		/// </summary>
		private string _characterSet;

        /// <summary>
        ///  Initializes a new instance of the <see cref="CharacterSetAttribute"/> class.
        /// </summary>
        /// <param name="characterSet">The character set.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public CharacterSetAttribute(string characterSet){global::valmebex.mitavik.sdp.CharacterSetAttribute _self=this;if(characterSet==null){global::System.Exception exception=new java.lang.Exception("characterSet cannot be null.");throw new java.lang.RuntimeException(exception);}_self.setAttributeType(valmebex.mitavik.sdp.AttributeType.getCharset());_self.setCharacterSet(characterSet);}

        /// <summary>
        ///  Gets the character set.
        /// </summary>
        /// <returns>The character set.</returns>
		public virtual string getCharacterSet(){return this._characterSet;}


        /// <summary>
        ///  Gets the attribute value.
        /// </summary>
        /// <returns>
        ///  The attribute value.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected internal override string getAttributeValue(){return this.getCharacterSet();}
	}

}
