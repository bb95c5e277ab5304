/*
 * Holds one SDP media section: the media line plus its optional title, connection data, bandwidth
 * lines, encryption key and attributes, built either through the constructor and add/set calls or
 * by parse from text. Most attributes go into an AttributeCollection, but RTCP feedback and
 * format-parameter attributes are not stored there. They are attached to the rtpmap attribute with
 * the same payload type, or held in an orphan list until such an rtpmap is added. Getters read the
 * collection, mostly through static FromCollection helpers that work on any AttributeCollection,
 * and return null or an empty array when nothing is found. ToString and getMediaAttributes put the
 * attached feedback and format-parameter attributes back in place, right after their rtpmap.
 */
using System;
using valmebex.mitavik;
using valmebex.mitavik.sdp.ice;
using valmebex.mitavik.sdp.rtcp;
using valmebex.mitavik.sdp.rtp;
using IKVM.Attributes;
namespace valmebex.mitavik.sdp
{
	/// <summary>
	/// Only the media line is required; the constructor rejects a null one. Title, connection data,
	/// encryption key, bandwidths and attributes can all be set or changed later.
	/// </summary>
	public class MediaDescription
	{
		/// <summary>
		/// Bandwidth entries in the order they were added; getBandwidths returns a copied array and
		/// ToString writes them in this order.
		/// </summary>
		private java.util.ArrayList __bandwidths;
		/// <summary>
		/// Stored media-level attributes, except RTCP feedback and format parameters, which
		/// addMediaAttribute attaches to rtpmap attributes or puts in the orphan list instead.
		/// </summary>
		private AttributeCollection __mediaAttributes;
		/// <summary>
		/// Feedback and format-parameter attributes that matched no rtpmap when added, including
		/// any with payload type -1 or lower. Each later rtpmap add scans this list and takes the
		/// entries for its payload type. Entries still here are not written by ToString or returned
		/// by getMediaAttributes.
		/// </summary>
		private java.util.ArrayList __orphanedAttributes;
		/// <summary>
		/// Null means the section has no connection line, and ToString then leaves it out.
		/// </summary>
		private ConnectionData _connectionData;
		private EncryptionKey _encryptionKey;
		/// <summary>
		/// Set once by the constructor through setMedia and never null afterwards; ToString calls
		/// it without a null check.
		/// </summary>
		private Media _media;
		private string _mediaTitle;

		/// <summary>
		/// Narrows getSsrcAttributes(ssrc) to entries whose name equals the argument under
		/// Global.equals, keeping their order. Returns an empty array, never null, when nothing
		/// matches, so callers can loop without a check.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 191, 66, 103, 119, 112, 10, 231, 69 })]
		public virtual SsrcAttribute[] getSsrcAttributes(long ssrc, string name)
		{
			java.util.ArrayList matches = new java.util.ArrayList();
			SsrcAttribute[] ssrcAttributes = this.getSsrcAttributes(ssrc);

			int count = ssrcAttributes.Length;
			for (int i = 0; i < count; i++)
			{
				SsrcAttribute ssrcAttribute = ssrcAttributes[i];
				if (Global.equals(ssrcAttribute.getName(), name))
				{
					matches.add(ssrcAttribute);
				}
			}
			return (SsrcAttribute[])matches.toArray(new SsrcAttribute[0]);
		}

