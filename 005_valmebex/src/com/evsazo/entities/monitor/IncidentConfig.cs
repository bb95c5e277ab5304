/*
 * Holds one incident rule, stored by Spring Data MongoDB in the incidentConfig collection and
 * written as JSON by Jackson. The rule covers which signal and threshold trigger it, its window
 * and schedule, alert and remediation settings, content class filters and a linked WorkFlowItem.
 * Four nested types are plain field holders with value equality; AlertSettings and RemediationFlow
 * sit directly in the outer alert and remediation fields. The constructor fills defaults, and
 * setters store values as given, except that three list setters turn empty lists into null.
 * renderMessage and renderWorkFlowItem fill {{key}} placeholders from a caller's map without
 * changing the stored config, the latter through the static ObjectMapper set in the static
 * constructor.
 */
using com.fasterxml.jackson.annotation;
using com.fasterxml.jackson.databind;
using com.evsazo.entities.workflow;
using org.springframework.data.annotation;
using org.springframework.data.mongodb.core.mapping;
using java.lang;
using java.util;

namespace com.evsazo.entities.monitor
{


    /// <summary>
    /// Spring Data maps instances to the incidentConfig collection. NON_NULL makes Jackson leave
    /// null fields out of the JSON, so unset boxed fields such as severity or alert don't appear at
    /// all.
    /// </summary>
    [Document(collection = "incidentConfig")]
    [JsonInclude(JsonInclude.Include.NON_NULL)]
    public class IncidentConfig : MonitorConfigItem
    {
        /// <summary>
        /// Shared by every renderWorkFlowItem call. It is assigned once in the static constructor
        /// and never reconfigured here; a Jackson ObjectMapper can be used from several threads
        /// once it is configured.
        /// </summary>
        private static readonly ObjectMapper OBJECT_MAPPER;

        /// <summary>
        /// Alert options held in the outer alert field. Every field is boxed and may be null, and
        /// with NON_NULL only the set ones reach JSON. The three lists are untyped, so nothing here
        /// checks what they hold.
        /// </summary>
        [JsonInclude(JsonInclude.Include.NON_NULL)]
        public class AlertSettings : Object
        {
            private Boolean enabled;

            private List channels;

            private List recipients;

            private List userRecipients;

            private Integer afterN;

            public AlertSettings()
            {
            }

            public virtual Boolean getEnabled()
            {
                return enabled;
            }

            public virtual void setEnabled(Boolean enabled)
            {
                this.enabled = enabled;
            }

            public virtual List getChannels()
            {
                return channels;
            }

            public virtual void setChannels(List channels)
            {
                this.channels = channels;
            }

            public virtual List getRecipients()
            {
                return recipients;
            }

            public virtual void setRecipients(List recipients)
            {
                this.recipients = recipients;
            }

            public virtual List getUserRecipients()
            {
                return userRecipients;
            }

            public virtual void setUserRecipients(List userRecipients)
            {
                this.userRecipients = userRecipients;
            }

            public virtual Integer getAfterN()
            {
                return afterN;
            }

            public virtual void setAfterN(Integer afterN)
            {
                this.afterN = afterN;
            }

            /// <summary>
            /// Value equality over all five fields via Objects.equals, which treats two nulls as
            /// equal and compares java.util lists element by element in order. So lists [a, b] and
            /// [b, a] make two alerts unequal. The is test also accepts subclasses.
            /// </summary>
            public override bool equals(object o)
            {
                if (this == o)
                {
                    return true;
                }
                if (!(o is AlertSettings))
                {
                    return false;
                }
                AlertSettings alertSettings = (AlertSettings)o;
                return Objects.equals(enabled, alertSettings.enabled) &&
                       Objects.equals(channels, alertSettings.channels) &&
                       Objects.equals(recipients, alertSettings.recipients) &&
                       Objects.equals(userRecipients, alertSettings.userRecipients) &&
                       Objects.equals(afterN, alertSettings.afterN);
            }

