/*
 * Wraps a java.util.HashMap so that each read or change happens inside one lock on a private
 * object, which makes compound steps such as add-if-absent or compare-then-replace atomic against
 * other threads. Methods like addOrUpdate, getOrAdd, tryAdd, tryUpdate and tryRemove call
 * containsKey while already holding the lock, which works because C# locks are reentrant for the
 * thread that owns them. The try methods hand values back through a Holder, setting it to null on
 * failure.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.util;

namespace valmebex.mitavik
{
  [Signature("<TKey:Ljava/lang/Object;TValue:Ljava/lang/Object;>Ljava/lang/Object;")]
  internal class InternalConcurrentDictionary : java.lang.Object
  {
    /// <summary>
    /// Holds every entry and is read or changed only inside a lock on __locker.
    /// </summary>
    [Signature("Ljava/util/HashMap<TTKey;TTValue;>;")]
    private HashMap __dictionary;
    /// <summary>
    /// The lock target is a private object rather than the map, so no code outside this class can
    /// hold it.
    /// </summary>
    private object __locker;

    [LineNumberTable(new byte[] {159, 136, 162, 110, 115})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TTKey;)Z")]
    public virtual bool containsKey(object key)
    {
      lock (__locker)
        return __dictionary.containsKey(key);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 134, 98, 110, 114})]
    public virtual int getCount()
    {
      lock (__locker)
        return HashMapExtensions.getCount(__dictionary);
    }

    [LineNumberTable(new byte[] {159, 140, 66, 110, 106, 115, 106, 116, 139, 111, 110})]
    [Signature("(TTKey;TTValue;Lfm/mitavik/IFunction2<TTKey;TTValue;TTValue;>;)TTValue;")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual object addOrUpdate(object key, object addValue, IFunction2 updateValueFactory)
    {
      // The whole check, factory call and write run under one lock, so no other thread can change
      // the entry between them.
      lock (__locker)
      {
        if (containsKey(key))
        {
          object oldValue = __dictionary.get(key);
          // The factory runs while the lock is held, so a slow factory blocks every other caller.
          // Example: key present with 3 and a factory adding 1 stores and returns 4; if the key is
          // absent, addValue is stored and returned unchanged.
          object newValue = updateValueFactory.invoke(key, oldValue);
          HashMapExtensions.set(__dictionary, key, newValue);
          return newValue;
        }
        HashMapExtensions.add(__dictionary, key, addValue);
        return addValue;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 137, 98, 110, 108, 112})]
    public virtual void clear()
    {
      lock (__locker)
        __dictionary.clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 133, 162, 110, 115})]
    public virtual bool getIsEmpty()
    {
      // The count is read under the lock, so the result reflects one consistent moment.
      lock (__locker)
        return this.getCount() == 0;
    }

    [Signature("()Ljava/util/Collection<TTKey;>;")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 131, 98, 110, 114})]
    public virtual java.util.Collection getKeys()
    {
      lock (__locker)
        return HashMapExtensions.getKeys(__dictionary);
    }

    [LineNumberTable(new byte[] {159, 130, 162, 110, 106, 155, 105, 111, 110})]
    [Signature("(TTKey;Lfm/mitavik/IFunction1<TTKey;TTValue;>;)TTValue;")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual object getOrAdd(object key, IFunction1 valueFactory)
    {
      lock (__locker)
      {
        if (containsKey(key))
          return __dictionary.get(key);
        // The factory is called only when the key is absent, and under the lock, so two racing
        // callers cannot both create a value for the same key.
        object newValue = valueFactory.invoke(key);
        HashMapExtensions.add(__dictionary, key, newValue);
        return newValue;
      }
    }

    [Signature("()Ljava/util/Collection<TTValue;>;")]
    [LineNumberTable(new byte[] {159, 127, 130, 110, 114})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual java.util.Collection getValues()
    {
      lock (__locker)
        return HashMapExtensions.getValues(__dictionary);
    }

    [LineNumberTable(new byte[] {159, 125, 66, 105, 108, 108})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Lfm/mitavik/IFunction1<TTKey;Ljava/lang/String;>;)V")]
    public InternalConcurrentDictionary(IFunction1 hashCallback)
    {
      // Both the map and the lock object are created here, and every other method relies on them
      // being non-null.
      __dictionary = new HashMap();
      __locker = new java.lang.Object();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 124, 130, 110, 106, 139, 111, 110})]
    [Signature("(TTKey;TTValue;)Z")]
    public virtual bool tryAdd(object key, object value)
    {
      lock (__locker)
      {
        // An existing key leaves its current value untouched and returns false.
        if (containsKey(key))
          return false;
        HashMapExtensions.add(__dictionary, key, value);
        return true;
      }
    }

    [LineNumberTable(new byte[] {159, 121, 66, 110, 115, 100, 104, 139, 104, 110})]
    [Signature("(TTKey;Lfm/mitavik/Holder<TTValue;>;)Z")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool tryGetValue(object key, Holder value)
    {
      lock (__locker)
      {
        object dictionaryValue = __dictionary.get(key);
        // Absence is judged by a null result, so a key stored with a null value reports false,
        // unlike containsKey.
        if (dictionaryValue != null)
        {
          value.setValue(dictionaryValue);
          return true;
        }
        value.setValue(null);
        return false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 118, 66, 110, 106, 120, 110, 139, 104, 110})]
    [Signature("(TTKey;Lfm/mitavik/Holder<TTValue;>;)Z")]
    public virtual bool tryRemove(object key, Holder value)
    {
      lock (__locker)
      {
        if (containsKey(key))
        {
          // The value is read before removal so the caller receives what was stored.
          value.setValue(__dictionary.get(key));
          HashMapExtensions.remove(__dictionary, key);
          return true;
        }
        value.setValue(null);
        return false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TTKey;TTValue;TTValue;)Z")]
    [LineNumberTable(new byte[] {159, 115, 66, 110, 106, 115, 101, 116, 171, 110})]
    public virtual bool tryUpdate(object key, object newValue, object comparisonValue)
    {
      lock (__locker)
      {
        if (containsKey(key))
        {
          object dictionaryValue = __dictionary.get(key);
          // Comparison is by reference with ==, so a separate but equal object does not match.
          // Example: stored string "a" and a different "a" instance passed as comparisonValue
          // leaves the entry unchanged and returns false.
          if (dictionaryValue == comparisonValue)
          {
            HashMapExtensions.set(__dictionary, key, newValue);
            return true;
          }
        }
        return false;
      }
    }
  }
}
