/*
 * Reads forward through a byte array from a current position, with a mark that reset returns to.
 * The starting offset is also the initial mark, so reset before any mark returns there.
 */
namespace valmebex.mitavik {
	using global::java.lang;
	public class ByteInputStream : Object {
		#region Fields
		private byte[] _bytes;
		private int _markedPosition;
		private int _position;
		#endregion

		#region Methods
		
		public ByteInputStream(byte[] bytes, int offset) {
			_position = 0;
			_markedPosition = 0;
			_bytes = bytes;
			_position = offset;
			_markedPosition = offset;
		}
		
		public virtual int getAvailable() {
			return ArrayExtensions.getLength(_bytes) - _position;
		}
		
		public ByteInputStream(byte[] bytes) : this(bytes, 0) {
		}
		
		public virtual void mark() {
			_markedPosition = _position;
		}
		
		public virtual int read(byte[] buffer, int offset, int length) {
			// The request is clamped to the bytes left, so at the end this returns 0, not -1.
			if (length >= getAvailable()) {
				length = getAvailable();
			}
			BitAssistant.copy(_bytes, _position, buffer, offset, length);
			_position += length;
			return length;
		}
		
		public virtual int read() {
			if (getAvailable() >= 1) {
				// The byte goes through BitAssistant.castInteger before it is returned, and -1
				// signals that the stream is exhausted.
				return BitAssistant.castInteger(_bytes[_position++]);
			}
			return -1;
		}
		
		public virtual void reset() {
			_position = _markedPosition;
		}
		
		public virtual int skip(int n) {
			// Skipping is clamped at the array end and returns the distance actually moved. For
			// example, with a length of 10, a position of 8 and n of 5, this returns 2.
			int num = MathAssistant.min(ArrayExtensions.getLength(_bytes), _position + n);
			int result = num - _position;
			_position = num;
			return result;
		}
		#endregion


	}
}