            /// <summary>
            /// Hashes the same five fields that equals compares, keeping equal objects at equal
            /// hashes. Because list hashes follow their contents, changing a list after the object
            /// has been used as a hash key changes its hash.
            /// </summary>
            public override int hashCode()
            {
                return Objects.hash(enabled, channels, recipients, userRecipients, afterN);
            }
        }

        /// <summary>
        /// Holds a screenClass with a boxed allowForMinutes and a boxed forever flag, so either may
        /// be null. Nothing here checks how the minutes and the flag relate, for example forever
        /// true alongside a minute count.
        /// </summary>
        [JsonInclude(JsonInclude.Include.NON_NULL)]
        public class ContentAllowance : Object
        {
            private string screenClass;

            private Integer allowForMinutes;

            private Boolean forever;

            public ContentAllowance()
            {
            }

            /// <summary>
            /// Stores the three values as given, nulls included. The no-argument constructor above
            /// leaves all three null.
            /// </summary>
            public ContentAllowance(string screenClass, Integer allowForMinutes, Boolean forever)
            {
                this.screenClass = screenClass;
                this.allowForMinutes = allowForMinutes;
                this.forever = forever;
            }

            public virtual string getScreenClass()
            {
                return screenClass;
            }

            public virtual void setScreenClass(string screenClass)
            {
                this.screenClass = screenClass;
            }

            public virtual Integer getAllowForMinutes()
            {
                return allowForMinutes;
            }

            public virtual void setAllowForMinutes(Integer allowForMinutes)
            {
                this.allowForMinutes = allowForMinutes;
            }

            public virtual Boolean getForever()
            {
                return forever;
            }

            public virtual void setForever(Boolean forever)
            {
                this.forever = forever;
            }

            /// <summary>
            /// Equal only when screenClass, allowForMinutes and forever all match under
            /// Objects.equals, with null matching null.
            /// </summary>
            public override bool equals(object o)
            {
                if (this == o)
                {
                    return true;
                }
                if (!(o is ContentAllowance))
                {
                    return false;
                }
                ContentAllowance contentAllow = (ContentAllowance)o;
                return Objects.equals(screenClass, contentAllow.screenClass) &&
                       Objects.equals(allowForMinutes, contentAllow.allowForMinutes) &&
                       Objects.equals(forever, contentAllow.forever);
            }

            public override int hashCode()
            {
                return Objects.hash(screenClass, allowForMinutes, forever);
            }
        }

        /// <summary>
        /// An action string paired with an untyped arg. Since arg is any object, the result of
        /// equals and hashCode for arg rests on that object's own class.
        /// </summary>
        [JsonInclude(JsonInclude.Include.NON_NULL)]
        public class RemediationStep : Object
        {
            private string action;

            /// <summary>
            /// Untyped, so it may hold a string, a number or a nested map or list after JSON
            /// reading. Callers must check its type before use.
            /// </summary>
            private object arg;

            public RemediationStep()
            {
            }

            public RemediationStep(string action, object arg)
            {
                this.action = action;
                this.arg = arg;
            }

            public virtual string getAction()
            {
                return action;
            }

            public virtual void setAction(string action)
            {
                this.action = action;
            }

            public virtual object getArg()
            {
                return arg;
            }

            public virtual void setArg(object arg)
            {
                this.arg = arg;
            }

            /// <summary>
            /// Two steps match when both action and arg are equal. Two steps that are both empty,
            /// with null action and null arg, also count as equal.
            /// </summary>
            public override bool equals(object o)
            {
                if (this == o)
                {
                    return true;
                }
                if (!(o is RemediationStep))
                {
                    return false;
                }
                RemediationStep remediationStep = (RemediationStep)o;
                return Objects.equals(action, remediationStep.action) &&
                       Objects.equals(arg, remediationStep.arg);
            }

            public override int hashCode()
            {
                return Objects.hash(action, arg);
            }
        }

