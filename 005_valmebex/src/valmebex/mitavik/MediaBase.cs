/*
 * Abstract base for a media object that exposes one audio track and one video track. Subclasses
 * supply the track arrays, the event registration, the video size, frame grabbing and teardown.
 * The base keeps only an id, which the constructor generates. Each audio or video getter and
 * setter looks up the current track on every call: it passes the subclass's array to
 * Utility.firstOrDefault and, when that returns null, uses a fixed default or does nothing.
 */
using IKVM.Attributes;
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace valmebex.mitavik
{
	[Signature("<TIAudioTrack::Lfm/mitavik/IAudioTrack;TIVideoTrack::Lfm/mitavik/IVideoTrack;>Lfm/mitavik/Dynamic;Lfm/mitavik/GardaRa<TTIAudioTrack;TTIVideoTrack;>;")]
	[Implements(new string[]
	{
		"fm.mitavik.GardaRa"
	})]
	public abstract class MediaBase : global::valmebex.mitavik.Dynamic, global::valmebex.mitavik.GardaRa
	{
		// Written only through setId, so an override of setId decides what is stored; getId
		// returns the stored value as is, including null if a caller sets null.
		private string _id;
		[Signature("()[TTIAudioTrack;")]
		public abstract global::valmebex.mitavik.IAudioTrack[] getAudioTracks();
		[Signature("()[TTIVideoTrack;")]
		public abstract global::valmebex.mitavik.IVideoTrack[] getVideoTracks();
		public abstract void addOnAudioDestroyed(global::valmebex.mitavik.IAction0 ia);
		[Signature("(Lfm/mitavik/IAction1<Ljava/lang/Double;>;)V")]
		public abstract void addOnAudioLevel(global::valmebex.mitavik.IAction1 ia);
		public abstract void addOnVideoDestroyed(global::valmebex.mitavik.IAction0 ia);
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/Size;>;)V")]
		public abstract void addOnVideoSize(global::valmebex.mitavik.IAction1 ia);
		public abstract void destroy();
		public abstract global::valmebex.mitavik.Size getVideoSize();
		// Per the signature, the Future completes with a VideoBuffer, so callers must wait on it
		// rather than read a frame right away.
		[Signature("()Lfm/mitavik/Future<Lfm/mitavik/VideoBuffer;>;")]
		public abstract global::valmebex.mitavik.Future grabVideoFrame();
		public abstract void removeOnAudioDestroyed(global::valmebex.mitavik.IAction0 ia);
		[Signature("(Lfm/mitavik/IAction1<Ljava/lang/Double;>;)V")]
		public abstract void removeOnAudioLevel(global::valmebex.mitavik.IAction1 ia);
		public abstract void removeOnVideoDestroyed(global::valmebex.mitavik.IAction0 ia);
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/Size;>;)V")]
		public abstract void removeOnVideoSize(global::valmebex.mitavik.IAction1 ia);
		[LineNumberTable(109)]
		public virtual string getId()
		{
			return _id;
		}

		[Signature("()TTIAudioTrack;")]
		[LineNumberTable(79)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::valmebex.mitavik.IAudioTrack getAudioTrack()
		{
			// Calls the abstract getAudioTracks on every use, so each audio getter and setter sees
			// the subclass's current track list; the cast to object[] relies on C# array
			// covariance.
			return (global::valmebex.mitavik.IAudioTrack)global::valmebex.mitavik.Utility.firstOrDefault((object[])this.getAudioTracks());
		}

		[Signature("()TTIVideoTrack;")]
		[LineNumberTable(136)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::valmebex.mitavik.IVideoTrack getVideoTrack()
		{
			return (global::valmebex.mitavik.IVideoTrack)global::valmebex.mitavik.Utility.firstOrDefault((object[])this.getVideoTracks());
		}

		[LineNumberTable(new byte[]
	{
		159, 83, 162, 104
	})]
		public virtual void setId(string value)
		{
			this._id = value;
		}

		[LineNumberTable(new byte[]
	{
		159, 129, 162, 104, 100, 138
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double getAudioGain()
		{
			global::valmebex.mitavik.IAudioTrack audioTrack = this.getAudioTrack();
			if (audioTrack != null)
			{
				return audioTrack.getGain();
			}
			// With no audio track the gain reads as a neutral 1.0 rather than 0, so callers cannot
			// tell a missing track from unity gain.
			return (double)1f;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
	{
		159, 125, 98, 104
	})]
		public virtual bool getAudioMuted()
		{
			global::valmebex.mitavik.IAudioTrack audioTrack = this.getAudioTrack();
			// Muted is true only when a track exists and reports muted; with no audio track the
			// result is false.
			return (!(audioTrack != null && audioTrack.getMuted()) ? 0 : 1) != 0;
		}

		[LineNumberTable(new byte[]
	{
		159, 118, 66, 104, 100, 138
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double getAudioVolume()
		{
			global::valmebex.mitavik.IAudioTrack audioTrack = this.getAudioTrack();
			if (audioTrack != null)
			{
				return audioTrack.getVolume();
			}
			// Same fallback as gain: 1.0 when no audio track is present.
			return (double)1f;
		}

		// Gets the value of the {@link fm.mitavik.MediaBase.setVideoMuted setVideoMuted} property.
		// @name fm.mitavik.MediaBase.getVideoMuted 
		// @description Gets the value of the {@link fm.mitavik.MediaBase.setVideoMuted setVideoMuted} property.
		// @return Returns `true` if the video track is muted and `false` otherwise.
		// @example 
		// javascript:
		// 	assert(myMedia.getVideoMuted() == false);
		[LineNumberTable(new byte[]
	{
		159, 113, 162, 104
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getVideoMuted()
		{
			global::valmebex.mitavik.IVideoTrack videoTrack = this.getVideoTrack();
			// Same rule as audio: no video track means not muted.
			return (!(videoTrack != null && videoTrack.getMuted()) ? 0 : 1) != 0;
		}

		[LineNumberTable(new byte[]
	{
		159, 102, 66, 105, 127, 37
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MediaBase()
		{
			// Runs a virtual call inside the constructor, so a subclass override of setId executes
			// before the subclass's own constructor body; every '-' in the generated string is
			// removed before storing.
			this.setId(global::valmebex.mitavik.Guid.newGuid().toString().Replace("-", ""));
		}

		[LineNumberTable(new byte[]
	{
		159, 92, 98, 104, 100, 139
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setAudioGain(double value)
		{
			// Setters keep no value on the base: with no audio track the call is dropped, and a
			// track added later does not pick up the earlier value.
			global::valmebex.mitavik.IAudioTrack audioTrack = this.getAudioTrack();
			if (audioTrack != null)
			{
				audioTrack.setGain(value);
			}
		}

		[LineNumberTable(new byte[]
	{
		159, 89, 129, 67, 104, 100, 138
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setAudioMuted(bool value)
		{
			global::valmebex.mitavik.IAudioTrack audioTrack = this.getAudioTrack();
			if (audioTrack != null)
			{
				audioTrack.setMuted(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
	{
		159, 86, 162, 104, 100, 139
	})]
		public virtual void setAudioVolume(double value)
		{
			global::valmebex.mitavik.IAudioTrack audioTrack = this.getAudioTrack();
			if (audioTrack != null)
			{
				audioTrack.setVolume(value);
			}
		}

		[LineNumberTable(new byte[]
	{
		159, 80, 97, 67, 104, 100, 138
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setVideoMuted(bool value)
		{
			// As with audio, setting video mute without a video track has no effect and is not
			// remembered.
			global::valmebex.mitavik.IVideoTrack videoTrack = this.getVideoTrack();
			if (videoTrack != null)
			{
				videoTrack.setMuted(value);
			}
		}

	}
}
#pragma warning restore 1591
