/*
 * Represents one DTMF tone as a string value with a duration in milliseconds. The value is a
 * digit, "*", "#", "A" to "D", the pause character "," or the empty gap value. Tones are built
 * through the constructors, the per-key factories, fromToneString (which expands a dial string
 * into tones separated by silent gap tones), fromPacket and fromJson. They are turned back into
 * output through toPacket, toToneString and toJson, so valueFromEventCode and eventCodeFromValue
 * must stay exact mirrors of each other. JSON carries only value and duration, and the remaining
 * duration and timestamp stay in memory only.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
namespace valmebex.mitavik.dtmf
{
	public class Tone : java.lang.Object
	{
		/// <summary>
		/// Length of the tone in milliseconds, as shown by toString and by the clock-rate
		/// conversions in fromPacket and toPacket.
		/// </summary>
		private int _duration;
		/// <summary>
		/// Set equal to the duration by the public constructor but updated separately afterwards;
		/// setDuration does not touch it.
		/// </summary>
		private int _remainingDuration;
		/// <summary>
		/// Only read and written through the internal accessors; it is not copied by clone and not
		/// serialized.
		/// </summary>
		private long _timestamp;
		/// <summary>
		/// One of the values the get...Value methods return, or any single character taken from a
		/// tone string; fromJson may leave it null if the "value" key is absent.
		/// </summary>
		private string _value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(166)]
		public static Tone fromPacket(Packet packet, int clockRate)
		{
			// Unknown event codes become the empty value, so such a packet yields a silent tone
			// rather than an error.
			string value = Tone.valueFromEventCode(packet.getEventCode());
			// Converts the packet duration from clock ticks to milliseconds; the multiplication
			// comes first so integer division does not discard precision, e.g. 800 ticks at 8000
			// Hz gives 800000 / 8000 = 100 ms.
			int scaledDuration = packet.getDuration() * 1000;
			int duration;
			// A clock rate of -1 is handled by negation instead of division. In C#, int.MinValue /
			// -1 throws an OverflowException, while negation wraps. For any other value the result
			// equals scaledDuration / clockRate. A clock rate of 0 still throws DivideByZeroException.
			if (clockRate != -1)
			{
				duration = scaledDuration / clockRate;
			}
			else
			{
				duration = -scaledDuration;
			}
			return new Tone(value, duration);
		}
		[LineNumberTable(558)]
		public virtual string getValue()
		{
			return this._value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(21)]
		public virtual Tone clone(int duration)
		{
			// The copy gets the same value but a fresh remaining duration equal to the new
			// duration, and its timestamp starts at 0 rather than being copied.
			return new Tone(this.getValue(), duration);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(325)]
		public static Tone getEmpty()
		{
			// A zero-length empty tone; toToneString adds nothing for it.
			return new Tone(Tone.getEmptyValue(), 0);
		}
		[LineNumberTable(334)]
		public static string getEmptyValue()
		{
			// The empty value marks the silent gap tones inserted by fromToneString and is the
			// fallback for unknown event codes.
			return "";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			158,
			237,
			130,
			105,
			104,
			104,
			106
		})]
		public Tone(string value, int duration)
		{
			// Setting the remaining duration from the same argument means every tone built here
			// starts with its full length still to play.
			this.setValue(value);
			this.setDuration(duration);
			this.setRemainingDuration(duration);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(30)]
		public virtual Tone clone()
		{
			// Keeps this tone's duration; the remaining duration of the copy is reset, not copied.
			return this.clone(this.getDuration());
		}
		[LineNumberTable(455)]
		internal virtual int getRemainingDuration()
		{
			return this._remainingDuration;
		}
		[LineNumberTable(new byte[]
		{
			158,
			253,
			66,
			104
		})]
		internal virtual void setDuration(int value)
		{
			// Only the total length changes; callers that need the remaining duration in step must
			// set it too, as the public constructor does.
			this._duration = value;
		}
		[LineNumberTable(289)]
		public virtual int getDuration()
		{
			return this._duration;
		}
		[LineNumberTable(new byte[]
		{
			158,
			252,
			66,
			104
		})]
		internal virtual void setRemainingDuration(int value)
		{
			this._remainingDuration = value;
		}
		[LineNumberTable(451)]
		public static string getPauseValue()
		{
			// The pause character; fromToneString and getPause give it the 2000 ms pause length
			// regardless of the requested duration.
			return ",";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			158,
			230,
			130,
			103,
			114,
			117
		})]
		public virtual Packet toPacket(int clockRate)
		{
			// The packet receives only the event code and the duration; the timestamp and
			// remaining duration are not carried over.
			Packet packet = new Packet();
			packet.setEventCode(Tone.eventCodeFromValue(this.getValue()));
			// Converts milliseconds to clock ticks, e.g. 100 ms at 8000 Hz gives 100 * 8000 / 1000
			// = 800, the reverse of fromPacket.
			packet.setDuration(this.getDuration() * clockRate / 1000);
			return packet;
		}
		[LineNumberTable(new byte[]
		{
			158,
			250,
			66,
			104
		})]
		private void setValue(string value)
		{
			this._value = value;
		}
		/// <summary>
		/// Leaves every field at its default (null value, zero durations and timestamp); it exists
		/// for ToneFactory, whose blank tone is then filled in by ToneDeserializeCallback.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			158,
			233,
			162,
			105
		})]
		private Tone()
		{
		}
		[LineNumberTable(new byte[]
		{
			158,
			220,
			98,
			99,
			132,
			135,
			133,
			135,
			133,
			135,
			133,
			135,
			133,
			135,
			133,
			135,
			133,
			135,
			133,
			135,
			133,
			135,
			134,
			135,
			134,
			135,
			134,
			135,
			134,
			135,
			134,
			135,
			134,
			135,
			134,
			167
		})]
		private static string valueFromEventCode(int eventCode)
		{
			// Maps RFC 4733-style event codes to values: 0 to 9 are the digits, 10 is "*", 11 is
			// "#", 12 to 15 are "A" to "D"; for example, code 11 returns "#".
			if (eventCode != 0)
			{
				if (eventCode != 1)
				{
					if (eventCode != 2)
					{
						if (eventCode != 3)
						{
							if (eventCode != 4)
							{
								if (eventCode != 5)
								{
									if (eventCode != 6)
									{
										if (eventCode != 7)
										{
											if (eventCode != 8)
											{
												if (eventCode != 9)
												{
													if (eventCode != 10)
													{
														if (eventCode != 11)
														{
															if (eventCode != 12)
															{
																if (eventCode != 13)
																{
																	if (eventCode != 14)
																	{
																		if (eventCode != 15)
																		{
																			// Code 99 is the pause code that eventCodeFromValue
																			// assigns to ",", so pause tones survive a packet
																			// round trip.
																			if (eventCode == 99)
																			{
																				return ",";
																			}
																			// Any other code, including negative ones and 16 to
																			// 98, yields the empty value.
																			return "";
																		}
																		return "D";
																	}
																	return "C";
																}
																return "B";
															}
															return "A";
														}
														return "#";
													}
													return "*";
												}
												return "9";
											}
											return "8";
										}
										return "7";
									}
									return "6";
								}
								return "5";
							}
							return "4";
						}
						return "3";
					}
					return "2";
				}
				return "1";
			}
			return "0";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			98,
			162,
			117,
			107,
			103,
			111,
			101,
			147,
			117,
			156,
			246,
			57,
			234,
			74
		})]
		public static Tone[] fromToneString(string toneString, int duration, int interToneGap)
		{
			// Clamps the tone length to 40..2000 ms, so a request of 10 becomes 40 and 5000
			// becomes 2000.
			duration = MathAssistant.max(40, MathAssistant.min(2000, duration));
			// The gap has a 40 ms floor but no ceiling.
			interToneGap = MathAssistant.max(40, interToneGap);
			java.util.ArrayList arrayList = new java.util.ArrayList();
			// Each character becomes one tone, so n characters produce 2n - 1 tones and an empty
			// string produces an empty array.
			for (int i = 0; i < StringExtensions.getLength(toneString); i++)
			{
				// A gap tone goes between characters but not before the first or after the last;
				// for "1,2" with the defaults the result is 1 (100ms), gap (100ms), pause
				// (2000ms), gap (100ms), 2 (100ms).
				if (i > 0)
				{
					arrayList.add(new Tone(Tone.getEmptyValue(), interToneGap));
				}
				// The pause character always gets the fixed pause length instead of the clamped
				// duration.
				if (Global.equals(StringExtensions.substring(toneString, i, 1), Tone.getPauseValue()))
				{
					arrayList.add(new Tone(StringExtensions.substring(toneString, i, 1), 2000));
				}
				else
				{
					// Characters are not checked against the DTMF set; an unsupported character is
					// kept as the value and becomes event code -1 in toPacket.
					arrayList.add(new Tone(StringExtensions.substring(toneString, i, 1), duration));
				}
			}
			return (Tone[])arrayList.toArray(new Tone[0]);
		}
		[LineNumberTable(235)]
		public static string getAValue()
		{
			return "A";
		}
		[LineNumberTable(253)]
		public static string getBValue()
		{
			return "B";
		}
		[LineNumberTable(271)]
		public static string getCValue()
		{
			return "C";
		}
		[LineNumberTable(298)]
		public static string getDValue()
		{
			return "D";
		}
		[LineNumberTable(316)]
		public static string getEightValue()
		{
			return "8";
		}
		[LineNumberTable(352)]
		public static string getFiveValue()
		{
			return "5";
		}
		[LineNumberTable(370)]
		public static string getFourValue()
		{
			return "4";
		}
		[LineNumberTable(388)]
		public static string getHashValue()
		{
			return "#";
		}
		[LineNumberTable(406)]
		public static string getNineValue()
		{
			return "9";
		}
		[LineNumberTable(424)]
		public static string getOneValue()
		{
			return "1";
		}
		[LineNumberTable(473)]
		public static string getSevenValue()
		{
			return "7";
		}
		[LineNumberTable(491)]
		public static string getSixValue()
		{
			return "6";
		}
		[LineNumberTable(509)]
		public static string getStarValue()
		{
			return "*";
		}
		[LineNumberTable(527)]
		public static string getThreeValue()
		{
			return "3";
		}
		[LineNumberTable(549)]
		public static string getTwoValue()
		{
			return "2";
		}
		[LineNumberTable(576)]
		public static string getZeroValue()
		{
			return "0";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(602)]
		public static string toJson(Tone tone)
		{
			// ToneSerializeCallback writes the "value" and "duration" keys into the JSON object.
			return JsonSerializer.serializeObject(tone, new Tone.ToneSerializeCallback());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			134,
			130,
			99,
			142,
			131,
			142,
			131,
			142,
			131,
			142,
			131,
			142,
			131,
			142,
			131,
			142,
			131,
			142,
			131,
			142,
			131,
			142,
			131,
			142,
			132,
			142,
			132,
			142,
			132,
			142,
			132,
			142,
			132,
			142,
			132,
			142,
			132,
			142,
			164
		})]
		private static int eventCodeFromValue(string eventString)
		{
			// Comparisons are exact and case-sensitive, so "a" does not match "A" and falls
			// through to -1.
			if (java.lang.String.instancehelper_equals(eventString, "0"))
			{
				return 0;
			}
			if (java.lang.String.instancehelper_equals(eventString, "1"))
			{
				return 1;
			}
			if (java.lang.String.instancehelper_equals(eventString, "2"))
			{
				return 2;
			}
			if (java.lang.String.instancehelper_equals(eventString, "3"))
			{
				return 3;
			}
			if (java.lang.String.instancehelper_equals(eventString, "4"))
			{
				return 4;
			}
			if (java.lang.String.instancehelper_equals(eventString, "5"))
			{
				return 5;
			}
			if (java.lang.String.instancehelper_equals(eventString, "6"))
			{
				return 6;
			}
			if (java.lang.String.instancehelper_equals(eventString, "7"))
			{
				return 7;
			}
			if (java.lang.String.instancehelper_equals(eventString, "8"))
			{
				return 8;
			}
			if (java.lang.String.instancehelper_equals(eventString, "9"))
			{
				return 9;
			}
			// Codes 10 to 15 follow the order "*", "#", "A", "B", "C", "D", matching
			// valueFromEventCode.
			if (java.lang.String.instancehelper_equals(eventString, "*"))
			{
				return 10;
			}
			if (java.lang.String.instancehelper_equals(eventString, "#"))
			{
				return 11;
			}
			if (java.lang.String.instancehelper_equals(eventString, "A"))
			{
				return 12;
			}
			if (java.lang.String.instancehelper_equals(eventString, "B"))
			{
				return 13;
			}
			if (java.lang.String.instancehelper_equals(eventString, "C"))
			{
				return 14;
			}
			if (java.lang.String.instancehelper_equals(eventString, "D"))
			{
				return 15;
			}
			// The pause maps to 99, which lies outside the 0..15 key range.
			if (java.lang.String.instancehelper_equals(eventString, ","))
			{
				return 99;
			}
			// -1 marks a value with no event code, such as the empty gap value.
			return -1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(115)]
		public static Tone fromJson(string toneJson)
		{
			// ToneFactory supplies a blank tone, and ToneDeserializeCallback is given each key
			// with its raw JSON value to fill it in.
			return (Tone)JsonSerializer.deserializeObject(toneJson, new Tone.ToneFactory(), new Tone.ToneDeserializeCallback());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			107,
			162,
			237,
			72,
			100,
			131
		})]
		public static Tone[] fromJsonArray(string tonesJson)
		{
			// Each array element is parsed through FromJsonFunction, which calls fromJson.
			java.util.ArrayList arrayList = JsonSerializer.deserializeObjectArray(tonesJson, new Tone.FromJsonFunction());
			if (arrayList == null)
			{
				return null;
			}
			return (Tone[])arrayList.toArray(new Tone[0]);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(204)]
		public static Tone[] fromToneString(string toneString)
		{
			// Uses 100 ms tones with 100 ms gaps.
			return Tone.fromToneString(toneString, 100, 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(217)]
		public static Tone[] fromToneString(string toneString, int duration)
		{
			// The gap defaults to 100 ms; the duration is still clamped to 40..2000.
			return Tone.fromToneString(toneString, duration, 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(226)]
		public static Tone getA()
		{
			// This and the other single-key factories below build a 100 ms tone for their key.
			return new Tone(Tone.getAValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(244)]
		public static Tone getB()
		{
			return new Tone(Tone.getBValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(262)]
		public static Tone getC()
		{
			return new Tone(Tone.getCValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(280)]
		public static Tone getD()
		{
			return new Tone(Tone.getDValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(307)]
		public static Tone getEight()
		{
			return new Tone(Tone.getEightValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(343)]
		public static Tone getFive()
		{
			return new Tone(Tone.getFiveValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(361)]
		public static Tone getFour()
		{
			return new Tone(Tone.getFourValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(379)]
		public static Tone getHash()
		{
			return new Tone(Tone.getHashValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(397)]
		public static Tone getNine()
		{
			return new Tone(Tone.getNineValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(415)]
		public static Tone getOne()
		{
			return new Tone(Tone.getOneValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(433)]
		public static Tone getPause()
		{
			// Pause tones use 2000 ms, the same figure getPauseDuration returns and fromToneString
			// hard-codes.
			return new Tone(Tone.getPauseValue(), 2000);
		}
		[LineNumberTable(442)]
		public static int getPauseDuration()
		{
			return 2000;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(464)]
		public static Tone getSeven()
		{
			return new Tone(Tone.getSevenValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(482)]
		public static Tone getSix()
		{
			return new Tone(Tone.getSixValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(500)]
		public static Tone getStar()
		{
			return new Tone(Tone.getStarValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(518)]
		public static Tone getThree()
		{
			return new Tone(Tone.getThreeValue(), 100);
		}
		[LineNumberTable(531)]
		internal virtual long getTimestamp()
		{
			return this._timestamp;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(540)]
		public static Tone getTwo()
		{
			return new Tone(Tone.getTwoValue(), 100);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(567)]
		public static Tone getZero()
		{
			return new Tone(Tone.getZeroValue(), 100);
		}
		[LineNumberTable(new byte[]
		{
			158,
			251,
			66,
			104
		})]
		internal virtual void setTimestamp(long value)
		{
			this._timestamp = value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(617)]
		public virtual string toJson()
		{
			// Same output as the static toJson; only value and duration are written.
			return Tone.toJson(this);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(628)]
		public static string toJsonArray(Tone[] tones)
		{
			// Each element is serialized through ToJsonFunction, which calls the static toJson.
			return JsonSerializer.serializeObjectArray(tones, new Tone.ToJsonFunction());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			158,
			234,
			162,
			108
		})]
		public Tone(string value)
			: this(value, 100)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			158,
			227,
			162,
			115,
			158,
			115,
			158
		})]
		public override string toString()
		{
			// Empty gaps and pauses get labels because their values would print as blank or a bare
			// comma, e.g. "[empty] (100ms)", "[pause] (2000ms)" or "5 (100ms)".
			if (Global.equals(this.getValue(), Tone.getEmptyValue()))
			{
				return StringExtensions.format("[empty] ({0}ms)", IntegerExtensions.toString(java.lang.Integer.valueOf(this.getDuration())));
			}
			if (Global.equals(this.getValue(), Tone.getPauseValue()))
			{
				return StringExtensions.format("[pause] ({0}ms)", IntegerExtensions.toString(java.lang.Integer.valueOf(this.getDuration())));
			}
			return StringExtensions.format("{0} ({1}ms)", this.getValue(), IntegerExtensions.toString(java.lang.Integer.valueOf(this.getDuration())));
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			158,
			222,
			98,
			103,
			113,
			47,
			167
		})]
		public static string toToneString(Tone[] tones)
		{
			// Durations are dropped and gap tones add nothing, so
			// toToneString(fromToneString("1,2")) gives back "1,2".
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			foreach (Tone tone in tones)
			{
				StringBuilderExtensions.append(stringBuilder, tone.getValue());
			}
			return stringBuilder.toString();
		}
		[ThrowsAttribute(new string[]
		{
			"java.lang.CloneNotSupportedException"
		})]
		[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual object __n5a29863c39811c002e3c2751()
		{
			// Returns clone() typed as object, with the same duration and a reset remaining
			// duration.
			return this.clone();
		}
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/dtmf/Tone;>;")]
		[SpecialName]
		[EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.dtmf.Tone;")]
		internal sealed class ToneFactory : java.lang.Object, global::valmebex.mitavik.IFunction0
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[LineNumberTable(117)]
			public Tone invoke()
			{
				// Uses the private constructor, so the tone starts with a null value and zero
				// durations until the callback sets them.
				return new Tone();
			}
			[LineNumberTable(115)]
			internal ToneFactory()
			{
			}
			[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
			[LineNumberTable(115)]
			object global::valmebex.mitavik.IFunction0.invoke()
			{
				return this.invoke();
			}
		}
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/dtmf/Tone;Ljava/lang/String;Ljava/lang/String;>;")]
		[SpecialName]
		[EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.dtmf.Tone;")]
		internal sealed class ToneDeserializeCallback : java.lang.Object, global::valmebex.mitavik.IAction3
		{
			[LineNumberTable(119)]
			internal ToneDeserializeCallback()
			{
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				159,
				112,
				98,
				99,
				100,
				110,
				110,
				180,
				175
			})]
			public void invoke(Tone tone, string key, string valueJson)
			{
				// A null key and any key other than "value" or "duration" are ignored.
				if (key != null)
				{
					if (!Global.equals(key, "value"))
					{
						if (Global.equals(key, "duration"))
						{
							// Only the duration is set here; the remaining duration stays at the
							// factory default of 0.
							tone.setDuration(JsonSerializer.deserializeInteger(valueJson).getValue());
						}
					}
					else
					{
						tone.setValue(JsonSerializer.deserializeString(valueJson));
					}
				}
			}
			[LineNumberTable(119)]
			[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
			void IAction3.invoke(object obj1, object obj2, object obj3)
			{
				// Casts the untyped arguments to their expected types; arguments of another type
				// cause an InvalidCastException.
				this.invoke((Tone)obj1, (string)obj2, (string)obj3);
			}
		}
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Ljava/lang/String;Lfm/mitavik/dtmf/Tone;>;")]
		[SpecialName]
		[Implements(new string[]
		{
			"fm.mitavik.IFunctionDelegate1"
		})]
		[EnclosingMethod(null, "fromJsonArray", "(Ljava.lang.String;)[Lfm.mitavik.dtmf.Tone;")]
		internal sealed class FromJsonFunction : java.lang.Object, global::valmebex.mitavik.IFunctionDelegate1, global::valmebex.mitavik.IFunction1
		{
			[LineNumberTable(143)]
			internal FromJsonFunction()
			{
			}
			[LineNumberTable(148)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public Tone invoke(string toneJson)
			{
				// Parses one element of a JSON array through the single-tone path.
				return Tone.fromJson(toneJson);
			}
			[LineNumberTable(145)]
			public string getId()
			{
				// A fixed identifier string for this function.
				return "fm.mitavik.dtmf.Tone.fromJson";
			}
			[LineNumberTable(143)]
			[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
			object global::valmebex.mitavik.IFunction1.invoke(object obj)
			{
				return this.invoke((string)obj);
			}
		}
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/dtmf/Tone;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
		[SpecialName]
		[EnclosingMethod(null, "toJson", "(Lfm.mitavik.dtmf.Tone;)Ljava.lang.String;")]
		internal sealed class ToneSerializeCallback : java.lang.Object, global::valmebex.mitavik.IAction2
		{
			[LineNumberTable(602)]
			internal ToneSerializeCallback()
			{
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[Signature("(Lfm/mitavik/dtmf/Tone;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
			[LineNumberTable(new byte[]
			{
				158,
				247,
				66,
				125,
				127,
				3
			})]
			public void invoke(Tone obj, java.util.HashMap jsonObj)
			{
				// The value is stored under "value" as a JSON string, and the duration is stored
				// below under "duration" as a JSON integer; these are the two keys
				// ToneDeserializeCallback reads.
				HashMapExtensions.set(HashMapExtensions.getItem(jsonObj), "value", JsonSerializer.serializeString(obj.getValue()));
				HashMapExtensions.set(HashMapExtensions.getItem(jsonObj), "duration", JsonSerializer.serializeInteger(new NullableInteger(obj.getDuration())));
			}
			[LineNumberTable(602)]
			[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
			void IAction2.invoke(object obj1, object obj2)
			{
				this.invoke((Tone)obj1, (java.util.HashMap)obj2);
			}
		}
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Lfm/mitavik/dtmf/Tone;Ljava/lang/String;>;")]
		[SpecialName]
		[Implements(new string[]
		{
			"fm.mitavik.IFunctionDelegate1"
		})]
		[EnclosingMethod(null, "toJsonArray", "([Lfm.mitavik.dtmf.Tone;)Ljava.lang.String;")]
		internal sealed class ToJsonFunction : java.lang.Object, global::valmebex.mitavik.IFunctionDelegate1, global::valmebex.mitavik.IFunction1
		{
			[LineNumberTable(628)]
			internal ToJsonFunction()
			{
			}
			[LineNumberTable(633)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public string invoke(Tone tone)
			{
				// Serializes one array element through the single-tone path.
				return Tone.toJson(tone);
			}
			[LineNumberTable(630)]
			public string getId()
			{
				return "fm.mitavik.dtmf.Tone.toJson";
			}
			[LineNumberTable(628)]
			[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
			object global::valmebex.mitavik.IFunction1.invoke(object obj)
			{
				return this.invoke((Tone)obj);
			}
		}
	}
}
