/*
 * Implements a last-in, first-out stack over an ArrayList whose top is the last index: push
 * appends, and tryPeek and tryPop read index count - 1. The list is also the lock target, so push,
 * clear, tryPeek and tryPop each run as one step. Example: push A, B, C gives count 3; tryPeek
 * returns C from index 2, and tryPop returns C and removes it, leaving A, B.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace valmebex.mitavik
{
  [Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
  internal class InternalConcurrentStack : java.lang.Object
  {
    [Signature("Ljava/util/ArrayList<TT;>;")]
    private java.util.ArrayList _backingData;

    [LineNumberTable((ushort) 13)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int getCount()
    {
      return ArrayListExtensions.getCount(_backingData);
    }

    [LineNumberTable((ushort) 17)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool getIsEmpty()
    {
      return this.getCount() == 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 141, 162, 110, 108, 112})]
    public virtual void clear()
    {
      lock (_backingData)
        _backingData.clear();
    }

    [LineNumberTable(new byte[] {159, 137, 98, 105, 108})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public InternalConcurrentStack()
    {
      _backingData = new java.util.ArrayList();
    }

    [LineNumberTable(new byte[] {159, 136, 130, 110, 110, 112})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TT;)V")]
    public virtual void push(object item)
    {
      lock (_backingData)
        _backingData.add(item);
    }

    [LineNumberTable(new byte[] {159, 134, 66, 110, 105, 104, 139, 127, 5, 110})]
    [Signature("(Lfm/mitavik/Holder<TT;>;)Z")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool tryPeek(Holder result)
    {
      lock (_backingData)
      {
        // Checking emptiness inside the lock keeps count - 1 from being -1 when the element is
        // read.
        if (this.getIsEmpty())
        {
          result.setValue(null);
          return false;
        }
        result.setValue(ArrayListExtensions.getItem(_backingData).get(ArrayListExtensions.getCount(_backingData) - 1));
        return true;
      }
    }

    [Signature("(Lfm/mitavik/Holder<TT;>;)Z")]
    [LineNumberTable(new byte[] {159, 132, 162, 110, 105, 104, 139, 127, 5, 121, 110})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool tryPop(Holder result)
    {
      lock (_backingData)
      {
        if (this.getIsEmpty())
        {
          result.setValue(null);
          return false;
        }
        result.setValue(ArrayListExtensions.getItem(_backingData).get(ArrayListExtensions.getCount(_backingData) - 1));
        // The count is read again here, but still inside the same lock, so it names the same index
        // just read; removing from the end shifts no other elements.
        ArrayListExtensions.removeAt(_backingData, ArrayListExtensions.getCount(_backingData) - 1);
        return true;
      }
    }
  }
}
