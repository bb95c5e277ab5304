/*
 * Holds one byte in a mutable box that can be passed around and updated in place by whoever holds
 * it.
 */
namespace valmebex.mitavik {
	using global::java.lang;
	public class ByteHolder : Object {
		#region Fields
		private byte _value;
		#endregion

		#region Methods
		
		public ByteHolder(byte value) {
			setValue(value);
		}
		
		public ByteHolder() {
		}
		
		public virtual void setValue(byte value) {
			_value = value;
		}
		
		public virtual byte getValue() {
			return _value;
		}
		#endregion


	}
}
