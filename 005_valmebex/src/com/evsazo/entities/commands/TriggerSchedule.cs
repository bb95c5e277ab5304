/*
 * Wraps a loosely typed HashMap of schedule settings (start and end times, interval type and unit
 * count, selected weekdays or month days, range, TTL and flags) and exposes typed getters that
 * accept the several numeric and date forms a deserialized map can hold. calcNextSupposedIterTime
 * and calcLastSupposedIterTime both go through calcNextOrPrev. For fixed-length intervals it steps
 * whole intervals from the start time. For weekday and month-day schedules it hands off to
 * calcNextOrPrevOfDaysOfInterval, which searches the calendar for the nearest selected day at the
 * start time's time of day. The getters read scheduleData without a null check, so setScheduleData
 * must run before they are used.
 */
using java.lang;
using java.text;
using java.util;
using org.apache.commons.lang3;
using org.slf4j;
using com.fasterxml.jackson.annotation;

namespace com.evsazo.entities.commands
{
	[System.Serializable]
	public class TriggerSchedule : TriggerRange
	{
		private const long serialVersionUID = 1L;

		public const string KEY_START_TIME = "startTime";

		public const string KEY_END_TIME = "endTime";

		public const string KEY_INTERVAL_TYPE = "intervalType";

		public const string KEY_INTERVAL_UNIT_COUNT = "intervalUnitCount";

		/// <summary>
		/// The stored key text is "daysOFWeek" with this exact casing, and HashMap lookups are
		/// case-sensitive, so whatever builds the map must use it as written; the same holds for
		/// "daysOFMonth".
		/// </summary>
		public const string KEY_DAYS_OF_WEEK = "daysOFWeek";

		public const string KEY_DAYS_OF_MONTH = "daysOFMonth";

		public const string KEY_RANGE = "range";

		public const string KEY_TTL = "ttl";

		public const string KEY_LAST_DAY_OF_MONTH = "lastDayOfMonth";

		public const string KEY_WAIT_FOR_IDLE = "waitForIdle";

		/// <summary>
		/// Interval type values are matched case-insensitively against the stored intervalType.
		/// </summary>
		public const string INTERVAL_TYPE_MINUTE = "minute";

		public const string INTERVAL_TYPE_HOUR = "hour";

		public const string INTERVAL_TYPE_DAY = "day";

		public const string INTERVAL_TYPE_WEEK = "week";

		public const string INTERVAL_TYPE_DAY_OF_WEEK = "day_of_week";

		public const string INTERVAL_TYPE_DAYS_OF_MONTH = "days_of_month";

		public const string INTERVAL_TYPE_ONCE = "once";

		/// <summary>
		/// Direction tokens for calcNextOrPrev; only a case-insensitive match of BEFORE searches
		/// backward, and any other value searches forward.
		/// </summary>
		public const string BEFORE = "BEFORE";

		public const string AFTER = "AFTER";

		internal HashMap scheduleData;

		internal static Logger log = org.slf4j.LoggerFactory.getLogger(typeof(TriggerSchedule));

		public virtual HashMap getScheduleData()
		{
			return scheduleData;
		}

		[JsonIgnore()]
		public virtual bool isOnce()
		{
			string thisValue = getIntervalType();

			return StringUtils.equalsIgnoreCase(thisValue, INTERVAL_TYPE_ONCE);
		}

		[JsonIgnore()]
		public virtual Date getStartTime()
		{
			// The start time may be stored as epoch milliseconds (Long) or as a Date; any other
			// type fails the cast.
			if (scheduleData.get(KEY_START_TIME) is Long)
			{
				return new Date(((Long)scheduleData.get(KEY_START_TIME)).longValue());
			}
			
			return (Date)scheduleData.get(KEY_START_TIME);
		}
		
		[JsonIgnore()]
		public virtual int getRange()
		{
			object thisValue = scheduleData.get(KEY_RANGE);
			
			// A missing range reads as 0, which isRangeSchedule and the end-time getters treat as
			// no range.
			if (thisValue == null)
			{
				return 0;
			}
			
			return ((Integer)thisValue).intValue();
		}
		