        /// <summary>
        /// Groups an enabled flag, an untyped steps list, a maxAttempts count and an escalate flag.
        /// Nothing here enforces the element type of steps or a range for maxAttempts, and any
        /// field may be null.
        /// </summary>
        [JsonInclude(JsonInclude.Include.NON_NULL)]
        public class RemediationFlow : Object
        {
            private Boolean enabled;

            private List steps;

            private Integer maxAttempts;

            private Boolean escalate;

            public RemediationFlow()
            {
            }

            public virtual Boolean getEnabled()
            {
                return enabled;
            }

            public virtual void setEnabled(Boolean enabled)
            {
                this.enabled = enabled;
            }

            public virtual List getSteps()
            {
                return steps;
            }

            public virtual void setSteps(List steps)
            {
                this.steps = steps;
            }

            public virtual Integer getMaxAttempts()
            {
                return maxAttempts;
            }

            public virtual void setMaxAttempts(Integer maxAttempts)
            {
                this.maxAttempts = maxAttempts;
            }

            public virtual Boolean getEscalate()
            {
                return escalate;
            }

            public virtual void setEscalate(Boolean escalate)
            {
                this.escalate = escalate;
            }

            /// <summary>
            /// Steps compare in list order, so the same steps in a different order make two flows
            /// unequal.
            /// </summary>
            public override bool equals(object o)
            {
                if (this == o)
                {
                    return true;
                }
                if (!(o is RemediationFlow))
                {
                    return false;
                }
                RemediationFlow remediationFlow = (RemediationFlow)o;
                return Objects.equals(enabled, remediationFlow.enabled) &&
                       Objects.equals(steps, remediationFlow.steps) &&
                       Objects.equals(maxAttempts, remediationFlow.maxAttempts) &&
                       Objects.equals(escalate, remediationFlow.escalate);
            }

            public override int hashCode()
            {
                return Objects.hash(enabled, steps, maxAttempts, escalate);
            }
        }

        /// <summary>
        /// Starts at 0 from the constructor rather than null, so a fresh config always writes this
        /// field to JSON.
        /// </summary>
        private Integer timesThreshold;

        private string message;

        private Boolean requireUserApproval;

        /// <summary>
        /// Untyped, so it can hold a number, a string or a nested structure. equals and hashCode
        /// rely on that object's own equality.
        /// </summary>
        private object valueThreshold;

        private string durationType;

        private Integer durationValue;

        private Boolean isEnabled;

        private Boolean emailNotificationEnabled;

        private List notificationEmails;

        private Boolean notify;

        private Boolean notifyOnResolve;

        private string signalRef;

        /// <summary>
        /// The @ escapes the C# keyword so the field can be named operator. Its accessors are
        /// getOperator and setOperator.
        /// </summary>
        private string @operator;

        private string stateValue;

        private string windowType;

        private Integer windowPerMinutes;

        private string thresholdUnit;

        private string severity;

        private Boolean deemIncident;

        /// <summary>
        /// Compared by value through AlertSettings.equals, so two configs with separate but equal
        /// alert objects still match.
        /// </summary>
        private AlertSettings alert;

        private RemediationFlow remediation;

        private List scheduleDays;

        /// <summary>
        /// activeFrom, activeTo and scheduleTz are kept as plain strings. No parsing or format
        /// check happens here.
        /// </summary>
        private string activeFrom;

        private string activeTo;

        private string scheduleTz;

        private Long lastFiredAt;

        /// <summary>
        /// A primitive bool, unlike its boxed neighbours, so it is never null and NON_NULL never
        /// drops it from JSON. seededDefault below behaves the same way.
        /// </summary>
        private bool planGated;

        private string createdBy;

        private string lastModifiedBy;

        private bool seededDefault;

        /// <summary>
        /// Spring Data's Transient keeps these three counters out of the stored document. A loaded
        /// instance has them null until something sets them, and equals and hashCode ignore them.
        /// </summary>
        [Transient]
        private Long activeIssueCount;

        [Transient]
        private Long triggerCount;

