using System;
using java.lang;
using java.util;
using Object = java.lang.Object;
using StringBuilder = java.lang.StringBuilder;
using String = java.lang.String;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents the statistics associated with a media component of a track.
	/// </summary>
	public abstract class MediaComponentStats : valmebex.mitavik.BaseStats {

		/// <summary>
		/// Gets the synchronization source (SSRC) of the component or -1 if not applicable.
		/// </summary>
		/// <returns>The synchronization source.</returns>
		[global::IKVM.Attributes.LineNumberTable(116)]
		public virtual long getSynchronizationSource() {
			// The field starts at 0, so -1 appears only after a caller sets it explicitly.
			return _synchronizationSource;
		}

		/// <summary>
		/// Gets the track associated with this component.
		/// </summary>
		/// <returns>The track.</returns>
		[global::IKVM.Attributes.LineNumberTable(125)]
		public virtual valmebex.mitavik.MediaTrackStats getTrack() {
			return _track;
		}

		/// <summary>
		/// Sets the track associated with this component.
		/// </summary>
		/// <param name="value">The track.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 89, 98, 104 })]
		public virtual void setTrack(valmebex.mitavik.MediaTrackStats value) {
			_track = value;
		}

		/// <summary>
		/// Gets the codec statistics applied to this track.
		/// </summary>
		/// <returns>The codec.</returns>
		[global::IKVM.Attributes.LineNumberTable(71)]
		public virtual valmebex.mitavik.CodecStats getCodec() {
			return _codec;
		}

		/// <summary>
		/// Sets the synchronization source (SSRC) of the component or -1 if not applicable.
		/// </summary>
		/// <param name="value">The synchronization source.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 91, 66, 104 })]
		public virtual void setSynchronizationSource(long value) {
			_synchronizationSource = value;
		}

		/// <summary>
		/// Sets the codec statistics applied to this track.
		/// </summary>
		/// <param name="value">The codec.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 103, 162, 104 })]
		public virtual void setCodec(valmebex.mitavik.CodecStats value) {
			_codec = value;
		}

		/// <summary>
		/// Gets how many NACK requests were issued to repair missing media packets.
		/// </summary>
		/// <returns>The NACK count.</returns>
		[global::IKVM.Attributes.LineNumberTable(89)]
		public virtual long getNackCount() {
			return _nackCount;
		}

		/// <summary>
		/// Gets how many PLI requests were issued to trigger the sending of key frames.
		/// </summary>
		/// <returns>The PLI count.</returns>
		[global::IKVM.Attributes.LineNumberTable(98)]
		public virtual long getPliCount() {
			return _pliCount;
		}

		/// <summary>
		/// Gets how many FIR requests were issued to trigger the sending of key frames.
		/// </summary>
		/// <returns>The FIR count.</returns>
		[global::IKVM.Attributes.LineNumberTable(80)]
		public virtual long getFirCount() {
			return _firCount;
		}

		/// <summary>
		/// Gets how many SLI requests were issued to repair underperforming encoders in a timely manner.
		/// </summary>
		/// <returns>The SLI count.</returns>
		[global::IKVM.Attributes.LineNumberTable(107)]
		public virtual long getSliCount() {
			return _sliCount;
		}

		/// <summary>
		/// Sets how many FIR requests were issued to trigger the sending of key frames.
		/// </summary>
		/// <param name="value">The FIR count.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 100, 66, 104 })]
		public virtual void setFirCount(long value) {
			// The counters are plain longs with no range checks; any value, including a negative
			// one, is stored and serialized as given.
			_firCount = value;
		}

		/// <summary>
		/// Sets how many NACK requests were issued to repair missing media packets.
		/// </summary>
		/// <param name="value">The NACK count.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 98, 98, 104 })]
		public virtual void setNackCount(long value) {
			_nackCount = value;
		}

		/// <summary>
		/// Sets how many PLI requests were issued to trigger the sending of key frames.
		/// </summary>
		/// <param name="value">The PLI count.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 96, 130, 104 })]
		public virtual void setPliCount(long value) {
			_pliCount = value;
		}

		/// <summary>
		/// Sets how many SLI requests were issued to repair underperforming encoders in a timely manner.
		/// </summary>
		/// <param name="value">The SLI count.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 94, 162, 104 })]
		public virtual void setSliCount(long value) {
			_sliCount = value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 98, 105, 99, 142, 114, 134, 142, 109, 134, 142, 109, 134, 142, 114, 134, 142, 114, 131, 142, 114, 131, 142, 212 })]
		protected internal override void deserializeProperties(string key, string valueJson) {
			// Base properties are read first. Each key then matches at most one branch, and keys
			// not listed here are ignored. Matching is exact and case-sensitive, so "SSRC" would
			// not set the synchronization source.
			base.deserializeProperties(key, valueJson);
			var a = key;
			if (String.instancehelper_equals(a, "ssrc")) {
				// These key names mirror the ones written by serializeProperties. Renaming a key
				// on only one side breaks the JSON round trip without any error, because unknown
				// keys are skipped.
				this.setSynchronizationSource(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
			} else {
				if (String.instancehelper_equals(a, "track")) {
					this.setTrack(valmebex.mitavik.MediaTrackStats.fromJson(valueJson));
				} else {
					if (String.instancehelper_equals(a, "codec")) {
						this.setCodec(valmebex.mitavik.CodecStats.fromJson(valueJson));
					} else {
						if (String.instancehelper_equals(a, "nackCount")) {
							this.setNackCount(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
						} else {
							if (String.instancehelper_equals(a, "pliCount")) {
								this.setPliCount(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
							} else {
								if (String.instancehelper_equals(a, "firCount")) {
									this.setFirCount(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
								} else {
									if (String.instancehelper_equals(a, "sliCount")) {
										this.setSliCount(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 110, 98, 105 })]
		protected internal MediaComponentStats() {
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 108, 162, 104, 127, 3, 105, 157, 105, 157, 127, 3, 127, 3, 127, 3, 127, 3 })]
		protected internal override void serializeProperties(java.util.HashMap jsonObject) {
			// Base properties go into the same map first, followed by this component's keys.
			base.serializeProperties(jsonObject);
			// The SSRC and the four counters are always written, even when they are zero. Track
			// and codec are written only when set.
			HashMapExtensions.setItem(jsonObject, "ssrc", valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(this.getSynchronizationSource())));
			// When the track or codec key is absent, that property stays null after
			// deserialization, which matches the null that caused it to be left out.
			if (this.getTrack() != null) {
				HashMapExtensions.setItem(jsonObject, "track", valmebex.mitavik.MediaTrackStats.toJson(this.getTrack()));
			}
			if (this.getCodec() != null) {
				HashMapExtensions.setItem(jsonObject, "codec", valmebex.mitavik.CodecStats.toJson(this.getCodec()));
			}
			HashMapExtensions.setItem(jsonObject, "nackCount", valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(this.getNackCount())));
			HashMapExtensions.setItem(jsonObject, "pliCount", valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(this.getPliCount())));
			HashMapExtensions.setItem(jsonObject, "firCount", valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(this.getFirCount())));
			HashMapExtensions.setItem(jsonObject, "sliCount", valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(this.getSliCount())));
		}

		private global::valmebex.mitavik.CodecStats _codec;

		private long _firCount;

		private long _nackCount;

		private long _pliCount;

		private long _sliCount;

		private long _synchronizationSource;

		private valmebex.mitavik.MediaTrackStats _track;
	}
}
