/*
 * Holds three independent flags recording whether the Opus, PCMA and PCMU audio codecs are
 * disabled; each starts false, so no codec is disabled until a setter changes it.
 */
using System;

namespace valmebex.mitavik
{
    public class RtcAudioTrackConfig : java.lang.Object
    {
        public virtual bool getOpusDisabled()
        {
            return _opusDisabled;
        }

        public virtual bool getPcmaDisabled()
        {
            return _pcmaDisabled;
        }

        public virtual bool getPcmuDisabled()
        {
            return _pcmuDisabled;
        }

        public RtcAudioTrackConfig()
        {
        }

        public virtual void setOpusDisabled(bool value)
        {
            _opusDisabled = value;
        }

        public virtual void setPcmaDisabled(bool value)
        {
            _pcmaDisabled = value;
        }

        public virtual void setPcmuDisabled(bool value)
        {
            _pcmuDisabled = value;
        }

        /// <summary>
        /// Each flag is only stored and returned; nothing in this class acts on it or checks
        /// combinations.
        /// </summary>
        private bool _opusDisabled;

        private bool _pcmaDisabled;

        private bool _pcmuDisabled;
    }
}
