/*
 * Holds an adjustment time as a double and an offset as a TimeSpan. parse reads two
 * space-separated numbers, the first as the double and the second as whole seconds for the offset.
 * toString writes them back in the same order, separated by one space.
 */
using System;
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp {
	public class TimeZone : java.lang.Object {
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 128, 130, 105, 105, 106})]
		public TimeZone(double adjustmentTime, global::System.TimeSpan offset) {
			this.setAdjustmentTime(adjustmentTime);
			this.setOffset(offset);
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 132, 162, 106})]
		private void setAdjustmentTime(double value) {
			_adjustmentTime = value;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 131, 162, 104})]
		private void setOffset(global::System.TimeSpan value) {
			_offset = value;
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 18)]
		public virtual double getAdjustmentTime() {
			return _adjustmentTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 27)]
		public virtual System.TimeSpan getOffset() {
			return _offset;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 133, 98, 115, 107})]
		public static global::valmebex.mitavik.sdp.TimeZone parse(string s) {
			// Only the first two fields are read. For example, "100 -3600" gives an adjustment
			// time of 100 and an offset of minus one hour, and any further fields are ignored.
			string[] array = StringExtensions.split(s, new char[1] {' '});
			double adjustmentTime = global::valmebex.mitavik.ParseAssistant.parseDoubleValue(array[0]);
			return new global::valmebex.mitavik.sdp.TimeZone(adjustmentTime, new global::System.TimeSpan(0, 0, global::valmebex.mitavik.ParseAssistant.parseIntegerValue(array[1])));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 125, 98, 103, 120, 109, 127, 3})]
		public override string toString() {
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append(DoubleExtensions.toString(global::java.lang.Double.valueOf(getAdjustmentTime())));
			stringBuilder.append(" ");
			// The offset is written as its total seconds converted to an int, so any fraction of a
			// second is dropped; an offset of minus one hour is written as -3600.
			stringBuilder.append(IntegerExtensions.toString(global::java.lang.Integer.valueOf(global::IKVM.Runtime.ByteCodeHelper.d2i(getOffset().TotalSeconds))));
			return stringBuilder.toString();
		}
		
		private double _adjustmentTime;
		
		private global::System.TimeSpan _offset;
	}
}
