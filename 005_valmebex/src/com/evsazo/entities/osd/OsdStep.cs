/*
 * Describes one step held in an OsdMenuMapEntry's anchor or steps list. A step has a code string,
 * a repeat count, a delay in milliseconds, and optional expected page and row strings. It is a
 * serializable bean, filled through either constructor or through plain setters.
 */
#pragma warning disable 1591

namespace com.evsazo.entities.osd
{
	[global::System.Serializable]
	public class OsdStep : global::java.lang.Object, global::java.io.Serializable.__Interface
	{
		
		#region Constructors
		
		[global::IKVM.Attributes.LineNumberTable(17)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OsdStep()
		{
		}
		
		/// <summary>
		/// Field initializers run before this body, so the repeat and delayMs given here replace
		/// the defaults of 1 and 300. The values are not checked, so 0 or negative numbers are
		/// stored as given. The expect fields stay null.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(23)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OsdStep(string code, int repeat, int delayMs)
		{
			this.code = code;
			this.repeat = repeat;
			this.delayMs = delayMs;
		}
		#pragma warning restore 1591
		
		#endregion

		#region Fields
		private const long serialVersionUID = 1L;
		
		private string code;
		
		/// <summary>
		/// With the no-argument constructor, repeat stays 1 and delayMs stays 300. So new OsdStep()
		/// followed by setCode(c) ends with the same field values as new OsdStep(c, 1, 300).
		/// </summary>
		private int repeat = 1;
		
		private int delayMs = 300;
		
		private string expectPage;
		
		private string expectRow;
		#endregion
		
		#region Methods
		#pragma warning disable 1591

		[global::IKVM.Attributes.LineNumberTable(39)]
		public virtual string getCode() 
		{
			return code;
		}
		
		[global::IKVM.Attributes.LineNumberTable(40)]
		public virtual void setCode(string code) 
		{
			this.code = code;
		}
		
		[global::IKVM.Attributes.LineNumberTable(42)]
		public virtual int getRepeat() 
		{
			return repeat;
		}
		
		[global::IKVM.Attributes.LineNumberTable(43)]
		public virtual void setRepeat(int repeat) 
		{
			this.repeat = repeat;
		}
		
		[global::IKVM.Attributes.LineNumberTable(45)]
		public virtual int getDelayMs() 
		{
			return delayMs;
		}
		
		[global::IKVM.Attributes.LineNumberTable(46)]
		public virtual void setDelayMs(int delayMs) 
		{
			this.delayMs = delayMs;
		}
		
		[global::IKVM.Attributes.LineNumberTable(48)]
		public virtual string getExpectPage() 
		{
			return expectPage;
		}
		
		[global::IKVM.Attributes.LineNumberTable(49)]
		public virtual void setExpectPage(string expectPage) 
		{
			this.expectPage = expectPage;
		}
		
		[global::IKVM.Attributes.LineNumberTable(51)]
		public virtual string getExpectRow() 
		{
			return expectRow;
		}
		
		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual void setExpectRow(string expectRow) 
		{
			this.expectRow = expectRow;
		}
		#pragma warning restore 1591
		#endregion
	}
}

#pragma warning restore 1591
