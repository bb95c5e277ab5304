/*
 * Holds the settings of one monitor as a mutable bean: lists of incident, event and signal
 * configurations, a reporting interval, an aggregation type, cache size and lifetime, a
 * configuration level, a staging bucket and a live incident flag. The constructor fills in
 * defaults for daily reporting, so a new instance is usable before any setter runs. Setters store
 * the values they are given, and equals and hashCode both read all ten fields, so a change made
 * through any setter changes both equality and hash.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using com.fasterxml.jackson.annotation;


#pragma warning disable 1591

namespace com.evsazo.entities.monitor
{
	/// <summary>
	/// When Jackson serializes an instance, properties holding null are left out; with the
	/// constructor defaults that covers the three lists, configLevel and stagingBucket until they
	/// are set.
	/// </summary>
	[JsonInclude(JsonInclude.Include.NON_NULL)]
	public class MonitorConfig : global::java.lang.Object
	{
		[Signature("Ljava/util/List<Lcom/evsazo/entities/monitor/IncidentConfig;>;")]
		internal global::java.util.List incidentsConfigs;
		/// <summary>
		/// Interval in milliseconds; the default 86400000 is 24 × 60 × 60 × 1000, which is one day.
		/// </summary>
		internal long reportIntervalMS;
		internal string aggregationType;
		internal int cacheSize;
		/// <summary>
		/// Lifetime of cached entries in days, defaulting to 2, alongside a default cacheSize of
		/// 50.
		/// </summary>
		internal int cacheTTLInDays;
		[Signature("Ljava/util/List<Lcom/evsazo/entities/monitor/EventConfig;>;")]
		internal global::java.util.List eventsConfigs;
		internal string configLevel;
		[Signature("Ljava/util/List<Lcom/evsazo/entities/monitor/SignalDefinition;>;")]
		internal global::java.util.List signalDefinitions;
		internal string stagingBucket;
		internal bool liveIncidentFlow;

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/monitor/SignalDefinition;>;")]
		public virtual global::java.util.List getSignalDefinitions()
		{
			return signalDefinitions;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/monitor/SignalDefinition;>;)V")]
		public virtual void setSignalDefinitions(global::java.util.List signalDefinitions)
		{
			// The list is kept by reference, so later changes the caller makes to that same list
			// show up here and in equals and hashCode.
			this.signalDefinitions = signalDefinitions;
		}

		public virtual string getConfigLevel()
		{
			return configLevel;
		}

		public virtual void setConfigLevel(string configLevel)
		{
			this.configLevel = configLevel;
		}

		public virtual string getStagingBucket()
		{
			return stagingBucket;
		}

		public virtual void setStagingBucket(string stagingBucket)
		{
			this.stagingBucket = stagingBucket;
		}

		public virtual bool isLiveIncidentFlow()
		{
			return liveIncidentFlow;
		}

		public virtual void setLiveIncidentFlow(bool liveIncidentFlow)
		{
			this.liveIncidentFlow = liveIncidentFlow;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/monitor/IncidentConfig;>;")]
		public virtual global::java.util.List getIncidentsConfigs()
		{
			return incidentsConfigs;
		}

		public virtual void setCacheSize(int cacheSize)
		{
			this.cacheSize = cacheSize;
		}

		public virtual int getCacheTTLInDays()
		{
			return cacheTTLInDays;
		}

		public virtual void setCacheTTLInDays(int cacheTTLInDays)
		{
			this.cacheTTLInDays = cacheTTLInDays;
		}

		public virtual int getCacheSize()
		{
			return cacheSize;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/monitor/IncidentConfig;>;)V")]
		public virtual void setIncidentsConfigs(global::java.util.List incidentsConfigs)
		{
			this.incidentsConfigs = incidentsConfigs;
		}

		public virtual string getAggregationType()
		{
			return aggregationType;
		}

		public virtual void setAggregationType(string aggregationType)
		{
			this.aggregationType = aggregationType;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/monitor/EventConfig;>;")]
		public virtual global::java.util.List getEventsConfigs()
		{
			return eventsConfigs;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/monitor/EventConfig;>;)V")]
		public virtual void setEventsConfigs(global::java.util.List eventsConfigs)
		{
			this.eventsConfigs = eventsConfigs;
		}

		public virtual long getReportIntervalMS()
		{
			return reportIntervalMS;
		}

		public virtual void setReportIntervalMS(long reportIntervalMS)
		{
			this.reportIntervalMS = reportIntervalMS;
		}

		/// <summary>
		/// Sets the defaults: no lists, one-day reporting with aggregationType "day", a 50-entry
		/// cache kept for 2 days, and live incident flow off; configLevel and stagingBucket stay
		/// null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public MonitorConfig()
		{
			this.incidentsConfigs = null;
			this.reportIntervalMS = 86400000L;
			this.aggregationType = "day";
			this.cacheSize = 50;
			this.cacheTTLInDays = 2;
			this.eventsConfigs = null;
			this.signalDefinitions = null;
			this.liveIncidentFlow = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			bool result;
			// Exact runtime type comparison, so an instance of a subclass never equals a
			// MonitorConfig, even when all field values match.
			if (o == null || this.GetType() != o.GetType())
			{
				result = false;
			}
			else
			{
				MonitorConfig monitorConfig = (MonitorConfig)o;
				bool fieldsEqual;
				// Primitive fields are compared first, then reference fields through
				// Objects.equals, which treats two nulls as equal and null against a value as
				// unequal; the chain stops at the first mismatch.
				if (this.reportIntervalMS == monitorConfig.reportIntervalMS && this.cacheSize == monitorConfig.cacheSize && this.cacheTTLInDays == monitorConfig.cacheTTLInDays && this.liveIncidentFlow == monitorConfig.liveIncidentFlow && global::java.util.Objects.equals(this.incidentsConfigs, monitorConfig.incidentsConfigs) && global::java.util.Objects.equals(this.aggregationType, monitorConfig.aggregationType) && global::java.util.Objects.equals(this.eventsConfigs, monitorConfig.eventsConfigs) && global::java.util.Objects.equals(this.stagingBucket, monitorConfig.stagingBucket) && global::java.util.Objects.equals(this.signalDefinitions, monitorConfig.signalDefinitions))
				{
					fieldsEqual = global::java.util.Objects.equals(this.configLevel, monitorConfig.configLevel);
				}
				else
				{
					fieldsEqual = false;
				}
				result = fieldsEqual;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// The primitives are boxed so they can be placed in the object array handed to
			// Objects.hash.
			global::java.lang.Long boxedReportIntervalMS = global::java.lang.Long.valueOf(this.reportIntervalMS);
			global::java.lang.Integer boxedCacheSize = global::java.lang.Integer.valueOf(this.cacheSize);
			global::java.lang.Integer boxedCacheTTLInDays = global::java.lang.Integer.valueOf(this.cacheTTLInDays);
			global::java.lang.Boolean boxedLiveIncidentFlow = global::java.lang.Boolean.valueOf(this.liveIncidentFlow);
			// The same ten fields that equals compares go in, so equal configs get equal hashes;
			// array order is part of the result, so reordering the entries changes the hash.
			object[] values = new object[10];
			values[0] = this.incidentsConfigs;
			values[1] = boxedReportIntervalMS;
			values[2] = this.aggregationType;
			values[3] = boxedCacheSize;
			values[4] = boxedCacheTTLInDays;
			values[5] = this.eventsConfigs;
			values[6] = this.stagingBucket;
			values[7] = this.configLevel;
			values[8] = boxedLiveIncidentFlow;
			values[9] = this.signalDefinitions;
			return global::java.util.Objects.hash(values);
		}
	}
}
