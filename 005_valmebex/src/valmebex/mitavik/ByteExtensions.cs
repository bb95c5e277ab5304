/*
 * Turns a boxed Java Byte into text using its ToString.
 */
namespace valmebex.mitavik {
	using global::java.lang;
	public class ByteExtensions : Object {
		#region Methods
		
		public static string toString(Byte b) {
			return b.ToString();
		}
		#endregion


	}
}
