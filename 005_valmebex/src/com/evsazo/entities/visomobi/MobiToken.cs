/*
 * Models a token record stored in the MongoDB collection visomobitokens, with tokenId as the
 * document id. It also holds a user id, a numeric password, a state string, a creation date and a
 * device id. InitToken gives a new token a random nine-digit id and stamps the current time, while
 * generatePassword separately sets a random four-digit password, so a fresh token needs both calls
 * before both values are set. Jackson writes only non-null fields and adds an @class property
 * naming the concrete type, which it uses to pick the class when reading back.
 */
using System;
using System.Runtime.CompilerServices;
using global::ikvm.@internal;
using global::org.apache.commons.lang3;
using global::org.springframework.data.annotation;
using global::org.springframework.data.mongodb.core.mapping;

namespace com.evsazo.entities.visomobi
{
	[Document(collection = "visomobitokens")]
	[global::com.fasterxml.jackson.annotation.JsonIncludeAttribute(value = global::com.fasterxml.jackson.annotation.JsonInclude.Include.__Enum.NON_NULL)]
	[global::com.fasterxml.jackson.annotation.JsonTypeInfoAttribute(use = global::com.fasterxml.jackson.annotation.JsonTypeInfo.Id.__Enum.CLASS, include = global::com.fasterxml.jackson.annotation.JsonTypeInfo.As.__Enum.PROPERTY, property = "@class")]
	public class MobiToken : global::java.lang.Object
	{
		/// <summary>
		/// These three constants are the intended values for tokenState, but setTokenState accepts
		/// any string without checking.
		/// </summary>
		public const string TokenStateNew = "NEW";

		public const string TokenStateActive = "ACTIVE";

		public const string TokenStateClose = "CLOSE";

		[Id]
		internal string tokenId;

		internal string geoUserID;

		internal string password;

		internal string tokenState;

		internal global::java.util.Date creationDate;

		private string deviceId;

		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(18)]
		public MobiToken()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(22)]
		public virtual void setTokenId(string tokenId)
		{
			this.tokenId = tokenId;
		}

		[global::IKVM.Attributes.LineNumberTable(31)]
		public virtual void setPassword(string password)
		{
			this.password = password;
		}

		[global::IKVM.Attributes.LineNumberTable(37)]
		public virtual void setTokenState(string tokenState)
		{
			this.tokenState = tokenState;
		}

		[global::IKVM.Attributes.LineNumberTable(48)]
		public virtual global::java.util.Date getCreationDate()
		{
			return this.creationDate;
		}

		[global::IKVM.Attributes.LineNumberTable(57)]
		public virtual void setCreationDate(global::java.util.Date creationDate)
		{
			this.creationDate = creationDate;
		}

		[global::IKVM.Attributes.LineNumberTable(58)]
		public virtual string getDeviceId()
		{
			return this.deviceId;
		}

		[global::IKVM.Attributes.LineNumberTable(65)]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void InitToken()
		{
			global::java.security.SecureRandom secureRandom = new global::java.security.SecureRandom();
			// Draws 9 characters from the ten digits using SecureRandom, for example 048213977.
			// Leading zeros are kept because the result is a string, giving 10^9 possible ids.
			this.tokenId = global::org.apache.commons.lang3.RandomStringUtils.random(9, 0, 10, false, true, global::java.lang.String.instancehelper_toCharArray("0123456789"), secureRandom);
			// The creation time is the moment InitToken is called, not when the record is stored.
			this.creationDate = new global::java.util.Date();
		}

		[global::IKVM.Attributes.LineNumberTable(73)]
		public virtual void setDeviceId(string deviceId)
		{
			this.deviceId = deviceId;
		}

		[global::IKVM.Attributes.LineNumberTable(74)]
		public virtual string getTokenId()
		{
			return this.tokenId;
		}

		[global::IKVM.Attributes.LineNumberTable(79)]
		public virtual string getPassword()
		{
			return this.password;
		}

		[global::IKVM.Attributes.LineNumberTable(83)]
		public virtual string getGeoUserID()
		{
			return this.geoUserID;
		}

		[global::IKVM.Attributes.LineNumberTable(87)]
		public virtual void setGeoUserID(string geoUserID)
		{
			this.geoUserID = geoUserID;
		}

		[global::IKVM.Attributes.LineNumberTable(92)]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void generatePassword()
		{
			global::java.security.SecureRandom secureRandom = new global::java.security.SecureRandom();
			// Draws four characters from the same digit alphabet, for example 0731, giving 10,000
			// possible values; calling it again replaces the previous password.
			this.password = global::org.apache.commons.lang3.RandomStringUtils.random(4, 0, 10, false, true, global::java.lang.String.instancehelper_toCharArray("0123456789"), secureRandom);
		}
	}
}
