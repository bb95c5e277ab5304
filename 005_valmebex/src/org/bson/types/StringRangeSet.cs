/*
 * Read-only Set<String> whose members are the decimal strings "0" through size-1, computed from a
 * single count rather than stored. Strings for 0 to 1023 come from a static cache shared by all
 * instances, and larger ones are built on each request. Membership parses the candidate back to an
 * int and range-checks it. Iteration and toArray walk the indexes upward through intToString,
 * while add, remove, clear and the bulk mutators throw UnsupportedOperationException.
 */
using System.Collections;
using IKVM.Attributes;
using java.lang;
using java.util;
using java.util.function;
using org.bson.assertions;

namespace org.bson.types
{
    [Signature("Ljava/lang/Object;Ljava/util/Set<Ljava/lang/String;>;")]
    [Implements(new string[] {"java.util.Set"})]
    internal class StringRangeSet : Object, Set, Collection, Iterable, IEnumerable
    {
        // Filled once by the static constructor with "0" to "1023", so common indexes reuse the
        // same String objects.
        private static string[] STRINGS;
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int rangeSize;

        static StringRangeSet()
        {
          STRINGS = new string[1024];
          for (int i = 0; i < StringRangeSet.STRINGS.Length; ++i)
            STRINGS[i] = String.valueOf(i);
        }

        [LineNumberTable(new byte[] {159, 133, 162, 105, 114, 104})]
        internal StringRangeSet(int size)
          : base()
        {
          // Rejects a negative size through Assertions.isTrue; size 0 is allowed and gives an
          // empty set.
          Assertions.isTrue("size >= 0", size >= 0);
          this.rangeSize = size;
        }

        [LineNumberTable(new byte[] {159, 103, 130, 106, 106, 9})]
        private string intToString(int i)
        {
          string value;
          // Index 5 returns the cached "5", while 1024 or above falls to Integer.toString and
          // makes a new string on each call; callers here pass only 0 to size-1.
          if (i >= StringRangeSet.STRINGS.Length)
          {
            value = Integer.toString(i);
          }
          else
          {
            value = StringRangeSet.STRINGS[i];
          }
          return value;
        }

        [LineNumberTable((ushort) 46)]
        public virtual int size()
        {
          return this.rangeSize;
        }

        [LineNumberTable(new byte[] {159, 128, 66, 105, 163, 109, 127, 9, 98})]
        public virtual bool contains(object o)
        {
          // Non-strings are never members, so an Integer 1 or a null returns false.
          if (!(o is string))
            return false;
          try
          {
            // Text that isn't an int, such as "abc" or "99999999999" beyond int range, throws and
            // yields false below; a parsed value must lie in 0..size-1, so "10" is absent when
            // size is 10.
            int value = Integer.parseInt((string) o);
            return value >= 0 && value < this.size();
          }
          catch (NumberFormatException)
          {
            return false;
          }
        }

        [LineNumberTable(119)]
        public virtual bool add(string integer)
        {
          // Members come only from rangeSize, so the set cannot grow.
          throw new UnsupportedOperationException();
        }

        [LineNumberTable(51)]
        public virtual bool isEmpty()
        {
          return this.size() == 0;
        }

        [Signature("()Ljava/util/Iterator<Ljava/lang/String;>;")]
        [LineNumberTable(69)]
        public virtual Iterator iterator()
        {
          // Each call returns a fresh iterator starting at index 0, independent of any other.
          return new StringRangeSet.RangeIterator(this);
        }

        [LineNumberTable(new byte[] {159, 119, 130, 109, 108, 43, 167})]
        public virtual object[] toArray()
        {
          object[] objArray = new object[this.size()];
          // Size 3 fills {"0","1","2"}; size 0 returns an empty array.
          for (int index = 0; index < this.size(); ++index)
            objArray[index] = this.intToString(index);
          return objArray;
        }

        [LineNumberTable(new byte[] {159, 116, 66, 107, 100, 98, 124, 108, 43, 167, 107, 138})]
        [Signature("<T:Ljava/lang/Object;>([TT;)[TT;")]
        public virtual object[] toArray(object[] a)
        {
          // Reuses a when it has room; otherwise allocates a new array of a's component type with
          // exactly rangeSize slots.
          object[] objArray = a.Length >= this.size() ? a : (object[]) java.lang.reflect.Array.newInstance(Object.instancehelper_getClass(a).getComponentType(), this.rangeSize);
          for (int index = 0; index < this.size(); ++index)
            objArray[index] = this.intToString(index);
          // The slot right after the last member is set to null; with a of length 5 and size 3,
          // a[3] becomes null and a[4] is left untouched.
          if (a.Length > this.size())
            a[this.rangeSize] = null;
          return objArray;
        }

