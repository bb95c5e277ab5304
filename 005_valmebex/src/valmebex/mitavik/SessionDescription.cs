/*
 * Wraps one SDP offer or answer: a parsed SDP message, its type, a tie-breaker string and an
 * internal renegotiation flag, with accessors that read session id, version and media kinds from
 * the message. toJson and fromJson go through JsonSerializer with three nested helpers:
 * ToJsonWriter fills the key map, FromJsonCreator supplies an empty instance and
 * FromJsonMemberReader applies each decoded key. In JSON the message travels as SDP text under
 * sdpMessage, the tie breaker under tieBreaker, and the type only as the boolean isOffer; the
 * renegotiation flag is not written.
 */
using System;

namespace valmebex
{
    namespace mitavik
    {
        public class SessionDescription : java.lang.Object
        {
            private bool _renegotiation;

            private valmebex.mitavik.sdp.Message _sdpMessage;

            private string _tieBreaker;

            private SessionDescriptionType _type;

            public virtual valmebex.mitavik.sdp.Message getSdpMessage()
            {
                return _sdpMessage;
            }

            public virtual bool getIsOffer()
            {
                // Only the offer type counts; any other type reads as false and is written to JSON
                // as isOffer false.
                return Global.equals((System.Object)getType(), (System.Object)SessionDescriptionType.offer);
            }

            internal virtual bool getRenegotiation()
            {
                return (bool)_renegotiation;
            }

            public virtual SessionDescriptionType getType()
            {
                return (SessionDescriptionType) _type;
            }

            /// <summary>
            /// Returns -1 when there is no SDP message or it has no origin, so -1 stands for no
            /// value here; getSessionVersion follows the same rule.
            /// </summary>
            public virtual long getSessionId()
            {
                if (getSdpMessage() != null)
                {
                    global::valmebex.mitavik.sdp.Origin origin = getSdpMessage().getOrigin();
                    if (origin != null)
                        return origin.getSessionId();
                }
                return -1L;
            }

            public virtual long getSessionVersion()
            {
                if (getSdpMessage() != null)
                {
                    global::valmebex.mitavik.sdp.Origin origin = getSdpMessage().getOrigin();
                    if (origin != null)
                        return origin.getSessionVersion();
                }
                return -1L;
            }

            public SessionDescription()
            {
            }

            public virtual void setType(SessionDescriptionType value)
            {
                _type = (SessionDescriptionType) value;
            }

            public virtual void setTieBreaker(string value)
            {
                _tieBreaker = value;
            }

            internal virtual void setRenegotiation(bool value)
            {
                _renegotiation = value;
            }

            public virtual void setSdpMessage(valmebex.mitavik.sdp.Message value)
            {
                _sdpMessage = value;
            }

            public static string toJson(SessionDescription sessionDescription)
            {
                // The writer gets this same instance and reads from that captured reference, not
                // from the object it later receives in invoke.
                return JsonSerializer.serializeObject(sessionDescription, new ToJsonWriter(sessionDescription));
            }

            public static SessionDescription fromJson(string sessionDescriptionJson)
            {
                // FromJsonCreator makes a fresh instance and FromJsonMemberReader applies each
                // top-level key to it; keys other than the three known ones change nothing.
                return (SessionDescription)JsonSerializer.deserializeObject(sessionDescriptionJson, new FromJsonCreator(), new FromJsonMemberReader());
            }

            public virtual bool getHasAudio()
            {
                valmebex.mitavik.sdp.Message sdpMessage = getSdpMessage();
                if (sdpMessage == null)
                    return false;
                return sdpMessage.getAudioDescription() != null;
            }

            public virtual bool getHasData()
            {
                valmebex.mitavik.sdp.Message sdpMessage = getSdpMessage();
                if (sdpMessage == null)
                    return false;
                // Data counts as present when any of the application, text or message descriptions
                // exists; the message description decides only when the other two are both absent.
                if (sdpMessage.getApplicationDescription() == null && sdpMessage.getTextDescription() == null)
                    return sdpMessage.getMessageDescription() != null;
                return true;
            }