		[JsonIgnore()]
		public virtual long getTTL()
		{
			object thisValue = scheduleData.get(KEY_TTL);
			
			if (thisValue == null)
			{
				return 0L;
			}
			
			// Integer, Double and Long are accepted; a Double is truncated toward zero by
			// longValue.
			if (thisValue is Integer)
			{
				return ((Integer)thisValue).longValue();
			}
			
			if (thisValue is Double)
			{
				return ((Double)thisValue).longValue();
			}
			
			return ((Long)thisValue).longValue();
		}
		
		[JsonIgnore()]
		public virtual string getIntervalType()
		{
			return (string)scheduleData.get(KEY_INTERVAL_TYPE);
		}
		
		[JsonIgnore()]
		public virtual float getIntervalUnitCount()
		{
			object thisValue = scheduleData.get(KEY_INTERVAL_UNIT_COUNT);
			
			if (thisValue == null)
			{
				return 0f; 
			}
			
			// The count may be fractional, for example 1.5 with hour intervals.
			if (thisValue is Double)
			{
				return ((Double)thisValue).floatValue();
			}
			
			if (thisValue is Integer)
			{
				return ((Integer)thisValue).floatValue();
			}
			
			return ((Float)thisValue).floatValue();
		}

		[JsonIgnore()]
		private long calcNextOrPrev(Date baseTime, string beforeOrAfter)
		{
			bool before = StringUtils.equalsIgnoreCase(beforeOrAfter, BEFORE);

			Date startTime = getStartTime();

			Calendar startTimeCal = Calendar.getInstance();

			startTimeCal.setTime(startTime);

			// Day-based schedules have no fixed interval length, so they bypass the arithmetic
			// below.
			if (isDayOfInterval())
			{
				return calcNextOrPrevOfDaysOfInterval(baseTime, beforeOrAfter, before, startTimeCal);
			}

			long result = 0;

			if (isOnce())
			{
				// For once schedules getIntervalMili is 0, so both directions return the start
				// time itself.
				result = startTime.getTime();
			}
			else
			{
				long timeFromOriginalStart = baseTime.getTime() - startTime.getTime();

				// Example: start 10:00, hour interval with count 2 (7,200,000 ms), base 15:30
				// gives 19,800,000 ms elapsed; 2.75 truncates to 2 iterations, so the result is
				// 14:00, and AFTER then returns 16:00.
				int iterationsCount = (int)((double)timeFromOriginalStart / (double)getIntervalMili());

				result = startTime.getTime() + iterationsCount * getIntervalMili();

				log.debug("     timeFromOriginalStart: " + timeFromOriginalStart + "\n     iterationsCount: " + iterationsCount);
			}

			if (before)
			{
				return result;
			}

			// The forward result is one interval past the most recent boundary at or before
			// baseTime.
			return result + getIntervalMili();
		}

		[JsonIgnore()]
		public virtual bool isInterval(string _intervalType)
		{
			string thisValue = getIntervalType();

			return StringUtils.equalsIgnoreCase(thisValue, _intervalType);
		}

		[JsonIgnore()]
		public virtual bool isDayOfInterval()
		{
			return (isInterval(INTERVAL_TYPE_DAY_OF_WEEK) || isInterval(INTERVAL_TYPE_DAYS_OF_MONTH) ? true : false);
		}

