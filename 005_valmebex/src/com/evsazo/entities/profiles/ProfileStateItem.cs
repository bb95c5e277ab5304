/*
 * Records one state entry: a state string, a long timestamp, an attempt count and a map of extra
 * data. All four fields are plain stored values with no checks; the two numbers start at 0 and the
 * string and map start null.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities.profiles
{
	public class ProfileStateItem : java.lang.Object
	{
		internal string state;
		
		/// <summary>
		/// A primitive long, so it is 0 rather than null until set; this class gives it no unit.
		/// </summary>
		internal long timeStamp;
		
		/// <summary>
		/// Starts at 0; setAttempts accepts any int, including negative values.
		/// </summary>
		internal int attempts;
		
		/// <summary>
		/// Starts null and is stored and returned by reference.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap stateData;
		
		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(16)]
		public virtual HashMap getStateData()
		{
			return stateData;
		}
		
		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[] { 159, 137, 66, 104 })]
		public virtual void setStateData(HashMap stateData)
		{
			this.stateData = stateData;
		}
		
		[LineNumberTable(24)]
		public virtual long getTimeStamp()
		{
			return timeStamp;
		}
		
		[LineNumberTable(new byte[] { 159, 135, 66, 104 })]
		public virtual void setTimeStamp(long timeStamp)
		{
			this.timeStamp = timeStamp;
		}
		
		[LineNumberTable(32)]
		public virtual int getAttempts()
		{
			return attempts;
		}
		
		[LineNumberTable(new byte[] { 159, 133, 66, 104 })]
		public virtual void setAttempts(int attempts)
		{
			this.attempts = attempts;
		}
		
		[LineNumberTable(40)]
		public virtual string getState()
		{
			return state;
		}
		
		[LineNumberTable(new byte[] { 159, 131, 66, 104 })]
		public virtual void setState(string state)
		{
			this.state = state;
		}
		
		[LineNumberTable(new byte[] { 159, 131, 162, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileStateItem()
		{
		}
	}
}
