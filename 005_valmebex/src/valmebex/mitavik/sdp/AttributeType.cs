/*
 * Defines the closed set of SDP attribute kinds as a Java-style enum on the IKVM runtime. Each
 * constant has a name, an ordinal and a separate assigned value. The static constructor builds
 * every constant, then the ordered `_values` array, then a hash map from assigned value to
 * constant. Callers reach constants through properties, short alias properties or getter methods,
 * and all of them return the same shared instances. Lookups go by name through `valueOf`, by
 * assigned value through `getByAssignedValue`, or by listing through `values`.
 */
using System;

namespace valmebex.mitavik.sdp {
	/// <summary>
	/// Attribute type.
	/// </summary>
	[System.Serializable]
	public sealed class AttributeType : java.lang.Enum {
		/// <summary>
		/// Returns the character-set constant. The static constructor runs before this first read,
		/// so the result is the already-built instance and not null.
		/// </summary>
		public static AttributeType getCharset() => _characterSetAttribute;


		#region Nested Classes

		/// <summary>
		/// Attribute type enum.
		/// </summary>
		public enum __Enum : int {

			#region Values

			/// <summary>
			/// These numbers match each constant's ordinal, the second constructor argument, not
			/// its assigned value. For example, GroupAttribute is 19 here and in its ordinal, but
			/// getAssignedValue returns 36 for it. Code that maps between the nested enum and
			/// assigned values has to go through the ordinal.
			/// </summary>
			UnknownAttribute = 0,
			DirectionAttribute = 1,
			CategoryAttribute = 2,
			CharacterSetAttribute = 3,
			ConferenceTypeAttribute = 4,
			CryptoAttribute = 5,
			FormatParametersAttribute = 6,
			FrameRateAttribute = 7,
			KeywordsAttribute = 8,
			LanguageAttribute = 9,
			MaxPacketTimeAttribute = 10,
			OrientationAttribute = 11,
			PacketTimeAttribute = 12,
			QualityAttribute = 13,
			SdpLanguageAttribute = 14,
			SetupAttribute = 15,
			ToolAttribute = 16,
			MediaStreamIdSemanticAttribute = 17,
			MediaStreamIdAttribute = 18,
			GroupAttribute = 19,
			IceCandidateAttribute = 20,
			IceFingerprintAttribute = 21,
			IceLiteAttribute = 22,
			IceMismatchAttribute = 23,
			IceOptionsAttribute = 24,
			IcePasswordAttribute = 25,
			IceUfragAttribute = 26,
			IceRemoteCandidatesAttribute = 27,
			RtpMapAttribute = 28,
			RtpSsrcAttribute = 29,
			RtpExtMapAttribute = 30,
			RtcpAttribute = 31,
			RtcpFeedbackAttribute = 32,
			RtcpMuxAttribute = 33,
			SctpPortAttribute = 34,
			SctpMapAttribute = 35,
			SctpMaxMessageSizeAttribute = 36,

			#endregion
		}

		#endregion

		#region Fields

