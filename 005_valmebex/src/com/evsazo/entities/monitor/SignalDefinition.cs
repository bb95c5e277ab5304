/*
 * Describes a monitored signal as a Spring Data MongoDB document in the signalDefinition
 * collection, and Jackson leaves null properties out of the JSON. The outer class holds identity,
 * ownership and display data, plus one nested SignalCollection with settings for gathering values.
 * That SignalCollection in turn holds an ordered list of SignalMap entries, each pairing an op and
 * an argument with a state. All three types are mutable beans with paired getters and setters.
 * Each one defines value equality over every field and builds its hash code from the same fields.
 */
using java.lang;
using java.util;
using SignalMap = com.evsazo.entities.monitor.SignalDefinition.SignalMap;
using SignalCollection = com.evsazo.entities.monitor.SignalDefinition.SignalCollection;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.fasterxml.jackson.annotation;
using org.springframework.data.annotation;
using org.springframework.data.mongodb.core.mapping;

namespace com.evsazo.entities.monitor
{ 

	

	/// <summary>
	/// This NON_NULL setting covers only this class. The nested classes carry their own, so an
	/// unset field in a collection or a map entry is also left out of the JSON.
	/// </summary>
	[JsonInclude(JsonInclude.Include.NON_NULL)]
[Document(collection="signalDefinition")]
public class SignalDefinition : java.lang.Object
{
	/// <summary>
	/// The Id annotation maps this field to the document's _id key. It is null on a new object
	/// until it is set.
	/// </summary>
	[Id]
	private string id;
	private string account;
	private string configOwner;
	private string label;
	private string kind;
	private string unit;
	/// <summary>
	/// This is a raw List that holds strings, according to its generic signature. Equality compares
	/// it element by element in order, so the same states in a different order make two definitions
	/// unequal.
	/// </summary>
	[Signature("Ljava/util/List<Ljava/lang/String;>;")]
	private List states;
	private string icon;
	private string source;
	private string desc;
	/// <summary>
	/// The flags are boxed Boolean rather than bool, so a setter can store null. The constructor
	/// starts both at false, so they are written to JSON unless someone clears them.
	/// </summary>
	private Boolean builtin;
	private Boolean isNew;
	private string method;
	/// <summary>
	/// This nested settings object stays null until it is set, and while it is null it is omitted
	/// from the JSON.
	/// </summary>
	private SignalCollection collection;

