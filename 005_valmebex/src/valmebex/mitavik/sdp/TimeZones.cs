/*
 * Holds an ordered list of TimeZone pairs and converts it to and from one line of text. parse
 * drops the first two characters, splits the rest on spaces and turns each consecutive pair of
 * fields into a TimeZone. toString writes z= followed by each pair, with a space before every
 * pair. The list is never null, is empty when built from an empty array, and can grow or shrink
 * after construction.
 */
using System;
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp {
	public class TimeZones : java.lang.Object {
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 127, 162, 105, 108, 100, 150, 111})]
		public TimeZones(global::valmebex.mitavik.sdp.TimeZone[] values) {
			this.@__values = new java.util.ArrayList();
			// A null array throws a RuntimeException wrapping an Exception with this message. An
			// empty array is accepted and gives an empty list.
			if (values == null) {
				java.lang.Exception ex = new java.lang.Exception("timeZones cannot be null.");
				throw new java.lang.RuntimeException(ex);
			}
			ArrayListExtensions.addRange(this.@__values, values);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 138, 130, 110})]
		public virtual void addTimeZone(global::valmebex.mitavik.sdp.TimeZone value) {
			this.@__values.add((object)value);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 133, 98, 106, 115, 127, 8, 108, 62, 167})]
		public static global::valmebex.mitavik.sdp.TimeZones parse(string s) {
			s = s.Substring(2);
			string[] fields = StringExtensions.split(s, new char[1] {' '});
			// The first pair is parsed separately and the loop starts at index 2. For example,
			// "z=100 -3600 200 0" yields the fields 100, -3600, 200 and 0, and so two time zones,
			// the second built from 200 and 0.
			TimeZones timeZones = new TimeZones(new global::valmebex.mitavik.sdp.TimeZone[1] {global::valmebex.mitavik.sdp.TimeZone.parse(StringExtensions.join(" ", StringAssistant.subArray(fields, 0, 2)))});
			int index = 2;
			while (true) {
				if (index >= fields.Length) {
					break;
				}
				timeZones.addTimeZone(global::valmebex.mitavik.sdp.TimeZone.parse(StringExtensions.join(" ", StringAssistant.subArray(fields, index, 2))));
				index += 2;
			}
			return timeZones;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 123, 98, 103, 109, 118, 109, 15, 199})]
		public override string toString() {
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("z=");
			valmebex.mitavik.sdp.TimeZone[] values = getValues();
			int count = values.Length;
			int index = 0;
			while (true) {
				if (index >= count) {
					break;
				}
				valmebex.mitavik.sdp.TimeZone timeZone = values[index];
				stringBuilder.append(" ");
				stringBuilder.append(timeZone.toString());
				index++;
			}
			// With no values the result is just z=. Otherwise a space follows z= before the first
			// pair, because Trim only removes whitespace at the two ends.
			return stringBuilder.toString().Trim();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 27)]
		public virtual TimeZone[] getValues() {
			return (TimeZone[])this.@__values.toArray(new TimeZone[0]);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 53)]
		public virtual bool removeTimeZone(TimeZone value) {
			return this.@__values.remove((object)value);
		}
		
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/ArrayList<Lfm/mitavik/sdp/TimeZone;>;")]
		private java.util.ArrayList @__values;
	}
}
