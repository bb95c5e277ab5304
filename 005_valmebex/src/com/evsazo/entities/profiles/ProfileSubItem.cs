/*
 * Holds one entry of a profile as a plain data object: a repository item, a type and id string,
 * retry and wait settings, a condition and a free-form property map. Every field is a reference
 * type, so a fresh instance has all of them null, and callers must treat null as unset. No setter
 * checks or converts its argument. Nothing here reads the retry numbers or the condition, so their
 * meaning and units come from the code that uses this object.
 */
using System;
using System.Runtime.CompilerServices;
using com.fasterxml.jackson.annotation;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities.profiles
{
	public class ProfileSubItem : global::java.lang.Object
	{
		/// <summary>
		/// Typed as RepositoryItemBase, so any subclass of it, such as QuizItem from the quiz
		/// package, can be stored here.
		/// </summary>
		[NameSig("repoItem", "Lcom/evsazo/entities/profiles/RepositoryItemBase;")]
		internal RepositoryItemBase repoItem;

		[NameSig("type", "Ljava/lang/String;")]
		internal global::System.String type;

		[NameSig("id", "Ljava/lang/String;")]
		internal global::System.String id;

		/// <summary>
		/// A boxed Boolean rather than bool, so there are three states: true, false, and null when
		/// never set.
		/// </summary>
		[NameSig("stopAfterExecution", "Ljava/lang/Boolean;")]
		internal global::java.lang.Boolean stopAfterExecution;

		[NameSig("isPersistent", "Ljava/lang/Boolean;")]
		internal global::java.lang.Boolean isPersistent;

		/// <summary>
		/// maxAttempts, waitTimeBase, waitBackoffFactor and maxWaitTime are stored as given, with
		/// no range check, so zero, negative or null values pass straight through to whatever reads
		/// them.
		/// </summary>
		[NameSig("maxAttempts", "Ljava/lang/Integer;")]
		internal global::java.lang.Integer maxAttempts;

		[NameSig("waitTimeBase", "Ljava/lang/Integer;")]
		internal global::java.lang.Integer waitTimeBase;

		[NameSig("waitBackoffFactor", "Ljava/lang/Float;")]
		internal global::java.lang.Float waitBackoffFactor;

		[NameSig("maxWaitTime", "Ljava/lang/Integer;")]
		internal global::java.lang.Integer maxWaitTime;

		[NameSig("profileCondition", "Lcom/evsazo/entities/profiles/ProfileCondition;")]
		internal ProfileCondition profileCondition;

		/// <summary>
		/// The declared types are String keys to Object values, but the raw HashMap does not
		/// enforce them at run time.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[NameSig("properties", "Ljava/util/HashMap;")]
		internal global::java.util.HashMap properties;

		[LineNumberTable((ushort)26)]
		public virtual global::java.util.HashMap getProperties()
		{
			
			return this.properties;
		}

		[LineNumberTable(new byte[] { 159, 135, 130, 104 })]
		public virtual void setProperties(global::java.util.HashMap properties)
		{
			this.properties = properties;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 134, 130, 105 })]
		public ProfileSubItem()
		{
		}

		[LineNumberTable((ushort)38)]
		public virtual global::java.lang.Integer getWaitTimeBase()
		{
			
			return this.waitTimeBase;
		}

		[LineNumberTable(new byte[] { 159, 132, 130, 104 })]
		public virtual void setWaitTimeBase(global::java.lang.Integer waitTimeBase)
		{
			this.waitTimeBase = waitTimeBase;
		}

		[LineNumberTable((ushort)46)]
		public virtual global::java.lang.Float getWaitBackoffFactor()
		{
			
			return this.waitBackoffFactor;
		}

		[LineNumberTable(new byte[] { 159, 130, 130, 104 })]
		public virtual void setWaitBackoffFactor(global::java.lang.Float waitBackoffFactor)
		{
			this.waitBackoffFactor = waitBackoffFactor;
		}

		[LineNumberTable((ushort)54)]
		public virtual global::System.String getId()
		{
			
			return this.id;
		}

		[LineNumberTable(new byte[] { 159, 128, 130, 104 })]
		public virtual void setId(global::System.String id)
		{
			this.id = id;
		}

		[LineNumberTable((ushort)62)]
		public virtual ProfileCondition getProfileCondition()
		{
			return this.profileCondition;
		}

		[LineNumberTable(new byte[] { 159, 126, 130, 104 })]
		public virtual void setProfileCondition(ProfileCondition profileCondition)
		{
			this.profileCondition = profileCondition;
		}

		[LineNumberTable((ushort)70)]
		public virtual RepositoryItemBase getRepoItem()
		{
			return this.repoItem;
		}

		[LineNumberTable(new byte[] { 159, 124, 130, 104 })]
		public virtual void setRepoItem(RepositoryItemBase repoItem)
		{
			this.repoItem = repoItem;
		}

		[LineNumberTable((ushort)78)]
		public virtual global::System.String getType()
		{
			return this.type;
		}

		[LineNumberTable(new byte[] { 159, 122, 130, 104 })]
		public virtual void setType(global::System.String type)
		{
			this.type = type;
		}

		[LineNumberTable((ushort)86)]
		public virtual global::java.lang.Boolean getStopAfterExecution()
		{
			return this.stopAfterExecution;
		}

		[LineNumberTable(new byte[] { 159, 120, 130, 104 })]
		public virtual void setStopAfterExecution(global::java.lang.Boolean stopAfterExecution)
		{
			this.stopAfterExecution = stopAfterExecution;
		}

		/// <summary>
		/// The accessor pair is named getPersistent/setPersistent while the field is isPersistent,
		/// so by JavaBeans naming the property these expose is persistent.
		/// </summary>
		[LineNumberTable((ushort)94)]
		public virtual global::java.lang.Boolean getPersistent()
		{
			return this.isPersistent;
		}

		[LineNumberTable(new byte[] { 159, 118, 130, 104 })]
		public virtual void setPersistent(global::java.lang.Boolean persistent)
		{
			this.isPersistent = persistent;
		}

		[LineNumberTable((ushort)102)]
		public virtual global::java.lang.Integer getMaxAttempts()
		{
			return this.maxAttempts;
		}

		[LineNumberTable(new byte[] { 159, 116, 130, 104 })]
		public virtual void setMaxAttempts(global::java.lang.Integer maxAttempts)
		{
			this.maxAttempts = maxAttempts;
		}

		[LineNumberTable((ushort)110)]
		public virtual global::java.lang.Integer getMaxWaitTime()
		{
			return this.maxWaitTime;
		}

		[LineNumberTable(new byte[] { 159, 114, 130, 104 })]
		public virtual void setMaxWaitTime(global::java.lang.Integer maxWaitTime)
		{
			this.maxWaitTime = maxWaitTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)119)]
		public override global::System.String toString()
		{
			// repoItem is appended through its own toString, and null fields print as the text
			// null. For example, type "a" and id "b" give ", type='a', id='b'" after the repoItem
			// part.
			return new global::java.lang.StringBuilder().append("ProfileSubItem{repoItem=").append(this.repoItem).append(", type='").append(this.type).append('\'').append(", id='").append(this.id).append('\'').toString();
		}
	}
}