	[LineNumberTable(new byte[] { 159, 133, 162, 233, 59, 109, 237, 69 })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public SignalDefinition()
	{
		// Boolean.valueOf(false) returns the shared FALSE instance, so these defaults compare
		// equal under Objects.equals to any other false value.
		builtin = Boolean.valueOf(false);
		isNew = Boolean.valueOf(false);
	}

	[LineNumberTable(43)]
	public virtual string getId() => id;

	[LineNumberTable(new byte[] { 159, 131, 162, 104 })]
	public virtual void setId(string id) => this.id = id;

	[LineNumberTable(51)]
	public virtual string getAccount() => account;

	[LineNumberTable(new byte[] { 159, 129, 162, 104 })]
	public virtual void setAccount(string account) => this.account = account;

	[LineNumberTable(59)]
	public virtual string getConfigOwner() => configOwner;

	[LineNumberTable(new byte[] { 159, 127, 162, 104 })]
	public virtual void setConfigOwner(string configOwner) => this.configOwner = configOwner;

	[LineNumberTable(67)]
	public virtual string getLabel() => label;

	[LineNumberTable(new byte[] { 159, 125, 162, 104 })]
	public virtual void setLabel(string label) => this.label = label;

	[LineNumberTable(75)]
	public virtual string getKind() => kind;

	[LineNumberTable(new byte[] { 159, 123, 162, 104 })]
	public virtual void setKind(string kind) => this.kind = kind;

	[LineNumberTable(83)]
	public virtual string getUnit() => unit;

	[LineNumberTable(new byte[] { 159, 121, 162, 104 })]
	public virtual void setUnit(string unit) => this.unit = unit;

	/// <summary>
	/// Returns the stored list itself, not a copy, so edits made through it change this definition
	/// and its hash.
	/// </summary>
	[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
	[LineNumberTable(91)]
	public virtual List getStates() => states;

	[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
	[LineNumberTable(new byte[] { 159, 119, 162, 104 })]
	public virtual void setStates(List states) => this.states = states;

	[LineNumberTable(99)]
	public virtual string getIcon() => icon;

	[LineNumberTable(new byte[] { 159, 117, 162, 104 })]
	public virtual void setIcon(string icon) => this.icon = icon;

	[LineNumberTable(107)]
	public virtual string getSource() => source;

	[LineNumberTable(new byte[] { 159, 115, 162, 104 })]
	public virtual void setSource(string source) => this.source = source;

	[LineNumberTable(115)]
	public virtual string getDesc() => desc;

	[LineNumberTable(new byte[] { 159, 113, 162, 104 })]
	public virtual void setDesc(string desc) => this.desc = desc;

	[LineNumberTable(123)]
	public virtual Boolean getBuiltin() => builtin;

	[LineNumberTable(new byte[] { 159, 111, 162, 104 })]
	public virtual void setBuiltin(Boolean builtin) => this.builtin = builtin;

	[LineNumberTable(131)]
	public virtual Boolean getIsNew() => isNew;

	[LineNumberTable(new byte[] { 159, 109, 162, 104 })]
	public virtual void setIsNew(Boolean isNew) => this.isNew = isNew;

	[LineNumberTable(139)]
	public virtual string getMethod() => method;

	[LineNumberTable(new byte[] { 159, 107, 162, 104 })]
	public virtual void setMethod(string method) => this.method = method;

	[LineNumberTable(147)]
	public virtual SignalCollection getCollection() => collection;

	[LineNumberTable(new byte[] { 159, 105, 162, 104 })]
	public virtual void setCollection(SignalCollection collection) => this.collection = collection;

	[LineNumberTable(new byte[]
	{
		159, 102, 130, 103, 116, 104, 127, 4, 119, 119,
		119, 119, 119, 119, 119, 119, 116, 116, 116, 116,
		236, 51
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool equals(object o)
	{
		// If both sides are the same reference, the method returns true at once and skips the
		// field comparisons.
		if ((object)this == o) return true;
		// The check compares exact runtime types, so an instance of a subclass never equals a
		// SignalDefinition, even with identical fields. It also guarantees that the cast below
		// cannot fail.
		if (o == null || GetType() != o.GetType()) return false;
		SignalDefinition other = (SignalDefinition)o;
		// Objects.equals treats two nulls as equal and null against non-null as unequal. So two
		// fresh objects, which hold only the default false flags, compare equal. The && chain
		// stops at the first field that differs. Keep this field list in step with hashCode.
		return Objects.equals(id, other.id) && Objects.equals(account, other.account) && Objects.equals(configOwner, other.configOwner) && Objects.equals(label, other.label) && Objects.equals(kind, other.kind) && Objects.equals(unit, other.unit) && Objects.equals(states, other.states) && Objects.equals(icon, other.icon) && Objects.equals(source, other.source) && Objects.equals(desc, other.desc) && Objects.equals(builtin, other.builtin) && Objects.equals(isNew, other.isNew) && Objects.equals(method, other.method) && Objects.equals(collection, other.collection);
	}

	/// <summary>
	/// Hashes the same fourteen fields as equals, so equal objects give equal hashes, and
	/// Objects.hash counts null fields as 0. Every field is mutable. If one changes after the
	/// object has been added to a hash-based set or used as a map key, its hash changes and the
	/// lookup no longer finds it.
	/// </summary>
	[LineNumberTable(183)]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int hashCode() => Objects.hash(new object[14]
	{
		id,
		account,
		configOwner,
		label,
		kind,
		unit,
		states,
		icon,
		source,
		desc,
		builtin,
		isNew,
		method,
		collection
	});

		/// <summary>
		/// Holds the settings for gathering a signal's value, and every field is optional. The
		/// Integer fields are boxed, so a number that is absent stays null and is left out of the
		/// JSON instead of being written as 0.
		/// </summary>
		[JsonInclude(JsonInclude.Include.NON_NULL)]
	public class SignalCollection : java.lang.Object
	{
		private string metric;
		private Integer intervalMin;
		private string path;
		private string parse;
		private string regex;
		private string cmd;
		private Integer timeoutSec;
		private string pattern;
		private string capture;
		private string url;
		private string verb;
		private string read;
		private string jsonPath;
		private string unit;
		private Integer sinceMin;
		/// <summary>
		/// Holds SignalMap entries in order, according to the generic signature. When two
		/// collections are compared, these entries are matched pairwise in order using
		/// SignalMap.equals.
		/// </summary>
		[Signature("Ljava/util/List<Lcom/evsazo/entities/monitor/SignalDefinition$SignalMap;>;")]
		private List map;
		private string fallback;

		/// <summary>
		/// Leaves every field null, so a new instance serializes to an empty JSON object.
		/// </summary>
		[LineNumberTable(193)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SignalCollection()
		{
		}

		[LineNumberTable(220)]
		public virtual string getMetric() => metric;

		[LineNumberTable(new byte[] { 159, 86, 66, 104 })]
		public virtual void setMetric(string metric) => this.metric = metric;

		[LineNumberTable(228)]
		public virtual Integer getIntervalMin() => intervalMin;

		[LineNumberTable(new byte[] { 159, 84, 66, 104 })]
		public virtual void setIntervalMin(Integer intervalMin) => this.intervalMin = intervalMin;

		[LineNumberTable(236)]
		public virtual string getPath() => path;

		[LineNumberTable(new byte[] { 159, 82, 66, 104 })]
		public virtual void setPath(string path) => this.path = path;

		[LineNumberTable(244)]
		public virtual string getParse() => parse;

		[LineNumberTable(new byte[] { 159, 80, 66, 104 })]
		public virtual void setParse(string parse) => this.parse = parse;

		[LineNumberTable(252)]
		public virtual string getRegex() => regex;

		[LineNumberTable(new byte[] { 159, 78, 66, 104 })]
		public virtual void setRegex(string regex) => this.regex = regex;

		[LineNumberTable(260)]
		public virtual string getCmd() => cmd;

		[LineNumberTable(new byte[] { 159, 76, 66, 104 })]
		public virtual void setCmd(string cmd) => this.cmd = cmd;

		[LineNumberTable(268)]
		public virtual Integer getTimeoutSec() => timeoutSec;

		[LineNumberTable(new byte[] { 159, 74, 66, 104 })]
		public virtual void setTimeoutSec(Integer timeoutSec) => this.timeoutSec = timeoutSec;

		[LineNumberTable(276)]
		public virtual string getPattern() => pattern;

		[LineNumberTable(new byte[] { 159, 72, 66, 104 })]
		public virtual void setPattern(string pattern) => this.pattern = pattern;

		[LineNumberTable(284)]
		public virtual string getCapture() => capture;

		[LineNumberTable(new byte[] { 159, 70, 66, 104 })]
		public virtual void setCapture(string capture) => this.capture = capture;

		[LineNumberTable(292)]
		public virtual string getUrl() => url;

		[LineNumberTable(new byte[] { 159, 68, 66, 104 })]
		public virtual void setUrl(string url) => this.url = url;

		[LineNumberTable(300)]
		public virtual string getVerb() => verb;

		[LineNumberTable(new byte[] { 159, 66, 66, 104 })]
		public virtual void setVerb(string verb) => this.verb = verb;

		[LineNumberTable(308)]
		public virtual string getRead() => read;

		[LineNumberTable(new byte[] { 159, 64, 66, 104 })]
		public virtual void setRead(string read) => this.read = read;

		[LineNumberTable(316)]
		public virtual string getJsonPath() => jsonPath;

		[LineNumberTable(new byte[] { 159, 62, 66, 104 })]
		public virtual void setJsonPath(string jsonPath) => this.jsonPath = jsonPath;

		[LineNumberTable(324)]
		public virtual string getUnit() => unit;

		[LineNumberTable(new byte[] { 159, 60, 66, 104 })]
		public virtual void setUnit(string unit) => this.unit = unit;

		[LineNumberTable(332)]
		public virtual Integer getSinceMin() => sinceMin;

		[LineNumberTable(new byte[] { 159, 58, 66, 104 })]
		public virtual void setSinceMin(Integer sinceMin) => this.sinceMin = sinceMin;

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/monitor/SignalDefinition$SignalMap;>;")]
		[LineNumberTable(340)]
		public virtual List getMap() => map;

		/// <summary>
		/// Stores the caller's list reference itself. Later changes to that list therefore show up
		/// here and in equals and hashCode.
		/// </summary>
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/monitor/SignalDefinition$SignalMap;>;)V")]
		[LineNumberTable(new byte[] { 159, 56, 66, 104 })]
		public virtual void setMap(List map) => this.map = map;

		[LineNumberTable(348)]
		public virtual string getFallback() => fallback;

		[LineNumberTable(new byte[] { 159, 54, 66, 104 })]
		public virtual void setFallback(string fallback) => this.fallback = fallback;

		[LineNumberTable(new byte[]
		{
			159, 53, 98, 103, 116, 104, 127, 4, 119, 119,
			119, 119, 119, 119, 119, 119, 119, 119, 119, 116,
			116, 116, 116, 236, 48
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			if ((object)this == o) return true;
			// Uses the same exact-type check as the outer class. SignalCollection is nested inside
			// SignalDefinition but does not derive from it, so the two never compare equal.
			if (o == null || GetType() != o.GetType()) return false;
			SignalDefinition.SignalCollection other = (SignalDefinition.SignalCollection)o;
			// All seventeen fields must match. Integer values are compared by value through
			// equals, so two separately boxed equal numbers still match.
			return Objects.equals(metric, other.metric) && Objects.equals(intervalMin, other.intervalMin) && Objects.equals(path, other.path) && Objects.equals(parse, other.parse) && Objects.equals(regex, other.regex) && Objects.equals(cmd, other.cmd) && Objects.equals(timeoutSec, other.timeoutSec) && Objects.equals(pattern, other.pattern) && Objects.equals(capture, other.capture) && Objects.equals(url, other.url) && Objects.equals(verb, other.verb) && Objects.equals(read, other.read) && Objects.equals(jsonPath, other.jsonPath) && Objects.equals(unit, other.unit) && Objects.equals(sinceMin, other.sinceMin) && Objects.equals(map, other.map) && Objects.equals(fallback, other.fallback);
		}

		/// <summary>
		/// Uses the same seventeen fields as equals, so any new field must be added to both.
		/// </summary>
		[LineNumberTable(381)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode() => Objects.hash(new object[17]
		{
			metric,
			intervalMin,
			path,
			parse,
			regex,
			cmd,
			timeoutSec,
			pattern,
			capture,
			url,
			verb,
			read,
			jsonPath,
			unit,
			sinceMin,
			map,
			fallback
		});
	}

		/// <summary>
		/// One entry in a collection's map list. It keeps an op and an arg side by side with their
		/// state, and nothing in this class interprets them.
		/// </summary>
		[JsonInclude(JsonInclude.Include.NON_NULL)]
	public class SignalMap : java.lang.Object
	{
		private string op;
		/// <summary>
		/// Typed as object, so it can hold any value. Its equality and hash come from that value's
		/// own equals and hashCode.
		/// </summary>
		private object arg;
		private string state;

		[LineNumberTable(388)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SignalMap()
		{
		}

		[LineNumberTable(394)]
		public virtual string getOp() => op;

		[LineNumberTable(new byte[] { 159, 43, 130, 104 })]
		public virtual void setOp(string op) => this.op = op;

		[LineNumberTable(402)]
		public virtual object getArg() => arg;

		[LineNumberTable(new byte[] { 159, 41, 130, 104 })]
		public virtual void setArg(object arg) => this.arg = arg;

		[LineNumberTable(410)]
		public virtual string getState() => state;

		[LineNumberTable(new byte[] { 159, 39, 130, 104 })]
		public virtual void setState(string state) => this.state = state;

		[LineNumberTable(new byte[] { 159, 38, 162, 103, 116, 104, 127, 1, 116, 12 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			if ((object)this == o) return true;
			if (o == null || GetType() != o.GetType()) return false;
			SignalDefinition.SignalMap other = (SignalDefinition.SignalMap)o;
			// This compares three fields, and a null arg matches only another null arg.
			return Objects.equals(op, other.op) && Objects.equals(arg, other.arg) && Objects.equals(state, other.state);
		}

		/// <summary>
		/// Hashes the same three fields, so equal entries hash alike. That keeps a list of entries
		/// consistent with SignalCollection.hashCode.
		/// </summary>
		[LineNumberTable(429)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode() => Objects.hash(new object[3]
		{
			op,
			arg,
			state
		});
	}
}
}
