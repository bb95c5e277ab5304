using System;
namespace valmebex.mitavik
{

	using Action = System.Action;
	using Func = System.Func<object>;

	using IKVM.Attributes;

	/// <summary>
	/// Media stats.
	/// </summary>
	public class MediaStats : valmebex.mitavik.BaseStats
	{
		private MediaTrackStats[] _tracks;
		/// <summary>
		/// The reference is kept as given, so later changes to the caller's array show through
		/// getTracks.
		/// </summary>
		internal virtual void setTracks(MediaTrackStats[] value)
		{
			_tracks = value;
		}

		/// <summary>
		/// Tracks.
		/// </summary>
		[LineNumberTable(76)]
		public virtual MediaTrackStats[] getTracks()
		{
			return _tracks;
		}

		[LineNumberTable(new byte[] { 159, 122, 66, 105 })]
		public MediaStats()
			: base()
		{

		}

		[Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/MediaStats;>;")]
		[EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.MediaStats;")]
		internal sealed class MediaStatsCreator
		  : java.lang.Object, IFunction0
		{
			[LineNumberTable(36)]
			public valmebex.mitavik.MediaStats invoke()
			{
				return new MediaStats();
			}

			[LineNumberTable(34)]
			internal MediaStatsCreator()
			  : base()
			{
			}

			[LineNumberTable(34)]
			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			object IFunction0.invoke()
			{
				return invoke();
			}
		}

		[Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/MediaStats;Ljava/lang/String;Ljava/lang/String;>;")]
		[EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.MediaStats;")]
		internal sealed class MediaStatsPropertyDeserializer
		  : java.lang.Object, IAction3
		{
			[LineNumberTable(38)]
			internal MediaStatsPropertyDeserializer()
			  : base()
			{
			}

			[LineNumberTable(new byte[] { 159, 132, 66, 107 })]
			public void invoke(MediaStats obj, string key, string valueJson)
			{
				obj.deserializeProperties(key, valueJson);
			}


			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			[LineNumberTable(38)]
			public void invoke(object obj1, object obj2, object obj3)
			{
				invoke((MediaStats)obj1, (string)obj2, (string)obj3);
			}
		}

		[Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/MediaStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
		[EnclosingMethod(null, "toJson", "(Lfm.mitavik.MediaStats;)Ljava.lang.String;")]
		internal sealed class MediaStatsPropertySerializer
		  : java.lang.Object, IAction2
		{
			[LineNumberTable(new byte[] { 159, 112, 66, 106 })]
			[Signature("(Lfm/mitavik/MediaStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
			public void invoke(MediaStats obj, java.util.HashMap jsonObject)
			{
				obj.serializeProperties(jsonObject);
			}


			[LineNumberTable(118)]
			internal MediaStatsPropertySerializer()
			  : base()
			{
			}

			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			[LineNumberTable(118)]
			public void invoke(object obj1, object obj2)
			{
				invoke((MediaStats)obj1, (java.util.HashMap)obj2);
			}
		}

		/// <summary>
		/// Serializes the object to JSON.
		/// </summary>
		/// <param name="media">
		/// The media object to serialize.
		/// </param>
		/// <returns>
		/// The JSON representation of the object.
		/// </returns>
		[LineNumberTable(118)]
		public static string toJson(valmebex.mitavik.MediaStats media)
		{
			return JsonSerializer.serializeObject(media, new MediaStats.MediaStatsPropertySerializer());
		}

		/// <summary>
		/// Deserializes the properties of the object from a JSON value.
		/// </summary>
		/// <param name="key">
		/// The key in the JSON data.
		/// </param>
		/// <param name="valueJson">
		/// The JSON value to be deserialized.
		/// </param>
		[LineNumberTable(new byte[] { 159, 138, 162, 105, 99, 113, 143 })]
	protected internal override void deserializeProperties(string key, string valueJson)
		{
			// The base runs first for every key. This key is only handled here, after the base.
			base.deserializeProperties(key, valueJson);
			string s1 = key;
			if (s1 != null && Global.equals(s1, @"tracks"))
			{
				// The whole array is replaced, not merged with tracks already present. The key
				// must be exactly "tracks", with the same case.
				setTracks((MediaTrackStats[])valmebex.mitavik.MediaTrackStats.fromJsonArray(valueJson));
			}
		}

		/// <summary>
		/// Deserializes the specified stats JSON.
		/// </summary>
		/// <param name="mediaJson">
		/// The media JSON.
		/// </param>
		/// <returns>
		/// A new instance of the media object.
		/// </returns>
		[LineNumberTable(34)]
		public static valmebex.mitavik.MediaStats fromJson(string mediaJson)
		{
			// The creator supplies an empty instance, then the deserializer is called once per
			// JSON key.
			return (MediaStats)JsonSerializer.deserializeObject(mediaJson, new MediaStats.MediaStatsCreator(), new MediaStats.MediaStatsPropertyDeserializer());
		}

		/// <summary>
		/// Gets the first track stats in the Tracks array.
		/// </summary>
		/// <returns>
		/// The first track stats in the Tracks array.
		/// </returns>
		[LineNumberTable(51)]
		public virtual valmebex.mitavik.MediaTrackStats getTrack()
		{
			// "First" follows the order of the tracks array as stored or deserialized.
			return (MediaTrackStats)Utility.firstOrDefault(getTracks());
		}

		/// <summary>
		/// Tries to get a track using track ID.
		/// </summary>
		/// <param name="trackId">
		/// The track ID.
		/// </param>
		/// <returns>
		/// The track stats, or null.
		/// </returns>
		[LineNumberTable(new byte[] { 159, 127, 130, 117, 111, 3, 231, 69 })]
	public virtual valmebex.mitavik.MediaTrackStats getTrack(string trackId)
		{
			MediaTrackStats[] tracks = getTracks();
			// A null array gives the same null as no match, so callers cannot tell the two cases
			// apart.
			if (tracks == null)
			{
				return null;
			}
			int index = 0;
			int length = tracks.Length;
			while (index < length)
			{
				MediaTrackStats mediaTrackStats = tracks[index];
				// The first track with a matching id wins if ids repeat. The array must hold no
				// null elements.
				if (Global.equals(mediaTrackStats.getId(), trackId))
				{
					return mediaTrackStats;
				}
				index++;
			}
			return null;
		}

		[LineNumberTable(new byte[] { 159, 120, 130, 104, 105, 157 })]
	[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
		protected internal override void serializeProperties(java.util.HashMap jsonObject)
		{
			base.serializeProperties(jsonObject);
			// A null array is left out of the JSON, so a round trip keeps it null. An empty array
			// is still written.
			if (getTracks() != null)
			{
				// This is written after the base properties, so it replaces any "tracks" entry the
				// base may have set.
				HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), @"tracks", MediaTrackStats.toJsonArray(getTracks()));
			}
		}

		/// <summary>
		/// Serializes to JSON.
		/// </summary>
		/// <returns>
		/// The JSON representation of the object.
		/// </returns>
		[LineNumberTable(107)]
		public virtual string toJson()
		{
			return toJson(this);
		}
	}

}