        [Transient]
        private Long lastTriggeredAt;

        /// <summary>
        /// A primitive long, so it defaults to 0 and is always written. equals and hashCode box it
        /// with Long.valueOf to pass it to Objects.
        /// </summary>
        private long cooldownMS;

        private List groupIdsList;

        private HashMap subEvents;

        /// <summary>
        /// NON_EMPTY drops these three lists from JSON when they are null or empty. Their setters
        /// also store null in place of an empty list, so after a setter call, empty and null look
        /// the same both in JSON and in equals.
        /// </summary>
        [JsonInclude(JsonInclude.Include.NON_EMPTY)]
        private List onlyClasses;

        [JsonInclude(JsonInclude.Include.NON_EMPTY)]
        private List alsoClasses;

        [JsonInclude(JsonInclude.Include.NON_EMPTY)]
        private List allowedContent;

        /// <summary>
        /// Internal rather than private, so code in the same assembly can reach the workflow link
        /// without the accessors. Of the three fields, only workFlowItemId takes part in equals and
        /// hashCode.
        /// </summary>
        internal string workFlowItemId;

        internal string workFlowItemName;

        internal WorkFlowItem workFlowItem;

        private HashMap properties;

        private Long incidentActiveDurationMS;

        private string owner;

        private Integer orderIndex;

        private Integer version;

        /// <summary>
        /// A new config starts enabled with timesThreshold 0, email and both notify flags off, unit
        /// percent, no plan gating, not seeded, no cooldown and version 0. Every field not set here
        /// starts null, and a later setter call replaces any default.
        /// </summary>
        public IncidentConfig()
        {
            timesThreshold = Integer.valueOf(0);
            isEnabled = Boolean.valueOf(true);
            emailNotificationEnabled = Boolean.valueOf(false);
            notify = Boolean.valueOf(false);
            notifyOnResolve = Boolean.valueOf(false);
            // Plain string; it is not checked against any set of units here.
            thresholdUnit = "percent";
            planGated = false;
            seededDefault = false;
            cooldownMS = 0L;
            // 86,400,000 ms is 24 × 60 × 60 × 1000, one day.
            incidentActiveDurationMS = Long.valueOf(86400000L);
            version = Integer.valueOf(0);
        }

        public virtual Boolean getNotify()
        {
            return notify;
        }

        public virtual void setNotify(Boolean notify)
        {
            this.notify = notify;
        }

        public virtual Boolean getNotifyOnResolve()
        {
            return notifyOnResolve;
        }

        public virtual void setNotifyOnResolve(Boolean notifyOnResolve)
        {
            this.notifyOnResolve = notifyOnResolve;
        }

        public virtual Long getLastFiredAt()
        {
            return lastFiredAt;
        }

        public virtual void setLastFiredAt(Long lastFiredAt)
        {
            this.lastFiredAt = lastFiredAt;
        }

        public virtual bool getPlanGated()
        {
            return planGated;
        }

        public virtual void setPlanGated(bool planGated)
        {
            this.planGated = planGated ? true : false;
        }

        public virtual string getCreatedBy()
        {
            return createdBy;
        }

        public virtual void setCreatedBy(string createdBy)
        {
            this.createdBy = createdBy;
        }

        public virtual string getLastModifiedBy()
        {
            return lastModifiedBy;
        }

        public virtual void setLastModifiedBy(string lastModifiedBy)
        {
            this.lastModifiedBy = lastModifiedBy;
        }

        public virtual bool getSeededDefault()
        {
            return seededDefault;
        }

        public virtual void setSeededDefault(bool seededDefault)
        {
            this.seededDefault = seededDefault ? true : false;
        }

        public virtual Long getActiveIssueCount()
        {
            return activeIssueCount;
        }

        public virtual void setActiveIssueCount(Long activeIssueCount)
        {
            this.activeIssueCount = activeIssueCount;
        }

        public virtual Long getTriggerCount()
        {
            return triggerCount;
        }

