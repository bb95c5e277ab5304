/*
 * Models SDP attributes and option tags, most of them for ICE. Each attribute subclass records its
 * AttributeType in its constructor, checks its input, and returns its text form from
 * getAttributeValue. Its static fromAttributeValue builds an instance back from that text. Remote
 * candidates are read and written as space-separated groups of three tokens. OptionTagType is an
 * enum-style class whose static constructor builds a lookup from assigned value to instance.
 */
using System;
using System.Text;
using valmebex.mitavik.sdp;
using valmebex.mitavik.sdp.ice;
namespace valmebex.mitavik.sdp.ice {
	
	
	public class PasswordAttribute : Attribute {
		
		private string _password;
		
		/// <summary>
		/// Accepts only passwords of 22 to 256 characters. The attribute type is set before the
		/// check runs.
		/// </summary>
		public PasswordAttribute(string password) {
			base.setAttributeType(AttributeType.IcePasswordAttribute);
			if (((password.Length < 22) 
						|| (password.Length > 256))) {
				throw new java.lang.RuntimeException(new java.lang.Exception("password must be at least 22 characters long up to 256 characters."));
			}
			this.setPassword(password);
		}
		
		public virtual string getPassword() {
			return this._password;
		}
		
		/// <summary>
		/// Parsing applies the same length rule as the constructor, so a short value in the text
		/// throws instead of producing an attribute.
		/// </summary>
		public static PasswordAttribute fromAttributeValue(string value) {
			return new PasswordAttribute(value);
		}
		
		private void setPassword(string value) {
			this._password = value;
		}
		
		/// <summary>
		/// Returns the GUID's text with its dashes removed. The no-argument constructor passes this
		/// value through the same 22-to-256 length check.
		/// </summary>
		public static string generatePassword() {
			return Guid.newGuid().toString().Replace("-", "");
		}
		
		protected internal override string getAttributeValue() {
			return this.getPassword();
		}
		
		public PasswordAttribute() : 
				this(generatePassword()) {
		}
	}
	
	/// <summary>
	/// Holds one remote candidate: a component id, a connection address and a port.
	/// </summary>
	public class RemoteCandidate : java.lang.Object {
		
		private int _componentId;
		
		private string _connectionAddress;
		
		private int _port;
		
		/// <summary>
		/// Only the address is checked for null. The component id and port are stored without any
		/// range check.
		/// </summary>
		public RemoteCandidate(int componentId, string connectionAddress, int port) {
			if ((connectionAddress == null)) {
				throw new java.lang.RuntimeException(new java.lang.Exception("connectionAddress cannot be null."));
			}
			this.setComponentId(componentId);
			this.setConnectionAddress(connectionAddress);
			this.setPort(port);
		}
		
		private void setComponentId(int value) {
			this._componentId = value;
		}
		
		private void setConnectionAddress(string value) {
			this._connectionAddress = value;
		}
		
		private void setPort(int value) {
			this._port = value;
		}
		
		public virtual int getComponentId() {
			return this._componentId;
		}
		
		public virtual string getConnectionAddress() {
			return this._connectionAddress;
		}
		
		public virtual int getPort() {
			return this._port;
		}
		
		/// <summary>
		/// Expects at least three space-separated tokens, in the order component id, address, port.
		/// For example, "1 host 5000" gives component 1, address "host" and port 5000. Any tokens
		/// after the third are ignored.
		/// </summary>
		public static RemoteCandidate parse(string s) {
			string[] splits = s.Split(' ');
			int componentId = ParseAssistant.parseIntegerValue(splits[0]);
			string connectionAddress = splits[1];
			int port = ParseAssistant.parseIntegerValue(splits[2]);
			return new RemoteCandidate(componentId, connectionAddress, port);
		}
		
		/// <summary>
		/// Writes the same three-token form that parse reads, so the output of toString can be
		/// parsed back.
		/// </summary>
		public override string toString() {
			StringBuilder sb = new StringBuilder();
			sb.Append(this.getComponentId().ToString());
			sb.Append(" ");
			sb.Append(this.getConnectionAddress());
			sb.Append(" ");
			sb.Append(this.getPort().ToString());
			return sb.ToString();
		}
	}
	
	public class RemoteCandidatesAttribute : Attribute {
		
		private RemoteCandidate[] _candidates;
		
		/// <summary>
		/// Walks the tokens three at a time and turns each group into one candidate. For example,
		/// "1 a 5000 2 b 5001" gives two candidates, with ports 5000 and 5001.
		/// </summary>
		public static RemoteCandidatesAttribute fromAttributeValue(string value) {
			string[] splits = value.Split(' ');
			java.util.ArrayList candidates = new java.util.ArrayList();
			for (int i = 0; (i < splits.Length); i += 3) {
				string[] candidateSplits = StringAssistant.subArray(splits, i, 3);
				string candidateString = string.Join(" ", candidateSplits);
				RemoteCandidate candidate = RemoteCandidate.parse(candidateString);
				candidates.add(candidate);
			}
			RemoteCandidatesAttribute attr = new RemoteCandidatesAttribute();
			attr.setCandidates(((RemoteCandidate[])(candidates.toArray(new RemoteCandidate[0]))));
			return attr;
		}
		
