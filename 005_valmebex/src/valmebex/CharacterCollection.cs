/*
 * A growable char list: the public add, addRange, insertRange and removeRange methods wrap the
 * private append, insert and remove, which keep chars in _list, with _length counting the slots in
 * use. When the array runs out of room, createBiggerArray doubles the capacity from the current
 * size, and existing contents are copied across before the write. The public mutators catch
 * exceptions that map to java.lang.Exception and log them through Log.error instead of throwing;
 * unmapped ones are rethrown. Reads go through get, getRange and toArray, which return a null char
 * or a zero-length array when nothing is stored.
 */
namespace valmebex
{
	using IKVM.Attributes;
	using IKVM.Runtime;

	public class CharacterCollection : java.lang.Object
	{
		/// <summary>
		/// Backing storage, null until the first write; its Length is the capacity, which can
		/// exceed _length.
		/// </summary>
		private char[] _list;
		/// <summary>
		/// Count of leading slots in _list that hold values; slots from here to the end are spare
		/// capacity.
		/// </summary>
		private int _length;

		[LineNumberTable(new byte[] {159, 95, 161, 67, 169, 109, 106, 202, 106, 171, 105, 118, 200, 175, 143})]
		private void append(char value)
		{
			// The first single char starts a four-slot array, so the next three appends need no
			// growth.
			if (_list == null)
			{
				_list = new char[4];
				_list[0] = value;
				_length = 1;
				return;
			}
			// Growth happens only when the next slot falls past the array; e.g. with 4 slots all
			// used, minLength 5 grows the array to 8.
			int minLength = _length + 1;
			if (minLength > _list.Length)
			{
				char[] biggerArray = createBiggerArray(minLength);
				java.lang.System.arraycopy(_list, 0, biggerArray, 0, _list.Length);
				_list = biggerArray;
			}
			_list[_length] = value;
			_length++;
		}

		[LineNumberTable(new byte[]
		{
			159,
			88,
			162,
			135,
			169,
			104,
			202,
			106,
			171,
			105,
			118,
			200,
			181,
			175
		})]
		private void append(char[] buffer, int length)
		{
			if (buffer == null)
			{
				return;
			}
			// With nothing stored yet, the caller's array becomes the storage itself and length
			// becomes the count, so later in-place writes go into that same array until growth
			// replaces it.
			if (_list == null)
			{
				_list = buffer;
				_length = length;
				return;
			}
			// On growth all existing slots are copied first, then the new chars are placed from
			// _length; e.g. _length 3 in a 4-slot array plus 3 chars needs 6, so the array becomes
			// 8.
			int newLength = _length + length;
			if (newLength > _list.Length)
			{
				char[] biggerArray = createBiggerArray(newLength);
				java.lang.System.arraycopy(_list, 0, biggerArray, 0, _list.Length);
				_list = biggerArray;
			}
			java.lang.System.arraycopy(buffer, 0, _list, _length, length);
			_length += length;
		}

		[LineNumberTable(new byte[]
		{
			159,
			134,
			162,
			196,
			255,
			2,
			69,
			227,
			61,
			130,
			172
		})]
		public virtual void addRange(char[] buffer)
		{
			if (buffer != null)
			{
				try
				{
					append(buffer, buffer.Length);
				}
				catch (System.Exception ex)
				{
					java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error("Could not addRange(char[]).", mapped);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			159,
			80,
			98,
			135,
			169,
			104,
			205,
			99,
			138,
			106,
			142,
			99,
			164,
			106,
			100,
			122,
			115,
			114,
			105,
			195,
			119,
			208,
			175
		})]
		private void insert(char[] buffer, int length, int position)
		{
			if (buffer == null)
			{
				return;
			}
			if (_list == null)
			{
				_list = buffer;
				_length = length;
				return;
			}
			// Chars from position to the end shift right by length to open a gap; e.g. _length 5,
			// position 2, length 3 gives tailLength 3, moves the tail to indices 5 to 7, fills 2
			// to 4 and leaves _length 8.
			int tailLength = _length - position;
			int newLength = _length + length;
			// When growing, the head, the new chars and the tail are laid out directly in the new
			// array in that order, so no separate shift is needed.
			if (newLength > _list.Length)
			{
				char[] biggerArray = createBiggerArray(newLength);
				int offset = 0;
				java.lang.System.arraycopy(_list, 0, biggerArray, offset, position);
				offset += position;
				java.lang.System.arraycopy(buffer, 0, biggerArray, offset, length);
				offset += length;
				java.lang.System.arraycopy(_list, position, biggerArray, offset, tailLength);
				_list = biggerArray;
			}
			else
			{
				// The tail must move before the new chars are written, or they would overwrite it;
				// System.arraycopy copes with the overlap inside one array.
				java.lang.System.arraycopy(_list, position, _list, position + length, tailLength);
				java.lang.System.arraycopy(buffer, 0, _list, position, length);
			}
			_length += length;
		}

