/*
 * Declares a serializable HashMap subclass with no added behavior; the protected constructor hands
 * serialization data to the base class.
 */
namespace valmebex.mitavik {
	using global::java.util;
	using System;
	using System.Runtime.Serialization;
	
	[Serializable]
	public class ByteMap : HashMap {
		#region Fields
		private const long serialVersionUID = 1L;
		#endregion

		#region Methods
		
		public ByteMap() {
		}
		
		protected ByteMap(SerializationInfo a, StreamingContext b) : base(a, b) {
		}
		#endregion


	}
}
