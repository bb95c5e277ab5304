using System;

namespace valmebex.mitavik.sdp
{
    // Summary:
    //     Defines constants for media type values.
    public abstract class MediaType : java.lang.Object
    {
        /// <summary>Gets a media type value based on a stream type.</summary>
        public static string fromStreamType(StreamType streamType)
        {
            if (streamType == StreamType.Audio) return getAudio();
            if (streamType == StreamType.Video) return getVideo();
            if (streamType == StreamType.Application) return getApplication();
            if (streamType == StreamType.Message) return getMessage();
            if (streamType == StreamType.Text) return getText();
            // Any stream type not listed above, including null, is written as "application".
            return getApplication();
        }

        /// <summary>
        ///  Represents the value \"application\" for the type of media matching the fmtp.</summary>
        public static string getApplication()
        {
            return "application";
        }

        /// <summary>Represents the value \"audio\" for the type of media matching the fmtp.</summary>
        public static string getAudio()
        {
            return "audio";
        }

        /// <summary>Represents the value \"message\" for the type of media matching the fmtp.</summary>
        public static string getMessage()
        {
            return "message";
        }

        /// <summary>Represents the value \"text\" for the type of media matching the fmtp.</summary>
        public static string getText()
        {
            return "text";
        }

        /// <summary>Represents the value \"video\" for the type of media matching the fmtp.</summary>
        public static string getVideo()
        {
            return "video";
        }

        /// <summary>Gets a stream type based on a media type value.</summary>
        public static StreamType toStreamType(string mediaType)
        {
            // This is an exact, case-sensitive string comparison, so "Audio" does not match
            // "audio" and falls through to Application.
            if (mediaType == getAudio()) return StreamType.Audio;
            if (mediaType == getVideo()) return StreamType.Video;
            if (mediaType == getApplication()) return StreamType.Application;
            if (mediaType == getMessage()) return StreamType.Message;
            if (mediaType == getText()) return StreamType.Text;
            // Unknown or null media types become Application. This matches fromStreamType's
            // fallback, so "application" round-trips, but an unknown type such as "image" comes
            // back as "application".
            return StreamType.Application;
        }
    }
}
