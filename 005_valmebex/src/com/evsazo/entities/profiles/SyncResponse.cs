/*
 * Carries the reply to a sync as five independent fields: profiles to add, profiles to remove, a
 * list of tag strings, a property map and a full profile list. The constructor fills none of them,
 * so each stays null until set. The class does no cross-checking, for instance that a profile is
 * not in both the add and the remove list. Setters keep the given collections by reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities.profiles
{
	public class SyncResponse : global::java.lang.Object
	{
		/// <summary>
		/// Declared as a list of Profile, but the raw List does not enforce the element type at run
		/// time. The same holds for toRemoveProfiles and allProfilesWithIndex.
		/// </summary>
		[Signature("Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;")]
		[NameSig("toAddProfiles", "Ljava/util/List;")]
		internal global::java.util.List toAddProfiles;

		[Signature("Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;")]
		[NameSig("toRemoveProfiles", "Ljava/util/List;")]
		internal global::java.util.List toRemoveProfiles;

		/// <summary>
		/// Tags are declared as Strings; an empty list and a null field are distinct states here.
		/// </summary>
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		[NameSig("tags", "Ljava/util/List;")]
		internal global::java.util.List tags;

		/// <summary>
		/// Unlike the properties maps in SyncData and ProfileSubItem, props has no declared key or
		/// value types, so it accepts any entries.
		/// </summary>
		[NameSig("props", "Ljava/util/HashMap;")]
		internal global::java.util.HashMap props;

		/// <summary>
		/// Holds its own list, separate from toAddProfiles and toRemoveProfiles; nothing here
		/// derives one from the others or keeps them consistent.
		/// </summary>
		[Signature("Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;")]
		[NameSig("allProfilesWithIndex", "Ljava/util/List;")]
		internal global::java.util.List allProfilesWithIndex;

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;")]
		[LineNumberTable((ushort)15)]
		public virtual global::java.util.List getToRemoveProfiles()
		{
			
			return this.toRemoveProfiles;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;)V")]
		[LineNumberTable(new byte[] { 159, 138, 162, 104 })]
		public virtual void setToRemoveProfiles(global::java.util.List toRemoveProfiles)
		{
			this.toRemoveProfiles = toRemoveProfiles;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;")]
		[LineNumberTable((ushort)23)]
		public virtual global::java.util.List getToAddProfiles()
		{
			
			return this.toAddProfiles;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;)V")]
		[LineNumberTable(new byte[] { 159, 136, 162, 104 })]
		public virtual void setToAddProfiles(global::java.util.List toAddProfiles)
		{
			this.toAddProfiles = toAddProfiles;
		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[LineNumberTable((ushort)31)]
		public virtual global::java.util.List getTags()
		{
			
			return this.tags;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] { 159, 134, 162, 104 })]
		public virtual void setTags(global::java.util.List tags)
		{
			this.tags = tags;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;")]
		[LineNumberTable((ushort)39)]
		public virtual global::java.util.List getAllProfilesWithIndex()
		{
			
			return this.allProfilesWithIndex;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;)V")]
		[LineNumberTable(new byte[] { 159, 132, 162, 104 })]
		public virtual void setAllProfilesWithIndex(global::java.util.List allProfilesWithIndex)
		{
			this.allProfilesWithIndex = allProfilesWithIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 131, 130, 105 })]
		public SyncResponse()
		{
		}

		[LineNumberTable((ushort)50)]
		public virtual global::java.util.HashMap getProps()
		{
			return this.props;
		}

		[LineNumberTable(new byte[] { 159, 129, 130, 104 })]
		public virtual void setProps(global::java.util.HashMap props)
		{
			this.props = props;
		}
	}
}
