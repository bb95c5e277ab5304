/*
 * Holds three independent flags recording whether the VP8, H.264 and VP9 video codecs are
 * disabled; each starts false until a setter changes it.
 */
using System;

namespace valmebex.mitavik
{
    public class RtcVideoTrackConfig : java.lang.Object
    {
        public virtual bool getVp8Disabled()
        {
            return _vp8Disabled;
        }

        public virtual bool getH264Disabled()
        {
            return _h264Disabled;
        }

        public virtual bool getVp9Disabled()
        {
            return _vp9Disabled;
        }

        public RtcVideoTrackConfig()
        {
        }

        public virtual void setH264Disabled(bool value)
        {
            _h264Disabled = value;
        }

        public virtual void setVp8Disabled(bool value)
        {
            _vp8Disabled = value;
        }

        public virtual void setVp9Disabled(bool value)
        {
            _vp9Disabled = value;
        }

        /// <summary>
        /// The flags have no checks or dependencies between them, so any combination can be set,
        /// including all three disabled.
        /// </summary>
        private bool _h264Disabled;

        private bool _vp8Disabled;

        private bool _vp9Disabled;
    }
}
