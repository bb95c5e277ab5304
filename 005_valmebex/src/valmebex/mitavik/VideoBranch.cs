/*
 * Groups video tracks into a branch by passing them to the MediaBranch base constructor. It also
 * supplies the video-specific pieces: a fixed display label and a conversion from an ArrayList of
 * tracks to a typed VideoTrack array. A hidden forwarding method routes calls made under the base
 * hook's name to that conversion.
 */
using System;
using System.Collections;
using System.Security;
using String = System.String;
using java.lang;
using IKVM.Attributes;
using ikvm.runtime;

namespace valmebex.mitavik
{
    /// <signature>Lfm/mitavik/MediaBranch&lt;Lfm/mitavik/IVideoOutput;Lfm/mitavik/IVideoOutputCollection;Lfm/mitavik/IVideoInput;Lfm/mitavik/IVideoInputCollection;Lfm/mitavik/IVideoElement;Lfm/mitavik/VideoSource;Lfm/mitavik/VideoSink;Lfm/mitavik/VideoPipe;Lfm/mitavik/VideoTrack;Lfm/mitavik/VideoBranch;Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;&gt;;Lfm/mitavik/IVideoElement;Lfm/mitavik/GardaRaElement;Lfm/mitavik/IElement;</signature>
    [Implements(new[] { "fm.mitavik.IVideoElement", "fm.mitavik.GardaRaElement", "fm.mitavik.IElement" })]
    public partial class VideoBranch : valmebex.mitavik.MediaBranch, valmebex.mitavik.IVideoElement
    {
        
        
        [IKVM.Attributes.LineNumberTable(16)]
        [SignatureAttribute("(Ljava/util/ArrayList<Lfm/mitavik/VideoTrack;>;)[Lfm/mitavik/VideoTrack;")]
        [HideFromJava]
        protected internal override global::valmebex.mitavik.MediaTrack[] arrayFromTracks(java.util.ArrayList tracks)
        {
            // The zero-length VideoTrack array tells toArray the element type, so the result is a
            // real VideoTrack[] sized to the list. An element that is not a VideoTrack makes
            // toArray throw ArrayStoreException.
            return (valmebex.mitavik.VideoTrack[])((object[])tracks.toArray((object[])new valmebex.mitavik.VideoTrack[0]));
        }
        
        [IKVM.Attributes.LineNumberTable(25)]
        [HideFromJava]
        public override global::System.String getLabel()
        {
            // The label is a constant and is the same for every branch, whatever tracks it holds.
            return "Video Branch";
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 162, 106 })]
        [HideFromJava]
        public VideoBranch(valmebex.mitavik.VideoTrack[] tracks) : base((valmebex.mitavik.MediaTrack[])tracks)
        {
        }
        
        [IKVM.Attributes.LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [HideFromJava]
        protected internal virtual new valmebex.mitavik.MediaTrack[] __n4203f979d5c269b66ed9bb8e(java.util.ArrayList al)
        {
            // Forwards to arrayFromTracks, so code calling through this hook gets the typed
            // VideoTrack[] conversion above.
            return arrayFromTracks(al);
        }
    }
}