		/// <summary>
		/// Used only by fromAttributeValue, which sets the candidates straight after construction
		/// and so skips the null check in the public constructor.
		/// </summary>
		private RemoteCandidatesAttribute() {
			base.setAttributeType(AttributeType.IceRemoteCandidatesAttribute);
		}
		
		private void setCandidates(RemoteCandidate[] value) {
			this._candidates = value;
		}
		
		public virtual RemoteCandidate[] getCandidates() {
			return this._candidates;
		}
		
		/// <summary>
		/// Joins each candidate's three-token text with single spaces. This produces the flat token
		/// list that fromAttributeValue splits again.
		/// </summary>
		protected internal override string getAttributeValue() {
			string[] candidateStrings = new string[this.getCandidates().Length];
			for (int i = 0; (i < this.getCandidates().Length); i++) {
				candidateStrings[i] = this.getCandidates()[i].toString();
			}
			return string.Join(" ", candidateStrings);
		}
		
		public RemoteCandidatesAttribute(RemoteCandidate[] candidates) {
			base.setAttributeType(AttributeType.IceRemoteCandidatesAttribute);
			if ((candidates == null)) {
				throw new java.lang.RuntimeException(new java.lang.Exception("candidates cannot be null."));
			}
			this.setCandidates(candidates);
		}
	}
	
	public abstract class TransportProtocol : java.lang.Object {
		
		/// <summary>
		/// Gives the transport names as lowercase strings.
		/// </summary>
		public static string getUdp() {
			return "udp";
		}
		
		public static string getTcp() {
			return "tcp";
		}
	}
	
	public class TrickleIceOptionTag : OptionTag {
		
		public TrickleIceOptionTag() {
			base.setType(OptionTagType.Trickle);
		}
		
		/// <summary>
		/// The text comes from OptionTag's shared trickle string rather than from a field of this
		/// instance.
		/// </summary>
		public override string toString() {
			return OptionTag.getTrickle();
		}
	}
	
	public class UfragAttribute : Attribute {
		
		private string _ufrag;
		
		public UfragAttribute(string ufrag) {
			base.setAttributeType(AttributeType.IceUfragAttribute);
			if (((ufrag.Length < 4) 
						|| (ufrag.Length > 256))) {
				throw new java.lang.RuntimeException(new java.lang.Exception("ufrag must be at least 4 characters long up to 256 characters."));
			}
			this.setUfrag(ufrag);
		}
		
		public virtual string getUfrag() {
			return this._ufrag;
		}
		
		public static UfragAttribute fromAttributeValue(string value) {
			return new UfragAttribute(value);
		}
		
		private void setUfrag(string value) {
			this._ufrag = value;
		}
		
		public static string generateUfrag() {
			return Guid.newGuid().toString().Replace("-", "").Substring(0, 8);
		}
		
		protected internal override string getAttributeValue() {
			return this.getUfrag();
		}
		
		public UfragAttribute() : 
				this(generateUfrag()) {
		}
	}
	
	/// <summary>
	/// Keeps an unrecognised option tag's raw text so that it can be written back unchanged.
	/// </summary>
	public class UnknownIceOptionTag : OptionTag {
		
		private string _tagString;
		
		public UnknownIceOptionTag(string tagString) {
			base.setType(OptionTagType.Unknown);
			this.setTagString(tagString);
		}
		
		public virtual string getTagString() {
			return this._tagString;
		}
		
		private void setTagString(string value) {
			this._tagString = value;
		}
		
		public override string toString() {
			return this.getTagString();
		}
	}
	
	[Serializable()]
	public sealed class OptionTagType : java.lang.Enum {
		
		/// <summary>
		/// Each constant has both a position (ordinal) and a separate assigned value: Unknown is
		/// position 0 with value 1, and Trickle is position 1 with value 2.
		/// </summary>
		public static OptionTagType Unknown {
			get {
				return unknownType;
			}
		}
		
		internal static OptionTagType unknownType = new OptionTagType("Unknown", 0, 1);
		
		public static OptionTagType Trickle {
			get {
				return trickleType;
			}
		}
		
		internal static OptionTagType trickleType = new OptionTagType("Trickle", 1, 2);
		
		private int value;
		
		private static java.util.Map lookup;
		
		private static OptionTagType[] allValues;
		
		private OptionTagType(string str, int i, int value) : 
				base(str, i) {
			this.value = value;
			System.GC.KeepAlive(this);
		}
		
		public int getAssignedValue() {
			return this.value;
		}
		
		/// <summary>
		/// Returns a copy, so callers cannot change the shared array.
		/// </summary>
		public static OptionTagType[] values() {
			return ((OptionTagType[])(allValues.Clone()));
		}
		
		public static OptionTagType valueOf(string name) {
			return ((OptionTagType)(java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.sdp.ice.OptionTagType>.Value, name)));
		}
		