		/// <summary>
		/// Weekday values follow Calendar's 1 (Sunday) to 7 and month days run 1 to 31; each
		/// selected value is used as a 1-based index into selectedDays, so values outside that
		/// range throw.
		/// </summary>
		public virtual long calcNextOrPrevOfDaysOfInterval(Date baseTime, string beforeOrAfter, bool before, Calendar startTimeCal)
		{
			Calendar baseTimeCal = Calendar.getInstance();

			// With Sunday as the first day of the week, the later set of DAY_OF_WEEK resolves
			// within a Sunday-to-Saturday week, which matches the 1-to-7 scan order.
			baseTimeCal.setFirstDayOfWeek(Calendar.SUNDAY);

			baseTimeCal.setTime(baseTime);

			int currentDayTimeFieldValue = 0;

			int timeFieldCount = 0;

			int[] daysOfInterval = new int[0];

			bool Ds = isInterval(INTERVAL_TYPE_DAY_OF_WEEK);

			if (Ds)
			{
				currentDayTimeFieldValue = baseTimeCal.get(Calendar.DAY_OF_WEEK);
				daysOfInterval = getDaysOfWeek();
				timeFieldCount = 7;
			}
			else
			{
				currentDayTimeFieldValue = baseTimeCal.get(Calendar.DAY_OF_MONTH);
				daysOfInterval = getDaysOfMonth();
				timeFieldCount = 31;
			}

			bool[] selectedDays = new bool[timeFieldCount];

			foreach (int day in daysOfInterval)
			{
				selectedDays[day - 1] = true;
			}

			// The last-day flag marks the actual last day of baseTime's month, for example day 28
			// in a non-leap February.
			if (!Ds && isLastDayOfMonthSelected())
			{
				int maximum = baseTimeCal.getActualMaximum(Calendar.DAY_OF_MONTH);

				log.debug("lastDayOfMonthSelected: " + maximum);

				selectedDays[maximum - 1] = true;
			}
			
			int nextDay = 0;

			Calendar baseTimeWithStartTimeCal = Calendar.getInstance();

			baseTimeWithStartTimeCal.setFirstDayOfWeek(Calendar.SUNDAY);

			baseTimeWithStartTimeCal.setTime(baseTimeCal.getTime());

			baseTimeWithStartTimeCal.set(Calendar.HOUR_OF_DAY, startTimeCal.get(Calendar.HOUR_OF_DAY));

			baseTimeWithStartTimeCal.set(Calendar.MINUTE, startTimeCal.get(Calendar.MINUTE));

			baseTimeWithStartTimeCal.set(Calendar.SECOND, startTimeCal.get(Calendar.SECOND));

			baseTimeWithStartTimeCal.set(Calendar.MILLISECOND, startTimeCal.get(Calendar.MILLISECOND));

			// True when today's slot, meaning baseTime's date at the start time's clock time, is
			// earlier than baseTime. Example: start 09:00 and base 14:00 gives true.
			bool isbaseWithDifferentHourMinuteBefore = baseTimeWithStartTimeCal.getTime().before(baseTimeCal.getTime());

			SimpleDateFormat f = new SimpleDateFormat("MM-dd (E) HH:mm:ss");

			if (before)
			{
				// Scans backward from today; today counts only if its slot has already passed.
				for (int day = currentDayTimeFieldValue; day > 0; --day)
				{
					if (selectedDays[day - 1])
					{
						if (day == currentDayTimeFieldValue)
						{
							if (isbaseWithDifferentHourMinuteBefore)
							{
								nextDay = day;
								break;
							}
							continue;
						}

						nextDay = day;
						break;
					}

				}

				// No match remained in this week or month, so the latest selected day is taken
				// from the previous period. The loop also reaches today, so with only Wednesday
				// selected, a Wednesday 08:00 base and a 09:00 start, the result falls back seven
				// days to the previous Wednesday.
				if (nextDay == 0)
				{
					for (int day = timeFieldCount; day > currentDayTimeFieldValue - 1; --day)
					{
						if (selectedDays[day - 1])
						{
							nextDay = day;

							if (Ds)
							{
								baseTimeCal.add(Calendar.DAY_OF_MONTH, -7);
							}
							else
							{
								baseTimeCal.add(Calendar.MONTH, -1);
							}
							break;
						}
					}
				}
			}
			else
			{
				// Scans forward from today; today is skipped once its slot has passed.
				for (int day = currentDayTimeFieldValue; day < timeFieldCount + 1; ++day)
				{
					if (selectedDays[day - 1])
					{
						if (day == currentDayTimeFieldValue && isbaseWithDifferentHourMinuteBefore)
						{
							continue;
						}

						nextDay = day;
						break;
					}

				}

				if (nextDay == 0)
				{
					// Wraps into the next week or month. Today is included here, so a single
					// selected day whose slot has passed resolves to the same day one period
					// later.
					for (int day = 1; day < currentDayTimeFieldValue + 1; ++day)
					{
						if (selectedDays[day - 1])
						{
							nextDay = day;

							if (Ds)
							{
								baseTimeCal.add(Calendar.DAY_OF_MONTH, 7);
							}
							else
							{
								baseTimeCal.add(Calendar.MONTH, 1);
							}
							break;
						}
					}
				}
			}

			if (Ds)
			{
				baseTimeCal.set(Calendar.DAY_OF_WEEK, nextDay);
			}
			else
			{
				baseTimeCal.set(Calendar.DAY_OF_MONTH, nextDay);
			}

			// Puts the start time's clock time on the chosen day.
			baseTimeCal.set(Calendar.HOUR_OF_DAY, startTimeCal.get(Calendar.HOUR_OF_DAY));

			baseTimeCal.set(Calendar.MINUTE, startTimeCal.get(Calendar.MINUTE));

			baseTimeCal.set(Calendar.SECOND, startTimeCal.get(Calendar.SECOND));

			log.debug("     checking " + beforeOrAfter +

					"\n     isbaseWithDifferentHourMinuteBefore:" + Boolean.toString(isbaseWithDifferentHourMinuteBefore) +
					"\n     base: " + f.format(baseTime) +
					"\n     baseWithDifferentHourMinute: " + f.format(baseTimeWithStartTimeCal.getTime()) +
					"\n     found date: " + f.format(baseTimeCal.getTime()));

			return baseTimeCal.getTimeInMillis();
		}