        public virtual void setTriggerCount(Long triggerCount)
        {
            this.triggerCount = triggerCount;
        }

        public virtual Long getLastTriggeredAt()
        {
            return lastTriggeredAt;
        }

        public virtual void setLastTriggeredAt(Long lastTriggeredAt)
        {
            this.lastTriggeredAt = lastTriggeredAt;
        }

        public virtual string getSignalRef()
        {
            return signalRef;
        }

        public virtual void setSignalRef(string signalRef)
        {
            this.signalRef = signalRef;
        }

        public virtual string getThresholdUnit()
        {
            return thresholdUnit;
        }

        public virtual void setThresholdUnit(string thresholdUnit)
        {
            this.thresholdUnit = thresholdUnit;
        }

        public virtual string getOperator()
        {
            return @operator;
        }

        public virtual void setOperator(string @operator)
        {
            this.@operator = @operator;
        }

        public virtual string getStateValue()
        {
            return stateValue;
        }

        public virtual void setStateValue(string stateValue)
        {
            this.stateValue = stateValue;
        }

        public virtual string getWindowType()
        {
            return windowType;
        }

        public virtual void setWindowType(string windowType)
        {
            this.windowType = windowType;
        }

        public virtual Integer getWindowPerMinutes()
        {
            return windowPerMinutes;
        }

        public virtual void setWindowPerMinutes(Integer windowPerMinutes)
        {
            this.windowPerMinutes = windowPerMinutes;
        }

        public virtual string getSeverity()
        {
            return severity;
        }

        public virtual void setSeverity(string severity)
        {
            this.severity = severity;
        }

        public virtual Boolean getDeemIncident()
        {
            return deemIncident;
        }

        public virtual void setDeemIncident(Boolean deemIncident)
        {
            this.deemIncident = deemIncident;
        }

        public virtual AlertSettings getAlert()
        {
            return alert;
        }

        public virtual void setAlert(AlertSettings alert)
        {
            this.alert = alert;
        }

        public virtual RemediationFlow getRemediation()
        {
            return remediation;
        }

        public virtual void setRemediation(RemediationFlow remediation)
        {
            this.remediation = remediation;
        }

        public virtual List getScheduleDays()
        {
            return scheduleDays;
        }

        public virtual void setScheduleDays(List scheduleDays)
        {
            this.scheduleDays = scheduleDays;
        }

        public virtual string getActiveFrom()
        {
            return activeFrom;
        }

        public virtual void setActiveFrom(string activeFrom)
        {
            this.activeFrom = activeFrom;
        }

        public virtual string getActiveTo()
        {
            return activeTo;
        }

        public virtual void setActiveTo(string activeTo)
        {
            this.activeTo = activeTo;
        }

        public virtual string getScheduleTz()
        {
            return scheduleTz;
        }

        public virtual void setScheduleTz(string scheduleTz)
        {
            this.scheduleTz = scheduleTz;
        }

        public virtual long getCooldownMS()
        {
            return cooldownMS;
        }

        public virtual void setCooldownMS(long cooldownMS)
        {
            this.cooldownMS = cooldownMS;
        }

        public virtual Boolean getIsEnabled()
        {
            return isEnabled;
        }

        public virtual void setIsEnabled(Boolean isEnabled)
        {
            this.isEnabled = isEnabled;
        }

        public virtual List getGroupIdsList()
        {
            return groupIdsList;
        }

        public virtual void setGroupIdsList(List groupIdsList)
        {
            this.groupIdsList = groupIdsList;
        }

        public virtual HashMap getSubEvents()
        {
            return subEvents;
        }

        public virtual void setSubEvents(HashMap subEvents)
        {
            this.subEvents = subEvents;
        }

        public virtual List getOnlyClasses()
        {
            return onlyClasses;
        }

        public virtual void setOnlyClasses(List onlyClasses)
        {
            // Null or empty becomes null. A non-empty list is stored as the same reference without
            // copying, so later changes by the caller show here. For example, passing an empty
            // ArrayList makes getOnlyClasses return null, not an empty list.
            this.onlyClasses = onlyClasses != null && !onlyClasses.isEmpty() ? onlyClasses : null;
        }

