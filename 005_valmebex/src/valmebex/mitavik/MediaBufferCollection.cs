using System;
using ikvm.runtime;
using java.lang;
using Object = java.lang.Object;
using StringBuilder = java.lang.StringBuilder;
using String = java.lang.String;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents a collection of items.
	/// </summary>
	/// <typeparam name="TBuffer">The type of the buffer.</typeparam>
	/// <typeparam name="TBufferCollection">The type of the buffer collection.</typeparam>
	/// <typeparam name="TFormat">The type of the format.</typeparam>
	[global::IKVM.Attributes.Signature("<TBuffer:Lfm/mitavik/MediaBuffer<TTFormat;TTBuffer;>;TBufferCollection:Lfm/mitavik/MediaBufferCollection<TTBuffer;TTBufferCollection;TTFormat;>;TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;>Lfm/mitavik/Collection<TTBuffer;TTBufferCollection;>;")]
	public abstract class MediaBufferCollection : valmebex.mitavik.Collection {

		/// <summary>
		/// Creates a new instance of the collection.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 130, 105 })]
		protected internal MediaBufferCollection() {
		}
	}
}