		[JsonIgnore()]
		public virtual long getIntervalMili()
		{
			// Day-based or unrecognised types leave the base length at 0. Example: hour with count
			// 1.5 gives 3,600,000 × 1.5 = 5,400,000 ms.
			long result = 0;
			string type = getIntervalType();
			
			if (isOnce())
			{
				result = 0;
			}
			else if (StringUtils.equalsIgnoreCase(type, INTERVAL_TYPE_MINUTE))
			{
				result = 1000 * 60;
			}
			else if (StringUtils.equalsIgnoreCase(type, INTERVAL_TYPE_HOUR))
			{
				result = 1000 * 60 * 60;
			}
			else if (StringUtils.equalsIgnoreCase(type, INTERVAL_TYPE_DAY))
			{
				result = 1000 * 60 * 60 * 24;
			}
			else if (StringUtils.equalsIgnoreCase(type, INTERVAL_TYPE_WEEK))
			{
				result = 1000 * 60 * 60 * 24 * 7;
			}
			
			float count = getIntervalUnitCount();
			result = (long) ((double) result * count);
			
			return result;
		}
		
		[JsonIgnore()]
		public virtual int[] getDaysOfWeek()
		{
			// Accepts either an int[] or an ArrayList of Integer, the form a JSON array
			// deserializes to. In the int[] case callers receive the stored array itself.
			if (scheduleData.get(KEY_DAYS_OF_WEEK) is int[])
			{
				return (int[])scheduleData.get(KEY_DAYS_OF_WEEK);
			}

			ArrayList list = (ArrayList)scheduleData.get(KEY_DAYS_OF_WEEK);
			int[] re = new int[list.size()];

			for (int i = 0; i < re.Length; i++)
			{
				re[i] = ((Integer)list.get(i)).intValue();
			}
			
			return re;
		}
		
		[JsonIgnore()]
		public virtual int[] getDaysOfMonth()
		{
			if (scheduleData.get(KEY_DAYS_OF_MONTH) is int[])
			{
				return (int[])scheduleData.get(KEY_DAYS_OF_MONTH);
			}

			ArrayList list = (ArrayList)scheduleData.get(KEY_DAYS_OF_MONTH);
			int[] re = new int[list.size()];

			for (int i = 0; i < re.Length; i++)
			{
				re[i] = ((Integer)list.get(i)).intValue();
			}
			
			return re;
		}
		
		[JsonIgnore()]
		internal virtual bool isLastDayOfMonthSelected()
		{
			// A missing flag means the last day is not selected.
			if (!scheduleData.containsKey(KEY_LAST_DAY_OF_MONTH))
			{
				return false;
			}
			
			return ((Boolean)scheduleData.get(KEY_LAST_DAY_OF_MONTH)).booleanValue();
		}
		
