/*
 * Stores one on-screen-menu mapping as a MongoDB document in the osdMenuMap collection, keyed by a
 * string id. The static buildId helper forms an id from model, firmware version and feature.
 * Nothing here links buildId to the id field, so callers must pass its result to setId themselves.
 * Two lists of OsdStep objects, anchor and steps, carry the step data. The string and number
 * fields record toggle and verify details, confidence, origin and timing. Every member apart from
 * safe and buildId is a plain getter or setter with no checks.
 */
#pragma warning disable 1591

namespace com.evsazo.entities.osd
{
	[global::System.Serializable]
	[global::IKVM.Attributes.DynamicAnnotation(new object[] { (byte)64, "Lorg/springframework/data/mongodb/core/mapping/Document;", "collection", "osdMenuMap" })]
	public class OsdMenuMapEntry : global::java.lang.Object, global::java.io.Serializable.__Interface
	{
		
		#region Constructors
		
		[global::IKVM.Attributes.LineNumberTable(11)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OsdMenuMapEntry()
		{
		}
		#pragma warning restore 1591
		
		#endregion

		#region Fields
		private const long serialVersionUID = 1L;
		
		// The Spring Data Id annotation makes this field the document key, so two entries with the
		// same id value refer to the same stored document.
		[global::IKVM.Attributes.DynamicAnnotation(new object[] { (byte)64, "Lorg/springframework/data/annotation/Id;" })]
		private string id;
		
		private string model;
		
		private string firmwareVersion;

	    private string feature;
		
		// Stays null until setAnchor is called. Per its generic signature it holds OsdStep items.
		// The setter keeps the caller's list reference rather than a copy, so later edits to that
		// list show up in this entry.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/evsazo/entities/osd/OsdStep;>;")]
		private global::java.util.List anchor;
		
		// Has the same element type and null default as anchor, and its setter likewise stores the
		// caller's list itself.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/evsazo/entities/osd/OsdStep;>;")]
		private global::java.util.List steps;
		
		private string toggleType;
		
		private string toggleSemantics;
		
		private string verifyType;
		
		
		private string verifyDetail;
		
		
		private string resolution;
		
		// Defaults to 0.0. No range is enforced here, so any double, including a negative value or
		// NaN, is stored as given.
		private double confidence;
		
		private string learnedFrom;
		
		private string source;
		
		// Starts at 1 for an entry built with the constructor. setSchemaVersion accepts any int
		// without a check.
		private int schemaVersion = 1;
		
		// Both time fields are raw longs that default to 0. No unit is fixed here, and no setter
		// in this class refreshes lastUpdated when other fields change.
		private long creationTime;
		
		private long lastUpdated;
		
		// False by default, and only setStale changes it.
		private bool stale;
		#endregion
		
		#region Methods
		#pragma warning disable 1591

		
		// Normalizes one part of an id. A null part becomes the empty string, and any other part
		// goes through Java String.trim, which strips leading and trailing characters up to and
		// including the space character. For example, "  A1 " becomes "A1".
		[global::IKVM.Attributes.LineNumberTable(68)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string safe(string s) 
		{
			return s == null?"":global::java.lang.String.instancehelper_trim(s);
		}
		
		// Joins the three normalized parts with # between them, so the result always holds the two
		// added separators even when parts are empty. Tracing buildId(" M1 ", null, "pip") gives
		// "M1", "" and "pip", so the id is "M1##pip". All-null input gives "##". Parts are not
		// escaped, so a # already inside a part stays in the id as is.
		[global::IKVM.Attributes.LineNumberTable(64)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string buildId(string model, string firmwareVersion, string feature) 
		{
			return new global::java.lang.StringBuilder().append(global::com.evsazo.entities.osd.OsdMenuMapEntry.safe(model)).append("#").append(global::com.evsazo.entities.osd.OsdMenuMapEntry.safe(firmwareVersion)).append("#").append(global::com.evsazo.entities.osd.OsdMenuMapEntry.safe(feature)).toString();
		}
		
		[global::IKVM.Attributes.LineNumberTable(71)]
		public virtual string getId() 
		{
			return id;
		}
		
		// Stores the id exactly as given, with no trimming. Call buildId first if the id must
		// follow the model#firmware#feature form.
		[global::IKVM.Attributes.LineNumberTable(72)]
		public virtual void setId(string id) 
		{
			this.id = id;
		}
		
		[global::IKVM.Attributes.LineNumberTable(74)]
		public virtual string getModel() 
		{
			return model;
		}
		
		[global::IKVM.Attributes.LineNumberTable(75)]
		public virtual void setModel(string model) 
		{
			this.model = model;
		}
		
		[global::IKVM.Attributes.LineNumberTable(77)]
		public virtual string getFirmwareVersion() 
		{
			return firmwareVersion;
		}
		
		[global::IKVM.Attributes.LineNumberTable(78)]
		public virtual void setFirmwareVersion(string firmwareVersion) 
		{
			this.firmwareVersion = firmwareVersion;
		}
		
		[global::IKVM.Attributes.LineNumberTable(80)]
		public virtual string getFeature() 
		{
			return feature;
		}
		
		[global::IKVM.Attributes.LineNumberTable(81)]
		public virtual void setFeature(string feature) 
		{
			this.feature = feature;
		}
		
		[global::IKVM.Attributes.LineNumberTable(83)]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/evsazo/entities/osd/OsdStep;>;")]
		public virtual global::java.util.List getAnchor() 
		{
			return anchor;
		}
		
		[global::IKVM.Attributes.LineNumberTable(84)]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/evsazo/entities/osd/OsdStep;>;)V")]
		public virtual void setAnchor(global::java.util.List anchor) 
		{
			this.anchor = anchor;
		}
		
		[global::IKVM.Attributes.LineNumberTable(86)]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/evsazo/entities/osd/OsdStep;>;")]
		public virtual global::java.util.List getSteps() 
		{
			return steps;
		}
		
		[global::IKVM.Attributes.LineNumberTable(87)]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/evsazo/entities/osd/OsdStep;>;)V")]
		public virtual void setSteps(global::java.util.List steps) 
		{
			this.steps = steps;
		}
		
		[global::IKVM.Attributes.LineNumberTable(89)]
		public virtual string getToggleType() 
		{
			return toggleType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(90)]
		public virtual void setToggleType(string toggleType) 
		{
			this.toggleType = toggleType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(92)]
		public virtual string getToggleSemantics() 
		{
			return toggleSemantics;
		}
		
		[global::IKVM.Attributes.LineNumberTable(93)]
		public virtual void setToggleSemantics(string toggleSemantics) 
		{
			this.toggleSemantics = toggleSemantics;
		}
		
		[global::IKVM.Attributes.LineNumberTable(95)]
		public virtual string getVerifyType() 
		{
			return verifyType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(96)]
		public virtual void setVerifyType(string verifyType) 
		{
			this.verifyType = verifyType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(98)]
		public virtual string getVerifyDetail() 
		{
			return verifyDetail;
		}
		
		[global::IKVM.Attributes.LineNumberTable(99)]
		public virtual void setVerifyDetail(string verifyDetail) 
		{
			this.verifyDetail = verifyDetail;
		}
		
		[global::IKVM.Attributes.LineNumberTable(101)]
		public virtual string getResolution() 
		{
			return resolution;
		}
		
		[global::IKVM.Attributes.LineNumberTable(102)]
		public virtual void setResolution(string resolution) 
		{
			this.resolution = resolution;
		}
		
		[global::IKVM.Attributes.LineNumberTable(104)]
		public virtual double getConfidence() 
		{
			return confidence;
		}
		
		[global::IKVM.Attributes.LineNumberTable(105)]
		public virtual void setConfidence(double confidence) 
		{
			this.confidence = confidence;
		}
		
		[global::IKVM.Attributes.LineNumberTable(107)]
		public virtual string getLearnedFrom() 
		{
			return learnedFrom;
		}
		
		[global::IKVM.Attributes.LineNumberTable(108)]
		public virtual void setLearnedFrom(string learnedFrom) 
		{
			this.learnedFrom = learnedFrom;
		}
		
		[global::IKVM.Attributes.LineNumberTable(110)]
		public virtual string getSource() 
		{
			return source;
		}
		
		[global::IKVM.Attributes.LineNumberTable(111)]
		public virtual void setSource(string source) 
		{
			this.source = source;
		}
		
		[global::IKVM.Attributes.LineNumberTable(113)]
		public virtual int getSchemaVersion() 
		{
			return schemaVersion;
		}
		
		[global::IKVM.Attributes.LineNumberTable(114)]
		public virtual void setSchemaVersion(int schemaVersion) 
		{
			this.schemaVersion = schemaVersion;
		}
		
		[global::IKVM.Attributes.LineNumberTable(116)]
		public virtual long getCreationTime() 
		{
			return creationTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable(117)]
		public virtual void setCreationTime(long creationTime) 
		{
			this.creationTime = creationTime;
		}
		
		[global::IKVM.Attributes.LineNumberTable(119)]
		public virtual long getLastUpdated() 
		{
			return lastUpdated;
		}
		
		[global::IKVM.Attributes.LineNumberTable(120)]
		public virtual void setLastUpdated(long lastUpdated) 
		{
			this.lastUpdated = lastUpdated;
		}
		
		[global::IKVM.Attributes.LineNumberTable(122)]
		public virtual bool isStale() 
		{
			return stale;
		}
		
		[global::IKVM.Attributes.LineNumberTable(123)]
		public virtual void setStale(bool stale) 
		{
			this.stale = stale;
		}
		#pragma warning restore 1591
		#endregion

	}
}

#pragma warning restore 1591
