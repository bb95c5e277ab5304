using IKVM.Attributes;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

#pragma warning disable 1591

namespace valmebex.mitavik
{
	// Abstract group of media tracks for one medium. The track set is fixed when the branch is
	// constructed. The branch's disabled, muted and pipeline state is derived from its tracks, and
	// destroy tears down the non-persistent tracks at most once.
	[Signature("<TIOutput::Lfm/mitavik/GardaRaOutput<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TIOutputCollection:Lfm/mitavik/GardaRaOutputCollection<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;TTIOutputCollection;>;TIInput::Lfm/mitavik/GardaRaInput<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TIInputCollection:Lfm/mitavik/GardaRaInputCollection<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;TTIInputCollection;>;TIElement::Lfm/mitavik/GardaRaElement;TSource:Lfm/mitavik/MediaSource<TTIOutput;TTIInput;TTIInputCollection;TTSource;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TSink:Lfm/mitavik/MediaSink<TTIOutput;TTIOutputCollection;TTIInput;TTSink;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TPipe:Lfm/mitavik/MediaPipe<TTIOutput;TTIOutputCollection;TTIInput;TTIInputCollection;TTPipe;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TTrack:Lfm/mitavik/MediaTrack<TTIOutput;TTIOutputCollection;TTIInput;TTIInputCollection;TTIElement;TTSource;TTSink;TTPipe;TTTrack;TTBranch;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TBranch:Lfm/mitavik/MediaBranch<TTIOutput;TTIOutputCollection;TTIInput;TTIInputCollection;TTIElement;TTSource;TTSink;TTPipe;TTTrack;TTBranch;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TFrame:Lfm/mitavik/MediaFrame<TTBuffer;TTBufferCollection;TTFormat;TTFrame;>;TBuffer:Lfm/mitavik/MediaBuffer<TTFormat;TTBuffer;>;TBufferCollection:Lfm/mitavik/MediaBufferCollection<TTBuffer;TTBufferCollection;TTFormat;>;TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;>Lfm/mitavik/Dynamic;Lfm/mitavik/GardaRaElement;Lfm/mitavik/IElement;")]
	[Implements(new string[]
	{
		"fm.mitavik.GardaRaElement",
		"fm.mitavik.IElement"
	})]
	public abstract class MediaBranch : global::valmebex.mitavik.Dynamic, global::valmebex.mitavik.GardaRaElement, global::valmebex.mitavik.IElement
	{
		// Filled only in the constructor, in argument order with nulls skipped. Nothing in this
		// class adds or removes tracks afterwards.
		[Signature("Ljava/util/ArrayList<TTTrack;>;")]
		private global::java.util.ArrayList __tracks;

		private bool _destroyed;

		private object _destroyLock;

		private string _id;

		private bool _persistent;

		[Signature("(Ljava/util/ArrayList<TTTrack;>;)[TTTrack;")]
		protected internal abstract global::valmebex.mitavik.MediaTrack[] arrayFromTracks(global::java.util.ArrayList al);

		public abstract string getLabel();