        public virtual List getAlsoClasses()
        {
            return alsoClasses;
        }

        public virtual void setAlsoClasses(List alsoClasses)
        {
            // Same null-for-empty rule and same shared reference as setOnlyClasses.
            this.alsoClasses = alsoClasses != null && !alsoClasses.isEmpty() ? alsoClasses : null;
        }

        public virtual List getAllowedContent()
        {
            return allowedContent;
        }

        public virtual void setAllowedContent(List allowedContent)
        {
            // Same null-for-empty rule and same shared reference as setOnlyClasses.
            this.allowedContent = allowedContent != null && !allowedContent.isEmpty() ? allowedContent : null;
        }

        public virtual string getWorkFlowItemId()
        {
            return workFlowItemId;
        }

        public virtual void setWorkFlowItemId(string workFlowItemId)
        {
            this.workFlowItemId = workFlowItemId;
        }

        public virtual string getWorkFlowItemName()
        {
            return workFlowItemName;
        }

        public virtual void setWorkFlowItemName(string workFlowItemName)
        {
            this.workFlowItemName = workFlowItemName;
        }

        public virtual Integer getVersion()
        {
            return version;
        }

        public virtual void setVersion(Integer version)
        {
            this.version = version;
        }

        public virtual string getOwner()
        {
            return owner;
        }

        public virtual void setOwner(string owner)
        {
            this.owner = owner;
        }

        public virtual Integer getOrderIndex()
        {
            return orderIndex;
        }

        public virtual void setOrderIndex(Integer orderIndex)
        {
            this.orderIndex = orderIndex;
        }

        public virtual string getMessage()
        {
            return message;
        }

        public virtual void setMessage(string message)
        {
            this.message = message;
        }

        public virtual Boolean getRequireUserApproval()
        {
            return requireUserApproval;
        }

        public virtual void setRequireUserApproval(Boolean requireUserApproval)
        {
            this.requireUserApproval = requireUserApproval;
        }

        public virtual Integer getTimesThreshold()
        {
            return timesThreshold;
        }

        public virtual void setTimesThreshold(Integer timesThreshold)
        {
            this.timesThreshold = timesThreshold;
        }

        public virtual object getValueThreshold()
        {
            return valueThreshold;
        }

        public virtual void setValueThreshold(object valueThreshold)
        {
            this.valueThreshold = valueThreshold;
        }

        public virtual string getDurationType()
        {
            return durationType;
        }

        public virtual void setDurationType(string durationType)
        {
            this.durationType = durationType;
        }

        public virtual Integer getDurationValue()
        {
            return durationValue;
        }

        public virtual void setDurationValue(Integer durationValue)
        {
            this.durationValue = durationValue;
        }

        public virtual WorkFlowItem getWorkFlowItem()
        {
            return workFlowItem;
        }

        public virtual void setWorkFlowItem(WorkFlowItem workFlowItem)
        {
            this.workFlowItem = workFlowItem;
        }

        public virtual HashMap getProperties()
        {
            return properties;
        }

        public virtual void setProperties(HashMap properties)
        {
            this.properties = properties;
        }

        public virtual Long getIncidentActiveDurationMS()
        {
            return incidentActiveDurationMS;
        }

        public virtual void setIncidentActiveDurationMS(Long incidentActiveDurationMS)
        {
            this.incidentActiveDurationMS = incidentActiveDurationMS;
        }

        public virtual Boolean getEmailNotificationEnabled()
        {
            return emailNotificationEnabled;
        }

        public virtual void setEmailNotificationEnabled(Boolean emailNotificationEnabled)
        {
            this.emailNotificationEnabled = emailNotificationEnabled;
        }

        public virtual List getNotificationEmails()
        {
            return notificationEmails;
        }