		/// <summary>
		/// Searches by assigned value, not by position. getByAssignedValue(2) returns Trickle. A
		/// value with no constant, such as 0, finds no entry in the HashMap and gives null.
		/// </summary>
		public static OptionTagType getByAssignedValue(int value) {
			return ((OptionTagType)(lookup.get(java.lang.Integer.valueOf(value))));
		}
		
		/// <summary>
		/// The static field initializers have already created both instances before this body runs.
		/// This is why allValues and the lookup can use them here.
		/// </summary>
		static OptionTagType() {
			allValues = new OptionTagType[] {
					unknownType,
					trickleType};
			lookup = new java.util.HashMap();
			java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.sdp.ice.OptionTagType>.Value).iterator();
			while (iterator.hasNext()) {
				OptionTagType cur = ((OptionTagType)(iterator.next()));
				lookup.put(java.lang.Integer.valueOf(cur.getAssignedValue()), cur);
			}
		}
		
		/// <summary>
		/// Mirrors the positions 0 and 1, not the assigned values 1 and 2.
		/// </summary>
		[Serializable()]
		public enum __Enum {
			
			Unknown = 0,
			
			Trickle = 1,
		}
	}
}
namespace valmebex.mitavik.sdp {
	
	
	public class InactiveAttribute : DirectionAttribute {
		
		/// <summary>
		/// The argument is ignored, because this attribute has no value.
		/// </summary>
		public static InactiveAttribute fromAttributeValue(string value) {
			return new InactiveAttribute();
		}
		
		/// <summary>
		/// Shares the DirectionAttribute type with the other direction attributes. Only
		/// getStreamDirection tells them apart.
		/// </summary>
		public InactiveAttribute() {
			base.setAttributeType(AttributeType.DirectionAttribute);
		}
		
		/// <summary>
		/// Returns null because the attribute has no value part.
		/// </summary>
		protected internal override string getAttributeValue() {
			return null;
		}
		
		public override StreamDirection getStreamDirection() {
			return StreamDirection.Inactive;
		}
	}
	
	public class KeywordsAttribute : Attribute {
		
		private string _keywords;
		
		public static KeywordsAttribute fromAttributeValue(string value) {
			return new KeywordsAttribute(value);
		}
		
		/// <summary>
		/// Rejects null but otherwise stores the text as given, including empty text.
		/// </summary>
		public KeywordsAttribute(string keywords) {
			base.setAttributeType(AttributeType.KeywordsAttribute);
			if ((keywords == null)) {
				throw new java.lang.RuntimeException(new java.lang.Exception("keywords cannot be null."));
			}
			this.setKeywords(keywords);
		}
		
		public virtual string getKeywords() {
			return this._keywords;
		}
		
		private void setKeywords(string value) {
			this._keywords = value;
		}
		
		protected internal override string getAttributeValue() {
			return this.getKeywords();
		}
	}
	
	public class LanguageAttribute : Attribute {
		
		private string _languageTag;
		
		public static LanguageAttribute fromAttributeValue(string value) {
			return new LanguageAttribute(value);
		}
		
		/// <summary>
		/// The language tag is stored without checking its format; only null is rejected.
		/// </summary>
		public LanguageAttribute(string languageTag) {
			base.setAttributeType(AttributeType.LanguageAttribute);
			if ((languageTag == null)) {
				throw new java.lang.RuntimeException(new java.lang.Exception("languageTag cannot be null."));
			}
			this.setLanguageTag(languageTag);
		}
		
		public virtual string getLanguageTag() {
			return this._languageTag;
		}
		
		private void setLanguageTag(string value) {
			this._languageTag = value;
		}
		
		protected internal override string getAttributeValue() {
			return this.getLanguageTag();
		}
	}
	
	public class MaxPacketTimeAttribute : Attribute {
		
		private int _maxPacketTime;
		
		/// <summary>
		/// Reads the value as an integer through ParseAssistant, then stores it through the private
		/// setter.
		/// </summary>
		public static MaxPacketTimeAttribute fromAttributeValue(string value) {
			MaxPacketTimeAttribute maxPacketTimeAttribute = new MaxPacketTimeAttribute();
			maxPacketTimeAttribute.setMaxPacketTime(ParseAssistant.parseIntegerValue(value));
			return maxPacketTimeAttribute;
		}
		
		private MaxPacketTimeAttribute() {
			base.setAttributeType(AttributeType.MaxPacketTimeAttribute);
		}
		
		private void setMaxPacketTime(int value) {
			this._maxPacketTime = value;
		}
		
		public virtual int getMaxPacketTime() {
			return this._maxPacketTime;
		}
		
		/// <summary>
		/// Writes the number back in decimal, so it matches what fromAttributeValue reads.
		/// </summary>
		protected internal override string getAttributeValue() {
			return this.getMaxPacketTime().ToString();
		}
		
		public MaxPacketTimeAttribute(int maxPacketTime) {
			base.setAttributeType(AttributeType.MaxPacketTimeAttribute);
			this.setMaxPacketTime(maxPacketTime);
		}
	}
}
