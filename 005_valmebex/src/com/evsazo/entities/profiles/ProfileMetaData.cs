/*
 * Pairs a Profile with a map of state items keyed by string. The no-argument constructor leaves
 * both fields null; the two-argument constructor stores the given references as they are.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities.profiles
{
	public class ProfileMetaData : java.lang.Object
	{
		internal Profile profile;
		
		/// <summary>
		/// The Signature records String keys and ProfileStateItem values; nothing in this class
		/// fills or reads the map.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Lcom/evsazo/entities/profiles/ProfileStateItem;>;")]
		internal HashMap states;
		
		[LineNumberTable(new byte[] { 159, 140, 98, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileMetaData()
		{
		}
		
		[LineNumberTable(13)]
		public virtual Profile getProfile()
		{
			return profile;
		}
		
		[LineNumberTable(new byte[] { 159, 138, 98, 104 })]
		public virtual void setProfile(Profile profile)
		{
			this.profile = profile;
		}
		
		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Lcom/evsazo/entities/profiles/ProfileStateItem;>;")]
		[LineNumberTable(21)]
		public virtual HashMap getStates()
		{
			return states;
		}
		
		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Lcom/evsazo/entities/profiles/ProfileStateItem;>;)V")]
		[LineNumberTable(new byte[] { 159, 136, 98, 104 })]
		public virtual void setStates(HashMap states)
		{
			this.states = states;
		}
		
		[Signature("(Lcom/evsazo/entities/profiles/Profile;Ljava/util/HashMap<Ljava/lang/String;Lcom/evsazo/entities/profiles/ProfileStateItem;>;)V")]
		[LineNumberTable(new byte[] { 159, 135, 66, 105, 104, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileMetaData(Profile profile, HashMap states)
		{
			// Both references are kept without copying, so the caller and this object share the
			// same profile and map.
			this.profile = profile;
			this.states = states;
		}
	}
}