        public virtual void setNotificationEmails(List notificationEmails)
        {
            this.notificationEmails = notificationEmails;
        }

        /// <summary>
        /// Returns message with each {{key}} replaced by its value from props. For example, "Disk
        /// at {{pct}}%" with pct = "91" gives "Disk at 91%". Values must be strings or null: each
        /// is cast to string, so another type throws InvalidCastException, which this method does
        /// not catch. The stored message stays unchanged.
        /// </summary>
        public virtual string renderMessage(Map props)
        {
            // A null or empty message, or a null or empty map, returns message as it is (possibly
            // null) without looping.
            if (message == null || message.Length == 0 || props == null || props.isEmpty())
            {
                return message;
            }
            // Works on a local copy of the reference; strings are immutable, so each Replace
            // yields a new string and the field is never touched.
            string rendered = message;
            Iterator iterator = props.entrySet().iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }
                Map.Entry entry = (Map.Entry)iterator.next();
                // In the interpolated string each doubled brace is one literal brace, so the key
                // host becomes the placeholder {{host}}.
                string placeholder = $"{{{{{entry.getKey()}}}}}";
                // A null value maps to empty text, so its placeholder is removed rather than left
                // in place.
                string replacement = entry.getValue() != null ? ((string)entry.getValue()) : "";
                // Replace swaps every occurrence, and entries apply one after another in the map's
                // iteration order. A replacement that itself contains another key's placeholder
                // can be replaced again by a later entry. Placeholders whose key is not in props
                // stay in the text.
                rendered = rendered.Replace(placeholder, replacement);
            }

