/*
 * Records the state of one profile as plain fields with getters and setters. Equality and hashing
 * use only the id, status, active and conditionMet fields. Two states that differ only in name,
 * batch number or summary therefore count as the same. The text form adds the name but leaves out
 * the batch number and the summary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using com.evsazo.entities;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.profiles
{
	public class SingleProfileState : java.lang.Object
	{
		internal string id;

		internal string status;

		internal string name;

		/// <summary>
		/// This is a boxed Integer, so it stays null when no batch number is set. It plays no part
		/// in equals or hashCode.
		/// </summary>
		internal Integer batchNumber;

		internal bool active;

		internal bool conditionMet;

		/// <summary>
		/// Summary appears in none of equals, hashCode or toString, so changing it never changes
		/// equality or the text form.
		/// </summary>
		internal string summary;

		[LineNumberTable(18)]
		public virtual string getSummary()
		{
			return this.summary;
		}

		[LineNumberTable(new byte[] {159, 137, 130, 104})]
		public virtual void setSummary(string summary)
		{
			this.summary = summary;
		}

		[LineNumberTable(26)]
		public virtual bool isConditionMet()
		{
			return this.conditionMet;
		}

		[LineNumberTable(new byte[] {159, 135, 129, 67, 104})]
		public virtual void setConditionMet(bool conditionMet)
		{
			this.conditionMet = conditionMet;
		}

		[LineNumberTable(34)]
		public virtual bool isActive()
		{
			return this.active;
		}

		[LineNumberTable(new byte[] {159, 133, 129, 67, 104})]
		public virtual void setActive(bool active)
		{
			this.active = active;
		}

		[LineNumberTable(42)]
		public virtual Integer getBatchNumber()
		{
			return this.batchNumber;
		}

		[LineNumberTable(new byte[] {159, 131, 130, 104})]
		public virtual void setBatchNumber(Integer batchNumber)
		{
			this.batchNumber = batchNumber;
		}

		[LineNumberTable(50)]
		public virtual string getName()
		{
			return this.name;
		}

		[LineNumberTable(new byte[] {159, 129, 130, 104})]
		public virtual void setName(string name)
		{
			this.name = name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 128, 98, 105})]
		public SingleProfileState()
		{
		}

		[LineNumberTable(61)]
		public virtual string getId()
		{
			return this.id;
		}

		[LineNumberTable(new byte[] { 159, 126, 98, 104 })]
		public virtual void setId(string id)
		{
			this.id = id;
		}

		[LineNumberTable(69)]
		public virtual string getStatus()
		{
			return this.status;
		}

		[LineNumberTable(new byte[] { 159, 124, 98, 104 })]
		public virtual void setStatus(string status)
		{
			this.status = status;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 123, 130, 103, 116, 136, 159, 52, 159, 31})]
		public override bool equals(object o)
		{
			// When the reference is the same, the method returns true without comparing any
			// fields.
			if ((object)this == o)
			{
				return true;
			}
			// The runtime types must match exactly. A subclass instance is never equal to a
			// SingleProfileState, even when all fields match.
			if (o == null || this.GetType() != o.GetType())
			{
				return false;
			}
			SingleProfileState profileState = (SingleProfileState)o;
			bool equal;
			// StringUtils.equals treats two nulls as equal and a null against a value as unequal.
			// Example: two states with id "a", status null, active true and conditionMet false are
			// equal whatever their names are.
			if (org.apache.commons.lang3.StringUtils.equals(CharSequence.Cast(this.id), CharSequence.Cast(profileState.id)) && this.active == profileState.active && org.apache.commons.lang3.StringUtils.equals(CharSequence.Cast(this.status), CharSequence.Cast(profileState.status)) && this.conditionMet == profileState.conditionMet)
			{
				equal = true;
			}
			else
			{
				equal = false;
			}
			return equal;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(91)]
		public override int hashCode()
		{
			// This hashes the same four fields that equals compares, so equal states give equal
			// hash codes. If any of these fields changes while the object is a key in a hash map
			// or set, lookups stop finding it.
			return java.util.Objects.hash(new object[] { this.id, this.status, java.lang.Boolean.valueOf(this.active), java.lang.Boolean.valueOf(this.conditionMet) });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(96)]
		public override string toString()
		{
			// A null id, status or name is written as the text null inside the quotes, because
			// StringBuilder.append writes null that way.
			return new java.lang.StringBuilder().append("SingleProfileState{id='").append(this.id).append('\'').append(", status='").append(this.status).append('\'').append(", name='").append(this.name).append('\'').append(", active=").append(this.active).append(", conditionMet=").append(this.conditionMet).append('}').toString();
		}
	}
}
