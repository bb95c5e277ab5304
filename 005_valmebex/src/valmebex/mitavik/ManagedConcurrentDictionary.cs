/*
 * Wraps an InternalConcurrentDictionary and turns each caller value or function into the IFunction
 * object the inner dictionary expects. Keys are mapped to strings by a hash callback: either one
 * the caller supplies, or by default the key's own toString through HashFunction. The three
 * adapter classes only reshape arguments: AddValueUpdater turns a plain value into an update
 * function, while the other two forward to the caller's function unchanged. Every public method
 * delegates to __dictionary, which is set once in the constructor and decides all insertion,
 * replacement and removal behaviour.
 */
namespace valmebex.mitavik {
	using System;
	using System.Runtime.CompilerServices;
	using java.util;

	[IKVM.Attributes.SignatureAttribute("<TKey:Ljava/lang/Object;TValue:Ljava/lang/Object;>Ljava/lang/Object;")]
	public class ManagedConcurrentDictionary : java.lang.Object {

		#region Nested Types

		/// <summary>
		/// Update function for the two-argument addOrUpdate. It makes an existing entry take the
		/// same value an absent key would get.
		/// </summary>
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunction2<TTKey;TTValue;TTValue;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute((string)null, "addOrUpdate", "(Ljava.lang.Object;Ljava.lang.Object;)Ljava.lang.Object;")]
		internal class AddValueUpdater : java.lang.Object, valmebex.mitavik.IFunction2 {

			#region Fields

			/// <summary>
			/// The value returned on every invoke, fixed at construction.
			/// </summary>
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal object addValue;
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal valmebex.mitavik.ManagedConcurrentDictionary dictionary;

			#endregion

			#region Overloaded Constructors

			[MethodImpl(MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(20)]
			internal AddValueUpdater(valmebex.mitavik.ManagedConcurrentDictionary dictionary, object addValue) {
				this.dictionary = dictionary;
				this.addValue = addValue;
			}

			#endregion

			#region Methods

			/// <summary>
			/// Ignores both the key and the current value. For example, addOrUpdate("a", 5) leads
			/// here to return 5 whether "a" held 3 or nothing.
			/// </summary>
			[IKVM.Attributes.LineNumberTableAttribute(22)]
			[IKVM.Attributes.SignatureAttribute("(TTKey;TTValue;)TTValue;")]
			public virtual object invoke(object k, object v) {
				return this.addValue;
			}

			#endregion

		}

		/// <summary>
		/// Passes a caller's update function through as the IFunction2 that the inner dictionary
		/// receives.
		/// </summary>
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunction2<TTKey;TTValue;TTValue;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute((string)null, "addOrUpdate", "(Ljava.lang.Object;Ljava.lang.Object;Lfm.mitavik.IFunction2;)Ljava.lang.Object;")]
		internal class UpdateValueFactoryAdapter : java.lang.Object, valmebex.mitavik.IFunction2 {

			#region Fields

			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal valmebex.mitavik.IFunction2 updateValueFactory;
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal valmebex.mitavik.ManagedConcurrentDictionary dictionary;

			#endregion

			#region Overloaded Constructors

			[MethodImpl(MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(37)]
			internal UpdateValueFactoryAdapter(valmebex.mitavik.ManagedConcurrentDictionary dictionary, valmebex.mitavik.IFunction2 updateValueFactory) {
				this.dictionary = dictionary;
				this.updateValueFactory = updateValueFactory;
			}

			#endregion

			#region Methods

			/// <summary>
			/// Passes the key and the current value to the caller's factory in that order and
			/// returns its result as the new value.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(39)]
			[IKVM.Attributes.SignatureAttribute("(TTKey;TTValue;)TTValue;")]
			public virtual object invoke(object k, object v) {
				return this.updateValueFactory.invoke(k, v);
			}

			#endregion

		}

		/// <summary>
		/// Passes the caller's getOrAdd factory through as an IFunction1.
		/// </summary>
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunction1<TTKey;TTValue;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute((string)null, "getOrAdd", "(Ljava.lang.Object;Lfm.mitavik.IFunction1;)Ljava.lang.Object;")]
		internal class ValueFactoryAdapter : java.lang.Object, valmebex.mitavik.IFunction1 {

			#region Fields

			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal valmebex.mitavik.IFunction1 valueFactory;
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal valmebex.mitavik.ManagedConcurrentDictionary dictionary;

			#endregion

			#region Overloaded Constructors