		[JsonIgnore()]
		public virtual Date getEndTime()
		{
			// A once schedule ends at its start plus the range when the range is positive,
			// otherwise at its start plus the TTL.
			if (isOnce())
			{
				long time = getStartTime().getTime();
				int range = getRange();
				if (range > 0)
				{
					time += range;
				}
				else
				{
					time += getTTL();
				}
				return new Date(time);
			}
			else
			{
				object endTime = scheduleData.get(KEY_END_TIME);
				if (endTime == null)
				{
					// Without an end time, the current time plus 2000 years serves as an open end.
					Calendar c = Calendar.getInstance();
					c.add(Calendar.YEAR, 2000);
					return c.getTime();
				}
				
				if (endTime is Long)
				{
					return new Date(((Long)scheduleData.get(KEY_END_TIME)).longValue());
				}
				
				return (Date)endTime;
			}
		}

		[JsonIgnore()]
		public virtual Date getEndTimeWithTTLOrRangeAdded()
		{
			Date originalDate = getEndTime();
			long ttl = getTTL();
			int range = getRange();
			// A positive range takes precedence over the TTL, so only one of them is added.
			// Example: end 12:00 with range 600,000 ms gives 12:10.
			if (range > 0)
			{
				ttl = 0;
			}
			if (isOnce())
			{
				// For once rules getEndTime already includes the range or the TTL.
				return originalDate;
			}
			return new Date(originalDate.getTime() + ttl + range);
		}

		public virtual void setScheduleData(HashMap scheduleData)
		{
			this.scheduleData = scheduleData;
		}

		public TriggerSchedule() : base()
		{
		}

		public TriggerSchedule(string onEnterAction, string onExitAction) : base(onEnterAction, onExitAction)
		{
		}

		public override bool checkIfHasChanges(TriggerData triggerData)
		{
			// Any other trigger type counts as changed.
			if (!(triggerData is TriggerSchedule))
			{
				return true;
			}

			TriggerSchedule castedData = (TriggerSchedule)triggerData;

			// Two null maps count as equal, and exactly one null map counts as a change.
			if (scheduleData == null && castedData.getScheduleData() == null)
				return false;
			if (scheduleData == null || castedData.getScheduleData() == null)
				return true;
			// Base trigger fields are compared first, then HashMap.equals compares the map
			// entries.
			if (base.checkIfHasChanges(triggerData) || !scheduleData.equals(castedData.getScheduleData()))
			{
				return true;
			}

			return false;
		}

		[JsonIgnore()]
		public virtual bool isRangeSchedule()
		{
			return getRange() > 0;
		}

		[JsonIgnore()]
		public virtual long calcNextSupposedIterTime(Date baseTime)
		{
			return calcNextOrPrev(baseTime, AFTER);
		}

		[JsonIgnore()]
		public virtual long calcLastSupposedIterTime(Date baseTime)
		{
			return calcNextOrPrev(baseTime, BEFORE);
		}
		
		[JsonIgnore()]
		public virtual bool isIntervalTypeFixed()
		{
			string thisValue = getIntervalType();

			if (StringUtils.equalsIgnoreCase(thisValue, INTERVAL_TYPE_MINUTE) || StringUtils.equalsIgnoreCase(thisValue, INTERVAL_TYPE_HOUR) || StringUtils.equalsIgnoreCase(thisValue, INTERVAL_TYPE_DAY) || StringUtils.equalsIgnoreCase(thisValue, INTERVAL_TYPE_WEEK))
			{
				return true;
			}
			
			return false;
		}

		[JsonIgnore()]
		public virtual bool isOnceRealEndPassed()
		{
			if (!isOnce())
			{
				return false;
			}

			Date endTime = getEndTimeWithTTLOrRangeAdded();
			
			// Compared against the current system time at the moment of the call.
			return endTime.before(new Date());
		}
		
		[JsonIgnore()]
		public virtual bool isWaitForIdle()
		{
			// A missing flag reads as false.
			if (getScheduleData().containsKey(KEY_WAIT_FOR_IDLE) && ((Boolean)getScheduleData().get(KEY_WAIT_FOR_IDLE)).booleanValue())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Constructor used by .NET serialization; it only forwards to the base class.
		/// </summary>
		protected TriggerSchedule(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
