using com.fasterxml.jackson.annotation;
using java.lang;
using java.util;
using org.springframework.data.annotation;
using org.springframework.data.mongodb.core.mapping;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.monitor
{
	/// <summary>
	/// One row in `deviceIncidents` — materialised view of an open-or-closed
	/// incident. Single-doc-per-incident (the technician and dashboard read
	/// from this collection). Server-side maintains {@code lastEventAt} so
	/// animations can sort by recency without scanning device events.
	/// 
	/// <para>History of <i>raw</i> events lives in {@code deviceEvents}; this
	/// document is the canonical current state of the incident.</para>
	/// </summary>
	[JsonInclude(JsonInclude.Include.NON_NULL)]
	[Document(collection="deviceIncidents")]
	public class DeviceIncident : Object
	{
			[MethodImpl(MethodImplOptions.NoInlining)]
public DeviceIncident()
		{
		}

		/// <summary>
		/// Mongo document id.
		/// </summary>
		[Id] private string id;
		/// <summary>
		/// Domain identifier — typically the agent's requestId. Stable across
		/// open/update/resolve transitions.
		/// </summary>
		private string incidentId;
		/// <summary>
		/// Device identity and grouping are copied onto the incident so dashboard queries can
		/// filter on this collection alone.
		/// </summary>
		private string groupTag;
		private string deviceId;
		/// <summary>
		/// Snapshot of the device's tags at open-time so the technician dashboard
		/// can group correctly even if the device tags change later.
		/// </summary>
		private List deviceTags;
		/// <summary>
		/// Reference to the master incident config row.
		/// </summary>
		private string incidentConfigId;
		/// <summary>
		/// Friendly name shown in the technician's device card "reason" row.
		/// </summary>
		private string incidentConfigName;
		/// <summary>
		/// Mirrors the config's type at the time of materialisation. Kept here
		/// for fast filtering by kind without a join.
		/// </summary>
		private string type;
		/// <summary>
		/// Free-form string kept alongside type; nothing in this class constrains its values.
		/// </summary>
		private string screenClass;
		/// <summary>
		/// Stored as a plain string with no validation in this class, so any value the writer
		/// supplies is persisted as is.
		/// </summary>
		private string severity;
		/// <summary>
		/// open | resolved.
		/// </summary>
		private string status;
		/// <summary>
		/// Epoch millis like the other timestamps here. A primitive long, so an unset value reads
		/// as 0, never null, unlike resolvedAt.
		/// </summary>
		private long openedAt;
		/// <summary>
		/// Null while the incident is still unresolved.
		/// </summary>
		private Long resolvedAt;
		/// <summary>
		/// Set together with resolvedAt and resolvedSource when the incident closes; expected to be
		/// null while status is open.
		/// </summary>
		private string resolvedBy;
		/// <summary>
		/// manual | auto. Lets the dashboard show "auto-cleared" badges.
		/// </summary>
		private string resolvedSource;
		/// <summary>
		/// Heartbeat timestamp — the agent re-emits while the condition field
		/// it's watching stays satisfied. Server animations skip rows whose
		/// {@code lastEventAt} is older than their {@code heartbeat_stale_ms}.
		/// </summary>
		private long lastEventAt;
		/// <summary>
		/// Optional geometry of the agent's detection ROI, normalised 0..1.
		/// Used by the dashboard's overlay canvas to show the user where on
		/// screen the incident was detected. Shape is
		/// {@code {x, y, width, height}}; absent / empty = no overlay drawn.
		/// </summary>
		private Map region;
		/// <summary>
		/// NULL = in escalation ladder. If set, an animation took ownership
		/// and the ladder will skip this incident.
		/// </summary>
		private Integer autoFix;
		/// <summary>
		/// Free-form rule-evaluation context shipped by the agent. For
		/// COMMON_FIELD_NOT_SATISFIED, expect {@code configuredField},
		/// {@code observedValue}, {@code expectedRegex}, etc. The technician UI
		/// renders these as a collapsible developer panel.
		/// </summary>
		private Map payload;
		/// <summary>
		/// Epoch millis of the server's most-recent dispatch-error email
		/// for this incident. Bumped by
		/// {@code NotificationsRepository.notifyMonitoringStepFailed} via
		/// {@code IncidentsRepository.markLastDispatchErrorNow}; read as an
		/// optimistic rate-limit check before sending — prevents a
		/// server-restart storm when many incidents become eligible at
		/// once. {@code null} on legacy rows that pre-date this field —
		/// the email path treats null as "haven't emailed recently".
		/// </summary>
		private Long lastMailedAt;
		public virtual string getId()
		{
			return this.id;
		}
		public virtual void setId(string id)
		{
			this.id = id;
		}
		public virtual string getIncidentId()
		{
			return this.incidentId;
		}
		public virtual void setIncidentId(string incidentId)
		{
			this.incidentId = incidentId;
		}
		public virtual string getGroupTag()
		{
			return this.groupTag;
		}
		public virtual void setGroupTag(string groupTag)
		{
			this.groupTag = groupTag;
		}
		public virtual string getDeviceId()
		{
			return this.deviceId;
		}
		public virtual void setDeviceId(string deviceId)
		{
			this.deviceId = deviceId;
		}
		/// <summary>
		/// Returns the stored list itself, not a copy, so callers changing it also change the
		/// open-time snapshot.
		/// </summary>
		public virtual List getDeviceTags()
		{
			return this.deviceTags;
		}
		public virtual void setDeviceTags(List deviceTags)
		{
			this.deviceTags = deviceTags;
		}
		public virtual string getIncidentConfigId()
		{
			return this.incidentConfigId;
		}
		public virtual void setIncidentConfigId(string incidentConfigId)
		{
			this.incidentConfigId = incidentConfigId;
		}
		public virtual string getIncidentConfigName()
		{
			return this.incidentConfigName;
		}
		public virtual void setIncidentConfigName(string incidentConfigName)
		{
			this.incidentConfigName = incidentConfigName;
		}
		public virtual string getType()
		{
			return this.type;
		}
		public virtual void setType(string type)
		{
			this.type = type;
		}
		public virtual string getScreenClass()
		{
			return this.screenClass;
		}
		public virtual void setScreenClass(string screenClass)
		{
			this.screenClass = screenClass;
		}
		public virtual string getSeverity()
		{
			return this.severity;
		}
		public virtual void setSeverity(string severity)
		{
			this.severity = severity;
		}
		public virtual string getStatus()
		{
			return this.status;
		}
		public virtual void setStatus(string status)
		{
			this.status = status;
		}
		/// <summary>
		/// Returns 0 when openedAt was never set, because the field is a primitive long.
		/// </summary>
		public virtual long getOpenedAt()
		{
			return this.openedAt;
		}
		public virtual void setOpenedAt(long openedAt)
		{
			this.openedAt = openedAt;
		}
		/// <summary>
		/// Boxed Long so an open incident can carry null; callers must check for null before
		/// unboxing.
		/// </summary>
		public virtual Long getResolvedAt()
		{
			return this.resolvedAt;
		}
		public virtual void setResolvedAt(Long resolvedAt)
		{
			this.resolvedAt = resolvedAt;
		}
		public virtual string getResolvedBy()
		{
			return this.resolvedBy;
		}
		public virtual void setResolvedBy(string resolvedBy)
		{
			this.resolvedBy = resolvedBy;
		}
		public virtual string getResolvedSource()
		{
			return this.resolvedSource;
		}
		public virtual void setResolvedSource(string resolvedSource)
		{
			this.resolvedSource = resolvedSource;
		}
		/// <summary>
		/// Returns 0 when never set, which sorts as the oldest possible heartbeat.
		/// </summary>
		public virtual long getLastEventAt()
		{
			return this.lastEventAt;
		}
		public virtual void setLastEventAt(long lastEventAt)
		{
			this.lastEventAt = lastEventAt;
		}
		/// <summary>
		/// Returns the stored map itself, so changes made by the caller show up in this incident.
		/// </summary>
		public virtual Map getRegion()
		{
			return this.region;
		}
		public virtual void setRegion(Map region)
		{
			this.region = region;
		}
		/// <summary>
		/// A null result means the incident is still in the escalation ladder; any non-null value,
		/// including zero, means ownership was taken.
		/// </summary>
		public virtual Integer getAutoFix()
		{
			return this.autoFix;
		}
		public virtual void setAutoFix(Integer autoFix)
		{
			this.autoFix = autoFix;
		}
		public virtual Map getPayload()
		{
			return this.payload;
		}
		public virtual void setPayload(Map payload)
		{
			this.payload = payload;
		}
		/// <summary>
		/// Null means no dispatch-error email has been recorded for this incident, so the
		/// rate-limit check lets the next one go out.
		/// </summary>
		public virtual Long getLastMailedAt()
		{
			return this.lastMailedAt;
		}
		public virtual void setLastMailedAt(Long lastMailedAt)
		{
			this.lastMailedAt = lastMailedAt;
		}

		/// <summary>
		/// Allowed values for status; the field is a plain string, so writers should use these
		/// constants to keep dashboard filters matching.
		/// </summary>
		public const string STATUS_OPEN = "open";
		public const string STATUS_RESOLVED = "resolved";
		/// <summary>
		/// Allowed values for resolvedSource, set only when status becomes resolved.
		/// </summary>
		public const string RESOLVED_SOURCE_MANUAL = "manual";
		public const string RESOLVED_SOURCE_AUTO = "auto";
	}
}
