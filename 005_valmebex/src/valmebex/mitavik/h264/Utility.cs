/*
 * Helpers for H.264 Annex B streams and for SDP negotiation of H.264 format parameters. NAL unit
 * checks find a 3- or 4-byte start code at an offset, then test the type in the header byte after
 * it. getNaluLength walks to the next start code, and trimAud uses that length to drop a leading
 * access unit delimiter. The two negotiate methods find the fmtp attribute tied to the format's
 * rtpmap and write the current value into a local description that lacks the parameter. Otherwise
 * they parse the value found and check it against the supported lists the static constructor sets
 * up.
 */
using System;
using java.lang;
using java.io;
using java.util;
using java.util.concurrent;

namespace valmebex.mitavik.h264
{
    public class Utility
    {
        
        #region Statics
        
        /// <summary>
        /// These are the packetization modes accepted by validatePacketizationMode; the getter
        /// hands out the array itself rather than a copy.
        /// </summary>
        private static int[] _supportedPacketizationModes;
        public static int[] getSupportedPacketizationModes()
        {
            return _supportedPacketizationModes;
        }
        private static void setSupportedPacketizationModes(int[] value)
        {
            _supportedPacketizationModes = value;
        }
        
        /// <summary>
        /// These are the profile idc values accepted by validateProfileLevelId.
        /// </summary>
        private static int[] _supportedProfileIdcs;
        public static int[] getSupportedProfileIdcs()
        {
            return _supportedProfileIdcs;
        }
        private static void setSupportedProfileIdcs(int[] value)
        {
            _supportedProfileIdcs = value;
        }

        /// <summary>
        /// This runs before any static member is used, so both lists are set before negotiation:
        /// only the non-interleaved mode and the baseline profile.
        /// </summary>
        static Utility()
        {
            setSupportedPacketizationModes(new int[] { valmebex.mitavik.h264.PacketizationMode.getNonInterleaved() });
            setSupportedProfileIdcs(new int[] { valmebex.mitavik.h264.ProfileIdc.getBaseline() });
        }
        
        #endregion
        
        /// <summary>
        /// Only offset 0 is inspected. When the frame starts with an access unit delimiter,
        /// getNaluLength gives its full size, start code included, and that count is passed to
        /// subset; otherwise the frame is returned as is.
        /// </summary>
        public static DataBuffer trimAud(DataBuffer encodedFrame)
        {
            if (isAud(encodedFrame))
            {
                encodedFrame = encodedFrame.subset(getNaluLength(encodedFrame, 0));
            }

            return encodedFrame;
        }