		[LineNumberTable(new byte[] {159, 70, 162, 137, 101, 170, 181, 143})]
		private void remove(int length, int position)
		{
			if (_list != null)
			{
				// Chars after the removed span slide left over it; e.g. _length 8, position 2,
				// length 3 moves indices 5 to 7 down to 2 to 4 and leaves _length 5, with slots
				// past the new count keeping their old values.
				int tailStart = position + length;
				int tailLength = _length - tailStart;
				java.lang.System.arraycopy(_list, tailStart, _list, position, tailLength);
				_length -= length;
			}
		}

		[LineNumberTable(112)]
		public virtual char[] getRange(int index, int count)
		{
			// Arrays.copyOfRange always returns a new array and pads with null chars past the
			// source end, so an empty collection yields count zero chars.
			return java.util.Arrays.copyOfRange(_list != null ? _list : new char[0], index, index + count);
		}

		[LineNumberTable(new byte[] {159, 66, 130, 105, 133, 135})]
		private char[] createBiggerArray(int minLength)
		{
			// Doubling starts from the current capacity, or 1 for a zero-length array, until it
			// reaches minLength; e.g. capacity 4 and minLength 9 goes 4, 8, 16.
			int capacity = _list.Length > 0 ? _list.Length : 1;
			while (capacity < minLength)
			{
				capacity *= 2;
			}
			return new char[capacity];
		}

		[LineNumberTable(new byte[]
		{
			159,
			137,
			97,
			67,
			255,
			0,
			69,
			227,
			61,
			130,
			140
		})]
		public virtual void add(char b)
		{
			try
			{
				append(b);
			}
			catch (System.Exception ex)
			{
				java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				Log.error("Could not add(char).", mapped);
			}
		}

		[LineNumberTable(new byte[]
		{
			159,
			129,
			130,
			196,
			255,
			11,
			69,
			227,
			61,
			130,
			172
		})]
		public virtual void addRange(CharacterCollection collection)
		{
			// A collection with no storage passes a null buffer, which append treats as nothing to
			// add.
			if (collection != null)
			{
				try
				{
					// A copy of the other's values is passed, so the two never share storage.
					append(collection._list == null ? null : collection.getRange(0, collection._length), collection._length);
				}
				catch (System.Exception ex)
				{
					java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error("Could not addRange(CharacterCollection).", mapped);
				}
			}
		}

		[LineNumberTable(71)]
		public CharacterCollection()
		{
		}

		[LineNumberTable(new byte[] {159, 123, 130, 105, 106})]
		public CharacterCollection(char[] buffer)
		{
			// Goes through addRange, so a non-null argument becomes this collection's storage
			// without a copy.
			addRange(buffer);
		}

		[LineNumberTable(new byte[] {159, 120, 98, 147, 138})]
		public virtual char get(int index)
		{
			// The bound is the capacity, not the count, so an index among spare slots returns that
			// slot's content; an index past the array or an empty collection gives the null char.
			if (_list != null && index < _list.Length)
			{
				return _list[index];
			}
			return '\0';
		}

		[LineNumberTable(101)]
		public virtual int getCount()
		{
			return _length;
		}

		[LineNumberTable(new byte[]
		{
			159,
			112,
			130,
			196,
			255,
			3,
			69,
			227,
			61,
			130,
			172
		})]
		public virtual void insertRange(int index, char[] buffer)
		{
			if (buffer != null)
			{
				try
				{
					insert(buffer, buffer.Length, index);
				}
				catch (System.Exception ex)
				{
					java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error("Could not insertRange(int,char[]).", mapped);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			159,
			107,
			130,
			196,
			255,
			12,
			69,
			227,
			61,
			130,
			172
		})]
		public virtual void insertRange(int index, CharacterCollection collection)
		{
			if (collection != null)
			{
				try
				{
					// As in addRange, the other collection's used values are copied out first,
					// then inserted at index.
					insert(collection._list == null ? null : collection.getRange(0, collection._length), collection._length, index);
				}
				catch (System.Exception ex)
				{
					java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error("Could not insertRange(int,CharacterCollection).", mapped);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			159,
			101,
			66,
			255,
			1,
			69,
			227,
			61,
			130,
			140
		})]
		public virtual void removeRange(int index, int count)
		{
			try
			{
				// The argument order flips here: remove takes the count first and the position
				// second.
				remove(count, index);
			}
			catch (System.Exception ex)
			{
				java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				Log.error("Could not removeRange(int,int).", mapped);
			}
		}

		[LineNumberTable(new byte[] {159, 98, 130, 137, 136, 144, 136})]
		public virtual char[] toArray()
		{
			if (_list == null)
			{
				return new char[0];
			}
			// When the array is exactly full, the backing array itself is returned; otherwise a
			// trimmed copy of the used slots.
			if (_list.Length == _length)
			{
				return _list;
			}
			return getRange(0, _length);
		}
	}
}
