/*
 * Groups one timing line with the repeat-time lines that follow it, and converts between that
 * block of text and objects. parse reads the first line as the Timing and each later line that
 * begins with r as a RepeatTime, keeping their order. toString writes them back the same way,
 * ending each line with CRLF. The timing is fixed at construction and cannot be null, while repeat
 * times can be added and removed afterwards.
 */
using System;
using java.lang;
using java.util;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp {
	public class TimeDescription : java.lang.Object {
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 122, 130, 105, 108, 100, 150, 106})]
		public TimeDescription(Timing timing) {
			// The repeat list starts empty. A null timing throws a RuntimeException wrapping an
			// Exception with the message below.
			this.@__repeatTimes = new java.util.ArrayList();
			if (timing == null) {
				java.lang.Exception ex = new java.lang.Exception("timing cannot be null.");
				throw new java.lang.RuntimeException(ex);
			}
			this.setTiming(timing);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 131, 162, 104, 110, 131, 111, 108, 101, 108, 237, 61, 231, 70})]
		public static TimeDescription parse(string s) {
			string[] lines = Utility.splitAndClean(s);
			// Only the first character is tested: a block whose first line is not a t line gives
			// null rather than an exception.
			if (lines[0][0] != 't') {
				return null;
			}
			TimeDescription timeDescription = new TimeDescription(global::valmebex.mitavik.sdp.Timing.parse(lines[0]));
			int index = 1;
			while (true) {
				if (index >= lines.Length) {
					break;
				}
				string line = lines[index];
				// Lines with any other first letter are skipped. For example, lines starting t, r,
				// x, r give a description with two repeat times, and the x line is dropped.
				if (line[0] == 'r') {
					timeDescription.addRepeatTime(global::valmebex.mitavik.sdp.RepeatTime.parse(line));
				}
				index++;
			}
			return timeDescription;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 138, 162, 110})]
		public virtual void addRepeatTime(global::valmebex.mitavik.sdp.RepeatTime repeatTime) {
			this.@__repeatTimes.add((object)repeatTime);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 118, 66, 103, 125, 118, 57, 167})]
		public override string toString() {
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append(StringExtensions.concat(this.getTiming().toString(), "\r\n"));
			valmebex.mitavik.sdp.RepeatTime[] repeatTimes = this.getRepeatTimes();
			int count = repeatTimes.Length;
			int index = 0;
			while (true) {
				if (index >= count) {
					break;
				}
				valmebex.mitavik.sdp.RepeatTime repeatTime = repeatTimes[index];
				stringBuilder.append(StringExtensions.concat(repeatTime.toString(), "\r\n"));
				index++;
			}
			return stringBuilder.toString();
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 124, 66, 104})]
		private void setTiming(Timing value) {
			this._timing = value;
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 37)]
		public virtual Timing getTiming() {
			return this._timing;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 28)]
		public virtual RepeatTime[] getRepeatTimes() {
			// Returns a new array on each call, so changing it does not change the description;
			// use addRepeatTime or removeRepeatTime for that.
			return (RepeatTime[])this.@__repeatTimes.toArray(new RepeatTime[0]);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 68)]
		public virtual bool removeRepeatTime(RepeatTime repeatTime) {
			// Removes the first entry equal to repeatTime and reports whether one was found.
			return this.@__repeatTimes.remove((object)repeatTime);
		}
		
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/ArrayList<Lfm/mitavik/sdp/RepeatTime;>;")]
		private java.util.ArrayList @__repeatTimes;
		
		private Timing _timing;
	}
}
