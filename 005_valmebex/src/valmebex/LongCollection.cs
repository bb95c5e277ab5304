/*
 * Keeps a growable list of long values in an array that may be larger than the number of stored
 * items, with _length counting the used slots. The array is created lazily on the first addition.
 * When an append or insert would overflow it, the array is replaced by a larger one from
 * createBiggerArray, which doubles the capacity until the values fit. Public methods wrap the
 * private append, insert and remove helpers, send any failure that maps to java.lang.Exception to
 * Log.error, and return without rethrowing it.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;

namespace valmebex
{
	[SourceFile("valmebex.LongCollection.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class LongCollection : java.lang.Object
	{
		/// <summary>
		/// Backing storage; null until the first addition, and its length is the capacity, not the
		/// count.
		/// </summary>
		private long[] _list;

		/// <summary>
		/// Number of slots of _list in use; entries past it may hold leftover values.
		/// </summary>
		private int _length;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 95, 162, 169, 109, 106, 202, 106, 171, 105,
			118, 200, 175, 143
		})]
		private void append(long value)
		{
			if (_list == null)
			{
				// The first single value gets a four-slot array.
				_list = new long[4];
				_list[0] = value;
				_length = 1;
				return;
			}
			int newLength = _length + 1;
			// Growth example: with capacity 4 holding 4 values, appending one needs 5, so
			// createBiggerArray returns 8 slots and the old 4 are copied over.
			if (newLength > _list.Length)
			{
				long[] biggerArray = createBiggerArray(newLength);
				ByteCodeHelper.arraycopy_primitive_8(_list, 0, biggerArray, 0, _list.Length);
				_list = biggerArray;
			}
			_list[_length] = value;
			_length++;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 88, 162, 135, 169, 104, 202, 106, 171, 105,
			118, 200, 181, 175
		})]
		private void append(long[] buffer, int length)
		{
			if (buffer == null)
			{
				return;
			}
			if (_list == null)
			{
				// While the list is empty, the incoming array is adopted as storage without a
				// copy. The caller's array is then shared with this list, so later writes to
				// either one show in both.
				_list = buffer;
				_length = length;
				return;
			}
			// Example: 3 used of 4 slots plus a 10-value buffer needs 13, which grows the capacity
			// 4, 8, 16.
			int newLength = _length + length;
			if (newLength > _list.Length)
			{
				long[] biggerArray = createBiggerArray(newLength);
				ByteCodeHelper.arraycopy_primitive_8(_list, 0, biggerArray, 0, _list.Length);
				_list = biggerArray;
			}
			ByteCodeHelper.arraycopy_primitive_8(buffer, 0, _list, _length, length);
			_length += length;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 134, 162, 196, 255, 2, 69, 227, 61, 130, 172 })]
		public virtual void addRange(long[] buffer)
		{
			if (buffer != null)
			{
				try
				{
					append(buffer, buffer.Length);
				}
				catch (global::System.Exception ex)
				{
					java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error("Could not addRange(long[]).", mapped);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 80, 98, 135, 169, 104, 205, 99, 138, 106,
			142, 99, 164, 106, 100, 122, 115, 114, 105, 195,
			119, 208, 175
		})]
		private void insert(long[] buffer, int length, int position)
		{
			if (buffer == null)
			{
				return;
			}
			if (_list == null)
			{
				// An empty list adopts the buffer as storage, as append does, and position is not
				// used in that case.
				_list = buffer;
				_length = length;
				return;
			}
			int tailStart = position;
			int tailLength = _length - tailStart;
			int newLength = _length + length;
			// When growing, the head, the new values and the tail are copied into the fresh array
			// in that order, so nothing moves twice.
			if (newLength > _list.Length)
			{
				int headStart = 0;
				int headLength = position;
				long[] biggerArray = createBiggerArray(newLength);
				int offset = 0;
				ByteCodeHelper.arraycopy_primitive_8(_list, headStart, biggerArray, offset, headLength);
				offset += headLength;
				ByteCodeHelper.arraycopy_primitive_8(buffer, 0, biggerArray, offset, length);
				offset += length;
				ByteCodeHelper.arraycopy_primitive_8(_list, tailStart, biggerArray, offset, tailLength);
				_list = biggerArray;
			}
			else
			{
				// In place, the tail moves right first because the buffer will overwrite where the
				// tail began; e.g. [1,2,3] with room, inserting [9] at 1 shifts [2,3] to slots 2-3
				// giving [1,2,2,3], then writes 9 for [1,9,2,3].
				ByteCodeHelper.arraycopy_primitive_8(_list, tailStart, _list, position + length, tailLength);
				ByteCodeHelper.arraycopy_primitive_8(buffer, 0, _list, position, length);
			}
			_length += length;
		}

		[LineNumberTable(new byte[]
		{
			159, 70, 162, 137, 101, 170, 181, 143
		})]
		private void remove(int length, int position)
		{
			if (_list != null)
			{
				// Shifts the tail left over the removed span and lowers the count without reducing
				// capacity; e.g. [1,2,3,4,5] removing 2 at 1 copies [4,5] to slot 1, leaving
				// [1,4,5] in use.
				int tailStart = position + length;
				int tailLength = _length - tailStart;
				ByteCodeHelper.arraycopy_primitive_8(_list, tailStart, _list, position, tailLength);
				_length -= length;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(112)]
		public virtual long[] getRange(int index, int count)
		{
			// Always returns a new array; a null store is treated as empty, and Arrays.copyOfRange
			// pads with zeros when index + count passes the array's end.
			return Arrays.copyOfRange(_list != null ? _list : new long[0], index, index + count);
		}

		[LineNumberTable(new byte[]
		{
			159, 66, 130, 105, 133, 135
		})]
		private long[] createBiggerArray(int minLength)
		{
			// Starting from 4 when the current array is empty keeps the doubling loop from
			// sticking at zero, which can happen after an empty buffer is adopted.
			int newLength = (_list.Length > 0) ? _list.Length : 4;
			while (newLength < minLength)
			{
				newLength *= 2;
			}
			return new long[newLength];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 137, 98, 255, 0, 69, 227, 61, 130, 140 })]
		public virtual void add(long b)
		{
			try
			{
				append(b);
			}
			catch (global::System.Exception ex)
			{
				java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				Log.error("Could not add(long).", mapped);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 129, 130, 196, 255, 11, 69, 227, 61, 130, 172 })]
		public virtual void addRange(LongCollection collection)
		{
			if (collection != null)
			{
				try
				{
					// getRange hands append a fresh copy of the other list's used values, so
					// adopting it never shares storage with that list.
					append(collection.getRange(0, collection._length), collection._length);
				}
				catch (global::System.Exception ex)
				{
					java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error("Could not addRange(LongCollection).", mapped);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(71)]
		public LongCollection()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 123, 130, 105, 106 })]
		public LongCollection(long[] buffer)
		{
			// A non-null buffer is adopted by the new list without a copy, as described in append.
			addRange(buffer);
		}

		[LineNumberTable(new byte[]
		{
			159, 120, 98, 147, 138
		})]
		public virtual long get(int index)
		{
			// Indexes at or past the array's capacity, or any index before storage exists, yield 0
			// instead of throwing.
			if (_list != null && index < _list.Length)
			{
				return _list[index];
			}
			return 0L;
		}

		[LineNumberTable(101)]
		public virtual int getCount()
		{
			return _length;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 112, 130, 196, 255, 3, 69, 227, 61, 130, 172 })]
		public virtual void insertRange(int index, long[] buffer)
		{
			if (buffer != null)
			{
				try
				{
					insert(buffer, buffer.Length, index);
				}
				catch (global::System.Exception ex)
				{
					java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error("Could not insertRange(int,long[]).", mapped);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 107, 130, 196, 255, 12, 69, 227, 61, 130, 172 })]
		public virtual void insertRange(int index, LongCollection collection)
		{
			if (collection != null)
			{
				try
				{
					insert(collection.getRange(0, collection._length), collection._length, index);
				}
				catch (global::System.Exception ex)
				{
					java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error("Could not insertRange(int,LongCollection).", mapped);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 101, 66, 255, 1, 69, 227, 61, 130, 140 })]
		public virtual void removeRange(int index, int count)
		{
			try
			{
				remove(count, index);
			}
			catch (global::System.Exception ex)
			{
				java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				Log.error("Could not removeRange(int,int).", mapped);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 98, 130, 137, 136, 144, 136 })]
		public virtual long[] toArray()
		{
			if (_list == null)
			{
				return new long[0];
			}
			if (_list.Length == _length)
			{
				// An exactly full array is returned as is, so the caller shares it with the list;
				// otherwise a trimmed copy is made.
				return _list;
			}
			return getRange(0, _length);
		}
	}
}
