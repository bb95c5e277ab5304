/*
 * Payload carrying one chat message for a session, plus optional temperature and maxTokens
 * settings. There are three constructors: an empty one, one with the session ID and message, and
 * one with all four values.
 */
using System;
using System.Runtime.CompilerServices;
using com.evsazo.entities.ws;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadAIChatMessage : WSBrowserPayload
	{
		private string sessionID;

		private string message;

		/// <summary>
		/// A boxed Double, so null can mean that no temperature was given, as distinct from 0.0.
		/// Code that unboxes it must check for null first.
		/// </summary>
		private java.lang.Double temperature;

		/// <summary>
		/// A boxed Integer. It stays null unless the four-argument constructor or setMaxTokens sets
		/// it.
		/// </summary>
		private Integer maxTokens;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 139, 66, 105})]
		public WSBrowserPayloadAIChatMessage()
		{
		}

		/// <summary>
		/// The two-argument form leaves temperature and maxTokens null. For example, ("s1", "hi")
		/// gives a payload with both settings unset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 139, 162, 105, 104, 104})]
		public WSBrowserPayloadAIChatMessage(string sessionID, string message)
		{
			this.sessionID = sessionID;
			this.message = message;
		}

		/// <summary>
		/// Stores all four values as given. Passing null for temperature or maxTokens gives the
		/// same result as the two-argument constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 137, 66, 105, 104, 104, 104, 105})]
		public WSBrowserPayloadAIChatMessage(string sessionID, string message, java.lang.Double temperature, Integer maxTokens)
		{
			this.sessionID = sessionID;
			this.message = message;
			this.temperature = temperature;
			this.maxTokens = maxTokens;
		}

		[LineNumberTable(28)]
		public virtual string getSessionID()
		{
			return this.sessionID;
		}

		[LineNumberTable(new byte[] {159, 134, 66, 104})]
		public virtual void setSessionID(string sessionID)
		{
			this.sessionID = sessionID;
		}

		[LineNumberTable(36)]
		public virtual string getMessage()
		{
			return this.message;
		}

		[LineNumberTable(new byte[] {159, 132, 66, 104})]
		public virtual void setMessage(string message)
		{
			this.message = message;
		}

		[LineNumberTable(44)]
		public virtual java.lang.Double getTemperature()
		{
			return this.temperature;
		}

		[LineNumberTable(new byte[] {159, 130, 66, 104})]
		public virtual void setTemperature(java.lang.Double temperature)
		{
			this.temperature = temperature;
		}

		[LineNumberTable(52)]
		public virtual Integer getMaxTokens()
		{
			return this.maxTokens;
		}

		[LineNumberTable(new byte[] {159, 128, 66, 104})]
		public virtual void setMaxTokens(Integer maxTokens)
		{
			this.maxTokens = maxTokens;
		}
	}
}
