/*
 * Describes when a profile runs: a when string, a properties map and a TriggerSchedule. The four
 * is* predicates compare when with the constants ignoring case, and isOnIdle reads a flag from
 * properties. The constructor creates an empty properties map, so getProperties returns non-null
 * unless setProperties was given null.
 */
using System.Runtime.CompilerServices;
using com.fasterxml.jackson.annotation;
using com.evsazo.entities.commands;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using org.apache.commons.lang3;

namespace com.evsazo.entities.profiles
{
	public class ProfileExecution : java.lang.Object
	{
		public const string WHEN_IMMEDIATE = "WHEN_IMMEDIATE";
		
		public const string WHEN_TIME_FRAME = "WHEN_TIME_FRAME";
		
		public const string WHEN_FIRST_REGISTER = "WHEN_FIRST_REGISTER";
		
		public const string NEVER = "NEVER";
		
		/// <summary>
		/// With when null, StringUtils.equalsIgnoreCase returns false, so all four predicates
		/// report false; since the constants differ, at most one of them can be true.
		/// </summary>
		internal string when;
		
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap properties;
		
		internal TriggerSchedule triggerSchedule;
		
		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(43)]
		public virtual HashMap getProperties()
		{
			return properties;
		}
		
		[LineNumberTable(24)]
		public virtual TriggerSchedule getTriggerSchedule()
		{
			return triggerSchedule;
		}
		
		[LineNumberTable(new byte[] { 159, 135, 66, 104 })]
		public virtual void setTriggerSchedule(TriggerSchedule triggerSchedule)
		{
			this.triggerSchedule = triggerSchedule;
		}
		
		[LineNumberTable(new byte[] { 159, 135, 162, 233, 52, 236, 77 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileExecution()
		{
			// isOnIdle calls get on this map directly, so it depends on properties staying
			// non-null.
			properties = new HashMap();
		}
		
		[LineNumberTable(35)]
		public virtual string getWhen()
		{
			return when;
		}
		
		[LineNumberTable(new byte[] { 159, 133, 162, 104 })]
		public virtual void setWhen(string when)
		{
			this.when = when;
		}
		
		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[] { 159, 131, 162, 104 })]
		public virtual void setProperties(HashMap properties)
		{
			// Stores the caller's map itself; later changes to that map show up in isOnIdle.
			this.properties = properties;
		}
		
		/// <summary>
		/// JsonIgnore keeps these derived predicates out of Jackson output; when is serialized
		/// instead.
		/// </summary>
		[LineNumberTable(52)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		public virtual bool isTimeFrame()
		{
			// Case is ignored, so when set to "when_time_frame" still makes this return true.
			return StringUtils.equalsIgnoreCase(CharSequence.Cast(when), CharSequence.Cast(WHEN_TIME_FRAME));
		}
		
		[LineNumberTable(56)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		public virtual bool isNever()
		{
			return StringUtils.equalsIgnoreCase(CharSequence.Cast(when), CharSequence.Cast(NEVER));
		}
		
		[LineNumberTable(61)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		public virtual bool isImmediate()
		{
			return StringUtils.equalsIgnoreCase(CharSequence.Cast(when), CharSequence.Cast(WHEN_IMMEDIATE));
		}
		
		[LineNumberTable(66)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		public virtual bool isFirstRegister()
		{
			return StringUtils.equalsIgnoreCase(CharSequence.Cast(when), CharSequence.Cast(WHEN_FIRST_REGISTER));
		}
		
		[LineNumberTable(new byte[] { 159, 125, 162, 114, 108, 143 })]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isOnIdle()
		{
			object waitForIdle = getProperties().get("wait_for_idle");
			// Only a java.lang.Boolean counts: a string "true" or the number 1 under wait_for_idle
			// falls through to false.
			if (waitForIdle != null && waitForIdle is java.lang.Boolean)
			{
				return ((java.lang.Boolean)waitForIdle).booleanValue();
			}
			// A missing wait_for_idle key, or a value of another type, means the profile does not
			// wait for idle.
			return false;
		}
	}
}
