/*
 * Holds the three setup role strings, active, actpass and passive, as static getters that return
 * fixed literals. SetupAttribute stores whatever string it is given and does not check it against
 * these.
 */
using System;
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp {
	public abstract class Setup : java.lang.Object {
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 8)]
		public Setup() {
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 15)]
		public static string getActive() {
			return "active";
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 24)]
		public static string getActPass() {
			return "actpass";
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 33)]
		public static string getPassive() {
			return "passive";
		}
	}
}