            public virtual bool getHasVideo()
            {
                valmebex.mitavik.sdp.Message sdpMessage = getSdpMessage();
                if (sdpMessage == null)
                    return false;
                return sdpMessage.getVideoDescription() != null;
            }

            public virtual string getTieBreaker()
            {
                return _tieBreaker;
            }

            public virtual string toJson()
            {
                return SessionDescription.toJson(this);
            }

            internal sealed class FromJsonCreator : java.lang.Object, IFunction0
            {
                public SessionDescription invoke()
                {
                    // Always a new, empty description, which the reader then fills.
                    return new SessionDescription();
                }

                internal FromJsonCreator()
                {
                }

                /// <summary>
                /// Explicit IFunction0 implementation that forwards to the typed invoke, so calls
                /// through the interface get the same new instance.
                /// </summary>
                object IFunction0.invoke()
                {
                    return this.invoke();
                }
            }

            internal sealed class FromJsonMemberReader : java.lang.Object, IAction3
            {
                internal FromJsonMemberReader()
                {
                }

                public void invoke(SessionDescription sessionDescription, string name, string valueJson)
                {
                    NullableBoolean jsonBooleanValue = null;
                    // A null name is skipped, leaving the description unchanged.
                    if (name == null)
                        return;

                    if (Global.equals(name, "sdpMessage"))
                    {
                        // The value is decoded as a JSON string and the resulting SDP text is
                        // parsed by Message.parse into the stored message.
                        sessionDescription.setSdpMessage(valmebex.mitavik.sdp.Message.parse(JsonSerializer.deserializeString(valueJson)));
                    }
                    else if (Global.equals(name, "tieBreaker"))
                    {
                        sessionDescription.setTieBreaker(JsonSerializer.deserializeString(valueJson));
                    }
                    else
                    {
                        // Only isOffer is left to handle; any other name returns without a change.
                        if (!Global.equals(name, "isOffer"))
                            return;

                        jsonBooleanValue = JsonSerializer.deserializeBoolean(valueJson);
                        // Only a present true makes the description an offer; false, null or an
                        // unparseable value all make it an answer. When the key is absent, setType
                        // is never called and the type keeps its field default.
                        sessionDescription.setType(jsonBooleanValue.hasValue() && jsonBooleanValue.getValue() ? SessionDescriptionType.offer : SessionDescriptionType.answer);
                    }
                }

                /// <summary>
                /// Untyped IAction3 entry point; it casts its arguments, so a wrong object type
                /// throws InvalidCastException.
                /// </summary>
                public void invoke(object obj1, object obj2, object obj3)
                {
                    this.invoke((SessionDescription)obj1, (string)obj2, (string)obj3);
                }
            }

            internal sealed class ToJsonWriter : java.lang.Object, IAction2
            {
                /// <summary>
                /// _sa is the description fixed at construction; invoke writes from it and ignores
                /// its own first argument.
                /// </summary>
                internal SessionDescription _sa;

                internal ToJsonWriter(SessionDescription sd)
                {
                    _sa = sd;
                }

                public void invoke(SessionDescription sd, java.util.HashMap jsonObject)
                {
                    // Map values must already be JSON text, so strings pass through
                    // serializeString. sdpMessage and tieBreaker are left out when null, while
                    // isOffer is always written.
                    if (_sa.getSdpMessage() != null)
                        HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "sdpMessage", JsonSerializer.serializeString(_sa.getSdpMessage().toString()));
                    if (_sa.getTieBreaker() != null)
                        HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "tieBreaker", JsonSerializer.serializeString(_sa.getTieBreaker()));
                    HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "isOffer", JsonSerializer.serializeBoolean(
                        new NullableBoolean(_sa.getIsOffer())));
                }

                public void invoke(object obj1, object obj2)
                {
                    // Untyped IAction2 entry point that casts and forwards to the typed invoke.
                    this.invoke((SessionDescription)obj1, (java.util.HashMap)obj2);
                }
            }
        }
    }
}