		/// <summary>
		/// Validates an attribute and then either stores it or attaches it to an rtpmap. Attribute
		/// classes must be registered as media-level; a class registered only at session level, or
		/// not at all, causes a RuntimeException. Feedback and format-parameter attributes are
		/// attached to every rtpmap with the same payload type, or orphaned. Any other type is
		/// stored in the collection. If the new attribute is itself an rtpmap, waiting orphans with
		/// its payload type are then attached to it, so the two kinds can be added in either order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			159, 134, 162, 104, 104, 104, 103, 150, 103, 150, 
			127, 9, 99, 100, 100, 115, 110, 139, 110, 137, 
			100, 104, 105, 122, 101, 107, 100, 101, 138, 101, 
			234, 56, 233, 77, 101, 142, 99, 141, 118, 110, 
			106, 121, 125, 116, 111, 108, 106, 143, 99, 116, 
			111, 108, 106, 239, 52, 236, 82
		})]
		public virtual void addMediaAttribute(Attribute attribute)
		{
			java.lang.Class attributeClass = java.lang.Object.instancehelper_getClass(attribute);
			bool isMediaLevel = Attribute.isMediaLevel(attributeClass);
			bool isSessionLevel = Attribute.isSessionLevel(attributeClass);
			// An attribute class that appears in neither registry is rejected before any state
			// changes.
			if (!isMediaLevel && !isSessionLevel)
			{
				java.lang.Exception ex = new java.lang.Exception("Attribute is not registered.");
				throw new java.lang.RuntimeException(ex);
			}
			// Registered at both levels counts as media-level and passes; only a class registered
			// at session level alone is refused here.
			if (isSessionLevel && !isMediaLevel)
			{
				java.lang.Exception mapped = new java.lang.Exception("Attribute is session-only.");
				throw new java.lang.RuntimeException(mapped);
			}
			// These two kinds are never placed in __mediaAttributes; they exist in this object
			// only through an rtpmap or through the orphan list.
			if (Global.equals(attribute.getAttributeType(), AttributeType.RtcpFeedback) || Global.equals(attribute.getAttributeType(), AttributeType.FormatParameters))
			{
				// Stays -1 unless the attribute supplies a payload type; a value of -1 or lower
				// skips matching entirely and sends the attribute to the orphan list.
				int payloadType = -1;
				FeedbackAttribute feedbackAttribute = null;
				FormatParametersAttribute formatParametersAttribute = null;
				if (Global.equals(attribute.getAttributeType(), AttributeType.RtcpFeedback))
				{
					feedbackAttribute = (FeedbackAttribute)attribute;
					payloadType = feedbackAttribute.getPayloadType();
				}
				else
				{
					formatParametersAttribute = (FormatParametersAttribute)attribute;
					payloadType = formatParametersAttribute.getFormat();
				}
				bool matched = false;
				if (payloadType > -1)
				{
					MapAttribute[] rtpMapAttributes = this.getRtpMapAttributes();
					int count = rtpMapAttributes.Length;
					// The loop does not stop at the first hit. If two rtpmaps share a payload
					// type, both receive the feedback entry, and both have their format parameters
					// replaced.
					for (int i = 0; i < count; i++)
					{
						MapAttribute mapAttribute = rtpMapAttributes[i];
						if (payloadType == mapAttribute.getPayloadType())
						{
							matched = true;
							if (feedbackAttribute != null)
							{
								mapAttribute.addRelatedRtcpFeedbackAttribute(feedbackAttribute);
							}
							if (formatParametersAttribute != null)
							{
								// Setting replaces any format parameters already attached, so for
								// one payload type the most recently added fmtp wins.
								mapAttribute.setRelatedFormatParametersAttribute(formatParametersAttribute);
							}
						}
					}
				}
				// Example: an rtcp-fb for payload 96 added before rtpmap 96 lands here, and is
				// attached when that rtpmap arrives in the block below.
				if (!matched)
				{
					this.__orphanedAttributes.add(attribute);
				}
			}
			else
			{
				// Rtpmap attributes are stored here too, before the orphan scan below, so
				// getRtpMapAttributes already includes the new rtpmap during that scan.
				this.__mediaAttributes.addAttribute(attribute);
			}
			if (Global.equals(attribute.getAttributeType(), AttributeType.RtpMap))
			{
				MapAttribute rtpMapAttribute = (MapAttribute)attribute;
				int rtpPayloadType = rtpMapAttribute.getPayloadType();
				// Iterates over a copied array, so removing matched entries from the live list
				// inside the loop does not disturb the iteration.
				Attribute[] orphanedAttributes = (Attribute[])this.__orphanedAttributes.toArray(new Attribute[0]);
				int orphanedCount = orphanedAttributes.Length;
				// Every matching orphan is taken, not just the first. Feedback entries accumulate
				// on the rtpmap, while for format parameters each match replaces the previous one,
				// so the last matching orphan in list order stays attached.
				for (int j = 0; j < orphanedCount; j++)
				{
					Attribute orphanedAttribute = orphanedAttributes[j];
					if (Global.equals(orphanedAttribute.getAttributeType(), AttributeType.RtcpFeedback))
					{
						FeedbackAttribute orphanedFeedbackAttribute = (FeedbackAttribute)orphanedAttribute;
						if (orphanedFeedbackAttribute.getPayloadType() == rtpPayloadType)
						{
							rtpMapAttribute.addRelatedRtcpFeedbackAttribute(orphanedFeedbackAttribute);
							this.__orphanedAttributes.remove(orphanedAttribute);
						}
					}
					else
					{
						if (Global.equals(orphanedAttribute.getAttributeType(), AttributeType.FormatParameters))
						{
							FormatParametersAttribute orphanedFormatParametersAttribute = (FormatParametersAttribute)orphanedAttribute;
							if (orphanedFormatParametersAttribute.getFormat() == rtpPayloadType)
							{
								rtpMapAttribute.setRelatedFormatParametersAttribute(orphanedFormatParametersAttribute);
								this.__orphanedAttributes.remove(orphanedAttribute);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the single media stream id attribute from the collection, or null when there is
		/// none.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 39, 130, 99, 104, 115, 109, 100, 141 })]
		public virtual MediaStreamIdAttribute getMediaStreamIdentifierAttribute()
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttribute(AttributeType.MediaStreamId, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (MediaStreamIdAttribute)attribute;
			}
			return null;
		}

		/// <summary>
		/// Empty array rather than null when no ICE options attribute is present.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(253)]
		public virtual Attribute[] getIceOptionAttributes()
		{
			return MediaDescription.getIceOptionAttributesFromCollection(this.__mediaAttributes);
		}

		/// <summary>
		/// The three collections are created before the null check, so an instance is never left
		/// with null lists. A null media line throws a RuntimeException that wraps the message.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 171, 162, 105, 108, 108, 108, 100, 150, 106
		})]
		public MediaDescription(Media media)
		{
			this.__bandwidths = new java.util.ArrayList();
			this.__mediaAttributes = new AttributeCollection();
			this.__orphanedAttributes = new java.util.ArrayList();
			if (media == null)
			{
				java.lang.Exception ex = new java.lang.Exception("media cannot be null.");
				throw new java.lang.RuntimeException(ex);
			}
			this.setMedia(media);
		}

		/// <summary>
		/// Stores the value as given; null clears the connection line so ToString omits it.
		/// </summary>
		[LineNumberTable(new byte[] { 158, 126, 130, 104 })]
		public virtual void setConnectionData(ConnectionData value)
		{
			this._connectionData = value;
		}

		[LineNumberTable(379)]
		public virtual Media getMedia()
		{
			return this._media;
		}

		/// <summary>
		/// Falls back to SendReceive when no direction attribute is stored; see
		/// getStreamDirectionFromCollection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(860)]
		public virtual StreamDirection getStreamDirection()
		{
			return MediaDescription.getStreamDirectionFromCollection(this.__mediaAttributes);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(293)]
		public virtual UfragAttribute getIceUfragAttribute()
		{
			return MediaDescription.getIceUfragAttributeFromCollection(this.__mediaAttributes);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(273)]
		public virtual PasswordAttribute getIcePasswordAttribute()
		{
			return MediaDescription.getIcePasswordAttributeFromCollection(this.__mediaAttributes);
		}

		[LineNumberTable(142)]
		public virtual ConnectionData getConnectionData()
		{
			return this._connectionData;
		}

		/// <summary>
		/// Looks up the single rtcp attribute and casts it through object to the rtcp-namespace
		/// type; null when absent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 14, 162, 99, 104, 115, 109, 100, 141 })]
		public virtual rtcp.Attribute getRtcpAttribute()
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttribute(AttributeType.Rtcp, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (rtcp.Attribute)(object)attribute;
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(186)]
		public virtual FingerprintAttribute getFingerprintAttribute()
		{
			return MediaDescription.getFingerprintAttributeFromCollection(this.__mediaAttributes);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(773)]
		public virtual SetupAttribute getSetupAttribute()
		{
			return MediaDescription.getSetupAttributeFromCollection(this.__mediaAttributes);
		}

		/// <summary>
		/// Unlike most array getters here, this one returns null rather than an empty array when
		/// there is no crypto attribute, so callers must check for null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(151)]
		public virtual CryptoAttribute[] getCryptoAttributes()
		{
			return MediaDescription.getCryptoAttributesFromCollection(this.__mediaAttributes);
		}

		/// <summary>
		/// Copies the stored rtpmap attributes into a typed array in collection order, and returns
		/// an empty array when there are none. The position of an rtpmap in this array is the index
		/// reported by the getRtpMapAttribute overloads that take an index holder.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 218, 130, 103, 99, 104, 115, 109, 100, 121, 
			52, 201
		})]
		public virtual MapAttribute[] getRtpMapAttributes()
		{
			java.util.ArrayList rtpMapAttributes = new java.util.ArrayList();
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttributes(AttributeType.RtpMap, holder);
			Attribute[] attributes = (Attribute[])holder.getValue();
			if (found)
			{
				int count = attributes.Length;
				for (int i = 0; i < count; i++)
				{
					Attribute attribute = attributes[i];
					rtpMapAttributes.add((MapAttribute)attribute);
				}
			}
			return (MapAttribute[])rtpMapAttributes.toArray(new MapAttribute[0]);
		}

		/// <summary>
		/// Returns a copy; changing the returned array does not change the stored list.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(107)]
		public virtual Bandwidth[] getBandwidths()
		{
			return (Bandwidth[])this.__bandwidths.toArray(new Bandwidth[0]);
		}

		/// <summary>
		/// Removes the first entry equal to the argument and reports whether one was found; later
		/// duplicates stay.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(1031)]
		public virtual bool removeBandwidth(Bandwidth bandwidth)
		{
			return this.__bandwidths.remove(bandwidth);
		}

		/// <summary>
		/// Appends without checks, so duplicates and null are kept and are output in this order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 136, 66, 110 })]
		public virtual void addBandwidth(Bandwidth bandwidth)
		{
			this.__bandwidths.add(bandwidth);
		}

		/// <summary>
		/// Same result as getRtcpMultiplexingSupported; both delegate to
		/// getRtcpMultiplexingSupportFromCollection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(884)]
		public virtual bool getSupportsRtcpMultiplexing()
		{
			return MediaDescription.getRtcpMultiplexingSupportFromCollection(this.__mediaAttributes);
		}

		/// <summary>
		/// Copies the ssrc attributes into a typed array, returning an empty array when the lookup
		/// fails or yields null. The ssrc and name filters below build on this.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 188, 162, 99, 104, 115, 109, 103, 121, 52, 
			169
		})]
		public virtual SsrcAttribute[] getSsrcAttributes()
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttributes(AttributeType.Ssrc, holder);
			Attribute[] attributes = (Attribute[])holder.getValue();
			java.util.ArrayList ssrcAttributes = new java.util.ArrayList();
			if (found && attributes != null)
			{
				int count = attributes.Length;
				for (int i = 0; i < count; i++)
				{
					Attribute attribute = attributes[i];
					ssrcAttributes.add((SsrcAttribute)attribute);
				}
			}
			return (SsrcAttribute[])ssrcAttributes.toArray(new SsrcAttribute[0]);
		}

		/// <summary>
		/// Removal depends on the attribute type, matching how addMediaAttribute stored it. A null
		/// argument throws when its type is read. Orphaned feedback and format-parameter attributes
		/// are never examined, so removing one of those returns false and leaves it in the orphan
		/// list.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 137, 66, 104, 140, 109, 104, 118, 101, 106, 
			123, 101, 105, 228, 58, 236, 74, 134, 140, 110, 
			105, 122, 101, 106, 108, 101, 228, 59, 233, 73, 
			195, 176
		})]
		public virtual bool removeMediaAttribute(Attribute attribute)
		{
			AttributeType attributeType = attribute.getAttributeType();
			// Format parameters are matched by format number, not by identity. Example: removing
			// any fmtp with format 111 detaches whatever fmtp the first rtpmap carrying format-111
			// parameters holds, then returns true.
			if (attributeType == AttributeType.FormatParameters)
			{
				FormatParametersAttribute formatParametersAttribute = (FormatParametersAttribute)attribute;
				MapAttribute[] rtpMapAttributes = this.getRtpMapAttributes();
				int count = rtpMapAttributes.Length;
				for (int i = 0; i < count; i++)
				{
					MapAttribute mapAttribute = rtpMapAttributes[i];
					if (mapAttribute.getRelatedFormatParametersAttribute() != null)
					{
						bool result = mapAttribute.getRelatedFormatParametersAttribute().getFormat() == formatParametersAttribute.getFormat();
						if (result)
						{
							// Only the first matching rtpmap is cleared; any other rtpmap with the
							// same payload type keeps its format parameters.
							mapAttribute.setRelatedFormatParametersAttribute(null);
							return result;
						}
					}
				}
			}
			else if (attributeType == AttributeType.RtcpFeedback)
			{
				FeedbackAttribute feedbackAttribute = (FeedbackAttribute)attribute;
				MapAttribute[] rtpMapAttributes = this.getRtpMapAttributes();
				int count = rtpMapAttributes.Length;
				for (int j = 0; j < count; j++)
				{
					MapAttribute mapAttribute = rtpMapAttributes[j];
					if (mapAttribute.getRelatedRtcpFeedbackAttributes() != null)
					{
						// The rtpmap decides whether this feedback entry is one of its own. The
						// first rtpmap that reports a removal ends the search.
						bool result = mapAttribute.removeRelatedRtcpFeedbackAttribute(feedbackAttribute);
						if (result)
						{
							return result;
						}
					}
				}
			}
			else
			{
				// All other types, rtpmap included, are removed from the collection. Removing an
				// rtpmap this way also removes its attached feedback and format parameters from
				// output, since they are only reachable through it.
				return this.__mediaAttributes.remove(attribute);
			}
			return false;
		}

		/// <summary>
		/// Returns whatever array the lookup placed in the holder, ignoring the found flag. When
		/// the holder is left null, returns an empty ExtMapAttribute array typed as Attribute[].
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 255, 162, 99, 104, 115, 109 })]
		public virtual Attribute[] getRtpExtMapAttributes()
		{
			Holder holder = new Holder(null);
			this.__mediaAttributes.tryGetAttributes(AttributeType.RtpExtMap, holder);
			Attribute[] attributes = (Attribute[])holder.getValue();
			if (attributes != null)
			{
				return attributes;
			}
			return new ExtMapAttribute[0];
		}

		/// <summary>
		/// Returns the stored candidate attributes as-is, or an empty array when none exist.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 113, 66, 99, 104, 115, 109, 100, 131 })]
		public virtual Attribute[] getCandidateAttributes()
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttributes(AttributeType.Candidate, holder);
			Attribute[] result = (Attribute[])holder.getValue();
			if (found)
			{
				return result;
			}
			return new Attribute[0];
		}

		/// <summary>
		/// Null when no sctpmap attribute is stored; the cast goes through object to reach the
		/// sctp-namespace type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 213, 98, 99, 104, 115, 109, 100, 141 })]
		public virtual sctp.MapAttribute getSctpMapAttribute()
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttribute(AttributeType.SctpMap, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (sctp.MapAttribute)(object)attribute;
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 209, 98, 99, 104, 115, 109, 100, 141 })]
		public virtual sctp.MaxMessageSizeAttribute getSctpMaxMessageSizeAttribute()
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttribute(AttributeType.SctpMaxMessageSize, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (sctp.MaxMessageSizeAttribute)(object)attribute;
			}
			return null;
		}

		/// <summary>
		/// Convenience form of the four-argument overload that discards the index; returns the
		/// first rtpmap matching all three values, or null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 239, 162, 99, 104, 108, 104 })]
		public virtual MapAttribute getRtpMapAttribute(string formatName, int clockRate, string formatParameters)
		{
			IntegerHolder indexHolder = new IntegerHolder(-1);
			MapAttribute rtpMapAttribute = this.getRtpMapAttribute(formatName, clockRate, formatParameters, indexHolder);
			return rtpMapAttribute;
		}

		/// <summary>
		/// Finds the first rtpmap with this payload type and asks it for a matching feedback entry,
		/// so the answer depends only on that rtpmap. Returns null when no rtpmap has the payload
		/// type. Orphaned feedback is not searched.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			159, 9, 130, 99, 104, 115, 109, 100, 118, 111, 
			107, 238, 61, 233, 71
		})]
		public virtual FeedbackAttribute getRtcpFeedbackAttribute(int payloadType, string type, string subType)
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttributes(AttributeType.RtpMap, holder);
			Attribute[] attributes = (Attribute[])holder.getValue();
			if (found)
			{
				int count = attributes.Length;
				for (int i = 0; i < count; i++)
				{
					Attribute attribute = attributes[i];
					MapAttribute mapAttribute = (MapAttribute)attribute;
					if (mapAttribute.getPayloadType() == payloadType)
					{
						return mapAttribute.getRelatedRtcpFeedbackAttribute(payloadType, type, subType);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Copies each found attribute into a CryptoAttribute array of the same length, in stored
		/// order. Returns null, not an empty array, when the collection has no crypto attributes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			159, 104, 162, 99, 104, 110, 109, 103, 109, 100, 
			121, 113, 7, 201, 131
		})]
		internal static CryptoAttribute[] getCryptoAttributesFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttributes(AttributeType.Crypto, holder);
			Attribute[] result = (Attribute[])holder.getValue();
			if (found)
			{
				CryptoAttribute[] cryptoAttributes = new CryptoAttribute[ArrayExtensions.getLength(result)];
				int index = 0;
				int count = result.Length;
				for (int i = 0; i < count; i++)
				{
					Attribute attribute = result[i];
					cryptoAttributes[index] = (CryptoAttribute)attribute;
					index++;
				}
				return cryptoAttributes;
			}
			return null;
		}

		/// <summary>
		/// Null when no fingerprint attribute is present.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 95, 130, 99, 104, 110, 109, 100, 141 })]
		internal static FingerprintAttribute getFingerprintAttributeFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttribute(AttributeType.Fingerprint, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (FingerprintAttribute)attribute;
			}
			return null;
		}

		/// <summary>
		/// Same search as the overload that takes an index holder, with the index discarded; null
		/// when no rtpmap has this payload type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 248, 66, 99, 104, 106, 104 })]
		public virtual MapAttribute getRtpMapAttribute(int payloadType)
		{
			IntegerHolder indexHolder = new IntegerHolder(-1);
			MapAttribute rtpMapAttribute = this.getRtpMapAttribute(payloadType, indexHolder);
			return rtpMapAttribute;
		}

		/// <summary>
		/// Reads format parameters only through the first rtpmap with this payload type; orphaned
		/// fmtp attributes are not consulted. Null when no such rtpmap exists or it has none
		/// attached.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			159, 91, 162, 99, 104, 115, 109, 103, 118, 111, 
			107, 235, 61, 233, 71
		})]
		public virtual FormatParametersAttribute getFormatParametersAttribute(int payloadType)
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttributes(AttributeType.RtpMap, holder);
			Attribute[] attributes = (Attribute[])holder.getValue();
			if (found && attributes != null)
			{
				int count = attributes.Length;
				for (int i = 0; i < count; i++)
				{
					Attribute attribute = attributes[i];
					MapAttribute mapAttribute = (MapAttribute)attribute;
					if (mapAttribute.getPayloadType() == payloadType)
					{
						return mapAttribute.getRelatedFormatParametersAttribute();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Empty array, not null, when the collection holds no ICE options.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			159, 78, 98, 99, 104, 110, 109, 100, 131
		})]
		internal static Attribute[] getIceOptionAttributesFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttributes(AttributeType.IceOptions, holder);
			Attribute[] result = (Attribute[])holder.getValue();
			if (found)
			{
				return result;
			}
			return new Attribute[0];
		}

		/// <summary>
		/// Null when no ICE password attribute is present; getSupportsIceFromCollection relies on
		/// this.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 73, 98, 99, 104, 110, 109, 100, 141 })]
		internal static PasswordAttribute getIcePasswordAttributeFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttribute(AttributeType.IcePassword, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (PasswordAttribute)attribute;
			}
			return null;
		}

		/// <summary>
		/// Null when no ICE username-fragment attribute is present.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 68, 98, 99, 104, 110, 109, 100, 141 })]
		internal static UfragAttribute getIceUfragAttributeFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttribute(AttributeType.IceUfrag, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (UfragAttribute)attribute;
			}
			return null;
		}

		/// <summary>
		/// False when there is no media line, and otherwise compares its media type with the
		/// argument under Global.equals.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 173, 66, 104 })]
		private bool isMediaType(string mediaType)
		{
			Media media = this.getMedia();
			return (media != null && Global.equals(media.getMediaType(), mediaType)) == true;
		}

		/// <summary>
		/// Null when no quality attribute is stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 18, 162, 99, 104, 110, 109, 100, 141 })]
		internal static QualityAttribute getQualityAttributeFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttribute(AttributeType.Quality, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (QualityAttribute)attribute;
			}
			return null;
		}

		/// <summary>
		/// Multiplexing counts as supported when rtcp-mux is present, or when there is no rtcp
		/// attribute at all. Example: neither present gives true; only rtcp gives false; both give
		/// true. Only the two found flags are used, so the value that seeds the second holder has
		/// no effect on the result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 3, 162, 99, 104, 110, 109, 104, 111, 109 })]
		internal static bool getRtcpMultiplexingSupportFromCollection(AttributeCollection attributes)
		{
			Holder muxHolder = new Holder(null);
			bool hasRtcpMux = attributes.tryGetAttribute(AttributeType.RtcpMux, muxHolder);
			Holder rtcpHolder = new Holder(muxHolder.getValue());
			bool hasRtcp = attributes.tryGetAttribute(AttributeType.Rtcp, rtcpHolder);
			return hasRtcpMux || !hasRtcp;
		}

		/// <summary>
		/// The holder is reset to -1 first, so callers can read it even on a miss. On a hit it
		/// holds the position among rtpmap attributes only. Example: rtpmaps for payload types 111,
		/// 0 and 8 in that order, asking for 8, give index 2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 235, 130, 104, 104, 99, 108, 101, 106, 104, 
			227, 60, 231, 71
		})]
		public virtual MapAttribute getRtpMapAttribute(int payloadType, IntegerHolder rtpMapAttributeIndex)
		{
			rtpMapAttributeIndex.setValue(-1);
			MapAttribute[] rtpMapAttributes = this.getRtpMapAttributes();
			MapAttribute mapAttribute = null;
			for (int i = 0; i < ArrayExtensions.getLength(rtpMapAttributes); i++)
			{
				mapAttribute = rtpMapAttributes[i];
				if (mapAttribute.getPayloadType() == payloadType)
				{
					rtpMapAttributeIndex.setValue(i);
					return mapAttribute;
				}
			}
			return null;
		}

		/// <summary>
		/// All three values must equal the rtpmap's own under Global.equals; the first match in
		/// rtpmap order wins. The index is reset to -1 on entry and stays there when nothing
		/// matches.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 244, 98, 105, 104, 99, 108, 101, 127, 7, 
			105, 227, 60, 231, 71
		})]
		public virtual MapAttribute getRtpMapAttribute(string formatName, int clockRate, string formatParameters, IntegerHolder rtpMapAttributeIndex)
		{
			rtpMapAttributeIndex.setValue(-1);
			MapAttribute[] rtpMapAttributes = this.getRtpMapAttributes();
			MapAttribute mapAttribute = null;
			for (int i = 0; i < ArrayExtensions.getLength(rtpMapAttributes); i++)
			{
				mapAttribute = rtpMapAttributes[i];
				if (Global.equals(mapAttribute.getFormatName(), formatName) && mapAttribute.getClockRate() == clockRate && Global.equals(mapAttribute.getFormatParameters(), formatParameters))
				{
					rtpMapAttributeIndex.setValue(i);
					return mapAttribute;
				}
			}
			return null;
		}

		/// <summary>
		/// Collects every rtpmap matching all three values together with its position, and stores
		/// those positions as an int array in the holder, aligned with the returned array. Example:
		/// rtpmaps A, B and C where A and C match return A and C with indices 0 and 2. When nothing
		/// matches, both are empty arrays.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;ILjava/lang/String;Lfm/mitavik/Holder<[I>;)[Lfm/mitavik/sdp/rtp/MapAttribute;")]
		[LineNumberTable(new byte[] 
		{
			158, 229, 130, 104, 99, 103, 103, 110, 102, 127, 
			7, 105, 239, 60, 236, 71, 105, 110, 136, 115, 
			110, 63, 8, 169
		})]
		public virtual MapAttribute[] getRtpMapAttributes(string formatName, int clockRate, string formatParameters, Holder rtpMapAttributeIndices)
		{
			MapAttribute[] rtpMapAttributes = this.getRtpMapAttributes();
			MapAttribute mapAttribute = null;
			java.util.ArrayList matches = new java.util.ArrayList();
			java.util.ArrayList indices = new java.util.ArrayList();
			for (int i = 0; i < ArrayExtensions.getLength(rtpMapAttributes); i++)
			{
				mapAttribute = rtpMapAttributes[i];
				if (Global.equals(mapAttribute.getFormatName(), formatName) && mapAttribute.getClockRate() == clockRate && Global.equals(mapAttribute.getFormatParameters(), formatParameters))
				{
					matches.add(mapAttribute);
					indices.add(java.lang.Integer.valueOf(i));
				}
			}
			if (ArrayListExtensions.getCount(indices) == 0)
			{
				rtpMapAttributeIndices.setValue(new int[0]);
				return new MapAttribute[0];
			}
			// The indices go through a boxed Integer list first, because the count is only known
			// after the scan.
			rtpMapAttributeIndices.setValue(new int[ArrayListExtensions.getCount(indices)]);
			for (int j = 0; j < ArrayListExtensions.getCount(indices); j++)
			{
				((int[])rtpMapAttributeIndices.getValue())[j] = ((java.lang.Integer)ArrayListExtensions.getItem(indices).get(j)).intValue();
			}
			return (MapAttribute[])matches.toArray(new MapAttribute[0]);
		}

		/// <summary>
		/// Null when no setup attribute is stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 204, 98, 99, 104, 110, 109, 100, 141 })]
		internal static SetupAttribute getSetupAttributeFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttribute(AttributeType.Setup, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (SetupAttribute)attribute;
			}
			return null;
		}

		/// <summary>
		/// Filters the full ssrc list by synchronization source in stored order; an empty array
		/// when none match.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 196, 162, 103, 118, 107, 10, 231, 69 })]
		public virtual SsrcAttribute[] getSsrcAttributes(long ssrc)
		{
			java.util.ArrayList matches = new java.util.ArrayList();
			SsrcAttribute[] ssrcAttributes = this.getSsrcAttributes();
			int count = ssrcAttributes.Length;
			for (int i = 0; i < count; i++)
			{
				SsrcAttribute ssrcAttribute = ssrcAttributes[i];
				if (ssrcAttribute.getSynchronizationSource() == ssrc)
				{
					matches.add(ssrcAttribute);
				}
			}
			return (SsrcAttribute[])matches.toArray(new SsrcAttribute[0]);
		}

		/// <summary>
		/// Returns the direction carried by the stored direction attribute, or SendReceive when
		/// there is none.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 182, 66, 99, 104, 110, 109, 103, 148
		})]
		internal static StreamDirection getStreamDirectionFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttribute(AttributeType.Direction, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (attributes != null && found)
			{
				return ((DirectionAttribute)attribute).getStreamDirection();
			}
			return StreamDirection.SendReceive;
		}

		/// <summary>
		/// Private because the media line is fixed at construction; the constructor is its only
		/// caller here.
		/// </summary>
		[LineNumberTable(new byte[] { 158, 116, 130, 104 })]
		private void setMedia(Media value)
		{
			this._media = value;
		}

		[LineNumberTable(new byte[] { 158, 114, 162, 104 })]
		public virtual void setMediaTitle(string value)
		{
			this._mediaTitle = value;
		}

		[LineNumberTable(new byte[] { 158, 124, 162, 104 })]
		public virtual void setEncryptionKey(EncryptionKey value)
		{
			this._encryptionKey = value;
		}

		/// <summary>
		/// Goes through addMediaAttribute, so the same registration checks and payload-type linking
		/// apply and rtpmaps still pick up waiting orphans.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 174, 66, 106 })]
		public virtual void insertMediaAttribute(Attribute attribute, int index)
		{
			this.addMediaAttribute(attribute);
		}

		/// <summary>
		/// ICE counts as supported only when both the username fragment and the password attributes
		/// are present; either one alone gives false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(875)]
		internal static bool getSupportsIceFromCollection(AttributeCollection attributes)
		{
			return MediaDescription.getIceUfragAttributeFromCollection(attributes) != null && MediaDescription.getIcePasswordAttributeFromCollection(attributes) != null;
		}

		[LineNumberTable(430)]
		public virtual string getMediaTitle()
		{
			return this._mediaTitle;
		}

		[LineNumberTable(177)]
		public virtual EncryptionKey getEncryptionKey()
		{
			return this._encryptionKey;
		}

		/// <summary>
		/// Shorthand for the ccm type with the fir subtype on the given payload type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(133)]
		public virtual FeedbackAttribute getCcmFirFeedbackAttribute(int payloadType)
		{
			return this.getRtcpFeedbackAttribute(payloadType, FeedbackAttributeType.getCcm(), FeedbackAttributeSubType.getFir());
		}

		/// <summary>
		/// Resolves the rtpmap for the payload type, then its format parameters, and reads one
		/// named parameter. Returns null when there is no rtpmap or no format parameters. When the
		/// fallback lookup finds parameters, they are attached to the rtpmap so later calls find
		/// them directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 85, 66, 105, 100, 131, 104, 100, 105, 100, 131, 136, 99, 104, 107, 109 })]
		public virtual string getFormatParameterValue(int payloadType, string formatParameterName)
		{
			MapAttribute rtpMapAttribute = this.getRtpMapAttribute(payloadType);
			if (rtpMapAttribute == null)
			{
				return null;
			}
			FormatParametersAttribute formatParametersAttribute = rtpMapAttribute.getRelatedFormatParametersAttribute();
			if (formatParametersAttribute == null)
			{
				formatParametersAttribute = this.getFormatParametersAttribute(payloadType);
				if (formatParametersAttribute == null)
				{
					return null;
				}
				rtpMapAttribute.setRelatedFormatParametersAttribute(formatParametersAttribute);
			}
			// The result is whatever the lookup leaves in the holder, which starts as null.
			Holder holder = new Holder(null);
			formatParametersAttribute.tryGetFormatSpecificParameter(formatParameterName, holder);
			string result = (string)holder.getValue();
			return result;
		}

		/// <summary>
		/// The five getIs methods below compare the media type with the matching MediaType constant
		/// through isMediaType, so each is false when the types differ.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(314)]
		public virtual bool getIsApplication()
		{
			return this.isMediaType(MediaType.getApplication());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(324)]
		public virtual bool getIsAudio()
		{
			return this.isMediaType(MediaType.getAudio());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(334)]
		public virtual bool getIsMessage()
		{
			return this.isMediaType(MediaType.getMessage());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(344)]
		public virtual bool getIsText()
		{
			return this.isMediaType(MediaType.getText());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(354)]
		public virtual bool getIsVideo()
		{
			return this.isMediaType(MediaType.getVideo());
		}

		/// <summary>
		/// Null when no max packet time attribute is stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 52, 162, 99, 104, 115, 109, 100, 141 })]
		public virtual MaxPacketTimeAttribute getMaxPacketTimeAttribute()
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttribute(AttributeType.MaxPacketTime, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (MaxPacketTimeAttribute)attribute;
			}
			return null;
		}

		/// <summary>
		/// Flattens the attributes in output order: each stored attribute in collection order, and
		/// right after every rtpmap its feedback entries followed by its format parameters.
		/// Example: a collection holding rtpmap 111 and then a direction attribute, where 111 has
		/// two feedback entries and an fmtp, yields rtpmap, feedback, feedback, fmtp, direction.
		/// Orphans are left out; ToString uses the same order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			159, 45, 66, 103, 126, 106, 119, 111, 106, 101, 
			122, 42, 201, 106, 101, 234, 52, 234, 80
		})]
		public virtual Attribute[] getMediaAttributes()
		{
			java.util.ArrayList mediaAttributes = new java.util.ArrayList();
			Attribute[] attributes = this.__mediaAttributes.toArray();
			int count = attributes.Length;
			for (int i = 0; i < count; i++)
			{
				Attribute attribute = attributes[i];
				mediaAttributes.add(attribute);
				if (Global.equals(attribute.getAttributeType(), AttributeType.RtpMap))
				{
					MapAttribute mapAttribute = (MapAttribute)attribute;
					FeedbackAttribute[] relatedRtcpFeedbackAttributes = mapAttribute.getRelatedRtcpFeedbackAttributes();
					if (relatedRtcpFeedbackAttributes != null)
					{
						int feedbackCount = relatedRtcpFeedbackAttributes.Length;
						for (int j = 0; j < feedbackCount; j++)
						{
							FeedbackAttribute feedbackAttribute = relatedRtcpFeedbackAttributes[j];
							mediaAttributes.add(feedbackAttribute);
						}
					}
					FormatParametersAttribute relatedFormatParametersAttribute = mapAttribute.getRelatedFormatParametersAttribute();
					if (relatedFormatParametersAttribute != null)
					{
						mediaAttributes.add(relatedFormatParametersAttribute);
					}
				}
			}
			return (Attribute[])mediaAttributes.toArray(new Attribute[0]);
		}

		/// <summary>
		/// Plain nack: the subtype is passed as null, and the rtpmap matches the feedback entry
		/// against that.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(440)]
		public virtual FeedbackAttribute getNackFeedbackAttribute(int payloadType)
		{
			return this.getRtcpFeedbackAttribute(payloadType, FeedbackAttributeType.getNack(), null);
		}

		/// <summary>
		/// The three nack shorthands below differ only in subtype: pli, rpsi and sli.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(450)]
		public virtual FeedbackAttribute getNackPliFeedbackAttribute(int payloadType)
		{
			return this.getRtcpFeedbackAttribute(payloadType, FeedbackAttributeType.getNack(), FeedbackAttributeSubType.getPli());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(460)]
		public virtual FeedbackAttribute getNackRpsiFeedbackAttribute(int payloadType)
		{
			return this.getRtcpFeedbackAttribute(payloadType, FeedbackAttributeType.getNack(), FeedbackAttributeSubType.getRpsi());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(470)]
		public virtual FeedbackAttribute getNackSliFeedbackAttribute(int payloadType)
		{
			return this.getRtcpFeedbackAttribute(payloadType, FeedbackAttributeType.getNack(), FeedbackAttributeSubType.getSli());
		}

		/// <summary>
		/// Null when no packet time attribute is stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 23, 162, 99, 104, 115, 109, 100, 141 })]
		public virtual PacketTimeAttribute getPacketTimeAttribute()
		{
			Holder holder = new Holder(null);
			bool found = this.__mediaAttributes.tryGetAttribute(AttributeType.PacketTime, holder);
			Attribute attribute = (Attribute)holder.getValue();
			if (found)
			{
				return (PacketTimeAttribute)attribute;
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(495)]
		public virtual QualityAttribute getQualityAttribute()
		{
			return MediaDescription.getQualityAttributeFromCollection(this.__mediaAttributes);
		}

		/// <summary>
		/// Same computation as getSupportsRtcpMultiplexing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(555)]
		public virtual bool getRtcpMultiplexingSupported()
		{
			return MediaDescription.getRtcpMultiplexingSupportFromCollection(this.__mediaAttributes);
		}

		/// <summary>
		/// Empty array, not null, when no rtp extension-map attributes are stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 253, 162, 99, 104, 110, 109, 100, 131
		})]
		internal static Attribute[] getRtpExtMapAttributesFromCollection(AttributeCollection attributes)
		{
			Holder holder = new Holder(null);
			bool found = attributes.tryGetAttributes(AttributeType.RtpExtMap, holder);
			Attribute[] result = (Attribute[])holder.getValue();
			if (found)
			{
				return result;
			}
			return new Attribute[0];
		}

		/// <summary>
		/// Convenience form that discards the indices; the holder is seeded with an empty array,
		/// which the four-argument overload overwrites in every case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 221, 98, 104, 104, 108, 109 })]
		public virtual MapAttribute[] getRtpMapAttributes(string formatName, int clockRate, string formatParameters)
		{
			Holder indicesHolder = new Holder(new int[0]);
			MapAttribute[] rtpMapAttributes = this.getRtpMapAttributes(formatName, clockRate, formatParameters, indicesHolder);
			return rtpMapAttributes;
		}

		/// <summary>
		/// Returns the first entry with this ssrc and name whose value equals the argument under
		/// Global.equals, or null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 199, 66, 119, 111, 3, 231, 69
		})]
		public virtual SsrcAttribute getSsrcAttribute(long ssrc, string name, string value)
		{
			SsrcAttribute[] ssrcAttributes = this.getSsrcAttributes(ssrc, name);
			int count = ssrcAttributes.Length;
			for (int i = 0; i < count; i++)
			{
				SsrcAttribute ssrcAttribute = ssrcAttributes[i];
				if (Global.equals(ssrcAttribute.getValue(), value))
				{
					return ssrcAttribute;
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a media section from text whose first cleaned line must be the media line; if
		/// that line does not begin with 'm', the result is null. Later lines are dispatched on
		/// their first character: a, i, c, b or k; lines starting with anything else are skipped.
		/// Feedback and fmtp lines may come before or after the rtpmap they refer to. Three maps
		/// keyed by payload type, written as a string, link them in either order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			158, 166, 66, 104, 110, 131, 111, 103, 103, 104, 
			113, 103, 144, 106, 127, 14, 105, 119, 111, 116, 
			113, 100, 100, 105, 109, 111, 101, 138, 105, 110, 
			111, 101, 154, 166, 119, 111, 116, 100, 105, 110, 
			111, 101, 136, 107, 114, 111, 127, 6, 122, 133, 
			100, 105, 109, 111, 101, 186, 102, 119, 111, 116, 
			113, 100, 105, 109, 111, 101, 234, 70, 109, 145, 
			109, 144, 109, 144, 109, 238, 159, 177, 236, 160, 
			85
		})]
		public static MediaDescription parse(string s)
		{
			string[] lines = Utility.splitAndClean(s);
			if (lines[0][0] != 'm')
			{
				return null;
			}
			MediaDescription mediaDescription = new MediaDescription(Media.parse(lines[0]));
			// These maps live only for this call. Format parameters and feedback lists are
			// recorded even when no rtpmap exists yet, so a later rtpmap line can pick them up.
			java.util.HashMap formatParametersByPayloadType = new java.util.HashMap();
			java.util.HashMap rtpMapsByPayloadType = new java.util.HashMap();
			java.util.HashMap feedbackByPayloadType = new java.util.HashMap();
			for (int i = 1; i < ArrayExtensions.getLength(lines); i++)
			{
				string line = lines[i];
				if (line[0] == 'a')
				{
					Attribute attribute = Attribute.parse(line);
					// Feedback and fmtp lines bypass addMediaAttribute entirely, so they never
					// reach the orphan list. An fmtp or feedback line whose payload type has no
					// rtpmap anywhere in the text is dropped from the result.
					if (!Global.equals(attribute.getAttributeType(), AttributeType.RtcpFeedback) && !Global.equals(attribute.getAttributeType(), AttributeType.FormatParameters))
					{
						mediaDescription.addMediaAttribute(attribute);
						if (Global.equals(attribute.getAttributeType(), AttributeType.RtpMap))
						{
							MapAttribute mapAttribute = (MapAttribute)attribute;
							string key = IntegerExtensions.toString(java.lang.Integer.valueOf(mapAttribute.getPayloadType()));
							// Recording the rtpmap lets later feedback and fmtp lines find it by
							// key. A second rtpmap with the same payload type replaces the first
							// in the map only.
							HashMapExtensions.set(HashMapExtensions.getItem(rtpMapsByPayloadType), key, mapAttribute);
							Holder formatParametersHolder = new Holder(null);
							bool found = HashMapExtensions.tryGetValue(formatParametersByPayloadType, key, formatParametersHolder);
							FormatParametersAttribute formatParametersAttribute = (FormatParametersAttribute)formatParametersHolder.getValue();
							if (found)
							{
								mapAttribute.setRelatedFormatParametersAttribute(formatParametersAttribute);
							}
							Holder feedbackHolder = new Holder(null);
							found = HashMapExtensions.tryGetValue(feedbackByPayloadType, key, feedbackHolder);
							java.util.ArrayList feedbackList = (java.util.ArrayList)feedbackHolder.getValue();
							if (found)
							{
								// Replaces the rtpmap's feedback with the full list collected so
								// far for its key. Example: two rtcp-fb lines for 96 followed by
								// rtpmap 96 give that rtpmap both entries.
								mapAttribute.resetRtcpFeedbackAttributes((FeedbackAttribute[])feedbackList.toArray(new FeedbackAttribute[0]));
							}
						}
					}
					else
					{
						if (Global.equals(attribute.getAttributeType(), AttributeType.RtcpFeedback))
						{
							FeedbackAttribute feedbackAttribute = (FeedbackAttribute)attribute;
							string feedbackKey = IntegerExtensions.toString(java.lang.Integer.valueOf(feedbackAttribute.getPayloadType()));
							Holder feedbackListHolder = new Holder(null);
							bool foundFeedback = HashMapExtensions.tryGetValue(feedbackByPayloadType, feedbackKey, feedbackListHolder);
							java.util.ArrayList feedbackAttributes = (java.util.ArrayList)feedbackListHolder.getValue();
							if (!foundFeedback)
							{
								feedbackAttributes = new java.util.ArrayList();
							}
							// Feedback entries for one key accumulate in text order; the list is
							// stored back under its key, which also adds it the first time.
							feedbackAttributes.add(feedbackAttribute);
							HashMapExtensions.set(HashMapExtensions.getItem(feedbackByPayloadType), feedbackKey, feedbackAttributes);
							// A -1 key is applied to every rtpmap recorded so far, by adding to
							// their existing feedback instead of replacing it.
							if (Global.equals(feedbackKey, "-1"))
							{
								java.util.Iterator keys = HashMapExtensions.getKeys(rtpMapsByPayloadType).iterator();
								while (keys.hasNext())
								{
									string rtpMapKey = (string)keys.next();
									((MapAttribute)HashMapExtensions.getItem(rtpMapsByPayloadType).get(rtpMapKey)).addRelatedRtcpFeedbackAttribute(feedbackAttribute);
								}
							}
							else
							{
								Holder rtpMapHolder = new Holder(null);
								bool foundRtpMap = HashMapExtensions.tryGetValue(rtpMapsByPayloadType, feedbackKey, rtpMapHolder);
								MapAttribute feedbackRtpMap = (MapAttribute)rtpMapHolder.getValue();
								if (foundRtpMap)
								{
									// Resetting to the whole accumulated list, rather than
									// appending one entry, means an rtpmap seen earlier always
									// ends up with every feedback line for its key.
									feedbackRtpMap.resetRtcpFeedbackAttributes((FeedbackAttribute[])feedbackAttributes.toArray(new FeedbackAttribute[0]));
								}
							}
						}
						else
						{
							if (Global.equals(attribute.getAttributeType(), AttributeType.FormatParameters))
							{
								FormatParametersAttribute parsedFormatParameters = (FormatParametersAttribute)attribute;
								string formatKey = IntegerExtensions.toString(java.lang.Integer.valueOf(parsedFormatParameters.getFormat()));
								// A later fmtp for the same payload type replaces the earlier one,
								// both in the map and on the rtpmap.
								HashMapExtensions.set(HashMapExtensions.getItem(formatParametersByPayloadType), formatKey, parsedFormatParameters);
								Holder rtpMapHolder = new Holder(null);
								bool foundRtpMap = HashMapExtensions.tryGetValue(rtpMapsByPayloadType, formatKey, rtpMapHolder);
								MapAttribute formatRtpMap = (MapAttribute)rtpMapHolder.getValue();
								if (foundRtpMap)
								{
									formatRtpMap.setRelatedFormatParametersAttribute(parsedFormatParameters);
								}
							}
						}
					}
				}
				else
				{
					if (line[0] == 'i')
					{
						// Drops the first two characters, the "i=" prefix, and keeps the rest as
						// the title.
						mediaDescription.setMediaTitle(line.Substring(2));
					}
					else
					{
						if (line[0] == 'c')
						{
							mediaDescription.setConnectionData(ConnectionData.parse(line));
						}
						else
						{
							if (line[0] == 'b')
							{
								// Each b line is appended, so several bandwidth lines keep their
								// order.
								mediaDescription.addBandwidth(Bandwidth.parse(line));
							}
							else
							{
								if (line[0] == 'k')
								{
									mediaDescription.setEncryptionKey(EncryptionKey.parse(line));
								}
							}
						}
					}
				}
			}
			return mediaDescription;
		}

		/// <summary>
		/// Returns false when no rtpmap has the payload type, and changes nothing in that case.
		/// Otherwise it finds or creates the format parameters for that payload type, makes sure
		/// the rtpmap references them, and sets the named parameter. Setting the same name again
		/// overwrites the value through setFormatSpecificParameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 121, 66, 99, 104, 106, 104, 99, 100, 131, 105, 101, 106, 101, 105, 140, 137, 106 })]
		public virtual bool setFormatParameterValue(int payloadType, string formatParameterName, string formatParameterValue)
		{
			IntegerHolder indexHolder = new IntegerHolder(-1);
			MapAttribute mapAttribute = this.getRtpMapAttribute(payloadType, indexHolder);
			int index = indexHolder.getValue();
			if (mapAttribute == null)
			{
				return false;
			}
			FormatParametersAttribute formatParametersAttribute = mapAttribute.getRelatedFormatParametersAttribute();
			if (formatParametersAttribute == null)
			{
				formatParametersAttribute = this.getFormatParametersAttribute(payloadType);
				if (formatParametersAttribute == null)
				{
					// A new fmtp is created only when neither the rtpmap nor the lookup has one.
					// It goes through insertMediaAttribute, so it is attached by addMediaAttribute
					// rather than placed at the index.
					formatParametersAttribute = new FormatParametersAttribute(payloadType);
					this.insertMediaAttribute(formatParametersAttribute, index + 1);
				}
				// The explicit link makes sure the rtpmap found above references this fmtp,
				// whichever path produced it.
				mapAttribute.setRelatedFormatParametersAttribute(formatParametersAttribute);
			}
			formatParametersAttribute.setFormatSpecificParameter(formatParameterName, formatParameterValue);
			return true;
		}

		/// <summary>
		/// The setters below use replaceAttribute, so the collection holds a single attribute of
		/// each of these types instead of accumulating one per call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 111, 66, 111 })]
		public virtual void setQualityAttribute(QualityAttribute value)
		{
			this.__mediaAttributes.replaceAttribute(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 109, 98, 111 })]
		public virtual void setRtcpAttribute(rtcp.Attribute value)
		{
			this.__mediaAttributes.replaceAttribute(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 107, 130, 111 })]
		public virtual void setSetupAttribute(SetupAttribute value)
		{
			this.__mediaAttributes.replaceAttribute(value);
		}

		/// <summary>
		/// Turns the enum into a direction attribute and replaces any existing one, so exactly one
		/// direction attribute is kept.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 105, 162, 104, 111 })]
		public virtual void setStreamDirection(StreamDirection value)
		{
			DirectionAttribute attribute = DirectionAttribute.generateDirectionAttribute(value);
			this.__mediaAttributes.replaceAttribute(attribute);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(1186)]
		public virtual bool supportsIce()
		{
			return MediaDescription.getSupportsIceFromCollection(this.__mediaAttributes);
		}

		/// <summary>
		/// Serializes in SDP media-section order: m line, then i, c, each b, k, and then the
		/// attributes, with every line ending in CRLF. Optional lines are left out when null. After
		/// each rtpmap come its feedback entries and format parameters, matching
		/// getMediaAttributes; orphans are not written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 100, 162, 103, 125, 105, 157, 105, 157, 118, 57, 167, 105, 157, 127, 7, 121, 119, 111, 106, 101, 122, 57, 201, 106, 101, 249, 52, 236, 80 })]
		public override string ToString()
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			// Written without a null check; the constructor guarantees a media line exists.
			stringBuilder.append(this.getMedia().ToString() + "\r\n");
			if (this.getMediaTitle() != null)
			{
				stringBuilder.append("i=" + this.getMediaTitle() + "\r\n");
			}
			if (this.getConnectionData() != null)
			{
				stringBuilder.append(this.getConnectionData().ToString() + "\r\n");
			}
			Bandwidth[] bandwidths = this.getBandwidths();
			int bandwidthCount = bandwidths.Length;
			for (int i = 0; i < bandwidthCount; i++)
			{
				Bandwidth bandwidth = bandwidths[i];
				stringBuilder.append(bandwidth.ToString() + "\r\n");
			}
			if (this.getEncryptionKey() != null)
			{
				stringBuilder.append(this.getEncryptionKey().ToString() + "\r\n");
			}
			Attribute[] attributes = this.__mediaAttributes.toArray();
			int attributeCount = attributes.Length;
			for (int j = 0; j < attributeCount; j++)
			{
				Attribute attribute = attributes[j];
				stringBuilder.append(attribute.ToString() + "\r\n");
				if (Global.equals(attribute.getAttributeType(), AttributeType.RtpMap))
				{
					MapAttribute mapAttribute = (MapAttribute)attribute;
					FeedbackAttribute[] relatedRtcpFeedbackAttributes = mapAttribute.getRelatedRtcpFeedbackAttributes();
					if (relatedRtcpFeedbackAttributes != null)
					{
						int feedbackCount = relatedRtcpFeedbackAttributes.Length;
						for (int k = 0; k < feedbackCount; k++)
						{
							FeedbackAttribute feedbackAttribute = relatedRtcpFeedbackAttributes[k];
							stringBuilder.append(feedbackAttribute.ToString() + "\r\n");
						}
					}
					FormatParametersAttribute relatedFormatParametersAttribute = mapAttribute.getRelatedFormatParametersAttribute();
					if (relatedFormatParametersAttribute != null)
					{
						stringBuilder.append(relatedFormatParametersAttribute.ToString() + "\r\n");
					}
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// The int is cast to byte before building the attribute. In C#'s default unchecked
		/// context, values outside 0 to 255 wrap: 300 becomes 44 and -1 becomes 255.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 158, 89, 66, 117 })]
		public virtual void updateQualityAttributeValue(int quality)
		{
			this.__mediaAttributes.replaceAttribute(new QualityAttribute((byte)quality));
		}
	}
}
