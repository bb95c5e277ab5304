/*
 * Models a whole session description as an object of single-letter lines such as v=, o= and s=.
 * The constructors set the fixed version, the required origin and the session name. Setters and
 * add/remove methods fill in the optional parts, parse builds a Message from text, and toString
 * writes one back out. parse reads each line's type letter and hands the line to that part's own
 * parse method. It groups a t line with the r lines right after it, and an m line with every line
 * up to the next m. Session attributes pass through addSessionAttribute, which admits only
 * session-level attribute classes, and the getSessionLevel methods reuse MediaDescription's static
 * lookups on that collection.
 */
#pragma warning disable 109


namespace valmebex
{
	namespace mitavik
	{
		namespace sdp
		{
			public class Message : global::java.lang.Object
			{
				/// <summary>
				/// Bandwidth entries in the order added. toString writes them one per line, right
				/// after the optional connection line.
				/// </summary>
				[global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Lfm/mitavik/sdp/Bandwidth;>;")]
				private global::java.util.ArrayList __bandwidths;

				/// <summary>
				/// Media descriptions in the order added. parse adds one entry per m-line group,
				/// and findMediaDescriptions and toString walk this list in order.
				/// </summary>
				[global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Lfm/mitavik/sdp/MediaDescription;>;")]
				private global::java.util.ArrayList __mediaDescriptions;

				/// <summary>
				/// Holds only session-level attributes, because addSessionAttribute rejects every
				/// other class. Every getSessionLevel method searches this collection.
				/// </summary>
				private global::valmebex.mitavik.sdp.AttributeCollection __sessionAttributes;

				/// <summary>
				/// The constructor seeds this list, adding one default entry when no array is
				/// passed. removeTimeDescriptions swaps in a new empty list.
				/// </summary>
				[global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Lfm/mitavik/sdp/TimeDescription;>;")]
				private global::java.util.ArrayList __timeDescriptions;

				/// <summary>
				/// Optional. toString writes a line for it only when it is non-null.
				/// </summary>
				private global::valmebex.mitavik.sdp.ConnectionData _connectionData;

				/// <summary>
				/// Optional e value, stored without its "e=" prefix because parse cuts the first
				/// two characters.
				/// </summary>
				private string _emailAddress;

				private global::valmebex.mitavik.sdp.EncryptionKey _encryptionKey;

				private global::valmebex.mitavik.sdp.Origin _origin;

				private string _phoneNumber;

				/// <summary>
				/// Set only by the constructor, to "0". The setter is private and parse never reads
				/// the v value, so every Message reports "0".
				/// </summary>
				private string _protocolVersion;

				private string _sessionInformation;

				/// <summary>
				/// Never null or blank after construction, because the constructor trims the name
				/// and falls back to "-".
				/// </summary>
				private string _sessionName;

				private global::valmebex.mitavik.sdp.TimeZones _timeZoneAdjustments;

				/// <summary>
				/// Stays null when parse meets a u line whose text is not a valid URI.
				/// </summary>
				private global::java.net.URI _uri;


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(269)]
				public virtual global::valmebex.mitavik.sdp.Attribute[] getSessionLevelIceOptionAttributes()
				{
					// Applies the same static lookup that MediaDescription uses, but to the
					// session collection, so session and media levels find ICE option attributes
					// the same way.
					return global::valmebex.mitavik.sdp.MediaDescription.getIceOptionAttributesFromCollection(this.__sessionAttributes);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(250)]
				public virtual global::valmebex.mitavik.StreamDirection getSessionLevelDirection()
				{
					// Reads the direction from session attributes only. Media-level direction
					// attributes are not looked at here.
					return global::valmebex.mitavik.sdp.MediaDescription.getStreamDirectionFromCollection(this.__sessionAttributes);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(289)]
				public virtual global::valmebex.mitavik.sdp.ice.UfragAttribute getSessionLevelIceUfragAttribute()
				{
					// Searches session attributes only, through MediaDescription's shared lookup.
					return global::valmebex.mitavik.sdp.MediaDescription.getIceUfragAttributeFromCollection(this.__sessionAttributes);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(279)]
				public virtual global::valmebex.mitavik.sdp.ice.PasswordAttribute getSessionLevelIcePasswordAttribute()
				{
					// Searches session attributes only, through MediaDescription's shared lookup.
					return global::valmebex.mitavik.sdp.MediaDescription.getIcePasswordAttributeFromCollection(this.__sessionAttributes);
				}


				[global::IKVM.Attributes.LineNumberTable(133)]
				public virtual global::valmebex.mitavik.sdp.ConnectionData getConnectionData()
				{
					return this._connectionData;
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(260)]
				public virtual global::valmebex.mitavik.sdp.ice.FingerprintAttribute getSessionLevelFingerprintAttribute()
				{
					// Session-level fingerprint only. A fingerprint set on a media description is
					// not found here.
					return global::valmebex.mitavik.sdp.MediaDescription.getFingerprintAttributeFromCollection(this.__sessionAttributes);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(318)]
				public virtual global::valmebex.mitavik.sdp.SetupAttribute getSessionLevelSetupAttribute()
				{
					// Finds the setup attribute that updateSetupValue replaces.
					return global::valmebex.mitavik.sdp.MediaDescription.getSetupAttributeFromCollection(this.__sessionAttributes);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(240)]
				public virtual global::valmebex.mitavik.sdp.CryptoAttribute[] getSessionLevelCryptoAttributes()
				{
					// Returns whatever crypto attributes the shared lookup finds in the session
					// collection.
					return global::valmebex.mitavik.sdp.MediaDescription.getCryptoAttributesFromCollection(this.__sessionAttributes);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(167)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription[] getMediaDescriptions()
				{
					// Returns a new array, so changing it does not change the message; use
					// addMediaDescription or removeMediaDescription for that. When the list is
					// empty, the zero-length array passed to toArray is returned.
					return (global::valmebex.mitavik.sdp.MediaDescription[])this.__mediaDescriptions.toArray(new global::valmebex.mitavik.sdp.MediaDescription[0]);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(299)]
				public virtual bool getSessionLevelRtcpMultiplexingSupport()
				{
					// The result comes from the session attributes alone, through the shared
					// MediaDescription helper.
					return global::valmebex.mitavik.sdp.MediaDescription.getRtcpMultiplexingSupportFromCollection(this.__sessionAttributes);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(308)]
				public virtual global::valmebex.mitavik.sdp.Attribute[] getSessionLevelRtpExtMapAttributes()
				{
					return global::valmebex.mitavik.sdp.MediaDescription.getRtpExtMapAttributesFromCollection(this.__sessionAttributes);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 132, 98, 110
														})]
				public virtual void addMediaDescription(global::valmebex.mitavik.sdp.MediaDescription mediaDescription)
				{
					// No null or duplicate check is made. A description added twice is written
					// twice by toString.
					this.__mediaDescriptions.add(mediaDescription);
				}


				[global::IKVM.Attributes.LineNumberTable(194)]
				public virtual global::valmebex.mitavik.sdp.Origin getOrigin()
				{
					return this._origin;
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 233, 162, 103, 125, 127, 3, 125, 105, 157, 
															105, 159, 3, 105, 157, 105, 157, 105, 157, 118, 
															57, 167, 126, 47, 169, 105, 157, 105, 157, 126, 
															57, 169, 126, 47, 169
														})]
				public override string toString()
				{
					// Builds lines in a fixed order: v, o and s, then the optional i, u, e, p and
					// c, then every b, every t, the optional z and k, the session a lines, and
					// finally the media sections. For a new Message(origin) with nothing else set,
					// the output is "v=0\r\n", "o=" plus the origin text, "s=-\r\n", and then the
					// default time description's text.
					global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
					StringBuilderExtensions.append(stringBuilder, "v=" + this.getProtocolVersion() + "\r\n");
					// Always written, because the constructor rejects a null origin and setOrigin
					// is private.
					StringBuilderExtensions.append(stringBuilder, "o=" + this.getOrigin() + "\r\n");
					StringBuilderExtensions.append(stringBuilder, "s=" + this.getSessionName() + "\r\n");
					// Optional lines are skipped only when null. An empty string still produces a
					// line holding just its prefix, such as "i=\r\n".
					if (this.getSessionInformation() != null)
					{
						StringBuilderExtensions.append(stringBuilder, "i=" + this.getSessionInformation() + "\r\n");
					}
					if (this.getUri() != null)
					{
						StringBuilderExtensions.append(stringBuilder, "u=" + this.getUri() + "\r\n");
					}
					if (this.getEmailAddress() != null)
					{
						StringBuilderExtensions.append(stringBuilder, "e=" + this.getEmailAddress() + "\r\n");
					}
					if (this.getPhoneNumber() != null)
					{
						StringBuilderExtensions.append(stringBuilder, "p=" + this.getPhoneNumber() + "\r\n");
					}
					if (this.getConnectionData() != null)
					{
						// No prefix is added here, so the line is exactly ConnectionData's string
						// form. parse likewise hands the whole c line, letter included, to
						// ConnectionData.parse.
						StringBuilderExtensions.append(stringBuilder, this.getConnectionData() + "\r\n");
					}
					global::valmebex.mitavik.sdp.Bandwidth[] bandwidths = this.getBandwidths();
					{
						int count = bandwidths.Length;
						int index = 0;
						while (true)
						{
							if (index >= count)
							{
								break;
							}
							global::valmebex.mitavik.sdp.Bandwidth bandwidth = bandwidths[index];
							// As with connection data, the line is the Bandwidth's own string form
							// followed by "\r\n".
							StringBuilderExtensions.append(stringBuilder, bandwidth + "\r\n");
							index++;
						}
					}
					global::valmebex.mitavik.sdp.TimeDescription[] timeDescriptions = this.getTimeDescriptions();
					{
						int count = timeDescriptions.Length;
						int index = 0;
						while (true)
						{
							if (index >= count)
							{
								break;
							}
							global::valmebex.mitavik.sdp.TimeDescription timeDescription = timeDescriptions[index];
							// Appended with no "\r\n" added here, unlike the single lines above. A
							// time description can span a t line plus the r lines that parse
							// grouped with it.
							StringBuilderExtensions.append(stringBuilder, timeDescription.toString());
							index++;
						}
					}
					if (this.getTimeZoneAdjustments() != null)
					{
						// Like the c and b lines, z and k are written from their objects' own
						// string forms with no prefix added.
						StringBuilderExtensions.append(stringBuilder, this.getTimeZoneAdjustments() + "\r\n");
					}
					if (this.getEncryptionKey() != null)
					{
						StringBuilderExtensions.append(stringBuilder, this.getEncryptionKey() + "\r\n");
					}
					global::valmebex.mitavik.sdp.Attribute[] sessionAttributes = this.getSessionAttributes();
					{
						int count = sessionAttributes.Length;
						int index = 0;
						while (true)
						{
							if (index >= count)
							{
								break;
							}
							global::valmebex.mitavik.sdp.Attribute attribute = sessionAttributes[index];
							// Written in the order that AttributeCollection.toArray returns them.
							StringBuilderExtensions.append(stringBuilder, attribute + "\r\n");
							index++;
						}
					}
					global::valmebex.mitavik.sdp.MediaDescription[] mediaDescriptions = this.getMediaDescriptions();
					{
						int count = mediaDescriptions.Length;
						int index = 0;
						while (true)
						{
							if (index >= count)
							{
								break;
							}
							global::valmebex.mitavik.sdp.MediaDescription mediaDescription = mediaDescriptions[index];
							// Each media section is appended as-is and with no separator, after
							// every session-level line.
							StringBuilderExtensions.append(stringBuilder, mediaDescription.ToString());
							index++;
						}
					}
					return stringBuilder.toString();
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(550)]
				public virtual bool removeMediaDescription(global::valmebex.mitavik.sdp.MediaDescription mediaDescription)
				{
					// Uses ArrayList.remove(Object), which drops the first equal entry and returns
					// whether one was found.
					return this.__mediaDescriptions.remove(mediaDescription);
				}


