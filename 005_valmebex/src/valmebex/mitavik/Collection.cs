/*
 * Keeps an ordered list of non-null values behind one lock and gives it query, add and remove
 * operations in the style of LINQ (first, last, single, where, any). Subclasses supply two pieces:
 * arrayFromList, which turns the list into the array that callers get, and createCollection, which
 * makes the empty instance that where fills. Adding or removing through add, addMany, remove,
 * removeMany and removeAll calls two hooks per value. The first hook runs while the lock is held
 * and the NoLock hook runs after it is released. The bulk setters replace, setValues and setValue
 * change the list without calling any hook.
 */
using System;

#pragma warning disable 109

namespace valmebex.mitavik
{
	/// <summary>
	/// Abstract base whose list holds values in insertion order; add and addMany skip a value the
	/// list already contains, so through them each value appears at most once.
	/// </summary>
	[IKVM.Attributes.Signature("<T:Ljava/lang/Object;TCollection:Lfm/mitavik/Collection<TT;TTCollection;>;>Ljava/lang/Object;")]
	public abstract class Collection : java.lang.Object
	{
		/// <summary>
		/// The backing list; removeAll and setValue assign a fresh list rather than clearing this
		/// one, so callers must not keep a reference to it.
		/// </summary>
		[IKVM.Attributes.Signature("Ljava/util/ArrayList<TT;>;")]
		private java.util.ArrayList __values;
		/// <summary>
		/// Lock object kept apart from the list, so reassigning __values in removeAll or setValue
		/// does not change which object threads lock on; getCount is the only reader here that does
		/// not take it.
		/// </summary>
		private object __valuesLock;

		/// <summary>
		/// Called while the lock is held by getValues and removeAll, so the array it returns is
		/// built from a consistent state of the list.
		/// </summary>
		[IKVM.Attributes.Signature("(Ljava/util/ArrayList<TT;>;)[TT;")]
		protected internal abstract object[] arrayFromList(java.util.ArrayList al);

		/// <summary>
		/// Must return a new, empty collection of the concrete type; where fills it with add.
		/// </summary>
		[IKVM.Attributes.Signature("()TTCollection;")]
		protected internal abstract valmebex.mitavik.Collection createCollection();

