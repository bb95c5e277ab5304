/*
 * Supplies list-style helpers over java.util.ArrayList for counting, copying into arrays, and
 * building lists from arrays or iterables. It also covers inserting and removing single items or
 * ranges, and enumerating. Every method works on the list passed in and keeps no state of its own.
 * The one exception is the enumeration object returned by getEnumerator, which records a cursor
 * and the list size when it is created.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@runtime;
namespace valmebex.mitavik
{
    public class ArrayListExtensions : global::java.lang.Object
    {
        [LineNumberTable(new byte[] { 159, 6 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayListExtensions()
        {
        }

        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;)I")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(8)]
        public static int getCount(global::java.util.ArrayList array)
        {
            return array.size();
        }

        [LineNumberTable(11)]
        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;)Ljava/util/ArrayList<TT;>;")]
        public static global::java.util.ArrayList getItem(global::java.util.ArrayList array)
        {
            return array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;[TT;I)V")]
        [LineNumberTable(new byte[] { 159, 139, 130, 108, 45, 167 })]
        public static void copyTo(global::java.util.ArrayList array, object[] target, int index)
        {
            for (int index1 = 0; index1 < array.size(); ++index1)
                target[index + index1] = array.get(index1);
        }

        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;ITT;)V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 138, 162, 107 })]
        public static void insert(global::java.util.ArrayList array, int index, object value)
        {
            array.add(index, value);
        }

        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;I)V")]
        [LineNumberTable(new byte[] { 159, 137, 130, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void removeAt(global::java.util.ArrayList array, int index)
        {
            array.remove(index);
        }

        [LineNumberTable(new byte[] { 159, 136, 98, 110, 113, 42, 167 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("<T:Ljava/lang/Object;>([TT;)Ljava/util/ArrayList<TT;>;")]
        public static global::java.util.ArrayList createArray(object[] elements)
        {
            // Capacity is preset to the array length so the adds need no growth; element order
            // follows the array.
            global::java.util.ArrayList arrayList = new global::java.util.ArrayList(elements.Length);
            foreach (object element in elements)
                arrayList.add(element);
            return arrayList;
        }

        [Signature("<T:Ljava/lang/Object;>(Ljava/lang/Iterable<TT;>;)Ljava/util/ArrayList<TT;>;")]
        [LineNumberTable(new byte[] { 159, 134, 66, 103, 119, 105, 99 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static global::java.util.ArrayList createArray(global::java.lang.Iterable elements)
        {
            // Collects elements in iteration order; an empty iterable yields an empty list, not
            // null.
            global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
            global::java.util.Iterator iterator = elements.iterator();
            while (iterator.hasNext())
            {
                object next = iterator.next();
                arrayList.add(next);
            }
            return arrayList;
        }

        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;Ljava/lang/Iterable<TT;>;)V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 133, 162, 119, 105, 99 })]
        public static void addRange(global::java.util.ArrayList array, global::java.lang.Iterable elements)
        {
            // Appends at the end in iteration order, leaving existing elements in place.
            global::java.util.Iterator iterator = elements.iterator();
            while (iterator.hasNext())
            {
                object element = iterator.next();
                array.add(element);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 131, 66, 112, 41, 167 })]
        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;[TT;)V")]
        public static void addRange(global::java.util.ArrayList array, object[] elements)
        {
            foreach (object element in elements)
                array.add(element);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 130, 98, 104, 135, 17, 199 })]
        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;II)Ljava/util/ArrayList<TT;>;")]
        public static global::java.util.ArrayList getRange(global::java.util.ArrayList array, int index, int count)
        {
            // Returns a new list holding count elements starting at index, e.g. index 2 and count
            // 3 take elements 2, 3 and 4. The new list refers to the same element objects, and a
            // range past the end throws from get.
            global::java.util.ArrayList arrayList = new global::java.util.ArrayList(count);
            for (int index1 = 0; index1 < count; ++index1)
                arrayList.add(array.get(index + index1));
            return arrayList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 128, 98, 99, 119, 107, 101, 99 })]
        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;ILjava/lang/Iterable<TT;>;)V")]
        public static void insertRange(global::java.util.ArrayList array, int index, global::java.lang.Iterable elements)
        {
            // offset advances with each insertion so the inserted elements keep their order:
            // inserting [a, b] at 1 into [x, y] gives [x, a, b, y].
            int offset = 0;
            global::java.util.Iterator iterator = elements.iterator();
            while (iterator.hasNext())
            {
                object element = iterator.next();
                array.add(index + offset, element);
                ++offset;
            }
        }

        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;I[TT;)V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 126, 66, 99, 113, 108, 5, 199 })]
        public static void insertRange(global::java.util.ArrayList array, int index, object[] elements)
        {
            // Follows the same ordering rule as the Iterable overload, driven by the array
            // instead.
            int offset = 0;
            foreach (object element in elements)
            {
                array.add(index + offset, element);
                ++offset;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;II)V")]
        [LineNumberTable(new byte[] { 159, 125, 162, 103, 41, 167 })]
        public static void removeRange(global::java.util.ArrayList array, int index, int count)
        {
            // Removes at the same index each time because the following elements shift down. For
            // example, [a, b, c, d] with index 1 and count 2 removes b, then c, leaving [a, d].
            for (int index1 = 0; index1 < count; ++index1)
                array.remove(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("<T:Ljava/lang/Object;>(Ljava/util/ArrayList<TT;>;)Ljava/util/Enumeration<TT;>;")]
        [LineNumberTable(76)]
        public static global::java.util.Enumeration getEnumerator(global::java.util.ArrayList array)
        {
            // The returned enumeration fixes the list size when it is created, so elements added
            // afterwards are not visited.
            return new global::valmebex.mitavik.ArrayListExtensions.ArrayListEnumeration(array);
        }

        [Signature("Ljava/lang/Object;Ljava/util/Enumeration<TT;>;")]
        [global::IKVM.Attributes.EnclosingMethod(null, "getEnumerator", "(Ljava.util.ArrayList;)Ljava.util.Enumeration;")]
        internal sealed class ArrayListEnumeration : global::java.lang.Object, global::java.util.Enumeration
        {
            /// <summary>
            /// size is captured at construction; cursor is the position of the next element to
            /// return and starts at 0 by default.
            /// </summary>
            internal int size;
            internal int cursor;
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
            internal global::java.util.ArrayList list;

            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(new byte[] { 159, 123, 66, 112 })]
            internal ArrayListEnumeration(global::java.util.ArrayList al)
            {
                this.list = al;
                this.size = this.list.size();
            }

            [LineNumberTable(80)]
            public bool hasMoreElements()
            {
                return this.cursor < this.size;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(83)]
            [Signature("()TT;")]
            public object nextElement()
            {
                // Does not consult hasMoreElements, so the caller must check first; reading past
                // the list's end makes ArrayList.get throw IndexOutOfBoundsException.
                int index = this.cursor;
                this.cursor = index + 1;
                return this.list.get(index);
            }
        }
    }
}