		/// <summary>
		/// One shared instance per constant, set only in the static constructor. Because every
		/// property, alias and getter returns these same objects, reference comparison identifies a
		/// constant.
		/// </summary>
		internal static AttributeType _unknownAttribute;
		internal static AttributeType _directionAttribute;
		internal static AttributeType _categoryAttribute;
		internal static AttributeType _characterSetAttribute;
		internal static AttributeType _conferenceTypeAttribute;
		internal static AttributeType _cryptoAttribute;
		internal static AttributeType _formatParametersAttribute;
		internal static AttributeType _frameRateAttribute;
		internal static AttributeType _keywordsAttribute;
		internal static AttributeType _languageAttribute;
		internal static AttributeType _maxPacketTimeAttribute;
		internal static AttributeType _orientationAttribute;
		internal static AttributeType _packetTimeAttribute;
		internal static AttributeType _qualityAttribute;
		internal static AttributeType _sdpLanguageAttribute;
		internal static AttributeType _setupAttribute;
		internal static AttributeType _toolAttribute;
		internal static AttributeType _mediaStreamIdSemanticAttribute;
		internal static AttributeType _mediaStreamIdAttribute;
		internal static AttributeType _groupAttribute;
		internal static AttributeType _iceCandidateAttribute;
		internal static AttributeType _iceFingerprintAttribute;
		internal static AttributeType _iceLiteAttribute;
		internal static AttributeType _iceMismatchAttribute;
		internal static AttributeType _iceOptionsAttribute;
		internal static AttributeType _icePasswordAttribute;
		internal static AttributeType _iceUfragAttribute;
		internal static AttributeType _iceRemoteCandidatesAttribute;
		internal static AttributeType _rtpMapAttribute;
		internal static AttributeType _rtpSsrcAttribute;
		internal static AttributeType _rtpExtMapAttribute;
		internal static AttributeType _rtcpAttribute;
		internal static AttributeType _rtcpFeedbackAttribute;
		internal static AttributeType _rtcpMuxAttribute;
		internal static AttributeType _sctpPortAttribute;
		internal static AttributeType _sctpMapAttribute;
		internal static AttributeType _sctpMaxMessageSizeAttribute;
		/// <summary>
		/// The assigned value, kept apart from the ordinal held by the base Enum. It is the key
		/// that getByAssignedValue uses.
		/// </summary>
		private int value;
		/// <summary>
		/// Maps a boxed Integer of the assigned value to its constant. The static constructor fills
		/// it once, after all constants exist.
		/// </summary>
		private static java.util.Map lookup;
		/// <summary>
		/// Every constant in ordinal order. values hands out copies so that callers cannot reorder
		/// or replace entries in this array.
		/// </summary>
		private static AttributeType[] _values;

		#endregion

		#region Constructors

		/// <summary>
		/// `str` and `i` go to the base Enum as name and ordinal, and valueOf relies on that name.
		/// `value` is the independent assigned value. The constructor is private, so the static
		/// constructor creates the only instances.
		/// </summary>
		private AttributeType(string str, int i, int value) : base(str, i) {
			this.value = value;
		}

		#endregion

		#region Properties

		public static AttributeType UnknownAttribute {
			// This IKVM attribute hides the getter from the Java view of the type. Java code
			// reaches these constants through the base Enum members and the get-prefixed methods
			// instead.
			[IKVM.Attributes.HideFromJava]
			get {
				return _unknownAttribute;
			}
		}

