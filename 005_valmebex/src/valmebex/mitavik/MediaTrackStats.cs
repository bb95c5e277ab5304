using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
	/// <summary>
	/// Represents the statistics associated with a <see cref="MediaTrackBase">media track</see>.
	/// </summary>
	public class MediaTrackStats : valmebex.mitavik.BaseStats
	{
		/// <summary>
		/// A new instance starts with every field at false, zero or null. A key missing from the
		/// JSON leaves its field at that default.
		/// </summary>
		private bool _detached;
		private int _frameHeight;
		private int _frameRate;
		private long _framesCorrupted;
		private long _framesDecoded;
		private long _framesDropped;
		private long _framesEncoded;
		private long _framesReceived;
		private long _framesSent;
		private int _frameWidth;
		private bool _stopped;
		/// <summary>
		/// The setter stores the array it receives without copying, and the getter returns that
		/// same array, so changes to it show through. It may be null, which
		/// getSynchronizationSource treats as having no SSRC.
		/// </summary>
		private long[] _synchronizationSources;

		/// <summary>
		/// These internal setters are how deserializeProperties fills the fields. They accept any
		/// value, including negatives, without checks.
		/// </summary>
		internal virtual void setFramesDecoded(long value)
		{
			_framesDecoded = value;
		}
		internal virtual void setFramesReceived(long value)
		{
			_framesReceived = value;
		}
		internal virtual void setFramesEncoded(long value)
		{
			_framesEncoded = value;
		}
		internal virtual void setFramesSent(long value)
		{
			_framesSent = value;
		}
		internal virtual void setStopped(bool value)
		{
			_stopped = value;
		}
		
		/// <summary>
		/// StatsCreator uses this parameterless constructor to make the blank instance that fromJson fills
		/// in.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(39)]
		public MediaTrackStats()
		{
		}

		internal virtual void setSynchronizationSources(long[] value)
		{
			_synchronizationSources = value;
		}
		internal virtual void setDetached(bool value)
		{
			_detached = value;
		}
		internal virtual void setFrameWidth(int value)
		{
			_frameWidth = value;
		}
		internal virtual void setFrameHeight(int value)
		{
			_frameHeight = value;
		}
		internal virtual void setFrameRate(int value)
		{
			_frameRate = value;
		}
		internal virtual void setFramesDropped(long value)
		{
			_framesDropped = value;
		}
		internal virtual void setFramesCorrupted(long value)
		{
			_framesCorrupted = value;
		}
		
		/// <summary>
		/// Deserializes an JSON-encoded media track stats object to an object.
		/// </summary>
		/// <param name="mediaTrackJson">
		/// The media track stats JSON string.
		/// </param>
		[global::IKVM.Attributes.LineNumberTable(106)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.MediaTrackStats fromJson(string mediaTrackJson)
		{
			// StatsCreator supplies a fresh instance, and PropertyDeserializer is called once per JSON
			// key, passing that key to deserializeProperties on the instance.
			return (valmebex.mitavik.MediaTrackStats)valmebex.mitavik.JsonSerializer.deserializeObject(mediaTrackJson, (new valmebex.mitavik.MediaTrackStats.StatsCreator()), (new valmebex.mitavik.MediaTrackStats.PropertyDeserializer()));
		}

		/// <summary>
		/// Serializes an media track stats object to an JSON-encoded string.
		/// </summary>
		/// <param name="mediaTrack">
		/// The media track stats object.
		/// </param>
		[global::IKVM.Attributes.LineNumberTable(352)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string toJson(valmebex.mitavik.MediaTrackStats mediaTrack)
		{
			// PropertySerializer writes through the virtual serializeProperties, so a subclass instance
			// also gets the keys its override adds.
			return valmebex.mitavik.JsonSerializer.serializeObject(mediaTrack, (new valmebex.mitavik.MediaTrackStats.PropertySerializer()));
		}

		/// <summary>
		/// Deserializes an JSON-encoded media track stats object array to an object array.
		/// </summary>
		/// <param name="mediaTracksJson">
		/// The media track stats JSON string array.
		/// </param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 112, 159, 130, 237, 72, 100, 131 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.MediaTrackStats[] fromJsonArray(string mediaTracksJson)
		{
			java.util.ArrayList arrayList;
			{
				// FromJsonFunction parses each array element with fromJson.
				arrayList = valmebex.mitavik.JsonSerializer.deserializeObjectArray(mediaTracksJson, (new valmebex.mitavik.MediaTrackStats.FromJsonFunction()));
			}
			// A null list yields null, not an empty array, so callers must check for null.
			if ((object)arrayList == null)
			{
				return null;
			}
			object[] objArr;
			{
				valmebex.mitavik.MediaTrackStats[] array2;
				// The zero-length typed array makes toArray allocate a MediaTrackStats[] of the
				// list's size, so the cast below succeeds. An untyped toArray would return
				// object[], and that cast would throw.
				array2 = new valmebex.mitavik.MediaTrackStats[0];
				objArr = arrayList.toArray(array2);
			}
			return (valmebex.mitavik.MediaTrackStats[])objArr;
		}

		/// <summary>
		/// Serializes an media track stats object array to an JSON-encoded string array.
		/// </summary>
		/// <param name="mediaTracks">
		/// The media track stats object array.
		/// </param>
		[global::IKVM.Attributes.LineNumberTable(377)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string toJsonArray(valmebex.mitavik.MediaTrackStats[] mediaTracks)
		{
			// ToJsonFunction serializes each element with the static toJson.
			return valmebex.mitavik.JsonSerializer.serializeObjectArray(mediaTracks, (new valmebex.mitavik.MediaTrackStats.ToJsonFunction()));
		}

		/// <summary>
		/// Returns the SSRCs of the media track.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(267)]
		public virtual long[] getSynchronizationSources()
		{
			return _synchronizationSources;
		}

		/// <summary>
		/// Returns whether the track is stopped.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(245)]
		public virtual bool getStopped()
		{
			return _stopped;
		}

		/// <summary>
		/// Returns whether the track is detached.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(145)]
		public virtual bool getDetached()
		{
			return _detached;
		}

		/// <summary>
		/// Returns the frame width of the media track (video tracks only).
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(235)]
		public virtual int getFrameWidth()
		{
			return _frameWidth;
		}

		/// <summary>
		/// Returns the frame height of the media track (video tracks only).
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(155)]
		public virtual int getFrameHeight()
		{
			return _frameHeight;
		}

		/// <summary>
		/// Returns the frame rate of the media track (video tracks only).
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(165)]
		public virtual int getFrameRate()
		{
			return _frameRate;
		}

		/// <summary>
		/// Returns the number of frames sent.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(225)]
		public virtual long getFramesSent()
		{
			return _framesSent;
		}

		/// <summary>
		/// Returns the number of frames received.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(215)]
		public virtual long getFramesReceived()
		{
			return _framesReceived;
		}

		/// <summary>
		/// Returns the number of frames decoded (video tracks only).
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(185)]
		public virtual long getFramesDecoded()
		{
			return _framesDecoded;
		}

		/// <summary>
		/// Returns the number of frames dropped (video tracks only).
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(195)]
		public virtual long getFramesDropped()
		{
			return _framesDropped;
		}

		/// <summary>
		/// Returns the number of frames corrupted (video tracks only).
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(175)]
		public virtual long getFramesCorrupted()
		{
			return _framesCorrupted;
		}

		/// <summary>
		/// Returns the number of frames encoded (video tracks only).
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(205)]
		public virtual long getFramesEncoded()
		{
			return _framesEncoded;
		}

		/// <summary>
		/// Deserializes the specified JSON-encoded value into the specified key-value pair.
		/// </summary>
		/// <param name="key">
		/// A key-value pair key.
		/// </param>
		/// <param name="valueJson">
		/// An JSON-encoded value.
		/// </param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 138, 159, 105, 99, 147, 114, 134, 147, 114, 134, 147, 109, 134, 147, 114, 134, 147, 114, 134, 147, 114, 134, 147, 114, 134, 147, 114, 134, 147, 114, 134, 147, 114, 131, 147, 114, 131, 147, 114, 212 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void deserializeProperties(string key, string valueJson)
		{
			// The base class reads its own keys first. Any key not matched below, including the
			// base keys, leaves variable at -1 and is ignored by the switch.
			base.deserializeProperties(key, valueJson);
			{
				string cleverSwitchKey;
				cleverSwitchKey = key;
				int variable;
				variable = -1;
				// Keys match exactly and case-sensitively. They must equal the names written in
				// serializeProperties, or a round trip loses that value.
				if (java.lang.String.instancehelper_equals(cleverSwitchKey, "stopped"))
				{
					variable = 0;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "detached"))
				{
					variable = 1;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "ssrcs"))
				{
					variable = 2;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "frameWidth"))
				{
					variable = 3;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "frameHeight"))
				{
					variable = 4;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "frameRate"))
				{
					variable = 5;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "framesSent"))
				{
					variable = 6;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "framesReceived"))
				{
					variable = 7;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "framesDecoded"))
				{
					variable = 8;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "framesDropped"))
				{
					variable = 9;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "framesCorrupted"))
				{
					variable = 10;
				}
				else if (java.lang.String.instancehelper_equals(cleverSwitchKey, "framesEncoded"))
				{
					variable = 11;
				}
				switch (variable)
				{
					case 0:
					{
						setStopped(valmebex.mitavik.JsonSerializer.deserializeBoolean(valueJson).getValue());
						break;
					}
					case 1:
					{
						setDetached(valmebex.mitavik.JsonSerializer.deserializeBoolean(valueJson).getValue());
						break;
					}
					case 2:
					{
						setSynchronizationSources(valmebex.mitavik.JsonSerializer.deserializeLongArray(valueJson));
						break;
					}
					case 3:
					{
						// Width, height and rate are read as 32-bit integers and the frame counts
						// as 64-bit longs, mirroring how serializeProperties writes them.
						setFrameWidth(valmebex.mitavik.JsonSerializer.deserializeInteger(valueJson).getValue());
						break;
					}
					case 4:
					{
						setFrameHeight(valmebex.mitavik.JsonSerializer.deserializeInteger(valueJson).getValue());
						break;
					}
					case 5:
					{
						setFrameRate(valmebex.mitavik.JsonSerializer.deserializeInteger(valueJson).getValue());
						break;
					}
					case 6:
					{
						setFramesSent(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
						break;
					}
					case 7:
					{
						setFramesReceived(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
						break;
					}
					case 8:
					{
						setFramesDecoded(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
						break;
					}
					case 9:
					{
						setFramesDropped(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
						break;
					}
					case 10:
					{
						setFramesCorrupted(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
						break;
					}
					case 11:
					{
						setFramesEncoded(valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the SSRC of the media track.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 142 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long getSynchronizationSource()
		{
			long[] longArray;
			{
				longArray = getSynchronizationSources();
			}
			// Only the first SSRC is reported. For {1234, 5678} this returns 1234. A null or empty
			// array gives 0, which cannot be told apart from a real SSRC of 0.
			if (longArray != null && valmebex.mitavik.ArrayExtensions.getLength(longArray) != 0)
			{
				return longArray[0];
			}
			return (long)0;
		}

		/// <summary>
		/// Serializes the properties of this object into the specified dictionary.
		/// </summary>
		/// <param name="jsonObject">
		/// An key-value pair collection to write properties into.
		/// </param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 74, 147, 114, 147, 114, 147, 109, 147, 114, 147, 114, 147, 114, 147, 114, 147, 114, 147, 114, 147, 114, 147, 114, 147, 114 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
		protected internal override void serializeProperties(java.util.HashMap jsonObject)
		{
			// Base properties go in first, then this class's keys. Each key here must match its
			// counterpart in deserializeProperties.
			base.serializeProperties(jsonObject);
			{
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "stopped", valmebex.mitavik.JsonSerializer.serializeBoolean(new valmebex.mitavik.NullableBoolean(getStopped())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "detached", valmebex.mitavik.JsonSerializer.serializeBoolean(new valmebex.mitavik.NullableBoolean(getDetached())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "ssrcs", valmebex.mitavik.JsonSerializer.serializeLongArray(getSynchronizationSources()));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "frameWidth", valmebex.mitavik.JsonSerializer.serializeInteger(new valmebex.mitavik.NullableInteger(getFrameWidth())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "frameHeight", valmebex.mitavik.JsonSerializer.serializeInteger(new valmebex.mitavik.NullableInteger(getFrameHeight())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "frameRate", valmebex.mitavik.JsonSerializer.serializeInteger(new valmebex.mitavik.NullableInteger(getFrameRate())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "framesSent", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(getFramesSent())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "framesReceived", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(getFramesReceived())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "framesDecoded", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(getFramesDecoded())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "framesDropped", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(getFramesDropped())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "framesCorrupted", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(getFramesCorrupted())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "framesEncoded", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(getFramesEncoded())));
			}
		}

		/// <summary>
		/// Serializes this media track stats object to an JSON-encoded string.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 127, 3 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string toJson()
		{
			valmebex.mitavik.MediaTrackStats t;
			t = this;
			// Delegates to the static overload, so the instance and static forms give the same
			// JSON.
			return toJson(t);
		}

		/// <summary>
		/// Factory handed to the deserializer in fromJson. Each invoke returns a new
		/// MediaTrackStats with all fields at their defaults.
		/// </summary>
		internal sealed class StatsCreator : java.lang.Object, IFunction0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(106)]
			public valmebex.mitavik.MediaTrackStats invoke()
			{
				return new valmebex.mitavik.MediaTrackStats();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(106)]
			internal StatsCreator()
			{
			}
			object IFunction0.invoke()
			{
				return invoke();
			}
		}

		/// <summary>
		/// Per-key callback for fromJson. The interface method casts its arguments, so an object
		/// that is not a MediaTrackStats, or a key that is not a string, throws
		/// InvalidCastException.
		/// </summary>
		internal sealed class PropertyDeserializer : java.lang.Object, IAction3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(108)]
			public void invoke(valmebex.mitavik.MediaTrackStats obj, string key, string valueJson)
			{
				obj.deserializeProperties(key, valueJson);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(108)]
			internal PropertyDeserializer()
			{
			}
			void IAction3.invoke(object obj1, object obj2, object obj3)
			{
				invoke((valmebex.mitavik.MediaTrackStats)obj1, (string)obj2, (string)obj3);
			}
		}

		/// <summary>
		/// Element parser for fromJsonArray, wrapping fromJson. getId returns a fixed name for this
		/// function.
		/// </summary>
		[ImplementsAttribute(new string[] {"fm.mitavik.IFunctionDelegate1"})]
		internal sealed class FromJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(123)]
			public valmebex.mitavik.MediaTrackStats invoke(string mediaTrackJson)
			{
				return valmebex.mitavik.MediaTrackStats.fromJson(mediaTrackJson);
			}
			[global::IKVM.Attributes.LineNumberTable(125)]
			public string getId()
			{
				return "fm.mitavik.MediaTrackStats.fromJson";
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(123)]
			internal FromJsonFunction()
			{
			}
			object IFunction1.invoke(object obj)
			{
				return invoke((string)obj);
			}
		}

		/// <summary>
		/// Writer callback for the static toJson, forwarding to serializeProperties on the given
		/// object.
		/// </summary>
		internal sealed class PropertySerializer : java.lang.Object, IAction2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(376)]
			[global::IKVM.Attributes.Signature("(Lfm/mitavik/MediaTrackStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
			public void invoke(valmebex.mitavik.MediaTrackStats obj, java.util.HashMap jsonObject)
			{
				obj.serializeProperties(jsonObject);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(376)]
			internal PropertySerializer()
			{
			}
			void IAction2.invoke(object obj1, object obj2)
			{
				invoke((valmebex.mitavik.MediaTrackStats)obj1, (java.util.HashMap)obj2);
			}
		}

		/// <summary>
		/// Element writer for toJsonArray, wrapping the static toJson. getId returns a fixed name
		/// for this function.
		/// </summary>
		[ImplementsAttribute(new string[] {"fm.mitavik.IFunctionDelegate1"})]
		internal sealed class ToJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(379)]
			public string invoke(valmebex.mitavik.MediaTrackStats mediaTrack)
			{
				return valmebex.mitavik.MediaTrackStats.toJson(mediaTrack);
			}
			[global::IKVM.Attributes.LineNumberTable(381)]
			public string getId()
			{
				return "fm.mitavik.MediaTrackStats.toJson";
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(379)]
			internal ToJsonFunction()
			{
			}
			object IFunction1.invoke(object obj)
			{
				return invoke((valmebex.mitavik.MediaTrackStats)obj);
			}
		}
	}
}
