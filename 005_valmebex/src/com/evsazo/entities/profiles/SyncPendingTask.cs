/*
 * Describes one pending sync task as a plain holder: a type string, two String-to-Object maps
 * called data and prefs, a creation date, command data and a push string. All fields start null
 * and change only through their setters. The setters store references as given, with no validation
 * or copying. A map or date that is passed in is therefore the same object the getter later
 * returns, and a change made through either reference is seen by both.
 */
using System;
using System.Runtime.CompilerServices;
using com.evsazo.entities.commands;
using com.evsazo.entities.profiles;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace com.evsazo.entities.profiles
{
	public class SyncPendingTask : java.lang.Object
	{
		internal string type;

		// Signature: Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;
		internal HashMap data;

		/// <summary>
		/// java.util.Date is mutable. Changing the object returned by getCreatedAt changes this
		/// task's recorded creation time.
		/// </summary>
		internal Date createdAt;

		internal CommandData commandData;

		// Signature: Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;
		internal HashMap prefs;

		internal string pushString;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 138, 66, 105})]
		public SyncPendingTask()
		{
		}

		[LineNumberTable(20)]
		public virtual string getType()
		{
			return this.type;
		}

		[LineNumberTable(new byte[] {159, 136, 66, 104})]
		public virtual void setType(string type)
		{
			this.type = type;
		}

		[LineNumberTable(28)]
		// Signature: ()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;
		public virtual HashMap getData()
		{
			return this.data;
		}

		[LineNumberTable(new byte[] {159, 134, 66, 104})]
		// Signature: (Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V
		public virtual void setData(HashMap data)
		{
			this.data = data;
		}

		[LineNumberTable(36)]
		public virtual Date getCreatedAt()
		{
			return this.createdAt;
		}

		[LineNumberTable(new byte[] {159, 132, 66, 104})]
		public virtual void setCreatedAt(Date createdAt)
		{
			this.createdAt = createdAt;
		}

		[LineNumberTable(44)]
		public virtual CommandData getCommandData()
		{
			return this.commandData;
		}

		[LineNumberTable(new byte[] {159, 130, 66, 104})]
		public virtual void setCommandData(CommandData commandData)
		{
			this.commandData = commandData;
		}

		[LineNumberTable(52)]
		// Signature: ()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;
		public virtual HashMap getPrefs()
		{
			return this.prefs;
		}

		[LineNumberTable(new byte[] {159, 128, 66, 104})]
		// Signature: (Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V
		public virtual void setPrefs(HashMap prefs)
		{
			this.prefs = prefs;
		}

		[LineNumberTable(60)]
		public virtual string getPushString()
		{
			return this.pushString;
		}

		[LineNumberTable(new byte[] {159, 126, 66, 104})]
		public virtual void setPushString(string pushString)
		{
			this.pushString = pushString;
		}
	}
}