		public static AttributeType DirectionAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _directionAttribute;
			}
		}

		public static AttributeType CategoryAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _categoryAttribute;
			}
		}

		public static AttributeType CharacterSetAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _characterSetAttribute;
			}
		}

		public static AttributeType ConferenceTypeAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _conferenceTypeAttribute;
			}
		}

		public static AttributeType CryptoAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _cryptoAttribute;
			}
		}

		public static AttributeType FormatParametersAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _formatParametersAttribute;
			}
		}

		public static AttributeType FrameRateAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _frameRateAttribute;
			}
		}

		public static AttributeType KeywordsAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _keywordsAttribute;
			}
		}

		public static AttributeType LanguageAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _languageAttribute;
			}
		}

		public static AttributeType MaxPacketTimeAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _maxPacketTimeAttribute;
			}
		}

		public static AttributeType OrientationAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _orientationAttribute;
			}
		}

		public static AttributeType PacketTimeAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _packetTimeAttribute;
			}
		}

		public static AttributeType QualityAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _qualityAttribute;
			}
		}

		public static AttributeType SdpLanguageAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _sdpLanguageAttribute;
			}
		}

		public static AttributeType SetupAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _setupAttribute;
			}
		}

		public static AttributeType ToolAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _toolAttribute;
			}
		}

		public static AttributeType MediaStreamIdSemanticAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _mediaStreamIdSemanticAttribute;
			}
		}

		public static AttributeType MediaStreamIdAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _mediaStreamIdAttribute;
			}
		}

		public static AttributeType GroupAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _groupAttribute;
			}
		}

		public static AttributeType IceCandidateAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _iceCandidateAttribute;
			}
		}

		public static AttributeType IceFingerprintAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _iceFingerprintAttribute;
			}
		}

		public static AttributeType IceLiteAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _iceLiteAttribute;
			}
		}

		public static AttributeType IceMismatchAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _iceMismatchAttribute;
			}
		}

		public static AttributeType IceOptionsAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _iceOptionsAttribute;
			}
		}

		public static AttributeType IcePasswordAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _icePasswordAttribute;
			}
		}

		public static AttributeType IceUfragAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _iceUfragAttribute;
			}
		}

		public static AttributeType IceRemoteCandidatesAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _iceRemoteCandidatesAttribute;
			}
		}

		public static AttributeType RtpMapAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _rtpMapAttribute;
			}
		}

		public static AttributeType RtpSsrcAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _rtpSsrcAttribute;
			}
		}

		public static AttributeType RtpExtMapAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _rtpExtMapAttribute;
			}
		}

		public static AttributeType RtcpAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _rtcpAttribute;
			}
		}

		public static AttributeType RtcpFeedbackAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _rtcpFeedbackAttribute;
			}
		}

		public static AttributeType RtcpMuxAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _rtcpMuxAttribute;
			}
		}

		public static AttributeType SctpPortAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _sctpPortAttribute;
			}
		}

		public static AttributeType SctpMapAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _sctpMapAttribute;
			}
		}

		public static AttributeType SctpMaxMessageSizeAttribute {
			[IKVM.Attributes.HideFromJava]
			get {
				return _sctpMaxMessageSizeAttribute;
			}
		}

		#endregion

		#region Methods

		static AttributeType() {
			// The unknown constant has ordinal 0 but assigned value 999666. getByAssignedValue(0)
			// therefore finds nothing and returns null, and only 999666 maps back to this
			// constant.
			_unknownAttribute = new AttributeType("UnknownAttribute", 0, 999666);
			_directionAttribute = new AttributeType("DirectionAttribute", 1, 1);
			_categoryAttribute = new AttributeType("CategoryAttribute", 2, 2);
			_characterSetAttribute = new AttributeType("CharacterSetAttribute", 3, 3);
			_conferenceTypeAttribute = new AttributeType("ConferenceTypeAttribute", 4, 4);
			_cryptoAttribute = new AttributeType("CryptoAttribute", 5, 5);
			_formatParametersAttribute = new AttributeType("FormatParametersAttribute", 6, 6);
			_frameRateAttribute = new AttributeType("FrameRateAttribute", 7, 7);
			_keywordsAttribute = new AttributeType("KeywordsAttribute", 8, 8);
			_languageAttribute = new AttributeType("LanguageAttribute", 9, 9);
			_maxPacketTimeAttribute = new AttributeType("MaxPacketTimeAttribute", 10, 10);
			_orientationAttribute = new AttributeType("OrientationAttribute", 11, 11);
			_packetTimeAttribute = new AttributeType("PacketTimeAttribute", 12, 12);
			_qualityAttribute = new AttributeType("QualityAttribute", 13, 13);
			_sdpLanguageAttribute = new AttributeType("SdpLanguageAttribute", 14, 14);
			_setupAttribute = new AttributeType("SetupAttribute", 15, 15);
			_toolAttribute = new AttributeType("ToolAttribute", 16, 16);
			_mediaStreamIdSemanticAttribute = new AttributeType("MediaStreamIdSemanticAttribute", 17, 17);
			_mediaStreamIdAttribute = new AttributeType("MediaStreamIdAttribute", 18, 18);
			// Group has ordinal 19 but assigned value 36. That is why the values of the constants
			// after it run one below their ordinals.
			_groupAttribute = new AttributeType("GroupAttribute", 19, 36);
			// From this constant on, each assigned value equals the ordinal minus one. Traced:
			// IceCandidate is 20 → 19, and SctpMaxMessageSize is 36 → 35. Assigned values 19
			// through 36 are therefore all taken, with 36 going to Group.
			_iceCandidateAttribute = new AttributeType("IceCandidateAttribute", 20, 19);
			_iceFingerprintAttribute = new AttributeType("IceFingerprintAttribute", 21, 20);
			_iceLiteAttribute = new AttributeType("IceLiteAttribute", 22, 21);
			_iceMismatchAttribute = new AttributeType("IceMismatchAttribute", 23, 22);
			_iceOptionsAttribute = new AttributeType("IceOptionsAttribute", 24, 23);
			_icePasswordAttribute = new AttributeType("IcePasswordAttribute", 25, 24);
			_iceUfragAttribute = new AttributeType("IceUfragAttribute", 26, 25);
			_iceRemoteCandidatesAttribute = new AttributeType("IceRemoteCandidatesAttribute", 27, 26);
			_rtpMapAttribute = new AttributeType("RtpMapAttribute", 28, 27);
			_rtpSsrcAttribute = new AttributeType("RtpSsrcAttribute", 29, 28);
			_rtpExtMapAttribute = new AttributeType("RtpExtMapAttribute", 30, 29);
			_rtcpAttribute = new AttributeType("RtcpAttribute", 31, 30);
			_rtcpFeedbackAttribute = new AttributeType("RtcpFeedbackAttribute", 32, 31);
			_rtcpMuxAttribute = new AttributeType("RtcpMuxAttribute", 33, 32);
			_sctpPortAttribute = new AttributeType("SctpPortAttribute", 34, 33);
			_sctpMapAttribute = new AttributeType("SctpMapAttribute", 35, 34);
			_sctpMaxMessageSizeAttribute = new AttributeType("SctpMaxMessageSizeAttribute", 36, 35);
			// This array must keep ordinal order and hold all 37 constants, because values()
			// returns a copy of it. A constant added above must also be added here in its ordinal
			// position.
			_values = new AttributeType[] {
				_unknownAttribute, _directionAttribute, _categoryAttribute, _characterSetAttribute,
				_conferenceTypeAttribute, _cryptoAttribute, _formatParametersAttribute, _frameRateAttribute,
				_keywordsAttribute, _languageAttribute, _maxPacketTimeAttribute, _orientationAttribute,
				_packetTimeAttribute, _qualityAttribute, _sdpLanguageAttribute, _setupAttribute,
				_toolAttribute, _mediaStreamIdSemanticAttribute, _mediaStreamIdAttribute, _groupAttribute,
				_iceCandidateAttribute, _iceFingerprintAttribute, _iceLiteAttribute, _iceMismatchAttribute,
				_iceOptionsAttribute, _icePasswordAttribute, _iceUfragAttribute, _iceRemoteCandidatesAttribute,
				_rtpMapAttribute, _rtpSsrcAttribute, _rtpExtMapAttribute, _rtcpAttribute,
				_rtcpFeedbackAttribute, _rtcpMuxAttribute, _sctpPortAttribute, _sctpMapAttribute,
				_sctpMaxMessageSizeAttribute
			};
			// The map is built after all the constants. If it were built earlier, EnumSet.allOf
			// would see null fields.
			lookup = new java.util.HashMap();
			// EnumSet.allOf yields every constant in ordinal order. If two constants ever shared
			// an assigned value, the later one would overwrite the earlier one in the map, so each
			// assigned value has to stay unique. The current 37 values are distinct.
			java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<AttributeType>.Value).iterator();
			while (iterator.hasNext()) {
				AttributeType attributeType = ((AttributeType)iterator.next());
				// The key is boxed as java.lang.Integer. getByAssignedValue boxes the same way, so
				// the HashMap equality check matches on the numeric value.
				java.lang.Integer key = java.lang.Integer.valueOf(attributeType.getAssignedValue());
				lookup.put(key, attributeType);
			}
		}


		// Names the callers use for the constants above.
		public static AttributeType Candidate => _iceCandidateAttribute;
		/// <summary>
		/// Several aliases share a target. Crypto, getCrypto and CryptoAttribute all return the
		/// same object, as do IceOptions and Options, so alias choice never affects equality.
		/// </summary>
		public static AttributeType Crypto => _cryptoAttribute;
		public static AttributeType Direction => _directionAttribute;
		public static AttributeType Fingerprint => _iceFingerprintAttribute;
		public static AttributeType FormatParameters => _formatParametersAttribute;
		public static AttributeType IceOptions => _iceOptionsAttribute;
		public static AttributeType IcePassword => _icePasswordAttribute;
		public static AttributeType IceUfrag => _iceUfragAttribute;
		public static AttributeType Language => _languageAttribute;
		public static AttributeType Lite => _iceLiteAttribute;
		public static AttributeType MaxPacketTime => _maxPacketTimeAttribute;
		public static AttributeType MediaStreamId => _mediaStreamIdAttribute;
		public static AttributeType MediaStreamIdSemantic => _mediaStreamIdSemanticAttribute;
		public static AttributeType Mismatch => _iceMismatchAttribute;
		public static AttributeType Options => _iceOptionsAttribute;
		public static AttributeType PacketTime => _packetTimeAttribute;
		public static AttributeType Quality => _qualityAttribute;
		/// <summary>
		/// This alias returns the direction constant itself. No separate constant exists for it, so
		/// comparing a parsed attribute against ReceiveOnlyAttribute is true for any direction
		/// attribute.
		/// </summary>
		public static AttributeType ReceiveOnlyAttribute => _directionAttribute;
		public static AttributeType Rtcp => _rtcpAttribute;
		public static AttributeType RtcpFeedback => _rtcpFeedbackAttribute;
		public static AttributeType RtcpMux => _rtcpMuxAttribute;
		public static AttributeType RtpExtMap => _rtpExtMapAttribute;
		public static AttributeType RtpMap => _rtpMapAttribute;
		public static AttributeType SctpMap => _sctpMapAttribute;
		public static AttributeType SctpMaxMessageSize => _sctpMaxMessageSizeAttribute;
		public static AttributeType Setup => _setupAttribute;
		public static AttributeType Ssrc => _rtpSsrcAttribute;
		/// <summary>
		/// The lower-case aliases return the same instances as their capitalised counterparts. For
		/// example, formatparameters and FormatParameters both yield _formatParametersAttribute.
		/// </summary>
		public static AttributeType formatparameters => _formatParametersAttribute;
		public static AttributeType framerate => _frameRateAttribute;
		public static AttributeType group => _groupAttribute;
		public static AttributeType tool => _toolAttribute;
		public static AttributeType unknown => _unknownAttribute;
		/// <summary>
		/// Get-prefixed accessors for callers that use method-call syntax. Each one returns the
		/// same instance as the matching property.
		/// </summary>
		public static AttributeType getCrypto() => _cryptoAttribute;
		public static AttributeType getRtpMap() => _rtpMapAttribute;
		public static AttributeType getSsrc() => _rtpSsrcAttribute;
		public static AttributeType getConferenceType() => _conferenceTypeAttribute;

		/// <summary>
		/// Returns the number given as the third constructor argument. For most constants this
		/// differs from the ordinal: Group gives 36 here, while its ordinal is 19.
		/// </summary>
		public int getAssignedValue() {
			return value;
		}

		public static AttributeType[] values() {
			// Clone gives a fresh array holding the same constant instances, so a caller that
			// changes the returned array leaves later calls unaffected.
			return ((AttributeType[])_values.Clone());
		}

		public static AttributeType valueOf(string name) {
			// Matches the constructor's name argument exactly, including case, for example
			// "RtpMapAttribute". Alias names such as "RtpMap" are not constants. Java's
			// Enum.valueOf throws for any name it does not know rather than returning null.
			return ((AttributeType)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<AttributeType>.Value, name));
		}

		/// <summary>
		/// Get an attribute type by assigned value.
		/// </summary>
		/// <param name="value">The assigned value.</param>
		/// <returns>The attribute type.</returns>
		public static AttributeType getByAssignedValue(int value) {
			// Boxing the int this way makes the key equal to the keys stored by the static
			// constructor.
			java.lang.Integer key = java.lang.Integer.valueOf(value);
			// Returns null when no constant has this assigned value, for example 0 or any value
			// above 36 other than 999666. Callers must check for null.
			return ((AttributeType)lookup.get(key));
		}

		#endregion
	}
}
