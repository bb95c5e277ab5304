/*
 * Keeps a growable byte list in a backing array whose capacity can exceed the logical _length,
 * growing by doubling. Each public method forwards to a private helper and catches exceptions.
 * Those that ByteCodeHelper maps to java.lang.Exception are logged rather than thrown; the rest
 * are rethrown. When the list is empty, adding or inserting an array adopts the caller's array
 * without copying, and toArray can hand back the backing array itself. Changes made through either
 * side can therefore show up in the other.
 */
using fmj = global::IKVM.Runtime;
namespace valmebex.mitavik {
	using global::java.lang;
	using global::java.util;
	public class ByteCollection : Object {
		#region Fields
		/// <summary>
		/// Only indices below _length hold data; bytes from _length up to capacity are leftovers.
		/// </summary>
		private byte[] _list;
		private int _length;
		#endregion

		#region Methods
		
		public ByteCollection() {
		}
		
		public virtual void addRange(byte[] buffer) {
			if (buffer != null) {
				try {
					append(buffer, buffer.Length);
				}
				catch (global::System.Exception ex) {
					Exception e = fmj.ByteCodeHelper.MapException<Exception>(ex, fmj.ByteCodeHelper.MapFlags.None);
					if (e == null) {
						throw;
					}
					Log.error("Could not addRange(byte[]).", e);
				}
			}
		}
		
		public ByteCollection(byte[] buffer) {
			addRange(buffer);
		}
		
		public virtual void add(byte b) {
			try {
				append(b);
			}
			catch (global::System.Exception ex) {
				Exception e = fmj.ByteCodeHelper.MapException<Exception>(ex, fmj.ByteCodeHelper.MapFlags.None);
				if (e == null) {
					throw;
				}
				Log.error("Could not add(byte).", e);
			}
		}
		
		public virtual void insertRange(int index, byte[] buffer) {
			if (buffer != null) {
				try {
					insert(buffer, buffer.Length, index);
				}
				catch (global::System.Exception ex) {
					Exception e = fmj.ByteCodeHelper.MapException<Exception>(ex, fmj.ByteCodeHelper.MapFlags.None);
					if (e == null) {
						throw;
					}
					Log.error("Could not insertRange(int,byte[]).", e);
				}
			}
		}
		
		public virtual void removeRange(int index, int count) {
			try {
				@remove(count, index);
			}
			catch (global::System.Exception ex) {
				Exception e = fmj.ByteCodeHelper.MapException<Exception>(ex, fmj.ByteCodeHelper.MapFlags.None);
				if (e == null) {
					throw;
				}
				Log.error("Could not removeRange(int,int).", e);
			}
		}
		
		public virtual void addRange(ByteCollection collection) {
			if (collection != null) {
				try {
					// This copies the other collection's used bytes, so adopting into an empty
					// list never shares the other collection's array.
					append(collection._list == null ? null : Arrays.copyOf(collection._list, collection._length), collection._length);
				}
				catch (global::System.Exception ex) {
					Exception e = fmj.ByteCodeHelper.MapException<Exception>(ex, fmj.ByteCodeHelper.MapFlags.None);
					if (e == null) {
						throw;
					}
					Log.error("Could not addRange(ByteCollection).", e);
				}
			}
		}
		
		public virtual void insertRange(int index, ByteCollection collection) {
			if (collection != null) {
				try {
					insert(collection._list == null ? null : Arrays.copyOf(collection._list, collection._length), collection._length, index);
				}
				catch (global::System.Exception ex) {
					Exception e = fmj.ByteCodeHelper.MapException<Exception>(ex, fmj.ByteCodeHelper.MapFlags.None);
					if (e == null) {
						throw;
					}
					Log.error("Could not insertRange(int,ByteCollection).", e);
				}
			}
		}
		
		public virtual void add(int b) {
			try {
				append((byte)b);
			}
			catch (global::System.Exception ex) {
				Exception e = fmj.ByteCodeHelper.MapException<Exception>(ex, fmj.ByteCodeHelper.MapFlags.None);
				if (e == null) {
					throw;
				}
				Log.error("Could not add(int).", e);
			}
		}
		
