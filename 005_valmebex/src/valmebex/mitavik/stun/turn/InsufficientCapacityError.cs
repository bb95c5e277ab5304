/*
 * An Error with ErrorCode.StunTurnInsufficientCapacity whose description is the code's text, a
 * space and the trimmed message. A null message is replaced by a stored default the first time
 * getDescription runs, and that change stays on the instance.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class InsufficientCapacityError : Error
	{
		[LineNumberTable(new byte[] { 159, 134, 98, 111 })]
		public InsufficientCapacityError(string message)
			: base(ErrorCode.StunTurnInsufficientCapacity, message)
		{
		}

		[LineNumberTable(new byte[] { 159, 138, 130, 109, 105, 140, 104 })]
		public override string getDescription()
		{
			var toString = getErrorCode().toString();
			if (null == getMessage())
				setMessage("Server responded with 508 Insufficient Capacity.");
			var str1 = getMessage();
			return toString + " " + java.lang.String.instancehelper_trim(str1);
		}

		[LineNumberTable(new byte[] { 159, 132, 130, 106 })]
		public InsufficientCapacityError()
			: this((string)null)
		{
		}
	}
}