				/// <summary>
				/// Passes a null array, so the main constructor supplies its single default time
				/// description.
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 42, 98, 108
														})]
				public Message(global::valmebex.mitavik.sdp.Origin origin, string sessionName) : this(origin, sessionName, null)
				{
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 130, 162, 110, 143, 110, 150, 150
														})]
				public virtual void addSessionAttribute(global::valmebex.mitavik.sdp.Attribute attribute)
				{
					// Admission is decided by the attribute's runtime class. A session-level class
					// is stored, and otherwise the error says whether the class is media-only or
					// unknown. parse routes every a line that comes before the first m line
					// through here, so a media-only attribute in that position makes parse throw.
					if (global::valmebex.mitavik.sdp.Attribute.isSessionLevel(global::java.lang.Object.instancehelper_getClass(attribute)))
					{
						this.__sessionAttributes.addAttribute(attribute);
					}
					else
					{
						if (global::valmebex.mitavik.sdp.Attribute.isMediaLevel(global::java.lang.Object.instancehelper_getClass(attribute)))
						{
							global::java.lang.Exception exception = new global::java.lang.Exception("Attribute is media-only.");
							throw new global::java.lang.RuntimeException(exception);
						}
						else
						{
							global::java.lang.Exception exception = new global::java.lang.Exception("Attribute is not registered.");
							throw new global::java.lang.RuntimeException(exception);
						}
					}
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(97)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription[] getApplicationDescriptions()
				{
					// Returns every description whose media type matches the application type, in
					// list order. The array is empty when there are none.
					return this.findMediaDescriptions(global::valmebex.mitavik.sdp.MediaType.getApplication());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 104, 162, 108, 131
														})]
				private global::valmebex.mitavik.sdp.MediaDescription getFirstMediaDescription(global::valmebex.mitavik.sdp.MediaDescription[] mediaDescriptions)
				{
					// Shared by the single get...Description methods. It returns null instead of
					// throwing when no description of the type exists.
					if (mediaDescriptions == null || mediaDescriptions.Length == 0)
					{
						return null;
					}
					return mediaDescriptions[0];
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 124, 66, 103, 118, 106, 116, 234, 61, 231, 
															70
														})]
				private global::valmebex.mitavik.sdp.MediaDescription[] findMediaDescriptions(string mediaType)
				{
					// Scans a snapshot from getMediaDescriptions, so matches keep list order.
					// Descriptions with no Media object are skipped instead of failing. For
					// example, a list of audio, video, audio with the audio type gives a
					// two-element array holding the first and third.
					global::java.util.ArrayList matches = new global::java.util.ArrayList();
					global::valmebex.mitavik.sdp.MediaDescription[] mediaDescriptions = this.getMediaDescriptions();
					{
						int count = mediaDescriptions.Length;
						int index = 0;
						while (true)
						{
							if (index >= count)
							{
								break;
							}
							global::valmebex.mitavik.sdp.MediaDescription mediaDescription = mediaDescriptions[index];
							global::valmebex.mitavik.sdp.Media media = mediaDescription.getMedia();
							// Equality of the type strings is decided by Global.equals, so the
							// media-type text must match exactly in the form that method compares.
							if (media != null && Global.equals(media.getMediaType(), mediaType))
							{
								matches.add(mediaDescription);
							}
							index++;
						}
					}
					return (global::valmebex.mitavik.sdp.MediaDescription[])matches.toArray(new global::valmebex.mitavik.sdp.MediaDescription[0]);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(115)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription[] getAudioDescriptions()
				{
					// Audio descriptions in list order; the array is empty when there are none.
					return this.findMediaDescriptions(global::valmebex.mitavik.sdp.MediaType.getAudio());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(185)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription[] getMessageDescriptions()
				{
					return this.findMediaDescriptions(global::valmebex.mitavik.sdp.MediaType.getMessage());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(345)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription[] getTextDescriptions()
				{
					return this.findMediaDescriptions(global::valmebex.mitavik.sdp.MediaType.getText());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(390)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription[] getVideoDescriptions()
				{
					return this.findMediaDescriptions(global::valmebex.mitavik.sdp.MediaType.getVideo());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 37, 162, 105, 108, 108, 108, 108, 100, 150, 
															100, 150, 113, 136, 108, 104, 109, 111
														})]
				public Message(global::valmebex.mitavik.sdp.Origin origin, string sessionName, global::valmebex.mitavik.sdp.TimeDescription[] timeDescriptions)
				{
					// The collections are created before the origin check. Every Message that
					// finishes construction therefore holds non-null lists.
					this.__bandwidths = new global::java.util.ArrayList();
					this.__timeDescriptions = new global::java.util.ArrayList();
					this.__sessionAttributes = new global::valmebex.mitavik.sdp.AttributeCollection();
					this.__mediaDescriptions = new global::java.util.ArrayList();
					// The origin is the one required argument. A null origin aborts construction
					// with a wrapped exception.
					if (origin == null)
					{
						global::java.lang.Exception exception = new global::java.lang.Exception("origin cannot be null.");
						throw new global::java.lang.RuntimeException(exception);
					}
					// A null array is replaced by one TimeDescription over a new Timing. An empty
					// array is kept as it is, so the message then has no time descriptions.
					if (timeDescriptions == null)
					{
						timeDescriptions = new global::valmebex.mitavik.sdp.TimeDescription[]
											{
												new global::valmebex.mitavik.sdp.TimeDescription(new global::valmebex.mitavik.sdp.Timing())
											};
					}
					// A null name, or one that StringExtensions.isNullOrEmpty reports as empty
					// after trimming, becomes "-". Any other name is stored trimmed, so "  call "
					// becomes "call".
					if (sessionName == null || StringExtensions.isNullOrEmpty(global::java.lang.String.instancehelper_trim(sessionName)))
					{
						sessionName = "-";
					}
					this.setProtocolVersion("0");
					this.setOrigin(origin);
					this.setSessionName(global::java.lang.String.instancehelper_trim(sessionName));
					// The time descriptions are added only after every check has passed.
					ArrayListExtensions.addRange(this.__timeDescriptions, timeDescriptions);
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 243, 162, 104
														})]
				private void setProtocolVersion(string value)
				{
					this._protocolVersion = value;
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 246, 130, 104
														})]
				private void setOrigin(global::valmebex.mitavik.sdp.Origin value)
				{
					this._origin = value;
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 239, 66, 104
														})]
				private void setSessionName(string value)
				{
					this._sessionName = value;
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 254, 162, 108
														})]
				public virtual void removeTimeDescriptions()
				{
					// Replaces the list rather than clearing it. parse calls this right after
					// construction to drop the default time description.
					this.__timeDescriptions = new global::java.util.ArrayList();
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 240, 66, 104
														})]
				public virtual void setSessionInformation(string value)
				{
					this._sessionInformation = value;
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 235, 130, 104
														})]
				public virtual void setUri(global::java.net.URI value)
				{
					this._uri = value;
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 249, 98, 104
														})]
				public virtual void setEmailAddress(string value)
				{
					this._emailAddress = value;
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 244, 162, 104
														})]
				public virtual void setPhoneNumber(string value)
				{
					this._phoneNumber = value;
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 251, 66, 104
														})]
				public virtual void setConnectionData(global::valmebex.mitavik.sdp.ConnectionData value)
				{
					this._connectionData = value;
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 135, 162, 110
														})]
				public virtual void addBandwidth(global::valmebex.mitavik.sdp.Bandwidth bandwidth)
				{
					// No null or duplicate check is made; each call adds one more b line to the
					// output.
					this.__bandwidths.add(bandwidth);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 125, 66, 110
														})]
				public virtual void addTimeDescription(global::valmebex.mitavik.sdp.TimeDescription timeDescription)
				{
					// Appends after any existing entries. toString writes time descriptions in
					// this order.
					this.__timeDescriptions.add(timeDescription);
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 237, 98, 104
														})]
				public virtual void setTimeZoneAdjustments(global::valmebex.mitavik.sdp.TimeZones value)
				{
					this._timeZoneAdjustments = value;
				}


				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 247, 130, 104
														})]
				public virtual void setEncryptionKey(global::valmebex.mitavik.sdp.EncryptionKey value)
				{
					this._encryptionKey = value;
				}


				[global::IKVM.Attributes.LineNumberTable(212)]
				public virtual string getProtocolVersion()
				{
					return this._protocolVersion;
				}


				[global::IKVM.Attributes.LineNumberTable(327)]
				public virtual string getSessionName()
				{
					return this._sessionName;
				}


				[global::IKVM.Attributes.LineNumberTable(230)]
				public virtual string getSessionInformation()
				{
					return this._sessionInformation;
				}


				[global::IKVM.Attributes.LineNumberTable(372)]
				public virtual global::java.net.URI getUri()
				{
					return this._uri;
				}


				[global::IKVM.Attributes.LineNumberTable(142)]
				public virtual string getEmailAddress()
				{
					return this._emailAddress;
				}


				[global::IKVM.Attributes.LineNumberTable(203)]
				public virtual string getPhoneNumber()
				{
					return this._phoneNumber;
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(124)]
				public virtual global::valmebex.mitavik.sdp.Bandwidth[] getBandwidths()
				{
					// A new array each call; changing it does not affect the message.
					return (global::valmebex.mitavik.sdp.Bandwidth[])this.__bandwidths.toArray(new global::valmebex.mitavik.sdp.Bandwidth[0]);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(354)]
				public virtual global::valmebex.mitavik.sdp.TimeDescription[] getTimeDescriptions()
				{
					// Returns a copy, so editing the array leaves the message's own list as it
					// was.
					return (global::valmebex.mitavik.sdp.TimeDescription[])this.__timeDescriptions.toArray(new global::valmebex.mitavik.sdp.TimeDescription[0]);
				}


				[global::IKVM.Attributes.LineNumberTable(363)]
				public virtual global::valmebex.mitavik.sdp.TimeZones getTimeZoneAdjustments()
				{
					return this._timeZoneAdjustments;
				}


				[global::IKVM.Attributes.LineNumberTable(151)]
				public virtual global::valmebex.mitavik.sdp.EncryptionKey getEncryptionKey()
				{
					return this._encryptionKey;
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(221)]
				public virtual global::valmebex.mitavik.sdp.Attribute[] getSessionAttributes()
				{
					// Returns the collection's array form. toString and the session-level lookups
					// read this same collection.
					return this.__sessionAttributes.toArray();
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(560)]
				public virtual bool removeSessionAttribute(global::valmebex.mitavik.sdp.AttributeType attributeType)
				{
					// Removes by attribute type, not by instance, and returns whatever
					// AttributeCollection.remove reports.
					return this.__sessionAttributes.remove(attributeType);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(88)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription getApplicationDescription()
				{
					// Returns the first application description in list order, or null when there
					// is none.
					return this.getFirstMediaDescription(this.getApplicationDescriptions());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(106)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription getAudioDescription()
				{
					// Returns the first audio description, or null; any later audio sections are
					// reached only through getAudioDescriptions.
					return this.getFirstMediaDescription(this.getAudioDescriptions());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(176)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription getMessageDescription()
				{
					// Returns the first message-type description, or null when there is none.
					return this.getFirstMediaDescription(this.getMessageDescriptions());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(336)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription getTextDescription()
				{
					// Returns the first text description, or null when there is none.
					return this.getFirstMediaDescription(this.getTextDescriptions());
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(381)]
				public virtual global::valmebex.mitavik.sdp.MediaDescription getVideoDescription()
				{
					// Returns the first video description, or null when there is none.
					return this.getFirstMediaDescription(this.getVideoDescriptions());
				}


				/// <summary>
				/// Passes a null session name, which the main constructor turns into "-".
				/// </summary>
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 40, 162, 107
														})]
				public Message(global::valmebex.mitavik.sdp.Origin origin) : this(origin, null)
				{
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															159, 30, 130, 104, 127, 9, 131, 112, 107, 105, 
															103, 177, 103, 109, 111, 134, 141, 191, 19, 38, 
															131, 134, 109, 111, 134, 109, 111, 134, 109, 110, 
															134, 109, 110, 134, 112, 101, 103, 107, 103, 109, 
															131, 113, 103, 137, 110, 134, 109, 110, 134, 109, 
															110, 134, 109, 110, 134, 112, 101, 113, 103, 109, 
															131, 113, 231, 58, 233, 72, 238, 159, 187, 236, 
															160, 72
														})]
				public static global::valmebex.mitavik.sdp.Message parse(string s)
				{
					// The first three lines must start with v, o and s in that order. Otherwise
					// parse returns null rather than throwing.
					string[] lines = global::valmebex.mitavik.sdp.Utility.splitAndClean(s);
					if (lines.Length < 3 || global::java.lang.String.instancehelper_charAt(lines[0], 0) != 'v' || global::java.lang.String.instancehelper_charAt(lines[1], 0) != 'o' || global::java.lang.String.instancehelper_charAt(lines[2], 0) != 's')
					{
						return null;
					}
					// Origin.parse receives only the text after the two-character "o=" prefix. The
					// c, b, z, k and a parsers later receive their whole lines.
					global::valmebex.mitavik.sdp.Origin origin = global::valmebex.mitavik.sdp.Origin.parse(global::java.lang.String.instancehelper_substring(lines[1], 2));
					string sessionName = global::java.lang.String.instancehelper_substring(lines[2], 2);
					global::valmebex.mitavik.sdp.Message message = new global::valmebex.mitavik.sdp.Message(origin, sessionName);
					// Construction adds a default time description, so it is removed here. Only t
					// lines from the text remain, and a text with no t line gives a message with
					// no time descriptions.
					message.removeTimeDescriptions();
					{
						{
							// Each branch handles one type letter, and lines with any other letter
							// are skipped. The grouping branches advance lineIndex themselves, and
							// the shared increment at the bottom then steps past the group.
							int lineIndex = 3;
							while (true)
							{
								if (lineIndex >= lines.Length)
								{
									break;
								}
								string line = lines[lineIndex];
								if (global::java.lang.String.instancehelper_charAt(line, 0) == 'i')
								{
									message.setSessionInformation(global::java.lang.String.instancehelper_substring(line, 2));
								}
								else
								{
									if (global::java.lang.String.instancehelper_charAt(line, 0) == 'u')
									{
										// A u value that java.net.URI rejects leaves the URI
										// unset, and parsing continues with the next line.
										try
										{
											message.setUri(new global::java.net.URI(global::java.lang.String.instancehelper_substring(line, 2)));
										}
										catch (global::java.lang.Exception)
										{
										}
									}
									else
									{
										if (global::java.lang.String.instancehelper_charAt(line, 0) == 'e')
										{
											message.setEmailAddress(global::java.lang.String.instancehelper_substring(line, 2));
										}
										else
										{
											if (global::java.lang.String.instancehelper_charAt(line, 0) == 'p')
											{
												message.setPhoneNumber(global::java.lang.String.instancehelper_substring(line, 2));
											}
											else
											{
												if (global::java.lang.String.instancehelper_charAt(line, 0) == 'c')
												{
													message.setConnectionData(global::valmebex.mitavik.sdp.ConnectionData.parse(line));
												}
												else
												{
													if (global::java.lang.String.instancehelper_charAt(line, 0) == 'b')
													{
														message.addBandwidth(global::valmebex.mitavik.sdp.Bandwidth.parse(line));
													}
													else
													{
														if (global::java.lang.String.instancehelper_charAt(line, 0) == 't')
														{
															// Joins the r lines directly after a t line with
															// "\n". For example, with t, r, r, m at indexes 3 to
															// 6, indexes 4 and 5 are appended and lineIndex ends
															// at 5. The bottom increment then resumes at the m
															// line at index 6.
															string fullLine = line;
															int indexT = lineIndex + 1;
															while (true)
															{
																if (indexT >= lines.Length)
																{
																	break;
																}
																string indexLine = lines[indexT];
																if (global::java.lang.String.instancehelper_charAt(indexLine, 0) != 'r')
																{
																	break;
																}
																fullLine = fullLine + "\n" + indexLine;
																lineIndex++;
																indexT++;
															}
															message.addTimeDescription(global::valmebex.mitavik.sdp.TimeDescription.parse(fullLine));
														}
														else
														{
															if (global::java.lang.String.instancehelper_charAt(line, 0) == 'z')
															{
																message.setTimeZoneAdjustments(global::valmebex.mitavik.sdp.TimeZones.parse(line));
															}
															else
															{
																if (global::java.lang.String.instancehelper_charAt(line, 0) == 'k')
																{
																	message.setEncryptionKey(global::valmebex.mitavik.sdp.EncryptionKey.parse(line));
																}
																else
																{
																	if (global::java.lang.String.instancehelper_charAt(line, 0) == 'a')
																	{
																		// Only a lines before the first m line reach here,
																		// since later ones are swallowed into media groups.
																		// They get addSessionAttribute's session-level
																		// check.
																		message.addSessionAttribute(global::valmebex.mitavik.sdp.Attribute.parse(line));
																	}
																	else
																	{
																		if (global::java.lang.String.instancehelper_charAt(line, 0) == 'm')
																		{
																			// Every line after an m line up to the next m,
																			// whatever its letter, belongs to that media
																			// description. For example, m, a, c, m, a at indexes
																			// 7 to 11 give two groups, 7 to 9 and 10 to 11.
																			string fullLine = line;
																			int indexM = lineIndex + 1;
																			while (true)
																			{
																				if (indexM >= lines.Length)
																				{
																					break;
																				}
																				string indexLine = lines[indexM];
																				if (global::java.lang.String.instancehelper_charAt(indexLine, 0) == 'm')
																				{
																					break;
																				}
																				fullLine = fullLine + "\n" + indexLine;
																				lineIndex++;
																				indexM++;
																			}
																			message.addMediaDescription(global::valmebex.mitavik.sdp.MediaDescription.parse(fullLine));
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
								lineIndex++;
							}
						}
					}
					return message;
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(540)]
				public virtual bool removeBandwidth(global::valmebex.mitavik.sdp.Bandwidth bandwidth)
				{
					// Uses ArrayList.remove(Object), which drops the first equal entry and reports
					// whether one was found.
					return this.__bandwidths.remove(bandwidth);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(570)]
				public virtual bool removeTimeDescription(global::valmebex.mitavik.sdp.TimeDescription timeDescription)
				{
					// Removes the first equal entry only. removeTimeDescriptions drops them all.
					return this.__timeDescriptions.remove(timeDescription);
				}


				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				[global::IKVM.Attributes.LineNumberTable(new byte[]
														{
															158, 221, 130, 109, 104, 106
														})]
				public virtual void updateSetupValue(string setupValue)
				{
					// Drops the current session-level setup attribute by type before adding a new
					// SetupAttribute built from setupValue. The new attribute still passes through
					// addSessionAttribute's session-level check.
					this.removeSessionAttribute(global::valmebex.mitavik.sdp.AttributeType.SetupAttribute);
					global::valmebex.mitavik.sdp.SetupAttribute tempSetupAttribute = new global::valmebex.mitavik.sdp.SetupAttribute(setupValue);
					this.addSessionAttribute(tempSetupAttribute);
				}
			}
		}
	}
}
