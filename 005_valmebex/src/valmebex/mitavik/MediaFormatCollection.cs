/*
 * Keeps two string-keyed indexes over the formats held by the base collection, one by full name
 * and one by registered payload type written as decimal text, and answers equivalence queries by
 * scanning the current values. The base collection calls the untyped addSuccess and removeSuccess
 * overrides, which cast and forward to the typed versions that update both indexes. Each index has
 * its own lock object, and the three equivalence scans share a third one. Lookups by full name or
 * payload type return null when the key is absent.
 */
using System;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
	[IKVM.Attributes.Signature("<TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;TFormatCollection:Lfm/mitavik/MediaFormatCollection<TTFormat;TTFormatCollection;>;>Lfm/mitavik/Collection<TTFormat;TTFormatCollection;>;")]
	public abstract class MediaFormatCollection : Collection
	{
		/// <summary>
		/// Lock object shared by getEquivalent, its two-argument overload and hasEquivalent; it
		/// guards no map and only makes those scans run one at a time.
		/// </summary>
		private object __equivalenceLookup;

		[IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;TTFormat;>;")]
		private java.util.HashMap __fullNameLookup;

		private object __fullNameLookupLock;

		[IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;TTFormat;>;")]
		private java.util.HashMap __payloadTypeLookup;

		private object __payloadTypeLookupLock;

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 130, 110, 111, 143, 112 })]
		[IKVM.Attributes.Signature("(Ljava/lang/String;TTFormat;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cacheFullName(string fullName, MediaFormat format)
		{
			object obj = __fullNameLookupLock;
			System.Threading.Monitor.Enter(obj);
			try
			{
				// An existing entry is kept, so the first format added under a name wins: adding A
				// and then B, both named x, leaves x mapped to A.
				if (!__fullNameLookup.containsKey(fullName))
				{
					HashMapExtensions.@add(__fullNameLookup, fullName, format);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 130, 110, 111, 112 })]
		[IKVM.Attributes.Signature("(Ljava/lang/String;TTFormat;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cachePayloadType(string payloadType, MediaFormat format)
		{
			object obj = __payloadTypeLookupLock;
			System.Threading.Monitor.Enter(obj);
			try
			{
				// Unlike cacheFullName, no presence check is made before adding.
				HashMapExtensions.@add(__payloadTypeLookup, payloadType, format);
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 105, 98, 110, 110, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void uncacheFullName(string fullName)
		{
			object obj = __fullNameLookupLock;
			System.Threading.Monitor.Enter(obj);
			try
			{
				HashMapExtensions.@remove(__fullNameLookup, fullName);
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 104, 162, 110, 110, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void uncachePayloadType(string payloadType)
		{
			object obj = __payloadTypeLookupLock;
			System.Threading.Monitor.Enter(obj);
			try
			{
				HashMapExtensions.@remove(__payloadTypeLookup, payloadType);
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 107, 98, 104, 109, 106, 153 })]
		[IKVM.Attributes.Signature("(TTFormat;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void removeSuccess(MediaFormat value)
		{
			base.removeSuccess(value);
			// The name entry is dropped first so that the cacheFullName call in the loop below is
			// not skipped by its presence check when another format shares the name.
			uncacheFullName(value.getFullName());
			// Another format may still carry the same full name; keep it indexed.
			MediaFormat[] remaining = (MediaFormat[])getValues();
			for (int index = 0; index < remaining.Length; index++)
			{
				if (string.Equals(remaining[index].getFullName(), value.getFullName()))
				{
					cacheFullName(remaining[index].getFullName(), remaining[index]);
					// Only the first remaining match is indexed, which keeps the first-wins rule
					// of cacheFullName.
					break;
				}
			}
			// A negative payload type means none is registered, so it never has an entry; 0 and
			// above are keyed by their decimal text, the same key that addSuccess builds.
			if (value.getRegisteredPayloadType() >= 0)
			{
				uncachePayloadType(IntegerExtensions.toString(java.lang.Integer.valueOf(value.getRegisteredPayloadType())));
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 130, 104, 110, 106, 154 })]
		[IKVM.Attributes.Signature("(TTFormat;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void addSuccess(MediaFormat value)
		{
			base.addSuccess(value);
			cacheFullName(value.getFullName(), value);
			// Only non-negative payload types are indexed, so a format with a negative one can be
			// found by full name but not by payload type.
			if (value.getRegisteredPayloadType() >= 0)
			{
				cachePayloadType(IntegerExtensions.toString(java.lang.Integer.valueOf(value.getRegisteredPayloadType())), value);
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 66, 99, 110, 104, 111, 109, 100, 140, 121 })]
		[IKVM.Attributes.Signature("(Ljava/lang/String;)TTFormat;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual MediaFormat getByFullName(string fullName)
		{
			MediaFormat mediaFormat = null;
			object obj = __fullNameLookupLock;
			System.Threading.Monitor.Enter(obj);
			try
			{
				// The holder receives the looked-up value, and that value is returned only when
				// tryGetValue reports a hit.
				Holder holder = new Holder(null);
				bool found = HashMapExtensions.tryGetValue(__fullNameLookup, fullName, holder);
				mediaFormat = (MediaFormat)holder.getValue();
				if (found)
				{
					// Returning from inside try still runs the finally block, so the lock is
					// released on both the hit and the miss path.
					return mediaFormat;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
			return null;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 98, 99, 110, 104, 111, 109, 100, 140, 121 })]
		[IKVM.Attributes.Signature("(Ljava/lang/String;)TTFormat;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual MediaFormat getByPayloadType(string payloadType)
		{
			MediaFormat mediaFormat = null;
			object obj = __payloadTypeLookupLock;
			System.Threading.Monitor.Enter(obj);
			try
			{
				Holder holder = new Holder(null);
				// Callers must pass the payload type as decimal text, since the keys are built
				// that way in addSuccess.
				bool found = HashMapExtensions.tryGetValue(__payloadTypeLookup, payloadType, holder);
				mediaFormat = (MediaFormat)holder.getValue();
				if (found)
				{
					return mediaFormat;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
			return null;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 123, 66, 110, 123, 107, 13, 231, 69, 121 })]
		[IKVM.Attributes.Signature("(TTFormat;)TTFormat;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual MediaFormat getEquivalent(MediaFormat format)
		{
			object obj = __equivalenceLookup;
			System.Threading.Monitor.Enter(obj);
			try
			{
				// Scans the values in the order getValues gives and returns the first format whose
				// isEquivalent accepts the argument, or null if none does or the collection is
				// empty.
				MediaFormat[] formats = (MediaFormat[])getValues();
				int count = formats.Length;
				for (int index = 0; index < count; index++)
				{
					MediaFormat mediaFormat = formats[index];
					if (mediaFormat.isEquivalent(format))
					{
						return mediaFormat;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
			return null;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 118, 129, 67, 110, 126, 108, 13, 233, 69, 121 })]
		[IKVM.Attributes.Signature("(TTFormat;Z)TTFormat;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual MediaFormat getEquivalent(MediaFormat format, bool ignoreIsPacketized)
		{
			object obj = __equivalenceLookup;
			System.Threading.Monitor.Enter(obj);
			try
			{
				MediaFormat[] formats = (MediaFormat[])getValues();
				int count = formats.Length;
				for (int index = 0; index < count; index++)
				{
					MediaFormat mediaFormat = formats[index];
					// The flag is passed unchanged to isEquivalent, so the loose or strict
					// comparison is decided there and not here.
					if (mediaFormat.isEquivalent(format, ignoreIsPacketized))
					{
						return mediaFormat;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
			return null;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 114, 162, 110, 123, 107, 12, 231, 69, 121 })]
		[IKVM.Attributes.Signature("(TTFormat;)Z")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasEquivalent(MediaFormat format)
		{
			object obj = __equivalenceLookup;
			System.Threading.Monitor.Enter(obj);
			try
			{
				MediaFormat[] formats = (MediaFormat[])getValues();
				int count = formats.Length;
				for (int index = 0; index < count; index++)
				{
					MediaFormat mediaFormat = formats[index];
					// Same scan as getEquivalent, but it reports only whether a match exists and
					// stops at the first one.
					if (mediaFormat.isEquivalent(format))
					{
						return true;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
			return false;
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 111, 130, 105, 108, 108, 108, 108, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal MediaFormatCollection() : base()
		{
			// Each index gets its own lock, so full-name and payload-type lookups do not block
			// each other.
			__payloadTypeLookup = new java.util.HashMap();
			__payloadTypeLookupLock = new java.lang.Object();
			__fullNameLookup = new java.util.HashMap();
			__fullNameLookupLock = new java.lang.Object();
			__equivalenceLookup = new java.lang.Object();
		}

		[IKVM.Attributes.LineNumberTable(8)]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Protected)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected internal override void removeSuccess(object obj)
		{
			// Entry point the base collection calls after a removal; it casts and forwards so the
			// typed override can update the indexes, and an object that is not a MediaFormat fails
			// the cast.
			removeSuccess((MediaFormat)obj);
		}

		[IKVM.Attributes.LineNumberTable(8)]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Protected)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected internal override void addSuccess(object obj)
		{
			// Entry point the base collection calls after an add; it forwards to the typed
			// override so both indexes learn about the new format.
			addSuccess((MediaFormat)obj);
		}
	}
}
