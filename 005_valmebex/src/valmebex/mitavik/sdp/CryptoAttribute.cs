/*
 * Models a crypto attribute as a numeric tag, a suite name, a map of key parameters and a list of
 * session parameters, and converts it to and from its text value. An instance is built either by
 * the public constructor followed by setKeySalt, or by fromAttributeValue parsing text;
 * getAttributeValue writes the same four parts back out, separated by spaces. getKey and getSalt
 * both read the "inline" key parameter, Base64-decode it and split it. For example, setKeySalt
 * with a 16-byte key and a 14-byte salt stores 30 bytes as Base64; getKey then returns bytes 0 to
 * 15 and getSalt returns bytes 16 to 29.
 */
using System;
using System.Collections;



namespace valmebex.mitavik.sdp
{
	/// <summary>
	///  Describes the CryptoAttribute attribute, as described in Session Description Protocol media security as described in http://tools.ietf.org/html/rfc4568#section-9.1.
	/// </summary>
	public class CryptoAttribute
		:global::valmebex.mitavik.sdp.Attribute
	{
        /// <summary>
        ///  Initializes a new instance of the <see cref="CryptoAttribute"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="cryptoSuite"> The crypto suite.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public CryptoAttribute(int tag,string cryptoSuite){global::valmebex.mitavik.sdp.CryptoAttribute _self=this;_self.setAttributeType(valmebex.mitavik.sdp.AttributeType.getCrypto());_self.setTag(tag);_self.setCryptoSuite(cryptoSuite);_self.setKeyParams(new java.util.HashMap());_self.setSessionParams(new java.util.ArrayList());}

        /// <summary>
        ///  Sets the key and salt.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="salt">The salt.</param>
        /// <returns>
        ///  This call supports chaining.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual global::valmebex.mitavik.sdp.CryptoAttribute setKeySalt(byte[] key,byte[] salt){byte[] keyAndSalt=new byte[ArrayExtensions.getLength(key) + ArrayExtensions.getLength(salt)];int i=0;{do{if(i >= ArrayExtensions.getLength(key))break;keyAndSalt[i] = key[i];i++;}while(true);}i = 0;{do{if(i >= ArrayExtensions.getLength(salt))break;keyAndSalt[ArrayExtensions.getLength(key) + i] = salt[i];i++;}while(true);}HashMapExtensions.set(HashMapExtensions.getItem(this.getKeyParams()),valmebex.mitavik.sdp.CryptoKeyMethod.getInline(),valmebex.mitavik.Base64.encode(keyAndSalt));return this;}


        /// <summary>
        ///  Gets the crypto suite.
        /// </summary>
        /// <returns>The crypto suite.</returns>
		public virtual string getCryptoSuite(){return this._cryptoSuite;}

        /// <summary>
        ///  Gets the tag.
        /// </summary>
        /// <returns>The tag.</returns>
		public virtual int getTag(){return this._tag;}

        /// <summary>
        ///  Sets the tag.
        /// </summary>
        /// <param name="value">The tag.</param>
		public virtual void setTag(int value){this._tag=value;}

        /// <summary>
        ///  Gets the key.
        /// </summary>
        /// <returns>The key.</returns>/// <exception cref="Exception">Unexpected crypto-suite.</exception>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual global::valmebex.mitavik.DataBuffer getKey(){if(!Global.equals(this.getCryptoSuite(),valmebex.mitavik.sdp.CryptoSuite.getAesCM128HmacSha180())&&!Global.equals(this.getCryptoSuite(),valmebex.mitavik.sdp.CryptoSuite.getAesCm128HmacSha132())){global::System.Exception suiteException=new java.lang.Exception(StringExtensions.format("Unrecognized crypto-suite: {0}.",(object)this.getCryptoSuite()));throw new java.lang.RuntimeException(suiteException);}byte[] keyAndSalt=valmebex.mitavik.Base64.decode((string)HashMapExtensions.getItem(this.getKeyParams()).get((object)valmebex.mitavik.sdp.CryptoKeyMethod.getInline()));if(ArrayExtensions.getLength(keyAndSalt) != 30){global::System.Exception lengthException=new java.lang.Exception("Unexpected key/salt length.");throw new java.lang.RuntimeException(lengthException);}return valmebex.mitavik.DataBuffer.wrap(valmebex.mitavik.BitAssistant.subArray(keyAndSalt,0,16));}

        /// <summary>
        ///  Gets the salt.
        /// </summary>
        /// <returns>The salt.</returns>/// <exception cref="Exception">Unexpected crypto-suite.</exception>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual global::valmebex.mitavik.DataBuffer getSalt(){if(!Global.equals(this.getCryptoSuite(),valmebex.mitavik.sdp.CryptoSuite.getAesCM128HmacSha180())&&!Global.equals(this.getCryptoSuite(),valmebex.mitavik.sdp.CryptoSuite.getAesCm128HmacSha132())){global::System.Exception suiteException=new java.lang.Exception(StringExtensions.format("Unrecognized crypto-suite: {0}.",(object)this.getCryptoSuite()));throw new java.lang.RuntimeException(suiteException);}byte[] keyAndSalt=valmebex.mitavik.Base64.decode((string)HashMapExtensions.getItem(this.getKeyParams()).get((object)valmebex.mitavik.sdp.CryptoKeyMethod.getInline()));if(ArrayExtensions.getLength(keyAndSalt) != 30){global::System.Exception lengthException=new java.lang.Exception("Unexpected key/salt length.");throw new java.lang.RuntimeException(lengthException);}return valmebex.mitavik.DataBuffer.wrap(valmebex.mitavik.BitAssistant.subArray(keyAndSalt,16,14));}

        /// <summary>
        ///  Returns a new instance of the <see cref="CryptoAttribute"/> class from an attribute value. 
        /// </summary>
        /// <param name="value">The attribute value.</param>
        /// <returns>
        ///  A new instance of the <see cref="CryptoAttribute"/> class.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static global::valmebex.mitavik.sdp.CryptoAttribute fromAttributeValue(string value){int firstSpaceIndex=StringExtensions.indexOf(value," ");int tag=valmebex.mitavik.ParseAssistant.parseIntegerValue(StringExtensions.substring(value,0,firstSpaceIndex));value=value.Substring(firstSpaceIndex + 1);firstSpaceIndex = StringExtensions.indexOf(value," ");string cryptoSuite=StringExtensions.substring(value,0,firstSpaceIndex);value=value.Substring(firstSpaceIndex + 1);java.util.HashMap keyParams=new java.util.HashMap();java.util.ArrayList sessionParams=new java.util.ArrayList();firstSpaceIndex = StringExtensions.indexOf(value," ");if(firstSpaceIndex == -1){string[] parts=StringExtensions.split(value,new char[]{';'});{foreach(string part in parts){string[] keyParam=StringExtensions.split(part,new char[]{':'});if(ArrayExtensions.getLength((object[])keyParam) == 2)HashMapExtensions.set(HashMapExtensions.getItem(keyParams),keyParam[0],keyParam[1]);}}}else{string[] keyParamParts=StringExtensions.split(StringExtensions.substring(value,0,firstSpaceIndex),new char[]{';'});{foreach(string keyParamPart in keyParamParts){string[] keyParamKeyValue=StringExtensions.split(keyParamPart,new char[]{':'});if(ArrayExtensions.getLength((object[])keyParamKeyValue) == 2)HashMapExtensions.set(HashMapExtensions.getItem(keyParams),keyParamKeyValue[0],keyParamKeyValue[1]);}}value = value.Substring(firstSpaceIndex + 1);string[] sessionParamsParts=StringExtensions.split(value,new char[]{' '});{foreach(string sessionParamsPart in sessionParamsParts){sessionParams.add(sessionParamsPart);}}}global::valmebex.mitavik.sdp.CryptoAttribute attributeObject=new valmebex.mitavik.sdp.CryptoAttribute();attributeObject.setTag(tag);attributeObject.setCryptoSuite(cryptoSuite);attributeObject.setKeyParams(keyParams);attributeObject.setSessionParams(sessionParams);return attributeObject;}
        /// <summary>
        /// Suite name as given to the constructor or parsed by fromAttributeValue, which takes the
        /// text between the first and second spaces without checking it. getKey and getSalt throw
        /// unless it equals AES_CM_128_HMAC_SHA1_80 or AES_CM_128_HMAC_SHA1_32. Any other name,
        /// such as NULL_HMAC_SHA1_80, can still be stored and written out. Only the key and salt
        /// accessors reject it.
        /// </summary>
        private string _cryptoSuite;

        /// <summary>
        ///  Sets the crypto suite.
        /// </summary>
        /// <param name="value">The value.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void setCryptoSuite(string value){this._cryptoSuite=value;}

        /// <summary>
        ///  Sets the key parameters.
        /// </summary>
        /// <param name="value">The value.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void setKeyParams(java.util.HashMap value){this._keyParams=value;}
		/// <summary>
		/// Key parameters mapped from method name to value; setKeySalt writes the Base64 key and
		/// salt under "inline". getKey and getSalt read that entry back and throw if the decoded
		/// length is not 30. When parsing, the text is split on ';' and then each piece on ':'. A
		/// piece is stored only if it yields exactly two parts: "inline:abc" gives the entry inline
		/// → abc, while a piece with a second colon is not stored. getAttributeValue writes each
		/// entry as " name:value" in the map's key order.
		/// </summary>
		private java.util.HashMap _keyParams;
		/// <summary>
		/// Session parameters in the order they were parsed. fromAttributeValue fills this only
		/// when a space follows the key-parameter field. For "1 AES_CM_128_HMAC_SHA1_80 inline:abc
		/// UNENCRYPTED_SRTP" it holds the single item UNENCRYPTED_SRTP, and without that trailing
		/// part it stays empty. The public constructor starts it as an empty list.
		/// getAttributeValue appends each item after a space, following the key parameters.
		/// </summary>
		private java.util.ArrayList _sessionParams;
		/// <summary>
		/// Tag parsed from the text before the first space with ParseAssistant, so "1
		/// AES_CM_128_HMAC_SHA1_80 ..." gives 1. getAttributeValue writes it first through
		/// Integer.toString, so it always leads the output.
		/// </summary>
		private int _tag;

        /// <summary>
        ///  Sets the session parameters.
        /// </summary>
        /// <param name="value">The value.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void setSessionParams(java.util.ArrayList value){this._sessionParams=value;}
		/// <summary>
		/// Sets only the attribute type, leaving the key-parameter map, session list, suite and tag
		/// unset. fromAttributeValue uses it and then calls all four setters before returning. Code
		/// calling getKeyParams or getSessionParams on an instance built here without those setters
		/// would find null rather than the empty collections the public constructor creates.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private CryptoAttribute(){global::valmebex.mitavik.sdp.CryptoAttribute _self=this;_self.setAttributeType(valmebex.mitavik.sdp.AttributeType.getCrypto());}

        /// <summary>
        ///  Gets the key parameters.
        /// </summary>
        /// <returns>The key parameters.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual java.util.HashMap getKeyParams(){return this._keyParams;}

        /// <summary>
        ///  Gets the session parameters.
        /// </summary>
        /// <returns>The session params.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual java.util.ArrayList getSessionParams(){return this._sessionParams;}


        /// <summary>
        ///  Gets the attribute value.
        /// </summary>
        /// <returns>
        ///  The attribute value.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected internal override string getAttributeValue(){java.lang.StringBuilder builder=new java.lang.StringBuilder();StringBuilderExtensions.append(builder,java.lang.Integer.toString(this.getTag()));StringBuilderExtensions.append(builder," ");StringBuilderExtensions.append(builder,this.getCryptoSuite());java.util.Iterator keyIterator=HashMapExtensions.getKeys(this.getKeyParams()).iterator();string keyParamName;while(keyIterator.hasNext()){keyParamName=(string)keyIterator.next();StringBuilderExtensions.append(builder," ");StringBuilderExtensions.append(builder,keyParamName);StringBuilderExtensions.append(builder,":");StringBuilderExtensions.append(builder,(string)HashMapExtensions.getItem(this.getKeyParams()).get((object)keyParamName));}java.util.Iterator sessionParamIterator=this.getSessionParams().iterator();while(sessionParamIterator.hasNext()){string sessionParam=(string)sessionParamIterator.next();StringBuilderExtensions.append(builder," ");StringBuilderExtensions.append(builder,sessionParam);}return builder.toString();}
	}

}