        /// <summary>
        /// newValue is always preset to currentValue. It changes only when a present parameter
        /// parses and is a supported mode. Errors use code RemoteDescriptionError for a remote description and LocalDescriptionError for
        /// a local one.
        /// </summary>
        public static valmebex.mitavik.Error negotiatePacketizationMode(sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription, valmebex.mitavik.VideoFormat format, int currentValue, valmebex.mitavik.IntegerHolder newValue)
        {
            bool local = isLocalDescription;
            string name = "packetization-mode";
            newValue.setValue(currentValue);
            // Looks up the rtpmap matching the format's name, clock rate and parameters; with no
            // match the method returns null and newValue stays at currentValue.
            sdp.rtp.MapAttribute mapAttribute = mediaDescription.getRtpMapAttribute(format.getName(), format.getClockRate(), format.getParameters());
            if (mapAttribute != null)
            {
                sdp.FormatParametersAttribute formatParametersAttribute = mapAttribute.getRelatedFormatParametersAttribute();
                if (formatParametersAttribute == null)
                {
                    // A remote description without fmtp has nothing to negotiate, so currentValue
                    // stands and no error is returned.
                    if (!local) return null;
                    // For a local description, an fmtp with the rtpmap's payload type is created,
                    // linked to the rtpmap and added to the media description, so the parameter
                    // written below appears in the SDP.
                    formatParametersAttribute = new sdp.FormatParametersAttribute(mapAttribute.getPayloadType());
                    mapAttribute.setRelatedFormatParametersAttribute(formatParametersAttribute);
                    mediaDescription.addMediaAttribute(formatParametersAttribute);
                }
                string svalue = null;
                valmebex.mitavik.Holder _tmpsvalue = new valmebex.mitavik.Holder(null);
                // The Holder acts as an out parameter; svalue stays null when the fmtp has no
                // packetization-mode entry.
                formatParametersAttribute.tryGetFormatSpecificParameter(name, _tmpsvalue); svalue = (string)_tmpsvalue.getValue();
                if (svalue == null)
                {
                    if (local)
                    {
                        // Fills the gap in a local description with the current mode; for example,
                        // currentValue 1 is written as packetization-mode=1.
                        formatParametersAttribute.setFormatSpecificParameter(name, IntegerExtensions.toString(java.lang.Integer.valueOf(currentValue)));
                    }
                    return null;
                }
                int parsedPacketizationMode;
                try
                {
                    // Any exception thrown while parsing becomes a description error instead of
                    // propagating.
                    parsedPacketizationMode = ParseAssistant.parseIntegerValue(svalue);
                }
                catch (java.lang.Exception ex)
                {
                    if (!local)
                        return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.RemoteDescriptionError, new java.lang.Exception(StringExtensions.format("Could not parse remote {0} format parameter '{1}'='{2}'.", format.getName(), name, svalue)));
                    else
                        return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.LocalDescriptionError, new java.lang.Exception(StringExtensions.format("Could not parse local {0} format parameter '{1}'='{2}'.", format.getName(), name, svalue)));
                }
                // A value that parses but is not in the supported list fails; with the static list
                // holding only the non-interleaved mode, any other mode is rejected.
                if (!validatePacketizationMode(parsedPacketizationMode))
                {
                    if (!local)
                        return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.RemoteDescriptionError, new java.lang.Exception(StringExtensions.format("Could not validate remote {0} format parameter '{1}'='{2}'.", format.getName(), name, svalue)));
                    else
                        return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.LocalDescriptionError, new java.lang.Exception(StringExtensions.format("Could not validate local {0} format parameter '{1}'='{2}'.", format.getName(), name, svalue)));
                }
                newValue.setValue(parsedPacketizationMode);
            }
            return null;
        }
        
        /// <summary>
        /// Only the first NAL unit at offset 0 is checked, so a frame that begins with an AUD is
        /// not reported as a key frame unless trimAud runs first.
        /// </summary>
        public static bool isKeyFrame(DataBuffer encodedFrame)
        {
            return isIdr(encodedFrame) || isPps(encodedFrame) || isSps(encodedFrame);
        }

        /// <summary>
        /// Returns 3 for 00 00 01, 4 for 00 00 00 01, and -1 for a null buffer, too few bytes, or
        /// no start code at the offset.
        /// </summary>
        public static int getStartCodeLength(DataBuffer encodedFrame, int offset)
        {
            if (encodedFrame != null)
            {
                // Four bytes must remain even for a 3-byte code, so the NAL header byte after it
                // can be read; 00 00 01 at the very end of the buffer gives -1.
                if (
                    encodedFrame != null &&
                    encodedFrame.getLength() >= offset + 4)
                {
                    if (encodedFrame.read8(offset) == 0 && encodedFrame.read8(offset + 1) == 0)
                    {
                        if (encodedFrame.read8(offset + 2) == 1)
                        {
                            return 3;
                        }
                        else
                        {
                            // The 4-byte form needs five bytes for the same reason, so a buffer
                            // holding exactly 00 00 00 01 gives -1.
                            if (encodedFrame.getLength() >= offset + 5)
                            {
                                if (encodedFrame.read8(offset + 2) == 0)
                                {
                                    if (encodedFrame.read8(offset + 3) == 1)
                                    {
                                        return 4;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return -1;
        }

        public static bool isNaluType(int naluType, DataBuffer encodedFrame, int offset)
        {
            int startCodeLength = getStartCodeLength(encodedFrame, offset);
            if (startCodeLength <= 0)
            {
                return false;
            }

            // The header byte right after the start code, masked to its type bits, is compared
            // with the requested type.
            int nalUnitType =
                encodedFrame.read8(offset + startCodeLength) &
                valmebex.mitavik.h264.Nalu.getTypeMask();
            return nalUnitType == naluType;
        }

        /// <summary>
        /// Type 9 is the access unit delimiter; 5 below is an IDR slice, and 7 and 8 further down
        /// are SPS and PPS.
        /// </summary>
        public static bool isAud(DataBuffer encodedFrame, int offset)
        {
            return isNaluType(9, encodedFrame, offset);
        }

        public static bool isIdr(DataBuffer encodedFrame, int offset)
        {
            return isNaluType(5, encodedFrame, offset);
        }

        public static bool isIdr(DataBuffer encodedFrame)
        {
            return isIdr(encodedFrame, 0);
        }

        public static bool isPps(DataBuffer encodedFrame)
        {
            return isPps(encodedFrame, 0);
        }

        
        #region Statics
        
        private static bool validatePacketizationMode(int packetizationMode)
        {
            // This is a linear scan, so an empty list would reject every mode.
            int length = getSupportedPacketizationModes().Length;
            for (int i = 0; i < length; i++)
            {
                int supportedPacketizationMode = getSupportedPacketizationModes()[i];
                if (packetizationMode == supportedPacketizationMode)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Scans the supported profile table for the profile value of the parsed ProfileLevelId.
        /// </summary>
        private static bool validateProfileLevelId(valmebex.mitavik.h264.ProfileLevelId profileLevelId)
        {
            
            int numSupported = getSupportedProfileIdcs().Length;
            for (int i = 0; i < numSupported; i++)
            {
                int supportedProfileIdc = getSupportedProfileIdcs()[i];
                // Only the profile idc is compared, so the other parts of the parsed value, such
                // as the level, do not affect validation.
                if (supportedProfileIdc == profileLevelId.getProfileIdc())
                {
                    return true;
                }
            }

            return false;
        }
        
        #endregion
        
        public static bool isAud(DataBuffer encodedFrame)
        {
            return isAud(encodedFrame, 0);
        }

        public static bool isSps(DataBuffer encodedFrame)
        {
            return isSps(encodedFrame, 0);
        }

        public static bool isPps(DataBuffer encodedFrame, int offset)
        {
            return isNaluType(8, encodedFrame, offset);
        }

        public static bool isSps(DataBuffer encodedFrame, int offset)
        {
            return isNaluType(7, encodedFrame, offset);
        }

        /// <summary>
        /// Measures from the offset, start code included, up to the next start code or the end of
        /// the buffer, and returns -1 when no start code sits at the offset. Example: for 00 00 01
        /// 09 F0 00 00 01 65 at offset 0, the next code is found at i = 5, so the result is 5.
        /// </summary>
        public static int getNaluLength(DataBuffer encodedFrame, int offset)
        {
            int startCodeLength = getStartCodeLength(encodedFrame, offset);
            if (startCodeLength <= 0)
            {
                return -1;
            }

            int length = encodedFrame.getLength();
            // Scanning starts past the current start code so that it is not found again.
            for (int i = offset + startCodeLength; i < length; i++)
            {
                int startCodeLocal = getStartCodeLength(encodedFrame, i);
                if (startCodeLocal > 0)
                {
                    return i - offset;
                }
            }

            // With no later start code, the unit runs to the end of the buffer.
            return encodedFrame.getLength() - offset;
        }

        /// <summary>
        /// Same rules as packetization-mode: newValue starts as currentValue, only local
        /// descriptions get written, and remote faults map to RemoteDescriptionError, local to LocalDescriptionError.
        /// </summary>
        public static valmebex.mitavik.Error negotiateProfileLevelId(sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription, valmebex.mitavik.VideoFormat format, valmebex.mitavik.h264.ProfileLevelId currentValue, valmebex.mitavik.Holder newValue)
        {
            bool local = isLocalDescription;
            string name = "profile-level-id";
            newValue.setValue(currentValue);
            sdp.rtp.MapAttribute mapAttribute = mediaDescription.getRtpMapAttribute(format.getName(), format.getClockRate(), format.getParameters());
            if (mapAttribute != null)
            {
                sdp.FormatParametersAttribute formatParametersAttribute = mapAttribute.getRelatedFormatParametersAttribute();
                if (formatParametersAttribute == null)
                {
                    // As with packetization-mode, a remote description without fmtp keeps
                    // currentValue.
                    if (!local) return null;
                    formatParametersAttribute = new sdp.FormatParametersAttribute(mapAttribute.getPayloadType());
                    mapAttribute.setRelatedFormatParametersAttribute(formatParametersAttribute);
                    mediaDescription.addMediaAttribute(formatParametersAttribute);
                }
                string svalue = null;
                valmebex.mitavik.Holder _tmpsvalue = new valmebex.mitavik.Holder(null);
                formatParametersAttribute.tryGetFormatSpecificParameter(name, _tmpsvalue); svalue = (string)_tmpsvalue.getValue();
                if (svalue == null)
                {
                    if (local)
                    {
                        // A local description lacking the parameter gets currentValue in its
                        // toString form.
                        formatParametersAttribute.setFormatSpecificParameter(name, currentValue.toString());
                    }
                    return null;
                }
                valmebex.mitavik.h264.ProfileLevelId parsedProfileLevelId = null;
                try
                {
                    // Parsing is done by the ProfileLevelId constructor, and any exception it
                    // throws is reported as a parse error.
                    parsedProfileLevelId = new valmebex.mitavik.h264.ProfileLevelId(svalue);
                }
                catch (java.lang.Exception ex)
                {
                    if (!local)
                        return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.RemoteDescriptionError, new java.lang.Exception(StringExtensions.format("Could not parse remote {0} format parameter '{1}'='{2}'.", format.getName(), name, svalue)));
                    else
                        return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.LocalDescriptionError, new java.lang.Exception(StringExtensions.format("Could not parse local {0} format parameter '{1}'='{2}'.", format.getName(), name, svalue)));
                }
                // The parsed value must carry a supported profile idc, which with the static list
                // means baseline only.
                if (!validateProfileLevelId(parsedProfileLevelId))
                {
                    if (!local)
                        return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.RemoteDescriptionError, new java.lang.Exception(StringExtensions.format("Could not validate remote {0} format parameter '{1}'='{2}'.", format.getName(), name, svalue)));
                    else
                        return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.LocalDescriptionError, new java.lang.Exception(StringExtensions.format("Could not validate local {0} format parameter '{1}'='{2}'.", format.getName(), name, svalue)));
                }
                // newValue is an untyped Holder, so the stored ProfileLevelId must be cast when
                // read back, as the string value is above.
                newValue.setValue(parsedProfileLevelId);
            }
            return null;
        }
    }
}