            return rendered;
        }

        /// <summary>
        /// Builds a rendered copy of workFlowItem: it serializes the item to JSON, applies the same
        /// {{key}} substitution as renderMessage to the whole text, then reads the result back as a
        /// new WorkFlowItem. The stored item is not changed. On the early return or after any
        /// exception, the stored instance itself comes back rather than a copy, so changes made to
        /// that result reach this config's item.
        /// </summary>
        public virtual WorkFlowItem renderWorkFlowItem(Map props)
        {
            // A missing item, or no properties to apply, skips serialization and returns the
            // stored item.
            if (workFlowItem == null || props == null || props.isEmpty())
            {
                return workFlowItem;
            }
            try
            {
                string json = OBJECT_MAPPER.writeValueAsString(workFlowItem);
                Iterator iterator = props.entrySet().iterator();
                while (true)
                {
                    if (!iterator.hasNext())
                    {
                        break;
                    }
                    Map.Entry entry = (Map.Entry)iterator.next();
                    string placeholder = $"{{{{{entry.getKey()}}}}}";
                    string replacement = entry.getValue() != null ? ((string)entry.getValue()) : "";
                    // Substitution runs over the whole serialized text, so a placeholder in any
                    // string written into the JSON is filled, whatever field it sits in.
                    json = json.Replace(placeholder, replacement);
                }

                // Reads the edited JSON back as a fresh WorkFlowItem. If the text no longer reads
                // as one, readValue throws and the catch returns the original.
                return (WorkFlowItem)OBJECT_MAPPER.readValue(json, ikvm.@internal.ClassLiteral<WorkFlowItem>.Value);
            }
            catch (Exception)
            {
                // Any failure falls back to the unrendered stored item: serialization, a
                // non-string value in props, or reading the JSON back.
                return workFlowItem;
            }
        }

        /// <summary>
        /// Reference equality short-circuits. Otherwise the other object must be an IncidentConfig
        /// and pass base.equals before any field here is compared.
        /// </summary>
        public override bool equals(object o)
        {
            if (this == o)
            {
                return true;
            }
            if (!(o is IncidentConfig))
            {
                return false;
            }
            if (!base.equals(o))
            {
                return false;
            }
            IncidentConfig monitorConfigItem = (IncidentConfig)o;
            // Fields this override does not compare: notify, notifyOnResolve, lastFiredAt,
            // planGated, createdBy, lastModifiedBy, seededDefault, the three transient counters,
            // workFlowItemName, workFlowItem, properties, incidentActiveDurationMS, owner,
            // orderIndex and version. Two configs differing only in these are equal unless
            // base.equals tells them apart.
            return Objects.equals(message, monitorConfigItem.message) &&
                   Objects.equals(severity, monitorConfigItem.severity) &&
                   Objects.equals(requireUserApproval, monitorConfigItem.requireUserApproval) &&
                   Objects.equals(timesThreshold, monitorConfigItem.timesThreshold) &&
                   Objects.equals(valueThreshold, monitorConfigItem.valueThreshold) &&
                   Objects.equals(durationType, monitorConfigItem.durationType) &&
                   Objects.equals(durationValue, monitorConfigItem.durationValue) &&
                   Objects.equals(subEvents, monitorConfigItem.subEvents) &&
                   Objects.equals(onlyClasses, monitorConfigItem.onlyClasses) &&
                   Objects.equals(alsoClasses, monitorConfigItem.alsoClasses) &&
                   Objects.equals(allowedContent, monitorConfigItem.allowedContent) &&
                   Objects.equals(workFlowItemId, monitorConfigItem.workFlowItemId) &&
                   Objects.equals(isEnabled, monitorConfigItem.isEnabled) &&
                   Objects.equals(emailNotificationEnabled, monitorConfigItem.emailNotificationEnabled) &&
                   Objects.equals(notificationEmails, monitorConfigItem.notificationEmails) &&
                   Objects.equals(groupIdsList, monitorConfigItem.groupIdsList) &&
                   Objects.equals(signalRef, monitorConfigItem.signalRef) &&
                   Objects.equals(@operator, monitorConfigItem.@operator) &&
                   Objects.equals(stateValue, monitorConfigItem.stateValue) &&
                   Objects.equals(windowType, monitorConfigItem.windowType) &&
                   Objects.equals(windowPerMinutes, monitorConfigItem.windowPerMinutes) &&
                   Objects.equals(thresholdUnit, monitorConfigItem.thresholdUnit) &&
                   Objects.equals(severity, monitorConfigItem.severity) &&
                   Objects.equals(deemIncident, monitorConfigItem.deemIncident) &&
                   Objects.equals(alert, monitorConfigItem.alert) &&
                   Objects.equals(remediation, monitorConfigItem.remediation) &&
                   Objects.equals(Long.valueOf(cooldownMS), Long.valueOf(monitorConfigItem.cooldownMS)) &&
                   Objects.equals(scheduleDays, monitorConfigItem.scheduleDays) &&
                   Objects.equals(activeFrom, monitorConfigItem.activeFrom) &&
                   Objects.equals(activeTo, monitorConfigItem.activeTo) &&
                   Objects.equals(scheduleTz, monitorConfigItem.scheduleTz);
        }

        /// <summary>
        /// Folds in base.hashCode, boxed with Integer.valueOf, then the same fields that equals
        /// compares, so equal configs hash equal. A field added to equals must be added here too,
        /// and the reverse.
        /// </summary>
        public override int hashCode()
        {
            return Objects.hash(Integer.valueOf(base.hashCode()), message, severity, requireUserApproval, timesThreshold, valueThreshold,
                durationType, durationValue, subEvents, onlyClasses, alsoClasses, allowedContent, workFlowItemId,
                isEnabled, emailNotificationEnabled, notificationEmails, groupIdsList, signalRef, @operator, stateValue,
                windowType, windowPerMinutes, thresholdUnit, severity, deemIncident, alert, remediation, Long.valueOf(cooldownMS),
                scheduleDays, activeFrom, activeTo, scheduleTz);
        }

        /// <summary>
        /// Runs once, before the type is first used, so OBJECT_MAPPER is set before any
        /// renderWorkFlowItem call. The mapper keeps Jackson's default settings.
        /// </summary>
        static IncidentConfig()
        {
            OBJECT_MAPPER = new ObjectMapper();
        }
    }
}