		/// <summary>
		/// Shifts the tail left over the removed range without bounds checks; any out-of-range
		/// exception surfaces in removeRange. For example, with _length 10, removing 3 at position
		/// 2 gives end 5 and a tail of 5; bytes 5..9 move to 2..6 and _length becomes 7.
		/// </summary>
		private void @remove(int length, int position) {
			if (_list != null) {
				int end = position + length;
				int tailLength = _length - end;
				fmj.ByteCodeHelper.arraycopy_primitive_1(_list, end, _list, position, tailLength);
				_length -= length;
			}
		}
		
		private void append(byte value) {
			if (_list == null) {
				// The first single byte starts the list with a capacity of 4.
				_list = new byte[4];
				_list[0] = value;
				_length = 1;
			}
			else {
				int newLength = _length + 1;
				if (newLength > _list.Length) {
					byte[] biggerList = createBiggerArray(newLength);
					fmj.ByteCodeHelper.arraycopy_primitive_1(_list, 0, biggerList, 0, _list.Length);
					_list = biggerList;
				}
				_list[_length] = value;
				_length++;
			}
		}
		
		private void append(byte[] buffer, int length) {
			if (buffer != null) {
				if (_list == null) {
					// The caller's array is kept as is, and length is trusted as the used count.
					_list = buffer;
					_length = length;
				}
				else {
					int newLength = _length + length;
					if (newLength > _list.Length) {
						byte[] biggerList = createBiggerArray(newLength);
						fmj.ByteCodeHelper.arraycopy_primitive_1(_list, 0, biggerList, 0, _list.Length);
						_list = biggerList;
					}
					fmj.ByteCodeHelper.arraycopy_primitive_1(buffer, 0, _list, _length, length);
					_length += length;
				}
			}
		}
		
		private void insert(byte[] buffer, int length, int position) {
			if (buffer != null) {
				if (_list == null) {
					// With an empty list, the position is ignored and the buffer is adopted.
					_list = buffer;
					_length = length;
				}
				else {
					int tailLength = _length - position;
					int newLength = _length + length;
					if (newLength > _list.Length) {
						byte[] biggerList = createBiggerArray(newLength);
						int writeIndex = 0;
						// When growing, the new array is filled as the head before position, then
						// the inserted bytes, then the old tail.
						fmj.ByteCodeHelper.arraycopy_primitive_1(_list, 0, biggerList, 0, position);
						writeIndex += position;
						fmj.ByteCodeHelper.arraycopy_primitive_1(buffer, 0, biggerList, writeIndex, length);
						writeIndex += length;
						fmj.ByteCodeHelper.arraycopy_primitive_1(_list, position, biggerList, writeIndex, tailLength);
						_list = biggerList;
					}
					else {
						// The tail is moved right before the buffer is copied in; the other order
						// would overwrite tail bytes before they moved.
						fmj.ByteCodeHelper.arraycopy_primitive_1(_list, position, _list, position + length, tailLength);
						fmj.ByteCodeHelper.arraycopy_primitive_1(buffer, 0, _list, position, length);
					}
					_length += length;
				}
			}
		}
		
		private byte[] createBiggerArray(int minLength) {
			// The floor of 1 keeps doubling from looping forever when an adopted zero-length array
			// must grow. For example, a capacity of 4 with a needed length of 9 goes 4 → 8 → 16.
			int capacity = global::System.Math.Max(_list.Length, 1);
			while (capacity < minLength) {
				capacity *= 2;
			}
			return new byte[capacity];
		}
		
		public virtual byte[] getRange(int index, int count) {
			// Bounds are checked against the backing array, not against _length.
			return Arrays.copyOfRange(_list, index, index + count);
		}
		
		public virtual byte[] toArray() {
			if (_list == null) {
				return new byte[0];
			}
			if (_list.Length == _length) {
				// When the array is exactly full, the backing array itself is returned rather than
				// a copy.
				return _list;
			}
			return getRange(0, _length);
		}
		
		public virtual byte get(int index) {
			// The index is compared with capacity, not _length, and 0 is returned past capacity or
			// when empty.
			if (_list != null && index < _list.Length) {
				return _list[index];
			}
			return 0;
		}
		
		public virtual int getCount() {
			return _length;
		}
		#endregion


	}
}