        [LineNumberTable(124)]
        public virtual bool remove(object o)
        {
          throw new UnsupportedOperationException();
        }

        [LineNumberTable(new byte[] {159, 110, 98, 119, 106, 131, 99})]
        [Signature("(Ljava/util/Collection<*>;)Z")]
        public virtual bool containsAll(Collection c)
        {
          // Stops at the first element that is not a member; an empty collection gives true.
          Iterator iterator = c.iterator();
          while (iterator.hasNext())
          {
            object o = iterator.next();
            if (!this.contains(o))
              return false;
          }
          return true;
        }

        [LineNumberTable(139)]
        [Signature("(Ljava/util/Collection<+Ljava/lang/String;>;)Z")]
        public virtual bool addAll(Collection c)
        {
          throw new UnsupportedOperationException();
        }

        [LineNumberTable(144)]
        [Signature("(Ljava/util/Collection<*>;)Z")]
        public virtual bool retainAll(Collection c)
        {
          throw new UnsupportedOperationException();
        }

        [Signature("(Ljava/util/Collection<*>;)Z")]
        [LineNumberTable(149)]
        public virtual bool removeAll(Collection c)
        {
          throw new UnsupportedOperationException();
        }

        [LineNumberTable(154)]
        public virtual void clear()
        {
          throw new UnsupportedOperationException();
        }

        [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
        [LineNumberTable(27)]
        public virtual bool add(object obj)
        {
          // Casts to string and forwards to add(string), which throws; a non-string argument fails
          // at the cast first.
          return this.add((string) obj);
        }

        [HideFromJava]
        public virtual void forEach(Consumer a)
        {
          Iterable.__DefaultMethods.forEach(this, a);
        }

        [HideFromJava]
        public virtual Spliterator spliterator()
        {
          return Set.__DefaultMethods.spliterator(this);
        }

        // The default removeIf calls the iterator's remove only on a match, so it returns false
        // when nothing matches and throws UnsupportedOperationException otherwise.
        [HideFromJava]
        public virtual bool removeIf(Predicate a)
        {
          return Collection.__DefaultMethods.removeIf(this, a);
        }

        [HideFromJava]
        public virtual java.util.stream.Stream stream()
        {
          // Both stream methods use the default spliterator, which relies on size() and
          // iterator().
          return Collection.__DefaultMethods.stream(this);
        }

        [HideFromJava]
        public virtual java.util.stream.Stream parallelStream()
        {
          return Collection.__DefaultMethods.parallelStream(this);
        }

        [HideFromJava]
        IEnumerator IEnumerable.GetEnumerator()
        {
          // Lets C# foreach walk the set through the Java iterator.
          return new ikvm.lang.IterableEnumerator(this);
        }

        bool Set.equals(object a)
        {
          // Both interface views forward equals and hashCode to the object's own equals and
          // hashCode; this class defines no content-based comparison.
          return Object.instancehelper_equals(this, a);
        }

        int Set.hashCode()
        {
          return Object.instancehelper_hashCode(this);
        }

        bool Collection.equals(object a)
        {
          return Object.instancehelper_equals(this, a);
        }

        int Collection.hashCode()
        {
          return Object.instancehelper_hashCode(this);
        }

        [Signature("Ljava/lang/Object;Ljava/util/Iterator<Ljava/lang/String;>;")]
        [EnclosingMethod(null, "iterator", "()Ljava.util.Iterator;")]
        internal class RangeIterator : Object, Iterator
        {
            /// <summary>
            /// Index of the next member to return, running from 0 up to rangeSize.
            /// </summary>
            private int cur;
            [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
            internal StringRangeSet outer;

            [LineNumberTable((ushort) 74)]
            public virtual bool hasNext()
            {
                return this.cur < this.outer.rangeSize;
            }

            [LineNumberTable(new byte[] {159, 123, 162, 105, 140})]
            public virtual string next()
            {
              // With size 2, next yields "0" and then "1", and a third call throws
              // NoSuchElementException.
              if (!this.hasNext())
              {
                throw new NoSuchElementException();
              }
              else
              {
                int index = this.cur;
                this.cur = index + 1;
                return this.outer.intToString(index);
              }
            }

            [LineNumberTable(new byte[] {159, 125, 98, 112})]
            internal RangeIterator(StringRangeSet outer)
              : base()
            {
              this.outer = outer;
              this.cur = 0;
            }

            [LineNumberTable((ushort) 87)]
            public virtual void remove()
            {
              throw new UnsupportedOperationException();
            }

            [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
            [LineNumberTable(69)]
            object Iterator.next()
            {
                return this.next();
            }

            [HideFromJava]
            public virtual void forEachRemaining(Consumer a)
            {
                Iterator.__DefaultMethods.forEachRemaining(this, a);
            }
        }
    }
}