			[MethodImpl(MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(99)]
			internal ValueFactoryAdapter(valmebex.mitavik.ManagedConcurrentDictionary dictionary, valmebex.mitavik.IFunction1 valueFactory) {
				this.dictionary = dictionary;
				this.valueFactory = valueFactory;
			}

			#endregion

			#region Methods

			/// <summary>
			/// Calls the factory with the key alone. Whether and when this happens is up to the
			/// inner dictionary.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(101)]
			[IKVM.Attributes.SignatureAttribute("(TTKey;)TTValue;")]
			public virtual object invoke(object k) {
				return this.valueFactory.invoke(k);
			}

			#endregion

		}

		/// <summary>
		/// Default hash callback, built only when the constructor receives null. It reaches the
		/// owning dictionary's private hash through callHash.
		/// </summary>
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<TTKey;Ljava/lang/String;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute((string)null, "<init>", "(Lfm.mitavik.IFunction1;)V")]
		[IKVM.Attributes.ImplementsAttribute(new string[] {"fm.mitavik.IFunctionDelegate1"})]
		internal class HashFunction : java.lang.Object, valmebex.mitavik.IFunctionDelegate1, valmebex.mitavik.IFunction1 {

			#region Fields

			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal valmebex.mitavik.ManagedConcurrentDictionary dictionary;

			#endregion

			#region Overloaded Constructors

