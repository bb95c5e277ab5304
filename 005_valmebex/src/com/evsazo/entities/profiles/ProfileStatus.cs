/*
 * Holds one active profile name, a list of inactive profile names and a status string. equals,
 * hashCode and toString all work over these three fields, so two instances with the same content
 * compare equal and hash alike.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using org.apache.commons.collections4;
using org.apache.commons.lang3;

namespace com.evsazo.entities.profiles
{
	public class ProfileStatus : java.lang.Object
	{
		internal string activeProfile;
		
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		internal List nonActiveProfiles;
		
		internal string status;
		
		[LineNumberTable(new byte[] { 159, 138, 66, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileStatus()
		{
		}
		
		[LineNumberTable(20)]
		public virtual string getActiveProfile()
		{
			return activeProfile;
		}
		
		[LineNumberTable(new byte[] { 159, 136, 66, 104 })]
		public virtual void setActiveProfile(string activeProfile)
		{
			this.activeProfile = activeProfile;
		}
		
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[LineNumberTable(28)]
		public virtual List getNonActiveProfiles()
		{
			return nonActiveProfiles;
		}
		
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] { 159, 134, 66, 104 })]
		public virtual void setNonActiveProfiles(List nonActiveProfiles)
		{
			this.nonActiveProfiles = nonActiveProfiles;
		}
		
		[LineNumberTable(36)]
		public virtual string getStatus()
		{
			return status;
		}
		
		[LineNumberTable(new byte[] { 159, 132, 66, 104 })]
		public virtual void setStatus(string status)
		{
			this.status = status;
		}
		
		[LineNumberTable(new byte[] { 159, 130, 66, 103, 116, 136, 127, 4, 127, 23, 31, 15 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			if ((object)this == o)
			{
				return true;
			}
			// Requires the exact same runtime type, so a subclass instance is never equal to a
			// plain ProfileStatus.
			if (o == null || GetType() != o.GetType())
			{
				return false;
			}
			ProfileStatus other = (ProfileStatus)o;
			// isEqualList compares element by element in order, so ["a","b"] and ["b","a"] differ;
			// two null lists are equal, one null is not, and StringUtils.equals treats two nulls
			// as equal.
			return ListUtils.isEqualList(nonActiveProfiles, other.nonActiveProfiles)
				&& StringUtils.equals(CharSequence.Cast(activeProfile), CharSequence.Cast(other.activeProfile))
				&& StringUtils.equals(CharSequence.Cast(status), CharSequence.Cast(other.status));
		}
		
		[LineNumberTable(60)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Matches equals: a list's hash depends on element order just as isEqualList does, and
			// null fields add a fixed amount.
			return Objects.hash(new object[] { activeProfile, nonActiveProfiles, status });
		}
		
		[LineNumberTable(65)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// With activeProfile "p1", nonActiveProfiles ["p2"] and status "OK", this yields
			// ProfileStatus{activeProfile='p1', nonActiveProfiles=[p2], status='OK'}; null fields
			// print as null.
			return new StringBuilder().append("ProfileStatus{activeProfile='").append(activeProfile).append('\'').append(", nonActiveProfiles=").append((object)nonActiveProfiles)
				.append(", status='")
				.append(status)
				.append('\'')
				.append('}')
				.toString();
		}
	}
}