		/// <summary>
		/// Adds a non-null value only if it is not already present and reports whether it did; null
		/// or a duplicate returns false and calls no hook.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(TT;)Z")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 162, 99, 100, 110, 111, 99, 110, 136, 112, 100, 168 })]
		public virtual bool add(object value)
		{
			int added = 0;
			if (value != null)
			{
				object valuesLock;
				global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
				try
				{
					// The contains check and the add happen under the same lock, so two threads
					// adding the same value cannot both insert it.
					if (!this.__values.contains(value))
					{
						added = 1;
						this.__values.add(value);
						// addSuccess runs inside the lock, so it sees the list with the new value
						// already in it.
						this.addSuccess(value);
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(valuesLock);
				}
				// The NoLock hook runs only after Monitor.Exit, so other threads may already have
				// changed the list by the time it runs.
				if (added != 0)
					this.addSuccessNoLock(value);
			}
			return added != 0;
		}

		/// <summary>
		/// Returns the value at position 0, or null when the list is empty; it does not fail on an
		/// empty list.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 84, 66, 110, 111, 155, 110 })]
		public virtual object getValue()
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				if (ArrayListExtensions.getCount(this.__values) > 0)
					return ArrayListExtensions.getItem(this.__values).get(0);
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Returns whatever array arrayFromList builds from the current list, taken under the lock
		/// so it reflects one moment in time.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()[TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 81, 130, 110, 115 })]
		public virtual object[] getValues()
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				return this.arrayFromList(this.__values);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Removes the first element equal to value and reports whether one was found; null returns
		/// false at once and calls no hook.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(TT;)Z")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 62, 130, 99, 100, 110, 111, 99, 136, 112, 100, 168 })]
		public virtual bool remove(object value)
		{
			int removed = 0;
			if (value != null)
			{
				object valuesLock;
				global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
				try
				{
					// ArrayList.remove(Object) removes at most one matching element and returns
					// true only if it found one.
					if (this.__values.remove(value))
					{
						removed = 1;
						this.removeSuccess(value);
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(valuesLock);
				}
				// As in add, the unlocked hook runs only for a value that was actually removed,
				// after the lock is released.
				if (removed != 0)
					this.removeSuccessNoLock(value);
			}
			return removed != 0;
		}

		/// <summary>
		/// Empty by default; overrides run inside the lock once for each value added by add or
		/// addMany, and can therefore read or change the list without racing other threads.
		/// </summary>
		[IKVM.Attributes.Signature("(TT;)V")]
		[IKVM.Attributes.LineNumberTable((ushort)66)]
		protected internal virtual void addSuccess(object value)
		{
		}

		/// <summary>
		/// Empty by default; overrides run after the lock is released, once for each value whose
		/// addSuccess already ran.
		/// </summary>
		[IKVM.Attributes.Signature("(TT;)V")]
		[IKVM.Attributes.LineNumberTable((ushort)75)]
		protected internal virtual void addSuccessNoLock(object value)
		{
		}

		/// <summary>
		/// Returns true as soon as one element satisfies the predicate; a null predicate matches
		/// any element, so it reports whether the list is non-empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)Z")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 130, 110, 124, 121, 139, 99, 120 })]
		public virtual bool any(valmebex.mitavik.IFunction1 predicate)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				java.util.Iterator iterator = this.__values.iterator();
				while (iterator.hasNext())
				{
					object value = iterator.next();
					// The predicate runs while the lock is held; the result it returns is cast to
					// java.lang.Boolean and unboxed.
					if (predicate == null || ((java.lang.Boolean)predicate.invoke(value)).booleanValue())
						return true;
				}
				return false;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Scans from index 0 and returns the first match, or null when nothing matches; a null
		/// predicate returns the first element.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 94, 98, 110, 113, 115, 121, 235, 61, 231, 70, 120 })]
		public virtual object firstOrDefault(valmebex.mitavik.IFunction1 predicate)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				int index = 0;
				while (index < ArrayListExtensions.getCount(this.__values))
				{
					object value = ArrayListExtensions.getItem(this.__values).get(index);
					if (predicate == null || ((java.lang.Boolean)predicate.invoke(value)).booleanValue())
						return value;
					++index;
				}
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Same as firstOrDefault with a null predicate: the first element, or null if the list is
		/// empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable((ushort)180)]
		public virtual object firstOrDefault()
		{
			return this.firstOrDefault((valmebex.mitavik.IFunction1)null);
		}

		/// <summary>
		/// Scans from the end toward index 0 and returns the last match, or null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 66, 66, 110, 115, 115, 121, 235, 61, 231, 70, 120 })]
		public virtual object lastOrDefault(valmebex.mitavik.IFunction1 predicate)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				// With 3 elements the scan visits indexes 2, 1, 0 and stops at -1; an empty list
				// starts at -1 and returns null at once.
				int index = ArrayListExtensions.getCount(this.__values) - 1;
				while (index > -1)
				{
					object value = ArrayListExtensions.getItem(this.__values).get(index);
					if (predicate == null || ((java.lang.Boolean)predicate.invoke(value)).booleanValue())
						return value;
					--index;
				}
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable((ushort)291)]
		public virtual object lastOrDefault()
		{
			return this.lastOrDefault((valmebex.mitavik.IFunction1)null);
		}

		/// <summary>
		/// Empty by default; overrides run inside the lock for each value removed by remove,
		/// removeMany or removeAll.
		/// </summary>
		[IKVM.Attributes.Signature("(TT;)V")]
		[IKVM.Attributes.LineNumberTable((ushort)452)]
		protected internal virtual void removeSuccess(object value)
		{
		}

		/// <summary>
		/// Empty by default; overrides run after the lock is released for each value whose
		/// removeSuccess already ran.
		/// </summary>
		[IKVM.Attributes.Signature("(TT;)V")]
		[IKVM.Attributes.LineNumberTable((ushort)461)]
		protected internal virtual void removeSuccessNoLock(object value)
		{
		}

		/// <summary>
		/// Returns the only element when the list holds exactly one, otherwise null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable((ushort)569)]
		public virtual object singleOrDefault()
		{
			return this.singleOrDefault((valmebex.mitavik.IFunction1)null);
		}

		/// <summary>
		/// Returns a value only when the list holds exactly one element and that element matches; 0
		/// or 2 or more elements always give null, even if one of them matches.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 5, 98, 110, 111, 115, 121, 171, 120 })]
		public virtual object singleOrDefault(valmebex.mitavik.IFunction1 predicate)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				// Example: with [a, b] and a predicate that only a satisfies, the count is 2, so
				// the result is null rather than a.
				if (ArrayListExtensions.getCount(this.__values) == 1)
				{
					object value = ArrayListExtensions.getItem(this.__values).get(0);
					if (predicate == null || ((java.lang.Boolean)predicate.invoke(value)).booleanValue())
						return value;
				}
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Returns the element at index, or null when the index is out of range.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(I)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 158, 249, 98, 110, 111, 113, 101, 27, 231, 70, 120 })]
		public virtual object valueAtOrDefault(int index)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				// A negative index passes this test, but the loop counter starts at 0 and never
				// equals it, so the result is null; with count 3, index 2 returns the last element
				// and index 3 returns null.
				if (index < ArrayListExtensions.getCount(this.__values))
				{
					for (int index1 = 0; index1 < ArrayListExtensions.getCount(this.__values); ++index1)
					{
						if (index1 == index)
							return ArrayListExtensions.getItem(this.__values).get(index1);
					}
				}
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Adds each array element not already present and calls the hooks for those that were
		/// added; a null array is ignored.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("([TT;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 130, 103, 103, 110, 116, 112, 111, 106, 233, 60, 233, 71, 112, 123, 105, 131 })]
		public virtual void addMany(object[] values)
		{
			if (values == null)
				return;
			// Records the values actually added so the unlocked hooks can run after the lock is
			// released, for those values only.
			java.util.ArrayList added = new java.util.ArrayList();
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				foreach (object value in values)
				{
					// Checks against the list as it grows, so a duplicate within the array is
					// added once; for list [b] and input [a, b, a], only the first a is added.
					if (!this.__values.contains(value))
					{
						this.__values.add(value);
						added.add(value);
						this.addSuccess(value);
					}
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
			// Calls addSuccessNoLock in the order the values were added, after every addSuccess
			// call has run.
			java.util.Iterator iterator = added.iterator();
			while (iterator.hasNext())
			{
				object value = iterator.next();
				this.addSuccessNoLock(value);
			}
		}

		/// <summary>
		/// Same as any with a null predicate: true when the list has at least one element.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable((ushort)83)]
		public virtual bool any()
		{
			return this.any((valmebex.mitavik.IFunction1)null);
		}

		/// <summary>
		/// Creates the empty list and the lock object; both must exist before any other method
		/// runs.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 114, 98, 105, 108, 108 })]
		protected internal Collection()
		{
			this.__values = new java.util.ArrayList();
			this.__valuesLock = new java.lang.Object();
		}

		/// <summary>
		/// Null returns false without taking the lock; otherwise it tests equality against the list
		/// under the lock.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(TT;)Z")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 111, 98, 100, 110, 115, 140 })]
		public virtual bool contains(object value)
		{
			if (value != null)
			{
				object valuesLock;
				global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
				int contained;
				try
				{
					contained = this.__values.contains(value) ? 1 : 0;
				}
				finally
				{
					global::System.Threading.Monitor.Exit(valuesLock);
				}
				return contained != 0;
			}
			return false;
		}

		/// <summary>
		/// Like firstOrDefault with a predicate, but throws a RuntimeException when no element
		/// matches instead of returning null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 105, 130, 105, 100, 150 })]
		public virtual object first(valmebex.mitavik.IFunction1 predicate)
		{
			object value = this.firstOrDefault(predicate);
			if (value == null)
			{
				java.lang.Exception javaException = new java.lang.Exception("The collection does not contain any matching values.");
				throw new java.lang.RuntimeException((global::System.Exception)javaException);
			}
			return value;
		}

		/// <summary>
		/// Like firstOrDefault, but throws a RuntimeException when the list is empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 101, 98, 104, 100, 150 })]
		public virtual object first()
		{
			object value = this.firstOrDefault();
			if (value == null)
			{
				java.lang.Exception javaException = new java.lang.Exception("The collection does not contain any values.");
				throw new java.lang.RuntimeException((global::System.Exception)javaException);
			}
			return value;
		}

		/// <summary>
		/// Passes each value with its zero-based position, boxed as a java.lang.Integer, to
		/// callback.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IAction2<TT;Ljava/lang/Integer;>;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 90, 162, 99, 118, 51, 167 })]
		public virtual void forEach(valmebex.mitavik.IAction2 callback)
		{
			int index = 0;
			// Iterates the array from getValues, so the lock is held only while that array is
			// built; callbacks run unlocked and may add to or remove from this collection without
			// changing which values they are given.
			foreach (object value in this.getValues())
				callback.invoke(value, java.lang.Integer.valueOf(index++));
		}

		/// <summary>
		/// Returns the current size of the list without taking the lock.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable((ushort)223)]
		public virtual int getCount()
		{
			return ArrayListExtensions.getCount(this.__values);
		}

		/// <summary>
		/// Like lastOrDefault with a predicate, but throws a RuntimeException when no element
		/// matches.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 77, 98, 105, 100, 150 })]
		public virtual object last(valmebex.mitavik.IFunction1 predicate)
		{
			object value = this.lastOrDefault(predicate);
			if (value == null)
			{
				java.lang.Exception javaException = new java.lang.Exception("The collection does not contain any matching values.");
				throw new java.lang.RuntimeException((global::System.Exception)javaException);
			}
			return value;
		}

		/// <summary>
		/// Like lastOrDefault, but throws a RuntimeException when the list is empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 73, 66, 104, 100, 150 })]
		public virtual object last()
		{
			object value = this.lastOrDefault();
			if (value == null)
			{
				java.lang.Exception javaException = new java.lang.Exception("The collection does not contain any values.");
				throw new java.lang.RuntimeException((global::System.Exception)javaException);
			}
			return value;
		}

		/// <summary>
		/// Empties the collection and calls both removal hooks for every value it held.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 56, 66, 110, 110, 108, 116, 41, 169, 112, 121, 41, 169 })]
		public virtual void removeAll()
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			object[] values;
			try
			{
				values = this.arrayFromList(this.__values);
				// A new list is assigned instead of clearing the old one, so values stays usable
				// for the hook loops below.
				this.__values = new java.util.ArrayList();
				foreach (object value in values)
					this.removeSuccess(value);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
			// Iterates the snapshot taken under the lock, so values added by other threads after
			// the lock was released get no removal hooks from this call.
			foreach (object value in values)
				this.removeSuccessNoLock(value);
		}

		/// <summary>
		/// Removes and returns the first element that satisfies condition, or null if none does.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 52, 130, 110, 113, 115, 116, 235, 61, 231, 70, 120 })]
		public virtual object removeFirst(valmebex.mitavik.IFunction1 condition)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				for (int index = 0; index < ArrayListExtensions.getCount(this.__values); ++index)
				{
					object value = ArrayListExtensions.getItem(this.__values).get(index);
					if (((java.lang.Boolean)condition.invoke(value)).booleanValue())
					{
						// Monitor locks are reentrant, so remove can take the lock this thread
						// already holds; its removal hooks, including removeSuccessNoLock,
						// therefore run while this method still holds the lock.
						this.remove(value);
						return value;
					}
				}
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Removes and returns the element at index 0, or null when the list is empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 48, 162, 110, 111, 115, 105, 139, 120 })]
		public virtual object removeFirst()
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				if (ArrayListExtensions.getCount(this.__values) > 0)
				{
					object value = ArrayListExtensions.getItem(this.__values).get(0);
					this.remove(value);
					return value;
				}
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Removes and returns the element at the last index, or null when the list is empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 44, 162, 110, 111, 127, 0, 105, 139, 120 })]
		public virtual object removeLast()
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				if (ArrayListExtensions.getCount(this.__values) > 0)
				{
					// remove(value) takes out the first element equal to value, which is the last
					// element here because add and addMany keep one copy of each value.
					object value = ArrayListExtensions.getItem(this.__values).get(ArrayListExtensions.getCount(this.__values) - 1);
					this.remove(value);
					return value;
				}
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Removes and returns the last element that satisfies condition, scanning from the end, or
		/// null if none does.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 40, 162, 110, 115, 115, 116, 235, 61, 231, 70, 120 })]
		public virtual object removeLast(valmebex.mitavik.IFunction1 condition)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				for (int index = ArrayListExtensions.getCount(this.__values) - 1; index >= 0; --index)
				{
					object value = ArrayListExtensions.getItem(this.__values).get(index);
					if (((java.lang.Boolean)condition.invoke(value)).booleanValue())
					{
						this.remove(value);
						return value;
					}
				}
				return null;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Removes each array element that is present and calls the hooks for those that were
		/// removed; a null or empty array is ignored.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("([TT;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 35, 98, 115, 103, 110, 116, 112, 106, 233, 61, 233, 70, 112, 123, 105, 131 })]
		public virtual void removeMany(object[] values)
		{
			if (values == null || values.Length <= 0)
				return;
			java.util.ArrayList removed = new java.util.ArrayList();
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				foreach (object value in values)
				{
					// Each remove call takes out at most one match, so an array holding the same
					// value twice removes one occurrence per entry: the second returns false if
					// only one copy was stored.
					if (this.__values.remove(value))
					{
						removed.add(value);
						this.removeSuccess(value);
					}
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
			// Calls removeSuccessNoLock in removal order, after the lock is released.
			java.util.Iterator iterator = removed.iterator();
			while (iterator.hasNext())
			{
				object value = iterator.next();
				this.removeSuccessNoLock(value);
			}
		}

		/// <summary>
		/// Replaces the contents with the array's elements, taken as they are, or leaves the list
		/// empty when the array is null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("([TT;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 25, 130, 110, 108, 100, 141, 112 })]
		public virtual void replace(object[] values)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				// Clears the list in place; no removal or add hooks run, and the new elements are
				// not checked for duplicates.
				this.__values.clear();
				if (values == null)
					return;
				ArrayListExtensions.addRange(this.__values, values);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Makes value the only element, or empties the list when value is null; no hooks run.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(TT;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 21, 66, 110, 108, 100, 142, 112 })]
		public virtual void setValue(object value)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				// Assigns a new list rather than clearing the old one, so an array already
				// returned by getValues is unaffected.
				this.__values = new java.util.ArrayList();
				if (value == null)
					return;
				this.__values.add(value);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Same effect as replace: clears the list, then appends the array's elements with no
		/// duplicate check and no hooks.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("([TT;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 18, 130, 110, 108, 100, 141, 112 })]
		public virtual void setValues(object[] value)
		{
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				this.__values.clear();
				if (value == null)
					return;
				ArrayListExtensions.addRange(this.__values, value);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
		}

		/// <summary>
		/// Like singleOrDefault, but throws a RuntimeException unless the list holds exactly one
		/// element.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 14, 162, 104, 100, 150 })]
		public virtual object single()
		{
			object value = this.singleOrDefault();
			if (value == null)
			{
				java.lang.Exception javaException = new java.lang.Exception("The collection does not contain a single value.");
				throw new java.lang.RuntimeException((global::System.Exception)javaException);
			}
			return value;
		}

		/// <summary>
		/// Like singleOrDefault with a predicate, but throws unless the list holds exactly one
		/// element and it matches.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction1<TT;Ljava/lang/Boolean;>;)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 9, 66, 105, 100, 150 })]
		public virtual object single(valmebex.mitavik.IFunction1 predicate)
		{
			object value = this.singleOrDefault(predicate);
			if (value == null)
			{
				java.lang.Exception javaException = new java.lang.Exception("The collection does not contain a single matching value.");
				throw new java.lang.RuntimeException((global::System.Exception)javaException);
			}
			return value;
		}

		/// <summary>
		/// Like valueAtOrDefault, but throws a RuntimeException whose message includes the index
		/// when no value is found.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(I)TT;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 158, 253, 98, 105, 100, 159, 7 })]
		public virtual object valueAt(int index)
		{
			object value = this.valueAtOrDefault(index);
			if (value == null)
			{
				java.lang.Exception javaException = new java.lang.Exception(StringExtensions.format("Value does not exist at index {0}.", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(index))));
				throw new java.lang.RuntimeException((global::System.Exception)javaException);
			}
			return value;
		}

		/// <summary>
		/// Builds a new collection of the concrete type holding the elements that satisfy the
		/// predicate, which receives each element and its index; a null predicate copies every
		/// element.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Lfm/mitavik/IFunction2<TT;Ljava/lang/Integer;Ljava/lang/Boolean;>;)TTCollection;")]
		[IKVM.Attributes.LineNumberTable(new byte[] { 158, 244, 98, 104, 110, 113, 115, 127, 0, 233, 61, 231, 70, 112 })]
		public virtual valmebex.mitavik.Collection where(valmebex.mitavik.IFunction2 predicate)
		{
			// The result is created before the lock is taken; filling it uses its own lock, not
			// this collection's.
			valmebex.mitavik.Collection collection = this.createCollection();
			object valuesLock;
			global::System.Threading.Monitor.Enter(valuesLock = this.__valuesLock);
			try
			{
				for (int index = 0; index < ArrayListExtensions.getCount(this.__values); ++index)
				{
					object value = ArrayListExtensions.getItem(this.__values).get(index);
					// Adding through collection.add drops nulls and duplicates and calls the
					// result's add hooks; for [a, b, c] and a predicate testing index > 0, the
					// result holds b and c.
					if (predicate == null || ((java.lang.Boolean)predicate.invoke(value, java.lang.Integer.valueOf(index))).booleanValue())
						collection.add(value);
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(valuesLock);
			}
			return collection;
		}
	}
}
