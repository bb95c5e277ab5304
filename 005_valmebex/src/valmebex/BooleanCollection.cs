/*
 * Growable list of booleans kept in the backing array _list, with _length counting the slots in
 * use; slots past _length are spare or stale. The public add, insert and remove methods call
 * private append, insert and remove. These grow the array by doubling through createBiggerArray.
 * The public methods catch any java.lang.Exception, log it through Log.error and return normally,
 * so the caller never sees the failure. _list stays null until values first arrive, and readers
 * treat null as empty.
 */
namespace valmebex
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	
	public class BooleanCollection : java.lang.Object
	{
		
		/// <summary>
		/// The first value allocates four slots. Later, a full array is replaced by a bigger copy
		/// before the value is written at _length; with four slots in use, the fifth value grows
		/// the array to eight.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			95,
			161,
			67,
			169,
			109,
			106,
			202,
			106,
			171,
			105,
			118,
			200,
			175,
			143
		})]
		private void append(bool value)
		{
			if (this._list == null)
			{
				this._list = new bool[4];
				this._list[0] = value;
				this._length = 1;
			}
			else
			{
				int minLength = this._length + 1;
				if (minLength > this._list.Length)
				{
					bool[] biggerArray = this.createBiggerArray(minLength);
					java.lang.System.arraycopy(this._list, 0, biggerArray, 0, this._list.Length);
					this._list = biggerArray;
				}
				this._list[this._length] = value;
				this._length++;
			}
		}
		
		/// <summary>
		/// Appends the first length entries of buffer. On an empty collection the whole buffer is
		/// copied, extra entries included, but _length is set to length, so the extras only fill
		/// spare slots.
		/// </summary>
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void append(bool[] buffer, int length)
		{
			if (buffer != null)
			{
				if (this._list == null)
				{
					// When the collection is empty, a copy of the given array becomes the backing
					// array, so no array is shared with the caller or another collection.
					this._list = java.util.Arrays.copyOf(buffer, buffer.Length);
					this._length = length;
				}
				else
				{
					// For example, 3 used slots out of 4 plus 2 more needs 5, so the array doubles
					// to 8 before the copy.
					int newLength = this._length + length;
					if (newLength > this._list.Length)
					{
						bool[] biggerArray = this.createBiggerArray(newLength);
						java.lang.System.arraycopy(this._list, 0, biggerArray, 0, this._list.Length);
						this._list = biggerArray;
					}
					java.lang.System.arraycopy(buffer, 0, this._list, this._length, length);
					this._length += length;
				}
			}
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addRange(bool[] buffer)
		{
			if (buffer != null)
			{
				try
				{
					this.append(buffer, buffer.Length);
				}
				catch (java.lang.Exception ex)
				{
					Log.error("Could not addRange(boolean[]).", ex);
				}
			}
		}
		
		/// <summary>
		/// Inserts length entries of buffer at position. If the array must grow, the head, the new
		/// entries and the tail are copied into the new array in that order. Otherwise the tail is
		/// first moved right to open a gap, and buffer is then written into it, since writing first
		/// would overwrite the tail. On an empty collection position is ignored. Example: inserting
		/// 2 entries at 1 into [a,b,c] with 4 slots needs 5, so 8 slots end up holding a, the
		/// entries, b, c.
		/// </summary>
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void insert(bool[] buffer, int length, int position)
		{
			if (buffer != null)
			{
				if (this._list == null)
				{
					this._list = java.util.Arrays.copyOf(buffer, buffer.Length);
					this._length = length;
				}
				else
				{
					int tailStart = position;
					int tailLength = this._length - tailStart;
					int newLength = this._length + length;
					if (newLength > this._list.Length)
					{
						int srcPos = 0;
						int headLength = position;
						bool[] biggerArray = this.createBiggerArray(newLength);
						int target = 0;
						java.lang.System.arraycopy(this._list, srcPos, biggerArray, target, headLength);
						target += headLength;
						java.lang.System.arraycopy(buffer, 0, biggerArray, target, length);
						target += length;
						java.lang.System.arraycopy(this._list, tailStart, biggerArray, target, tailLength);
						this._list = biggerArray;
					}
					else
					{
						java.lang.System.arraycopy(this._list, tailStart, this._list, position + length, tailLength);
						java.lang.System.arraycopy(buffer, 0, this._list, position, length);
					}
					this._length += length;
				}
			}
		}
		
		/// <summary>
		/// Moves the entries after the removed span left over it and lowers _length. The array
		/// never shrinks, and old values past the new _length stay in place.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			70,
			162,
			137,
			101,
			170,
			181,
			143
		})]
		private void remove(int length, int position)
		{
			if (this._list != null)
			{
				int tailStart = position + length;
				int tailLength = this._length - tailStart;
				java.lang.System.arraycopy(this._list, tailStart, this._list, position, tailLength);
				this._length -= length;
			}
		}
		
		/// <summary>
		/// Copies slots from the backing array without bounding them by _length, so spare slots can
		/// be included. Arrays.copyOfRange pads positions past the array's end with false.
		/// </summary>
		[LineNumberTable(112)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool[] getRange(int index, int count)
		{
			return java.util.Arrays.copyOfRange(this._list != null ? this._list : new bool[0], index, index + count);
		}
		
		/// <summary>
		/// Starts from the current capacity, or 1 if it is 0, and doubles until it reaches
		/// minLength: capacity 4 with minLength 11 goes to 8, then 16. The caller copies the old
		/// contents across.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			66,
			130,
			105,
			133,
			135
		})]
		private bool[] createBiggerArray(int minLength)
		{
			int capacity = this._list.Length;
			if (capacity == 0)
			{
				capacity = 1;
			}
			while (capacity < minLength)
			{
				capacity *= 2;
			}
			return new bool[capacity];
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void add(bool b)
		{
			try
			{
				this.append(b);
			}
			catch (java.lang.Exception ex)
			{
				Log.error("Could not add(boolean).", ex);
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addRange(BooleanCollection collection)
		{
			// Appends the other collection's backing array up to its count. An empty collection
			// has a null array, which append ignores.
			if (collection != null)
			{
				try
				{
					this.append(collection._list, collection._length);
				}
				catch (java.lang.Exception ex)
				{
					Log.error("Could not addRange(BooleanCollection).", ex);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(71)]
		public BooleanCollection()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			123,
			130,
			105,
			106
		})]
		public BooleanCollection(bool[] buffer)
		{
			this.addRange(buffer);
		}
		
		/// <summary>
		/// Bounds are checked against capacity, not _length, so an index past the count but inside
		/// the array returns that slot's leftover value. Past the array, or with no array, it
		/// returns false.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			120,
			98,
			147,
			138
		})]
		public virtual bool get(int index)
		{
			if (this._list != null && index < this._list.Length)
			{
				return this._list[index];
			}
			return false;
		}
		
		[LineNumberTable(101)]
		public virtual int getCount()
		{
			return this._length;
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void insertRange(int index, bool[] buffer)
		{
			if (buffer != null)
			{
				try
				{
					this.insert(buffer, buffer.Length, index);
				}
				catch (java.lang.Exception ex)
				{
					Log.error("Could not insertRange(int,boolean[]).", ex);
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void insertRange(int index, BooleanCollection collection)
		{
			if (collection != null)
			{
				try
				{
					this.insert(collection._list, collection._length, index);
				}
				catch (java.lang.Exception ex)
				{
					Log.error("Could not insertRange(int,BooleanCollection).", ex);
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeRange(int index, int count)
		{
			try
			{
				this.remove(count, index);
			}
			catch (java.lang.Exception ex)
			{
				Log.error("Could not removeRange(int,int).", ex);
			}
		}
		
		/// <summary>
		/// When the array is exactly full the backing array itself is returned, so writing to the
		/// result changes the collection. Otherwise a copy of the first _length values is made.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			98,
			130,
			137,
			136,
			144,
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool[] toArray()
		{
			bool[] result;
			if (this._list == null)
			{
				result = new bool[0];
			}
			else if (this._list.Length == this._length)
			{
				result = this._list;
			}
			else
			{
				result = this.getRange(0, this._length);
			}
			return result;
		}
		
		/// <summary>
		/// Backing storage; null until the first values are added.
		/// </summary>
		private bool[] _list;
		
		/// <summary>
		/// Number of leading slots of _list that hold values.
		/// </summary>
		private int _length;
	}
}
