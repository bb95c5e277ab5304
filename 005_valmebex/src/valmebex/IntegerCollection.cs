/*
 * Keeps a growable list of ints in a backing array that is allocated on first add and at least
 * doubles when full, with a separate count of used slots. Public methods hand work to private
 * append, insert and remove helpers that move elements with System.arraycopy. Reads go through
 * get, getRange and toArray, which index the backing array directly.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;

namespace valmebex
{
	public class IntegerCollection : java.lang.Object
	{

        public virtual void addRange(int[] buffer)
        {
            if (buffer != null)
            {
                try
                {
                    append(buffer, buffer.Length);
                }
                catch (Exception ex)
                {
                    // mapException turns the caught .NET exception into its Java form; anything
                    // that is not a java.lang.Exception, such as a Java Error, is rethrown, while
                    // the rest is logged and swallowed, as in every public wrapper here.
                    java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                    if (e == null)
                    {
                        throw;
                    }
                    Log.error("Could not addRange(int[]).", e);
                }
            }
        }
        #pragma warning disable 109

        //
        //	Primitives & Arrays
        //
        private int[] _list = null;

        /// <summary>
        /// _list stays null until the first add; _length counts its leading slots in use, so
        /// _list.Length is capacity, not count.
        /// </summary>
        private int _length = 0;

        public IntegerCollection()
        {
        }

        public IntegerCollection(int[] buffer)
        {
            addRange(buffer);
        }

		/// <summary>
		/// The first value allocates capacity 4; later values grow the array only when _length + 1
		/// exceeds it.
		/// </summary>
		private void append(int value)
		{
			if (_list == null)
			{
                _list = new int[4];
                _list[0] = value;
                _length = 1;
            }
			else
			{
				int minLength = _length + 1;

				if (minLength > _list.Length)
				{
					int[] errorBuffer = createBiggerArray(minLength);

					java.lang.System.arraycopy(_list, 0, errorBuffer, 0, _list.Length);

					_list = errorBuffer;
				}

                _list[_length] = value;
				_length++;
			}
		}

		/// <summary>
		/// On an empty collection the whole buffer, spare capacity included, becomes the backing
		/// array while _length takes length, which lets addRange(IntegerCollection) pass another
		/// collection's backing array and count.
		/// </summary>
		private void append(int[] buffer, int length)
		{
			if (buffer != null)
			{
				if (_list == null)
				{
					_list = java.util.Arrays.copyOf(buffer, buffer.Length);
					_length = length;
				}
				else
				{
					int minLength = _length + length;

					if (minLength > _list.Length)
					{
						int[] errorBuffer = createBiggerArray(minLength);

						java.lang.System.arraycopy(_list, 0, errorBuffer, 0, _list.Length);

						_list = errorBuffer;
					}

					java.lang.System.arraycopy(buffer, 0, _list, _length, length);

					_length += length;
				}
			}
		}

		private void insert(int[] buffer, int length, int position)
		{
			if (buffer != null)
			{
				if (_list == null)
				{
					_list = java.util.Arrays.copyOf(buffer, buffer.Length);
					_length = length;
				}
				else
				{
					int pos = position;

					int tmpLength = (_length - pos);
					int minLength = (_length + length);

					// Growing case: the prefix before position, then the buffer, then the old tail
					// go into the new array. Example: _length 5, capacity 8, inserting 4 at 2
					// gives a 16-slot array holding 2 old, 4 new and 3 old values.
					if (minLength > _list.Length)
					{
						int errOffset = 0;
						int firstOffset = position;
						int[] errorBuffer = createBiggerArray(minLength);

						int err = 0;

						java.lang.System.arraycopy(_list, errOffset, errorBuffer, err, firstOffset);

						err += firstOffset;

						java.lang.System.arraycopy(buffer, 0, errorBuffer, err, length);

						err += length;

						java.lang.System.arraycopy(_list, pos, errorBuffer, err, tmpLength);

						_list = errorBuffer;
					}
					else
					{
						// The tail is shifted right before the buffer is written so it is not
						// overwritten; System.arraycopy copes with the overlap. Example: _length
						// 5, inserting 2 at 1 moves slots 1..4 to 3..6, then fills 1 and 2.
						java.lang.System.arraycopy(_list, pos, _list, (position + length), tmpLength);
						java.lang.System.arraycopy(buffer, 0, _list, position, length);
					}

					_length += length;
				}
			}
		}

		/// <summary>
		/// Copies the tail from position + length down to position; slots past the new _length keep
		/// old values. Example: _length 6, removing 2 at 1 copies slots 3..5 to 1..3, leaving
		/// _length 4.
		/// </summary>
		private void remove(int length, int position)
		{
			if (_list != null)
			{
				int pos = position + length;
				int tmpLength = _length - pos;

				java.lang.System.arraycopy(_list, pos, _list, position, tmpLength);

				_length -= length;
			}
		}

        /// <summary>
        /// copyOfRange pads with zeros past the backing array's capacity and throws for a negative
        /// start or one beyond it.
        /// </summary>
        public virtual int[] getRange(int index, int count)
        {
            return java.util.Arrays.copyOfRange(_list != null ? _list : new int[0], index, (index + count));
        }


        /// <summary>
        /// Starts from 1 when capacity is 0: capacity 4 and minLength 9 give 8, then 16.
        /// </summary>
        private int[] createBiggerArray(int minLength)
		{
			int i = Math.Max(_list.Length, 1);

            while (i < minLength)
            {
                i *= 2;
            }

            return new int[i];
        }


        public virtual void add(int b)
        {
            try
            {
                append(b);
            }
            catch (Exception ex)
            {
                java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (e == null)
                {
                    throw;
                }
                Log.error("Could not add(int).", e);
            }

            
        }
        public virtual void addRange(IntegerCollection collection)
        {
            if (collection != null)
            {
                try
                {
                    append(collection._list, collection._length);
                }
                catch (Exception ex)
                {
                    java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                    if (e == null)
                    {
                        throw;
                    }
                    Log.error("Could not addRange(IntegerCollection).", e);
                }
            }
        }

        /// <summary>
        /// The bound is capacity, not _length, so an index between count and capacity returns that
        /// slot's content; a negative index throws.
        /// </summary>
        public virtual int get(int index)
        {
            if (_list != null && index < _list.Length)
            {
                return _list[index];
            }

            return 0;
        }

        public virtual int getCount()
        {
            return _length;
        }

        public virtual void insertRange(int index, int[] buffer)
        {
            if (buffer != null)
            {
                try
                {
                    insert(buffer, buffer.Length, index);
                }
                catch (Exception ex)
                {
                    java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                    if (e == null)
                    {
                        throw;
                    }
                    Log.error("Could not insertRange(int,int[]).", e);
                }
            }
        }
        public virtual void insertRange(int index, IntegerCollection collection)
        {
            if (collection != null)
            {
                try
                {
                    insert(collection._list, collection._length, index);
                }
                catch (Exception ex)
                {
                    java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                    if (e == null)
                    {
                        throw;
                    }
                    Log.error("Could not insertRange(int,IntegerCollection).", e);
                }
            }
        }
        public virtual void removeRange(int index, int count)
        {
            try
            {
                remove(count, index);
            }
            catch (Exception ex)
            {
                java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (e == null)
                {
                    throw;
                }
                Log.error("Could not removeRange(int,int).", e);
            }

        }

        /// <summary>
        /// When capacity equals count the backing array itself is returned, so later changes to the
        /// result reach the collection.
        /// </summary>
        public virtual int[] toArray()
        {
            if (_list == null)
            {
                return new int[0];
            }

            if (_list.Length == _length)
            {
                return _list;
            }

            return getRange(0, _length);
        }
    }

}
