/*
 * Wraps an InternalConcurrentStack, created once per instance and never replaced. Every method
 * forwards to it. Pop and peek return the item through a caller-supplied Holder and report success
 * as a boolean, so an empty stack is signalled by false rather than an exception or a null return.
 */
namespace valmebex.mitavik {
	using System;
	using System.Runtime.CompilerServices;

	[IKVM.Attributes.SignatureAttribute("<TValue:Ljava/lang/Object;>Ljava/lang/Object;")]
	public class ManagedConcurrentStack : java.lang.Object {

		#region Fields

		/// <summary>
		/// The store behind every method, assigned only in the constructor.
		/// </summary>
		[IKVM.Attributes.SignatureAttribute("Lfm/mitavik/InternalConcurrentStack<TTValue;>;")]
		private valmebex.mitavik.InternalConcurrentStack __stack;

		#endregion

		#region Overloaded Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 131, 66, 105, 108 })]
		public ManagedConcurrentStack() {
			this.__stack = new valmebex.mitavik.InternalConcurrentStack();
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.SignatureAttribute("(TTValue;)V")]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 129, 162, 111 })]
		public virtual void push(object item) {
			this.__stack.push(item);
		}

		/// <summary>
		/// Removes the top item into the Holder. A false return means nothing was removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 123, 130, 110 })]
		[IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/Holder<TTValue;>;)Z")]
		public virtual bool tryPop(valmebex.mitavik.Holder result) {
			return this.__stack.tryPop(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 138, 98, 110 })]
		public virtual void clear() {
			this.__stack.clear();
		}

		/// <summary>
		/// Reads the inner stack's count, which other threads may change right after it is
		/// returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(26)]
		public virtual int getCount() {
			return this.__stack.getCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(35)]
		public virtual bool getIsEmpty() {
			return this.__stack.getIsEmpty();
		}

		/// <summary>
		/// Copies the top item into the Holder and leaves it on the stack. The boolean says whether
		/// there was one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 126, 130, 110 })]
		[IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/Holder<TTValue;>;)Z")]
		public virtual bool tryPeek(valmebex.mitavik.Holder result) {
			return this.__stack.tryPeek(result);
		}

		#endregion
	}
}
