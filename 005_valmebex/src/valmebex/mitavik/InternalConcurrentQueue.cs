/*
 * Implements a first-in, first-out queue over an ArrayList: enqueue appends at the end, and
 * tryDequeue and tryPeek read index 0, so items leave in the order they were added. The list
 * itself serves as the lock target for enqueue, tryDequeue and tryPeek.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace valmebex.mitavik
{
  [Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
  internal class InternalConcurrentQueue : java.lang.Object
  {
    [Signature("Ljava/util/ArrayList<TT;>;")]
    private java.util.ArrayList _backingData;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable((ushort) 13)]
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
    [LineNumberTable(new byte[] {159, 141, 162, 110, 110, 112})]
    [Signature("(TT;)V")]
    public virtual void enqueue(object item)
    {
      lock (_backingData)
        _backingData.add(item);
    }

    [LineNumberTable(new byte[] {159, 137, 98, 105, 108})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public InternalConcurrentQueue()
    {
      _backingData = new java.util.ArrayList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 136, 130, 110, 105, 104, 139, 120, 109, 110})]
    [Signature("(Lfm/mitavik/Holder<TT;>;)Z")]
    public virtual bool tryDequeue(Holder item)
    {
      lock (_backingData)
      {
        // The empty check sits inside the same lock as the read, so the head cannot disappear
        // between check and read.
        if (this.getIsEmpty())
        {
          // On an empty queue the Holder is cleared to null and false is returned.
          item.setValue(null);
          return false;
        }
        item.setValue(ArrayListExtensions.getItem(_backingData).get(0));
        // Removing index 0 shifts every remaining element down one place, so the cost grows with
        // queue length.
        ArrayListExtensions.removeAt(_backingData, 0);
        return true;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 133, 130, 110, 105, 104, 139, 120, 110})]
    [Signature("(Lfm/mitavik/Holder<TT;>;)Z")]
    public virtual bool tryPeek(Holder item)
    {
      lock (_backingData)
      {
        if (this.getIsEmpty())
        {
          item.setValue(null);
          return false;
        }
        item.setValue(ArrayListExtensions.getItem(_backingData).get(0));
        return true;
      }
    }
  }
}
