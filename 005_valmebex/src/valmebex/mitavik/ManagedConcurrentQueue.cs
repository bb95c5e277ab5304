/*
 * Wraps an InternalConcurrentQueue, created once per instance and never replaced. Every method
 * forwards to it. Reads that may find nothing report through a boolean, and return the item
 * through a caller-supplied Holder instead of a return value.
 */
namespace valmebex.mitavik {
	using System;
	using System.Runtime.CompilerServices;

	[IKVM.Attributes.SignatureAttribute("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
	public class ManagedConcurrentQueue : java.lang.Object {

		#region Fields

		/// <summary>
		/// The store behind every method, assigned only in the constructor.
		/// </summary>
		[IKVM.Attributes.SignatureAttribute("Lfm/mitavik/InternalConcurrentQueue<TT;>;")]
		private valmebex.mitavik.InternalConcurrentQueue __queue;

		#endregion

		#region Overloaded Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 131, 98, 105, 108 })]
		public ManagedConcurrentQueue() {
			this.__queue = new valmebex.mitavik.InternalConcurrentQueue();
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 138, 130, 111 })]
		[IKVM.Attributes.SignatureAttribute("(TT;)V")]
		public virtual void enqueue(object item) {
			this.__queue.enqueue(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(27)]
		public virtual int getCount() {
			return this.__queue.getCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(36)]
		public virtual bool getIsEmpty() {
			return this.__queue.getIsEmpty();
		}

		/// <summary>
		/// Fills the Holder with the front item without removing it. The boolean says whether there
		/// was one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 125, 98, 110 })]
		[IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/Holder<TT;>;)Z")]
		public virtual bool tryPeek(valmebex.mitavik.Holder item) {
			return this.__queue.tryPeek(item);
		}

		/// <summary>
		/// Removes the front item into the Holder. The boolean is false when nothing was taken.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 128, 98, 110 })]
		[IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/Holder<TT;>;)Z")]
		public virtual bool tryDequeue(valmebex.mitavik.Holder item) {
			return this.__queue.tryDequeue(item);
		}

		#endregion
	}
}
