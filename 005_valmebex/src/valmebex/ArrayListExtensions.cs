/*
 * Wraps java.util.ArrayList in list operations named after their .NET counterparts: counting,
 * indexed insert and removal, copying into an array, building a list from an array or Iterable,
 * and working on ranges. Each operation is static, takes the list as its first argument and keeps
 * nothing between calls. Range operations work element by element through add, get and remove.
 * Index errors therefore come from ArrayList itself, after any earlier elements have already been
 * changed.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace valmebex
{
	public class ArrayListExtensions : Object
	{
		[LineNumberTable(6)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ArrayListExtensions()
		{
		}

		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;)I")]
		public static int getCount(ArrayList array)
		{
			return array.size();
		}

		/// <summary>
		/// Returns the list itself, not an element; no index is taken.
		/// </summary>
		[LineNumberTable(11)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;)Ljava/util/ArrayList<TT;>;")]
		public static ArrayList getItem(ArrayList array)
		{
			return array;
		}

		[LineNumberTable(new byte[] { 159, 139, 130, 108, 45, 167 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;[TT;I)V")]
		public static void copyTo(ArrayList array, object[] target, int index)
		{
			// List element i goes to target[index + i], so target needs at least index plus the
			// list's size slots. Otherwise the write past its end throws after the earlier
			// elements have been copied.
			int i = 0;
			while (true)
			{
				if (i >= array.size())
				{
					break;
				}
				target[index + i] = array.@get(i);
				i++;
			}
		}

		[LineNumberTable(new byte[] { 159, 138, 162, 107 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;ITT;)V")]
		public static void insert(ArrayList array, int index, object value)
		{
			array.add(index, value);
		}

		[LineNumberTable(new byte[] { 159, 137, 130, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;I)V")]
		public static void removeAt(ArrayList array, int index)
		{
			// The argument is an int, so ArrayList's positional remove is chosen and the element
			// at index is removed, not an element equal to a value.
			array.remove(index);
		}

		[LineNumberTable(new byte[] { 159, 136, 98, 110, 113, 42, 167 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>([TT;)Ljava/util/ArrayList<TT;>;")]
		public static ArrayList createArray(object[] elements)
		{
			// Capacity is preset to the array length, so the list does not grow while the elements
			// are added.
			ArrayList arrayList = new ArrayList(elements.Length);
			int length = elements.Length;
			int i = 0;
			while (true)
			{
				if (i >= length)
				{
					break;
				}
				object element = elements[i];
				arrayList.add(element);
				i++;
			}
			return arrayList;
		}

		[LineNumberTable(new byte[] { 159, 134, 66, 103, 119, 105, 99 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/lang/Iterable<TT;>;)Ljava/util/ArrayList<TT;>;")]
		public static ArrayList createArray(Iterable elements)
		{
			ArrayList arrayList = new ArrayList();
			Iterator iterator = elements.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				object element = iterator.next();
				arrayList.add(element);
			}
			return arrayList;
		}

		[LineNumberTable(new byte[] { 159, 133, 162, 119, 105, 99 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;Ljava/lang/Iterable<TT;>;)V")]
		public static void addRange(ArrayList array, Iterable elements)
		{
			Iterator iterator = elements.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				object element = iterator.next();
				array.add(element);
			}
		}

		[LineNumberTable(new byte[] { 159, 131, 66, 112, 41, 167 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;[TT;)V")]
		public static void addRange(ArrayList array, object[] elements)
		{
			int length = elements.Length;
			int i = 0;
			while (true)
			{
				if (i >= length)
				{
					break;
				}
				object element = elements[i];
				array.add(element);
				i++;
			}
		}

		[LineNumberTable(new byte[] { 159, 130, 98, 104, 135, 17, 199 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;II)Ljava/util/ArrayList<TT;>;")]
		public static ArrayList getRange(ArrayList array, int index, int count)
		{
			// count only sets the initial capacity, and a negative count makes the ArrayList
			// constructor throw. Elements index through index + count - 1 are copied: index 2 and
			// count 3 on a list of 6 takes elements 2, 3 and 4.
			ArrayList arrayList = new ArrayList(count);
			int i = 0;
			while (true)
			{
				if (i >= count)
				{
					break;
				}
				arrayList.add(array.@get(index + i));
				i++;
			}
			return arrayList;
		}

		[LineNumberTable(new byte[] { 159, 128, 98, 99, 119, 107, 101, 99 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;ILjava/lang/Iterable<TT;>;)V")]
		public static void insertRange(ArrayList array, int index, Iterable elements)
		{
			int offset = 0;
			Iterator iterator = elements.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				object element = iterator.next();
				// offset places each element after the one inserted before it, which keeps source
				// order: inserting x, y at index 1 into a, b gives a, x, y, b.
				array.add(index + offset, element);
				offset++;
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 126, 66, 99, 113, 108, 5, 199
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;I[TT;)V")]
		public static void insertRange(ArrayList array, int index, object[] elements)
		{
			int offset = 0;
			int length = elements.Length;
			int i = 0;
			while (true)
			{
				if (i >= length)
				{
					break;
				}
				object element = elements[i];
				array.add(index + offset, element);
				offset++;
				i++;
			}
		}

		[LineNumberTable(new byte[] { 159, 125, 162, 103, 41, 167 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;II)V")]
		public static void removeRange(ArrayList array, int index, int count)
		{
			int i = 0;
			while (true)
			{
				if (i >= count)
				{
					break;
				}
				// Each remove shifts the later elements down by one, so removing at the same index
				// count times takes out a contiguous run: index 1 and count 2 on a, b, c, d leaves
				// a, d.
				array.remove(index);
				i++;
			}
		}

		[LineNumberTable(76)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;)Ljava/util/Enumeration<TT;>;")]
		public static Enumeration getEnumerator(ArrayList array)
		{
			// The enumerator fixes the list's size at this call, so later changes to the list
			// affect what it returns.
			return new ArrayListExtensions_ArrayListIndexBasedEnumerator(array);
		}
	}
}
