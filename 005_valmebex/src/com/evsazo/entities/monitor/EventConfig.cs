/*
 * Holds the per-event settings of a monitor config item, adding reporting, threshold,
 * signal-level, network, app, traffic-range and log-collection options to what MonitorConfigItem
 * provides, each bound to JSON under its JsonProperty name. The constructor seeds defaults, so an
 * instance that Jackson builds keeps reporting off, network logs off, 5 signal levels and 500 max
 * entries for any of these keys missing from the input. toString and hashCode both combine the
 * inherited id, owner and event type with this class's own fields.
 */
using com.fasterxml.jackson.annotation;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.monitor
{
	/// <summary>
	/// Under NON_NULL, unset reference fields such as scheduleMinutes, apps or
	/// contentClassification are left out of serialised JSON, while the primitive reportEvent and
	/// useNetworkLogs are always written.
	/// </summary>
	[JsonInclude(JsonInclude.Include.NON_NULL)]
	public class EventConfig : MonitorConfigItem
	{
			[MethodImpl(MethodImplOptions.NoInlining)]
public EventConfig()
		{
			reportEvent = false;
			// numSignalLevels and maxEntries are boxed, so a caller can still set them to null,
			// and that null is then dropped from output.
			numSignalLevels = Integer.valueOf(5);
			useNetworkLogs = false;
			maxEntries = Integer.valueOf(500);
		}

		[JsonProperty("reportEvent")]
		private bool reportEvent;
		/// <summary>
		/// meaningfulThreshold and defaultThreshold are typed object, so they keep whatever JSON
		/// shape was bound, and readers must check the runtime type before use.
		/// </summary>
		[JsonProperty("meaningfulThreshold")]
		private object meaningfulThreshold;
		[JsonProperty("numSignalLevels")]
		private Integer numSignalLevels;
		[JsonProperty("networkTypes")]
		private List networkTypes;
		[JsonProperty("trafficRangeType")]
		private string trafficRangeType;
		[JsonProperty("apps")]
		private List apps;
		/// <summary>
		/// Being internal rather than private, defaultThreshold can also be read directly by code
		/// in the same assembly, bypassing the getter.
		/// </summary>
		[JsonProperty("defaultThreshold")]
		internal object defaultThreshold;
		[JsonProperty("useNetworkLogs")]
		private bool useNetworkLogs;
		[JsonProperty("maxEntries")]
		private Integer maxEntries;
		[JsonProperty("scheduleMinutes")]
		private Integer scheduleMinutes;
		/// <summary>
		/// The boxed Boolean gives three states: null means unset, which is distinct from an
		/// explicit false.
		/// </summary>
		[JsonProperty("contentClassification")]
		private Boolean contentClassification;
		public virtual bool isUseNetworkLogs()
		{
			return this.useNetworkLogs;
		}

		public virtual void setUseNetworkLogs(bool useNetworkLogs)
		{
			this.useNetworkLogs = useNetworkLogs;
		}

		public virtual Integer getMaxEntries()
		{
			return this.maxEntries;
		}

		public virtual void setMaxEntries(Integer maxEntries)
		{
			this.maxEntries = maxEntries;
		}

		public virtual Integer getScheduleMinutes()
		{
			return this.scheduleMinutes;
		}

		public virtual void setScheduleMinutes(Integer scheduleMinutes)
		{
			this.scheduleMinutes = scheduleMinutes;
		}

		public virtual Boolean getContentClassification()
		{
			return this.contentClassification;
		}

		public virtual void setContentClassification(Boolean contentClassification)
		{
			this.contentClassification = contentClassification;
		}

		public virtual object getDefaultThreshold()
		{
			return this.defaultThreshold;
		}

		public virtual void setDefaultThreshold(object defaultThreshold)
		{
			this.defaultThreshold = defaultThreshold;
		}

		public virtual bool isReportEvent()
		{
			return this.reportEvent;
		}

		public virtual void setReportEvent(bool reportEvent)
		{
			this.reportEvent = reportEvent;
		}

		public virtual object getMeaningfulThreshold()
		{
			return this.meaningfulThreshold;
		}

		public virtual void setMeaningfulThreshold(object meaningfulThreshold)
		{
			this.meaningfulThreshold = meaningfulThreshold;
		}

		public virtual Integer getNumSignalLevels()
		{
			return this.numSignalLevels;
		}

		public virtual void setNumSignalLevels(Integer numSignalLevels)
		{
			this.numSignalLevels = numSignalLevels;
		}

		public virtual List getNetworkTypes()
		{
			return this.networkTypes;
		}

		public virtual void setNetworkTypes(List networkTypes)
		{
			this.networkTypes = networkTypes;
		}

		public virtual string getTrafficRangeType()
		{
			return this.trafficRangeType;
		}

		public virtual void setTrafficRangeType(string trafficRangeType)
		{
			this.trafficRangeType = trafficRangeType;
		}

		public virtual List getApps()
		{
			return apps;
		}

		public virtual void setApps(List apps)
		{
			this.apps = apps;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The inherited id, owner and event type are read through their getters, since those
			// fields are not declared in this class.
			return new StringBuilder().append("EventConfig{id='").append(this.getId()).append('\'').append(", configOwner='").append(getConfigOwner()).append('\'').append(", eventType='").append(getEventType()).append('\'').append(", reportEvent=").append(this.reportEvent).append(", meaningfulThreshold=").append(meaningfulThreshold).append(", numSignalLevels=").append((object)numSignalLevels).append(", networkTypes=").append((object)networkTypes).append(", trafficRangeType='").append(trafficRangeType).append('\'').append(", apps=").append((object)apps).append('\'').append(", useNetworkLogs=").append(this.useNetworkLogs).append(", maxEntries=").append((object)maxEntries).append(", scheduleMinutes=").append((object)scheduleMinutes).append(", contentClassification=").append((object)contentClassification).append('}').toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// The booleans are boxed with Boolean.valueOf so that Objects.hash can take them, and
			// Objects.hash also accepts null fields without throwing.
			return Objects.hash(this.getId(), getConfigOwner(), getEventType(), Boolean.valueOf(reportEvent), meaningfulThreshold, numSignalLevels, networkTypes, trafficRangeType, apps, Boolean.valueOf(useNetworkLogs), maxEntries, scheduleMinutes, contentClassification);
		}
	}
}
