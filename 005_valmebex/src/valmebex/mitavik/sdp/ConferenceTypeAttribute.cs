using System;



namespace valmebex.mitavik.sdp
{
	/// <summary>
    ///  Describes the ConferenceTypeAttribute attribute, as described in Session Description Protocol meeting descriptions as described in http://tools.ietf.org/html/rfc4566#section-8.1. 
	/// </summary>
    public class ConferenceTypeAttribute
	:global::valmebex.mitavik.sdp.Attribute
	{
        /// <summary>
        ///  Returns a new instance of the <see cref="ConferenceTypeAttribute"/> class from an attribute value. 
        /// </summary>
        /// <param name="value">The attribute value.</param>
        /// <returns>
        ///  A new instance of the <see cref="ConferenceTypeAttribute"/> class.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static global::valmebex.mitavik.sdp.ConferenceTypeAttribute fromAttributeValue(string value){return new global::valmebex.mitavik.sdp.ConferenceTypeAttribute(value);}

        /// <summary>
        ///  Sets the type of the conference.
        /// </summary>
        /// <param name="value">The conference type.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void setConferenceType(string value){this._conferenceType=value;}
		/// <summary>
		/// Never null once constructed. Unlike the charset attribute, the attribute type is set
		/// before the null check. The object never escapes when the check throws, so the order has
		/// no visible effect. Any non-null text is accepted, including names not listed in
		/// ConferenceType. fromAttributeValue passes the text through unchanged, and
		/// getAttributeValue returns this field.
		/// </summary>
		private string _conferenceType;

        /// <summary>
        ///  Initializes a new instance of the <see cref="ConferenceTypeAttribute"/> class.
        /// </summary>
        /// <param name="conferenceType">The conference type.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public ConferenceTypeAttribute(string conferenceType){global::valmebex.mitavik.sdp.ConferenceTypeAttribute _self=this;_self.setAttributeType(valmebex.mitavik.sdp.AttributeType.getConferenceType());if(conferenceType==null){global::System.Exception exception=new java.lang.Exception("conferenceType cannot be null.");throw new java.lang.RuntimeException(exception);}_self.setConferenceType(conferenceType);}

        /// <summary>
        ///  Gets the type of the conference.
        /// </summary>
        /// <returns>The conference type.</returns>
		public virtual string getConferenceType(){return this._conferenceType;}


        /// <summary>
        ///  Gets the attribute value.
        /// </summary>
        /// <returns>
        ///  The attribute value.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected internal override string getAttributeValue(){return this.getConferenceType();}
	}

}
