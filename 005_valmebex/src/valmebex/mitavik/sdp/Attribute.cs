namespace valmebex.mitavik.sdp
{
    /// <summary>
    /// An SDP attribute line ("a=name" or "a=name:value", RFC 4566 section 5.13). Subclasses
    /// supply the value; the name and the levels (session, media) an attribute may stand at come
    /// from its registration. parse picks the subclass by name; names without a registration give
    /// an UnknownAttribute that keeps the line as it was.
    /// </summary>
    public abstract class Attribute : java.lang.Object
    {
        private AttributeType _attributeType;

        private static readonly java.util.HashMap __registrationsByName = new java.util.HashMap();

        private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, AttributeRegistration> __registrationsByType =
            new global::System.Collections.Generic.Dictionary<global::System.Type, AttributeRegistration>();

        protected internal abstract string getAttributeValue();

        public virtual AttributeType getAttributeType()
        {
            return this._attributeType;
        }

        protected internal virtual void setAttributeType(AttributeType value)
        {
            this._attributeType = value;
        }

        /// <summary>
        /// The name written before the colon.
        /// </summary>
        public virtual string getAttributeName()
        {
            UnknownAttribute unknown = this as UnknownAttribute;
            if (unknown != null)
            {
                return unknown.getName();
            }
            AttributeRegistration registration;
            lock (__registrationsByType)
            {
                if (__registrationsByType.TryGetValue(this.GetType(), out registration))
                {
                    return registration.getName();
                }
            }
            return null;
        }

        public override string toString()
        {
            string value = this.getAttributeValue();
            if (value == null || value.Length == 0)
            {
                return "a=" + this.getAttributeName();
            }
            return "a=" + this.getAttributeName() + ":" + value;
        }

        /// <summary>
        /// Parses one "a=" line (the "a=" may be left off).
        /// </summary>
        public static Attribute parse(string line)
        {
            if (line == null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("line cannot be null."));
            }
            string text = line.StartsWith("a=") ? line.Substring(2) : line;
            int colon = text.IndexOf(':');
            string name = colon == -1 ? text : text.Substring(0, colon);
            string value = colon == -1 ? null : text.Substring(colon + 1);
            AttributeRegistration registration = (AttributeRegistration)__registrationsByName.get(name);
            if (registration == null)
            {
                return new UnknownAttribute(name, value);
            }
            return (Attribute)registration.getCreationDelegate().invoke(new AttributeCreationArgs(value));
        }

        public static bool isSessionLevel(java.lang.Class attributeClass)
        {
            AttributeRegistration registration = getRegistration(attributeClass);
            return registration != null && registration.getSessionLevel();
        }

        public static bool isMediaLevel(java.lang.Class attributeClass)
        {
            AttributeRegistration registration = getRegistration(attributeClass);
            return registration != null && registration.getMediaLevel();
        }

        private static AttributeRegistration getRegistration(java.lang.Class attributeClass)
        {
            if (attributeClass == null)
            {
                return null;
            }
            AttributeRegistration registration;
            lock (__registrationsByType)
            {
                return __registrationsByType.TryGetValue(attributeClass.getType(), out registration) ? registration : null;
            }
        }

        /// <summary>
        /// Registers an attribute type under its SDP name.
        /// </summary>
        public static void register(string name, java.lang.Class attributeClass, bool sessionLevel, bool mediaLevel, IFunction1 creationDelegate)
        {
            AttributeRegistration registration = new AttributeRegistration(name, sessionLevel, mediaLevel, creationDelegate);
            if (name != null)
            {
                __registrationsByName.put(name, registration);
            }
            lock (__registrationsByType)
            {
                __registrationsByType[attributeClass.getType()] = registration;
            }
        }

        private static void register(string name, global::System.Type type, bool sessionLevel, bool mediaLevel, global::System.Func<string, Attribute> create)
        {
            register(name, java.lang.Class.from(type), sessionLevel, mediaLevel, new CreationFunction(create));
        }

        static Attribute()
        {
            register("sendrecv", typeof(SendReceiveAttribute), true, true, SendReceiveAttribute.fromAttributeValue);
            register("sendonly", typeof(SendOnlyAttribute), true, true, SendOnlyAttribute.fromAttributeValue);
            register("recvonly", typeof(ReceiveOnlyAttribute), true, true, ReceiveOnlyAttribute.fromAttributeValue);
            register("inactive", typeof(InactiveAttribute), true, true, InactiveAttribute.fromAttributeValue);
            register("cat", typeof(CategoryAttribute), true, false, CategoryAttribute.fromAttributeValue);
            register("charset", typeof(CharacterSetAttribute), true, false, CharacterSetAttribute.fromAttributeValue);
            register("type", typeof(ConferenceTypeAttribute), true, false, ConferenceTypeAttribute.fromAttributeValue);
            register("crypto", typeof(CryptoAttribute), false, true, CryptoAttribute.fromAttributeValue);
            register("fmtp", typeof(FormatParametersAttribute), false, true, FormatParametersAttribute.fromAttributeValue);
            register("framerate", typeof(FrameRateAttribute), false, true, FrameRateAttribute.fromAttributeValue);
            register("keywds", typeof(KeywordsAttribute), true, false, KeywordsAttribute.fromAttributeValue);
            register("lang", typeof(LanguageAttribute), true, true, LanguageAttribute.fromAttributeValue);
            register("maxptime", typeof(MaxPacketTimeAttribute), false, true, MaxPacketTimeAttribute.fromAttributeValue);
            register("orient", typeof(OrientationAttribute), false, true, OrientationAttribute.fromAttributeValue);
            register("ptime", typeof(PacketTimeAttribute), false, true, PacketTimeAttribute.fromAttributeValue);
            register("quality", typeof(QualityAttribute), false, true, QualityAttribute.fromAttributeValue);
            register("sdplang", typeof(SdpLanguageAttribute), true, true, SdpLanguageAttribute.fromAttributeValue);
            register("setup", typeof(SetupAttribute), true, true, SetupAttribute.fromAttributeValue);
            register("tool", typeof(ToolAttribute), true, false, ToolAttribute.fromAttributeValue);
            register("msid-semantic", typeof(MediaStreamIdSemanticAttribute), true, false, MediaStreamIdSemanticAttribute.fromAttributeValue);
            register("mid", typeof(MediaStreamIdAttribute), false, true, MediaStreamIdAttribute.fromAttributeValue);
            register("group", typeof(GroupAttribute), true, false, GroupAttribute.fromAttributeValue);
            register("candidate", typeof(ice.CandidateAttribute), false, true, ice.CandidateAttribute.fromAttributeValue);
            register("fingerprint", typeof(ice.FingerprintAttribute), true, true, ice.FingerprintAttribute.fromAttributeValue);
            register("ice-lite", typeof(ice.LiteAttribute), true, false, ice.LiteAttribute.fromAttributeValue);
            register("ice-mismatch", typeof(ice.MismatchAttribute), false, true, ice.MismatchAttribute.fromAttributeValue);
            register("ice-options", typeof(ice.OptionsAttribute), true, true, ice.OptionsAttribute.fromAttributeValue);
            register("ice-pwd", typeof(ice.PasswordAttribute), true, true, ice.PasswordAttribute.fromAttributeValue);
            register("ice-ufrag", typeof(ice.UfragAttribute), true, true, ice.UfragAttribute.fromAttributeValue);
            register("remote-candidates", typeof(ice.RemoteCandidatesAttribute), false, true, ice.RemoteCandidatesAttribute.fromAttributeValue);
            register("rtpmap", typeof(rtp.MapAttribute), false, true, rtp.MapAttribute.fromAttributeValue);
            register("ssrc", typeof(rtp.SsrcAttribute), false, true, rtp.SsrcAttribute.fromAttributeValue);
            register("extmap", typeof(rtp.ExtMapAttribute), true, true, rtp.ExtMapAttribute.fromAttributeValue);
            register("rtcp", typeof(rtcp.Attribute), false, true, rtcp.Attribute.fromAttributeValue);
            register("rtcp-fb", typeof(rtcp.FeedbackAttribute), false, true, rtcp.FeedbackAttribute.fromAttributeValue);
            register("rtcp-mux", typeof(rtcp.MuxAttribute), false, true, rtcp.MuxAttribute.fromAttributeValue);
            register("sctp-port", typeof(sctp.PortAttribute), false, true, sctp.PortAttribute.fromAttributeValue);
            register("sctpmap", typeof(sctp.MapAttribute), false, true, sctp.MapAttribute.fromAttributeValue);
            register("max-message-size", typeof(sctp.MaxMessageSizeAttribute), false, true, sctp.MaxMessageSizeAttribute.fromAttributeValue);
            // Unregistered names parse to UnknownAttribute, which may stand at either level.
            register(null, java.lang.Class.from(typeof(UnknownAttribute)), true, true, null);
        }

        private sealed class CreationFunction : java.lang.Object, IFunction1
        {
            private readonly global::System.Func<string, Attribute> create;

            internal CreationFunction(global::System.Func<string, Attribute> create)
            {
                this.create = create;
            }

            public object invoke(object args)
            {
                return this.create(((AttributeCreationArgs)args).getValue());
            }
        }
    }
}
