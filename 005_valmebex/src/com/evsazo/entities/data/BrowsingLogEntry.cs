/*
 * Records one browsing visit per object: the device, domain and URL, when it started and ended,
 * and a duration, plus a Spring Data identifier. Every field is set on its own through its setter.
 * Nothing here derives duration from start and end, or checks that domain matches url.
 */
using org.springframework.data.annotation;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
	public class BrowsingLogEntry : Object
	{
		/// <summary>
		/// Spring Data's identifier; null until set.
		/// </summary>
		[Id]
		internal string id;

		[LineNumberTable(25)]
		public virtual string getId()
		{
			return this.id;
		}

		[LineNumberTable(new byte[]
		{
			159,
			135,
			98,
			104
		})]
		public virtual void setId(string id)
		{
			this.id = id;
		}

		[LineNumberTable(33)]
		public virtual string getDevice()
		{
			return this.device;
		}

		[LineNumberTable(new byte[]
		{
			159,
			133,
			98,
			104
		})]
		public virtual void setDevice(string device)
		{
			this.device = device;
		}

		[LineNumberTable(41)]
		public virtual java.util.Date getStart()
		{
			return this.start;
		}

		[LineNumberTable(new byte[]
		{
			159,
			131,
			98,
			104
		})]
		public virtual void setStart(java.util.Date start)
		{
			this.start = start;
		}

		[LineNumberTable(49)]
		public virtual java.util.Date getEnd()
		{
			return this.end;
		}

		[LineNumberTable(new byte[]
		{
			159,
			129,
			98,
			104
		})]
		public virtual void setEnd(java.util.Date end)
		{
			this.end = end;
		}

		[LineNumberTable(57)]
		public virtual int getDuration()
		{
			return this.duration;
		}

		[LineNumberTable(new byte[]
		{
			159,
			127,
			98,
			104
		})]
		public virtual void setDuration(int duration)
		{
			this.duration = duration;
		}

		internal string device;

		internal string domain;

		internal string url;

		internal java.util.Date start;

		internal java.util.Date end;

		/// <summary>
		/// A primitive int, so it reads 0 rather than null when never set, unlike start and end,
		/// which stay null.
		/// </summary>
		internal int duration;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			126,
			66,
			105
		})]
		public BrowsingLogEntry()
		{

		}

		[LineNumberTable(76)]
		public virtual string getDomain()
		{
			return this.domain;
		}

		[LineNumberTable(new byte[]
		{
			159,
			122,
			66,
			104
		})]
		public virtual void setDomain(string domain)
		{
			this.domain = domain;
		}

		[LineNumberTable(84)]
		public virtual string getUrl()
		{
			return this.url;
		}

		[LineNumberTable(new byte[]
		{
			159,
			120,
			66,
			104
		})]
		public virtual void setUrl(string url)
		{
			this.url = url;
		}
	}
}
