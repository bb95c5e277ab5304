/*
 * Describes one monitor configuration entry with an id, name, type, event type, account, owner,
 * and creation and update dates, all exposed through plain getters and setters. Identity rests on
 * id alone: equals and hashCode ignore every other field, so two entries with the same id count as
 * the same key in hash-based collections even when their other values differ. toString gives a
 * one-line text form of most fields.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;


#pragma warning disable 1591

namespace com.evsazo.entities.monitor
{
	public class MonitorConfigItem : global::java.lang.Object
	{
		public virtual string getName()
		{
			return name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual string getId()
		{
			return id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getType()
		{
			return type;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual string getEventType()
		{
			return eventType;
		}

		public virtual void setEventType(string eventType)
		{
			this.eventType = eventType;
		}

		public virtual string getAccount()
		{
			return account;
		}

		public virtual void setAccount(string account)
		{
			this.account = account;
		}

		public virtual global::java.util.Date getCreationDate()
		{
			return creationDate;
		}

		public virtual void setCreationDate(global::java.util.Date creationDate)
		{
			this.creationDate = creationDate;
		}

		public virtual global::java.util.Date getLastUpdated()
		{
			return lastUpdated;
		}

		public virtual void setLastUpdated(global::java.util.Date lastUpdated)
		{
			this.lastUpdated = lastUpdated;
		}

		public virtual string getConfigOwner()
		{
			return configOwner;
		}

		public virtual void setConfigOwner(string configOwner)
		{
			this.configOwner = configOwner;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Builds the text by appending each field in turn; null fields print as null, and name
			// is not part of the output.
			return new global::java.lang.StringBuilder().append("MonitorConfigItem{id='").append(this.id).append('\'').append(", type='")
				.append(this.type).append('\'').append(", eventType='")
				.append(this.eventType).append('\'').append(", configOwner='")
				.append(this.configOwner).append('\'').append(", creationDate=")
				.append(this.creationDate).append(", account='")
				.append(this.account).append('\'').append(", lastUpdated=")
				.append(this.lastUpdated).append('}')
				.toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			if (this == o)
			{
				return true;
			}
			// A type test with is, so an instance of a subclass that has the same id can equal
			// this one.
			if (!(o is MonitorConfigItem))
			{
				return false;
			}
			MonitorConfigItem monitorConfigItem = (MonitorConfigItem)o;
			bool result;
			// Null ids are handled separately: two entries whose ids are both null are equal,
			// while a null id against a set id is not; string Equals compares ordinally, so ids
			// that differ only in case are unequal.
			if (this.id != null)
			{
				result = this.id.Equals(monitorConfigItem.id);
			}
			else
			{
				if (monitorConfigItem.id == null)
				{
					return true;
				}
				result = false;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Hashes only id, matching equals; Objects.hash accepts a null element, so a null id
			// gives 31 × 1 + 0 = 31.
			object[] values = new object[1];
			values[0] = this.id;
			return global::java.util.Objects.hash(values);
		}

		/// <summary>
		/// The only field used for identity, so changing it on an entry already held in a hash set
		/// or used as a map key changes its hash and the entry can no longer be found there.
		/// </summary>
		private string id;
		private string type;
		private string eventType;
		private string configOwner;
		private global::java.util.Date creationDate;
		private string account;
		private global::java.util.Date lastUpdated;
		private string name;
	}
}
