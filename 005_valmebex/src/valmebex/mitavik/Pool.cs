/*
 * Keeps reusable objects on a concurrent stack and makes new ones through a supplied factory when
 * the stack is empty. The constructors check the sizes and then create minSize items up front,
 * counting each one in an atomic counter. get pops an idle item if there is one. Only on an empty
 * stack does it raise the counter and compare it with maxSize, undoing the raise if the limit is
 * passed. put pushes non-null items back, and clean pops every idle item and hands it to a
 * callback. getSize reads the counter, while getAvailable reads how many items sit idle on the
 * stack.
 */
using System;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
    
    [IKVM.Attributes.Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class Pool : java.lang.Object
    {        
        [IKVM.Attributes.LineNumberTable(68)]
        public virtual int getMaxSize()
        {
            return _maxSize;
        }

        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 102, 162, 104 })]
        private void setMinSize(int value)
        {
            // Only the constructor calls this, so the minimum is fixed once the pool exists.
            _minSize = value;
        }

        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 103, 162, 104 })]
        private void setMaxSize(int value)
        {
            _maxSize = value;
        }

        /// <summary>Gets the current minimum size of the pool.</summary>
        [IKVM.Attributes.LineNumberTable(77)]
        public virtual int getMinSize()
        {
            return _minSize;
        }

        /// <summary>Creates a new <i>Pool</i> instance with the specified minimum and maximum size.</summary>
        [IKVM.Attributes.Signature("(Lfm/mitavik/IFunction0<TT;>;II)V")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 118, 162, 105, 100, 150, 101, 150, 101, 150, 101, 150, 104, 104, 104, 108, 108, 108, 109, 23, 199 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pool(IFunction0 createObject, int minSize, int maxSize)
        {
            // All four checks run before any field is assigned. A failed check therefore throws
            // before any object is created, wrapping the message in a java.lang.Exception inside a
            // RuntimeException.
            if (createObject == null)
            {
                java.lang.Exception ex = new java.lang.Exception("Cannot initialize pool without a function to create objects.");
                throw new java.lang.RuntimeException(ex);
            }
            if (minSize < 0)
            {
                java.lang.Exception ex = new java.lang.Exception("Minimum pool size cannot be less than zero.");
                throw new java.lang.RuntimeException(ex);
            }
            if (maxSize < 0)
            {
                java.lang.Exception ex = new java.lang.Exception("Maximum pool size cannot be less than zero.");
                throw new java.lang.RuntimeException(ex);
            }
            // Equal sizes pass this check: minSize 3 with maxSize 3 creates three items now and
            // allows no more through get.
            if (minSize > maxSize)
            {
                java.lang.Exception ex = new java.lang.Exception("Minimum pool size cannot be greater than maximum pool size.");
                throw new java.lang.RuntimeException(ex);
            }
            this.__createObject = createObject;            
            setMinSize(minSize);
            setMaxSize(maxSize);            
            // The stack and the counter must exist before the prefill loop below, which uses both.
            this.__stack = new ManagedConcurrentStack();
            this.__createObjectCounter = new AtomicInteger();
            int created = 0;
            // Each prefilled item is counted before it is created. With minSize 2, getSize returns
            // 2 and getAvailable returns 2 once the constructor returns. An exception from the
            // factory leaves the constructor.
            while (created < getMinSize())
            {                                                
                __createObjectCounter.increment();
                object item = __createObject.invoke();                     
                __stack.push(item);
                created++;
            }
        }

        [IKVM.Attributes.Signature("(Lfm/mitavik/IFunction0<TT;>;I)V")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 109, 66, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pool(IFunction0 createObject, int minSize) : this(createObject, minSize, 2147483647)
        {            
            return;
        }

        /// <summary>Cleans the pool by calling the specified clean callback on each item.</summary>
        [IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<TT;>;)V")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 130, 99, 104, 110, 104, 100, 138 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void clean(IAction1 cleanCallback)
        {
            object item = null;
            Holder holder = new Holder(null);
            bool poppedItem;
            // Each popped item goes to the callback and is not pushed back. The counter is left as
            // it is, so getSize still includes the drained items, while getAvailable falls to zero
            // unless put runs during the drain.
            while (poppedItem = __stack.tryPop(holder))
            {
                item = holder.getValue();
                cleanCallback.invoke(item);                                
            }
        }

        [IKVM.Attributes.Signature("()TT;")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 130, 99, 104, 110, 104, 100, 131, 116, 109, 150 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object get()
        {           
            object item = null;
            Holder holder = new Holder(null);
            bool poppedItem;
            // Reuse path: a popped item is returned without touching the counter.
            if (poppedItem = __stack.tryPop(holder))
            {
                item = holder.getValue();
                return item;
            }
            
            // A slot is reserved before the factory runs, and the value the increment returns is
            // compared with the maximum. With maxSize 2 and a count of 2, the increment gives 3,
            // which is greater than 2, so the decrement restores 2 and the call throws.
            if (__createObjectCounter.increment() > getMaxSize())
            {
                __createObjectCounter.decrement();
                java.lang.Exception ex = new java.lang.Exception("Could not create pooled object. Maximum size reached.");
                throw new java.lang.RuntimeException(ex);
            }
            // The counter already includes this new item, which is handed straight to the caller
            // rather than stored.
            return __createObject.invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]        
        [IKVM.Attributes.LineNumberTable(58)]
        public virtual int getAvailable()
        {
            // Counts only the items idle on the stack, not the items handed out.
            return __stack.getCount();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]        
        [IKVM.Attributes.LineNumberTable(86)]
        public virtual int getSize()
        {
            // This is the number of items created so far, including the prefilled ones. Neither
            // put nor clean changes it.
            return __createObjectCounter.getValue();
        }

        /// <summary>Creates a new <i>Pool</i> instance.</summary>
        [IKVM.Attributes.Signature("(Lfm/mitavik/IFunction0<TT;>;)V")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 107, 162, 107 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pool(IFunction0 createObject) : this(createObject, 0)
        {
            return;
        }

        /// <summary>Puts the specified item back into the pool.</summary>
        [IKVM.Attributes.Signature("(TT;)V")]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 104, 98, 100, 143 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void put(object item)
        {
            // Null is ignored. Other items are pushed without reading the counter or maxSize.
            if (item != null)
            {
                __stack.push(item);
            }
        }

        
        [IKVM.Attributes.Signature("Lfm/mitavik/IFunction0<TT;>;")]
        private IFunction0 __createObject;

        
        /// <summary>
        /// Reserved in get before each creation and given back only when the maximum is exceeded.
        /// </summary>
        private AtomicInteger __createObjectCounter;
        
        [IKVM.Attributes.Signature("Lfm/mitavik/ManagedConcurrentStack<TT;>;")]
        private ManagedConcurrentStack __stack;       
        
        private int _maxSize;

        
        private int _minSize;
    }
}