			[MethodImpl(MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(137)]
			internal HashFunction(valmebex.mitavik.ManagedConcurrentDictionary dictionary) {
				this.dictionary = dictionary;
			}

			#endregion

			#region Methods

			[MethodImpl(MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(142)]
			[IKVM.Attributes.SignatureAttribute("(TTKey;)Ljava/lang/String;")]
			public virtual string invoke(object key) {
				return valmebex.mitavik.ManagedConcurrentDictionary.callHash(this.dictionary, key);
			}

			// Satisfies IFunction1's object-returning invoke by forwarding to the string-returning
			// one.
			[MethodImpl(MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(137)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			object valmebex.mitavik.IFunction1.invoke(object obj) {
				return this.invoke(obj);
			}

			// Returns the same fixed identifier for every instance, whichever dictionary it
			// belongs to.
			[IKVM.Attributes.LineNumberTableAttribute(139)]
			public virtual string getId() {
				return "fm.mitavik.ManagedConcurrentDictionary<TKey,TValue>.hash";
			}

			#endregion

		}

		#endregion

		#region Fields

		/// <summary>
		/// The store behind every method. It is assigned once in the constructor and never
		/// replaced.
		/// </summary>
		[IKVM.Attributes.SignatureAttribute("Lfm/mitavik/InternalConcurrentDictionary<TTKey;TTValue;>;")]
		private valmebex.mitavik.InternalConcurrentDictionary __dictionary;

		#endregion

		#region Overloaded Constructors

		/// <summary>
		/// Passes null so the key's own toString becomes the hash.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 111, 98, 106 })]
		public ManagedConcurrentDictionary() : this((valmebex.mitavik.IFunction1)null) {
			return;
		}

		/// <summary>
		/// hashCallback must map a key to a string. With null, HashFunction routes each key to
		/// hash, so the Integer 42 becomes "42". Keys with equal toString output, such as Integer 1
		/// and String "1", give the same string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IFunction1<TTKey;Ljava/lang/String;>;)V")]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 109, 162, 105, 100, 244, 73, 141 })]
		public ManagedConcurrentDictionary(valmebex.mitavik.IFunction1 hashCallback) {
			if (hashCallback == null) {
				this.__dictionary = new valmebex.mitavik.InternalConcurrentDictionary(new valmebex.mitavik.ManagedConcurrentDictionary.HashFunction(this));
			}
			else {
				this.__dictionary = new valmebex.mitavik.InternalConcurrentDictionary(hashCallback);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets key to addValue whether or not it exists, since AddValueUpdater returns addValue
		/// for an existing entry too. The result is whatever the inner dictionary returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(20)]
		[IKVM.Attributes.SignatureAttribute("(TTKey;TTValue;)TTValue;")]
		public virtual object addOrUpdate(object key, object addValue) {
			return this.__dictionary.addOrUpdate(key, addValue, (valmebex.mitavik.IFunction2)new valmebex.mitavik.ManagedConcurrentDictionary.AddValueUpdater(this, addValue));
		}

		/// <summary>
		/// addValue is used for an absent key. For a present key, updateValueFactory receives the
		/// key and current value and supplies the replacement.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(37)]
		[IKVM.Attributes.SignatureAttribute("(TTKey;TTValue;Lfm/mitavik/IFunction2<TTKey;TTValue;TTValue;>;)TTValue;")]
		public virtual object addOrUpdate(object key, object addValue, valmebex.mitavik.IFunction2 updateValueFactory) {
			return this.__dictionary.addOrUpdate(key, addValue, (valmebex.mitavik.IFunction2)new valmebex.mitavik.ManagedConcurrentDictionary.UpdateValueFactoryAdapter(this, updateValueFactory));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 130, 130, 110 })]
		public virtual void clear() {
			this.__dictionary.clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(60)]
		[IKVM.Attributes.SignatureAttribute("(TTKey;)Z")]
		public virtual bool containsKey(object key) {
			return this.__dictionary.containsKey(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(69)]
		public virtual int getCount() {
			return this.__dictionary.getCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(78)]
		public virtual bool getIsEmpty() {
			return this.__dictionary.getIsEmpty();
		}

		/// <summary>
		/// Wraps valueFactory so the inner dictionary can call it with the key when it needs a
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(99)]
		[IKVM.Attributes.SignatureAttribute("(TTKey;Lfm/mitavik/IFunction1<TTKey;TTValue;>;)TTValue;")]
		public virtual object getOrAdd(object key, valmebex.mitavik.IFunction1 valueFactory) {
			return this.__dictionary.getOrAdd(key, (valmebex.mitavik.IFunction1)new valmebex.mitavik.ManagedConcurrentDictionary.ValueFactoryAdapter(this, valueFactory));
		}

		/// <summary>
		/// Static entry point so the nested HashFunction can call the private instance method hash
		/// on x0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(8)]
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		internal static string callHash(valmebex.mitavik.ManagedConcurrentDictionary x0, object x1) {
			return x0.hash(x1);
		}

		/// <summary>
		/// The default key-to-string mapping: the key's Java toString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(116)]
		[IKVM.Attributes.SignatureAttribute("(TTKey;)Ljava/lang/String;")]
		private string hash(object key) {
			return java.lang.Object.instancehelper_toString(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(87)]
		[IKVM.Attributes.SignatureAttribute("()Ljava/util/Collection<TTKey;>;")]
		public virtual java.util.Collection getKeys() {
			return this.__dictionary.getKeys();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(112)]
		[IKVM.Attributes.SignatureAttribute("()Ljava/util/Collection<TTValue;>;")]
		public virtual java.util.Collection getValues() {
			return this.__dictionary.getValues();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(159)]
		[IKVM.Attributes.SignatureAttribute("(TTKey;TTValue;)Z")]
		public virtual bool tryAdd(object key, object value) {
			return this.__dictionary.tryAdd(key, value);
		}

		/// <summary>
		/// On success the value is placed in the caller's Holder. The boolean comes from the inner
		/// dictionary.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 100, 162, 111 })]
		[IKVM.Attributes.SignatureAttribute("(TTKey;Lfm/mitavik/Holder<TTValue;>;)Z")]
		public virtual bool tryGetValue(object key, valmebex.mitavik.Holder value) {
			return this.__dictionary.tryGetValue(key, value);
		}

		/// <summary>
		/// Supplies a throwaway Holder so callers who don't need the removed value can skip
		/// creating one. Whatever it receives is discarded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 97, 162, 99, 104, 111, 104 })]
		[IKVM.Attributes.SignatureAttribute("(TTKey;)Z")]
		public virtual bool tryRemove(object key) {
			valmebex.mitavik.InternalConcurrentDictionary internalConcurrentDictionary = this.__dictionary;
			valmebex.mitavik.Holder holder = new valmebex.mitavik.Holder(null);
			bool flag = internalConcurrentDictionary.tryRemove(key, holder);
			return flag;
		}

		/// <summary>
		/// Like the one-argument form, but the removed value goes into the caller's Holder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 93, 162, 111 })]
		[IKVM.Attributes.SignatureAttribute("(TTKey;Lfm/mitavik/Holder<TTValue;>;)Z")]
		public virtual bool tryRemove(object key, valmebex.mitavik.Holder value) {
			return this.__dictionary.tryRemove(key, value);
		}

		/// <summary>
		/// Forwards newValue and comparisonValue, in that order, to the inner dictionary, which
		/// decides whether the entry changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(213)]
		[IKVM.Attributes.SignatureAttribute("(TTKey;TTValue;TTValue;)Z")]
		public virtual bool tryUpdate(object key, object newValue, object comparisonValue) {
			return this.__dictionary.tryUpdate(key, newValue, comparisonValue);
		}

		#endregion
	}
}