		[Signature("()[TTTrack;")]
		[LineNumberTable(155)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::valmebex.mitavik.MediaTrack[] getTracks()
		{
			// Builds a new typed array on every call. Callers below loop over that array, not over
			// the list.
			return this.arrayFromTracks(this.__tracks);
		}

		[Signature("()[TTTrack;")]
		[LineNumberTable(new byte[]
	{
		159, 128, 130, 103, 118, 106, 10,
		231, 69
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::valmebex.mitavik.MediaTrack[] getActiveTracks()
		{
			// Keeps tracks whose getDisabled is false, in their original order. If every track is
			// disabled, or there are none, this holds no tracks.
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			global::valmebex.mitavik.MediaTrack[] tracks = this.getTracks();
			int i = tracks.Length;
			int j = 0;
			while (true)
			{
				if (j >= i)
				{
					break;
				}
				global::valmebex.mitavik.MediaTrack mediaTrack = tracks[j];
				if (!mediaTrack.getDisabled())
				{
					arrayList.add((object)mediaTrack);
				}
				j++;
			}
			return this.arrayFromTracks(arrayList);
		}

		[Signature("()TTTrack;")]
		[LineNumberTable(49)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::valmebex.mitavik.MediaTrack getActiveTrack()
		{
			// The first non-disabled track, so it can differ from getTrack when the first track is
			// disabled.
			return (global::valmebex.mitavik.MediaTrack)global::valmebex.mitavik.Utility.firstOrDefault((object[])this.getActiveTracks());
		}

		[Signature("()TTTrack;")]
		[LineNumberTable(new byte[]
	{
		159, 107, 130, 104, 109, 133
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::valmebex.mitavik.MediaTrack getTrack()
		{
			// Returns the first track whether or not it is disabled. An empty branch yields null.
			global::valmebex.mitavik.MediaTrack[] tracks = this.getTracks();
			if (tracks != null && tracks.Length != 0)
			{
				return tracks[0];
			}
			return null;
		}

		[LineNumberTable(new byte[]
	{
		159, 96, 66, 104
	})]
		public virtual void setId(string value)
		{
			this._id = value;
		}

		// Destroys the object.
		// @name fm.mitavik.MediaBranch.destroy 
		// @description Destroys the object.
		[LineNumberTable(new byte[]
	{
		159, 135, 98, 110, 105, 139, 104,
		120, 121, 106, 9, 233, 69
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool destroy()
		{
			// The lock guards only the check and set of _destroyed. Among concurrent or repeated
			// callers, exactly one gets true and runs the teardown, and every other call returns
			// false without touching the tracks.
			object destroyLock = this._destroyLock;
			Monitor.Enter(destroyLock);
			bool result;
			try
			{
				if (this._destroyed)
				{
					bool flag = false;
					result = flag;
					return result;
				}
				this._destroyed = true;
			}
			finally
			{
				Monitor.Exit(destroyLock);
			}
			// Track teardown runs after the lock is released, so the lock is never held while
			// MediaTrack.destroy runs.
			global::valmebex.mitavik.MediaTrack[] tracks = this.getTracks();
			int i = tracks.Length;
			int j = 0;
			while (true)
			{
				if (j >= i)
				{
					break;
				}
				global::valmebex.mitavik.MediaTrack mediaTrack = tracks[j];
				// Persistent tracks are left alive; only non-persistent ones are destroyed. The
				// branch's own _persistent flag is not consulted here.
				if (!mediaTrack.getPersistent())
				{
					mediaTrack.destroy();
				}
				j++;
			}
			return true;
		}

		// Gets whether or not the element is disabled.
		// @name fm.mitavik.MediaBranch.getDisabled 
		// @description Gets whether or not the element is disabled.
		// @return True if disabled, false otherwise.
		[LineNumberTable(73)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getDisabled()
		{
			// A branch is disabled exactly when it has no active track. A branch built with no
			// non-null tracks is therefore always disabled.
			return this.getActiveTrack() == null;
		}

		// Gets the unique identifier for this instance.
		// @name fm.mitavik.MediaBranch.getId 
		// @description Gets the unique identifier for this instance.
		// @return The unique identifier.
		[LineNumberTable(82)]
		public virtual string getId()
		{
			return this._id;
		}

		// Returns whether or not the track is totally muted. No data will be received at 
		// the other end.
		// 
		// Muting tracks only effects data flowing into the {@link fm.mitavik.Conference} from a local
		// video / audio source.  Even when a track is muted, an equal amount  of data is
		// still sent across any conference connections.  The track is not simply stopped,
		// instead dummy data is sent representing a black video frame or complete silence.
		// The reason for this is that many clients will take a long time to respond, or not
		// respond at all, if a track stops receiving data.
		// @name fm.mitavik.MediaBranch.getMuted 
		// @description Returns whether or not the track is totally muted. No data will be received at 
		// the other end.
		// 
		// Muting tracks only effects data flowing into the {@link fm.mitavik.Conference} from a local
		// video / audio source.  Even when a track is muted, an equal amount  of data is
		// still sent across any conference connections.  The track is not simply stopped,
		// instead dummy data is sent representing a black video frame or complete silence.
		// The reason for this is that many clients will take a long time to respond, or not
		// respond at all, if a track stops receiving data.
		[LineNumberTable(new byte[]
	{
		159, 117, 66, 117, 105, 3, 231,
		69
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getMuted()
		{
			// Returns true as soon as any one track is muted, even if the others are not. An empty
			// branch reports false.
			global::valmebex.mitavik.MediaTrack[] tracks = this.getTracks();
			int i = tracks.Length;
			int j = 0;
			while (true)
			{
				if (j >= i)
				{
					break;
				}
				global::valmebex.mitavik.MediaTrack mediaTrack = tracks[j];
				if (mediaTrack.getMuted())
				{
					return true;
				}
				j++;
			}
			return false;
		}

		// Gets whether or not the element is persistent.
		// @name fm.mitavik.MediaBranch.getPersistent 
		// @description Gets whether or not the element is persistent.
		// @return True if persistent, false otherwise.
		[LineNumberTable(120)]
		public virtual bool getPersistent()
		{
			return this._persistent;
		}

		// Gets the JSON string that represents the pipeline of the track.
		// @name fm.mitavik.MediaBranch.getPipelineJson 
		// @description Gets the JSON string that represents the pipeline of the track.
		// @return The JSON string.
		[LineNumberTable(new byte[]
	{
		159, 110, 98, 103, 118, 47, 167
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getPipelineJson()
		{
			// Each track's JSON is inserted verbatim, unescaped, in track order. For tracks whose
			// JSON is A and B, the result is "[A, B]". With no tracks the result is "[]".
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			global::valmebex.mitavik.MediaTrack[] tracks = this.getTracks();
			int i = tracks.Length;
			int j = 0;
			while (true)
			{
				if (j >= i)
				{
					break;
				}
				global::valmebex.mitavik.MediaTrack mediaTrack = tracks[j];
				arrayList.add((object)mediaTrack.getPipelineJson());
				j++;
			}
			return "[" + string.Join(", ", (string[])arrayList.toArray(new string[0])) + "]";
		}
		// Base class for all media branches. Specialized classes for each medium build
		// atop this base class.
		// @name fm.mitavik.MediaBranch 
		// @description Base class for all media branches. Specialized classes for each medium build
		// atop this base class.
		// @param tracks The tracks.
		[Signature("([TTTrack;)V")]
		[LineNumberTable(new byte[]
	{
		159, 101, 66, 105, 108, 104, 108,
		127, 35, 100, 121, 101, 15, 233, 70
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MediaBranch(global::valmebex.mitavik.MediaTrack[] tracks)
		{
			this.__tracks = new global::java.util.ArrayList();
			this._destroyed = false;
			this._destroyLock = new global::java.lang.Object();
			// Same id scheme as MediaBase: a new Guid string with every '-' stripped.
			this.setId(global::valmebex.mitavik.Guid.newGuid().toString().Replace("-", ""));
			// A null array gives an empty branch, and null entries are dropped. For example, {t1,
			// null, t2} yields two tracks, so getTracks can be shorter than the argument.
			if (tracks != null)
			{
				foreach (global::valmebex.mitavik.MediaTrack track in tracks)
				{
					if (track != null)
					{
						this.__tracks.add((object)track);
					}
				}
			}
		}

		// Sets the value of the {@link fm.mitavik.MediaBranch.getMuted getMuted} property.
		// @name fm.mitavik.MediaBranch.setMuted 
		// @description Sets the value of the {@link fm.mitavik.MediaBranch.getMuted getMuted} property.
		[LineNumberTable(new byte[]
	{
		159, 94, 161, 67, 118, 41, 167
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setMuted(bool value)
		{
			// Applies to every track, including disabled ones, so a later getMuted reflects the
			// value for any non-empty branch.
			global::valmebex.mitavik.MediaTrack[] tracks = this.getTracks();
			int i = tracks.Length;
			int j = 0;
			while (true)
			{
				if (j >= i)
				{
					break;
				}
				global::valmebex.mitavik.MediaTrack mediaTrack = tracks[j];
				mediaTrack.setMuted(value);
				j++;
			}
		}

		// Sets the value of the {@link fm.mitavik.MediaBranch.getPersistent getPersistent} property.
		// @name fm.mitavik.MediaBranch.setPersistent 
		// @description Sets the value of the {@link fm.mitavik.MediaBranch.getPersistent getPersistent} property.
		[LineNumberTable(new byte[]
	{
		159, 89, 65, 67, 104
	})]
		public virtual void setPersistent(bool value)
		{
			// Only records the flag. destroy above decides per track from each track's own
			// getPersistent.
			this._persistent = value;
		}

		// Returns a string representation of the object.
		// @name fm.mitavik.MediaBranch.toString 
		// @description Returns a string representation of the object.
		// @return The label.
		[LineNumberTable(221)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The label is supplied by the concrete subclass through getLabel.
			return this.getLabel();
		}
	}
}
#pragma warning restore 1591
