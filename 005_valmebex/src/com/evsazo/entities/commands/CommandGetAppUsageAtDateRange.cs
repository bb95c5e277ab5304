/*
 * Command that asks for app usage between a start day and an end day, both held as strings. The
 * parameterless constructor and genMockData set both values to the current day in yyyyMMdd form,
 * so a default range covers one day. The two-argument constructor and the setters accept any
 * string without checking it. createDesc puts the pair into a sentence using a fixed US locale.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandGetAppUsageAtDateRange : global::com.evsazo.entities.commands.CommandData
	{
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new static void EnsureClassInitialized()
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			130,
			162,
			105,
			104,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandGetAppUsageAtDateRange(string start, string end)
		{
			this.start = start;
			this.end = end;
		}

		[LineNumberTable(21)]
		public virtual string getStart()
		{
			return this.start;
		}

		[LineNumberTable(new byte[]
		{
			159,
			136,
			130,
			104
		})]
		public virtual void setStart(string start)
		{
			this.start = start;
		}

		[LineNumberTable(31)]
		public virtual string getEnd()
		{
			return this.end;
		}

		[LineNumberTable(new byte[]
		{
			159,
			133,
			66,
			104
		})]
		public virtual void setEnd(string end)
		{
			this.end = end;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			132,
			98,
			105,
			103,
			103,
			108,
			110,
			110
		})]
		public CommandGetAppUsageAtDateRange()
		{
			// Both Date objects are taken at construction time, so start and end fall on the same
			// day unless the two calls straddle midnight.
			global::java.util.Date startDate = new global::java.util.Date();
			global::java.util.Date endDate = new global::java.util.Date();
			// The pattern gives eight digits: four for the year, then two each for the month and
			// the day. SimpleDateFormat uses the default time zone, so the day depends on where
			// this code runs.
			global::java.text.SimpleDateFormat simpleDateFormat = new global::java.text.SimpleDateFormat("yyyyMMdd");
			this.start = ((global::java.text.DateFormat)simpleDateFormat).format(startDate);
			this.end = ((global::java.text.DateFormat)simpleDateFormat).format(endDate);
		}

		[LineNumberTable(new byte[]
		{
			159,
			128,
			162,
			103,
			103,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::com.evsazo.entities.commands.CommandData genMockData()
		{
			// Repeats the default constructor's logic and passes the two strings to the
			// two-argument constructor, giving a one-day range for today.
			global::java.util.Date startDate = new global::java.util.Date();
			global::java.util.Date endDate = new global::java.util.Date();
			global::java.text.SimpleDateFormat simpleDateFormat = new global::java.text.SimpleDateFormat("yyyyMMdd");
			string startDay = ((global::java.text.DateFormat)simpleDateFormat).format(startDate);
			string endDay = ((global::java.text.DateFormat)simpleDateFormat).format(endDate);
			return new CommandGetAppUsageAtDateRange(startDay, endDay);
		}

		[LineNumberTable(67)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string createDesc()
		{
			// The positional %1$s and %2$s put start first and end second: with start "S" and end
			// "E" the text is "Get app usage between S to E". Locale.US keeps the output
			// independent of the default locale.
			return global::java.lang.String.format(global::java.util.Locale.US, "Get app usage between %1$s to %2$s", new object[]
			{
				this.start,
				this.end
			});
		}

		[LineNumberTable(72)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
		{
			// Requires PermissionsAC1.ovr.
			return global::evsazo.security.ACLConsts.PermissionsAC1.ovr;
		}

		[HideFromJava]
		static CommandGetAppUsageAtDateRange()
		{
			CommandData.EnsureClassInitialized();
		}

		[SecurityCritical]
		[HideFromJava]
		protected CommandGetAppUsageAtDateRange(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Fixed version marker for serialized instances of this class.
		/// </summary>
		private const long serialVersionUID = 4487128077387613363L;

		/// <summary>
		/// Holds a yyyyMMdd day when set by the parameterless constructor or genMockData; setStart
		/// and the two-argument constructor store any string as given.
		/// </summary>
		internal string start;

		internal string end;
	}
}
