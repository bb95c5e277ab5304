/*
 * Carries the state a caller reports for a sync: the list of profiles it currently has, an integer
 * agent version and a map of extra properties. The class is only fields with getters and setters.
 * The constructor sets nothing, so every field stays null until a setter runs, and setters store
 * the given references without copying.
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
	public class SyncData : global::java.lang.Object
	{
		/// <summary>
		/// The element type Profile is declared only in the signature; the raw List accepts any
		/// object.
		/// </summary>
		[NameSig("currentProfiles", "Ljava/util/List;")]
		[Signature("Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;")]
		internal global::java.util.List currentProfiles;

		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[NameSig("properties", "Ljava/util/HashMap;")]
		internal global::java.util.HashMap properties;

		/// <summary>
		/// A boxed Integer, so an unset version is null rather than 0, and any code that unboxes it
		/// must handle that.
		/// </summary>
		[NameSig("agentVersion", "Ljava/lang/Integer;")]
		internal global::java.lang.Integer agentVersion;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 139, 66, 105 })]
		public SyncData()
		{
		}

		[LineNumberTable((ushort)16)]
		public virtual global::java.lang.Integer getAgentVersion()
		{
			
			return this.agentVersion;
		}

		[LineNumberTable(new byte[] { 159, 137, 66, 104 })]
		public virtual void setAgentVersion(global::java.lang.Integer agentVersion)
		{
			this.agentVersion = agentVersion;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;")]
		[LineNumberTable((ushort)24)]
		public virtual global::java.util.List getCurrentProfiles()
		{
			
			return this.currentProfiles;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/profiles/Profile;>;)V")]
		[LineNumberTable(new byte[] { 159, 135, 66, 104 })]
		public virtual void setCurrentProfiles(global::java.util.List currentProfiles)
		{
			// Stores the list reference itself, so the caller and this object share one list.
			this.currentProfiles = currentProfiles;
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable((ushort)32)]
		public virtual global::java.util.HashMap getProperties()
		{
			
			return this.properties;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[] { 159, 133, 66, 104 })]
		public virtual void setProperties(global::java.util.HashMap properties)
		{
			this.properties = properties;
		}
	}
}
