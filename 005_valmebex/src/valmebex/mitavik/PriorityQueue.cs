/*
 * A binary heap stored in an ArrayList and ordered by a comparer that returns CompareResult. The
 * item the comparer ranks lowest sits at index 0, and the children of index i are at 2i + 1 and 2i
 * + 2. enqueue appends an item and sifts it up. dequeue takes the root, moves the last item into
 * its place and sifts that item down. peek returns the root, or null when the queue is empty.
 * exists scans every item, and isConsistent checks the heap rule for every parent and child.
 */
using System;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{    
    [IKVM.Attributes.Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class PriorityQueue : java.lang.Object
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(Lfm/mitavik/IFunction2<TT;TT;Lfm/mitavik/CompareResult;>;)V")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 111, 130, 105, 108, 104 })]
        public PriorityQueue(IFunction2 comparer)
        {            
            // The list starts empty. The heap order is carried entirely by the index positions.
            this._data = new java.util.ArrayList();
            this._comparer = comparer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(TT;)V")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 162, 110, 118, 103, 127, 27, 131, 115, 127, 5, 244, 57, 232, 73 })]
        public virtual void enqueue(object item)
        {
            // Appending first keeps the list a complete tree, so the sift up only has to restore
            // order along a single path.
            _data.add(item);
            // Sift up: the new item starts in the last slot and swaps with its parent while the
            // comparer returns CompareResult.Negative for (item, parent). Index 5 has parent (5 - 1) /
            // 2 = 2, and index 2 has parent 0.
            int index = ArrayListExtensions.getCount(_data) - 1;
            while (true)
            {
                if (index <= 0)
                {
                    break;
                }
                int parentIndex = (index - 1) / 2;
                // Only Negative moves the item upward. An item that compares Equal to its parent
                // stops here and stays below the earlier item.
                if (!Global.equals(_comparer.invoke(ArrayListExtensions.getItem(_data).get(index), ArrayListExtensions.getItem(_data).get(parentIndex)), CompareResult.Negative))
                {
                    break;
                }
                object temp = ArrayListExtensions.getItem(_data).get(index);
                ArrayListExtensions.getItem(_data).set(index, ArrayListExtensions.getItem(_data).get(parentIndex));
                ArrayListExtensions.getItem(_data).set(parentIndex, temp);
                index = parentIndex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]        
        [IKVM.Attributes.LineNumberTable(84)]
        public virtual int getCount()
        {
            return ArrayListExtensions.getCount(_data);
        }
        
        [IKVM.Attributes.Signature("()TT;")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 114, 98, 110, 131 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object peek()
        {
            // An empty queue returns null here instead of failing. A null stored as an item would
            // look the same to the caller.
            if (ArrayListExtensions.getCount(_data) == 0)
            {
                return null;
            }
            // The root is only read, never removed, so calling peek repeatedly returns the same
            // item.
            return ArrayListExtensions.getItem(_data).get(0);
        }

        [IKVM.Attributes.Signature("()TT;")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 130, 111, 115, 127, 5, 109, 101, 131, 103, 101, 131, 102, 127, 33, 132, 127, 27, 131, 116, 127, 5, 117, 99 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object dequeue()
        {
            // The queue must not be empty. Unlike peek, this method has no path for a count of
            // zero, so callers should check getCount first.
            int lastIndex = ArrayListExtensions.getCount(_data) - 1;
            object result = ArrayListExtensions.getItem(_data).get(0);
            // With a single item, the root is copied onto itself and then removed. lastIndex
            // becomes -1, the loop exits at once, and the saved result is returned.
            ArrayListExtensions.getItem(_data).set(0, ArrayListExtensions.getItem(_data).get(lastIndex));
            ArrayListExtensions.removeAt(_data, lastIndex);
            // After the removal, lastIndex points at the new last slot, so the bounds checks below
            // ignore the removed slot.
            lastIndex--;
            int parentIndex = 0;
            while (true)
            {
                // Sift down: the moved item goes toward its right child when the comparer returns
                // Negative for (right, left), and otherwise toward its left child. It stops once the
                // comparer does not return Positive for (parent, child).
                int childIndex = parentIndex * 2 + 1;
                if (childIndex > lastIndex)
                {
                    break;
                }
                int rightChildIndex = childIndex + 1;
                // Example: for the heap [1, 5, 3] after the root is replaced, parent 0 has
                // children 5 and 3. Because 3 compares Negative to 5, the sift goes toward index
                // 2.
                if (rightChildIndex <= lastIndex && Global.equals(_comparer.invoke(ArrayListExtensions.getItem(_data).get(rightChildIndex), ArrayListExtensions.getItem(_data).get(childIndex)), CompareResult.Negative))
                {
                    childIndex = rightChildIndex;
                }
                // Equal results stop the sift, so it moves only while the parent ranks strictly
                // above the chosen child.
                if (!Global.equals(_comparer.invoke(ArrayListExtensions.getItem(_data).get(parentIndex), ArrayListExtensions.getItem(_data).get(childIndex)), CompareResult.Positive))
                {
                    break;
                }
                object temp = ArrayListExtensions.getItem(_data).get(parentIndex);
                ArrayListExtensions.getItem(_data).set(parentIndex, ArrayListExtensions.getItem(_data).get(childIndex));
                ArrayListExtensions.getItem(_data).set(childIndex, temp);
                parentIndex = childIndex;
            }
            // The saved root is returned even though its slot now holds a different item.
            return result;
        }

        [IKVM.Attributes.Signature("(TT;)Z")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 125, 130, 124, 122, 131, 99 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool exists(object item)
        {
            // Linear scan over every stored item. A match means the comparer returned
            // CompareResult.Equal, which can differ from equals.
            java.util.Iterator iterator = _data.iterator();
            while (iterator.hasNext())
            {
                object current = iterator.next();
                // The stored item is passed first and the searched item second, so a comparer that
                // is not symmetric can give a different answer than it would with the arguments
                // swapped.
                if (Global.equals(_comparer.invoke(current, item), CompareResult.Equal))
                {
                    return true;
                }
            }
            return false;
        }

        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 98, 113, 111, 116, 103, 103, 127, 31, 131, 127, 31, 227, 57, 234, 75 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isConsistent()
        {
            // An empty queue counts as consistent. Otherwise every parent is compared with each
            // child that exists, and any result of Positive fails the check.
            if (ArrayListExtensions.getCount(_data) != 0)
            {
                int lastIndex = ArrayListExtensions.getCount(_data) - 1;
                // Leaves are visited too. The child bounds checks skip them, because their child
                // indexes are beyond lastIndex.
                for (int i = 0; i < ArrayListExtensions.getCount(_data); i++)
                {
                    int leftChildIndex = 2 * i + 1;
                    int rightChildIndex = 2 * i + 2;
                    if (leftChildIndex <= lastIndex && Global.equals(_comparer.invoke(ArrayListExtensions.getItem(_data).get(i), ArrayListExtensions.getItem(_data).get(leftChildIndex)), CompareResult.Positive))
                    {
                        return false;
                    }
                    if (rightChildIndex <= lastIndex && Global.equals(_comparer.invoke(ArrayListExtensions.getItem(_data).get(i), ArrayListExtensions.getItem(_data).get(rightChildIndex)), CompareResult.Positive))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [IKVM.Attributes.Signature("Lfm/mitavik/IFunction2<TT;TT;Lfm/mitavik/CompareResult;>;")]
        private IFunction2 _comparer;

        [IKVM.Attributes.Signature("Ljava/util/ArrayList<TT;>;")]
        private java.util.ArrayList _data;
    }
}
