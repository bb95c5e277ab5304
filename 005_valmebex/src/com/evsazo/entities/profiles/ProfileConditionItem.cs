/*
 * Describes one condition entry as a type string, a key, an untyped value and a map of extra
 * properties. The constants give six type names, but setType stores any string, so nothing here
 * limits type to them.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities.profiles
{
	public class ProfileConditionItem : java.lang.Object
	{
		public const string PROFILE_CONDITION_TYPE_SYSTEM_PROPERTY = "SYSTEM_PROPERTY";
		
		public const string PROFILE_CONDITION_TYPE_MODEL = "MODEL";
		
		public const string PROFILE_CONDITION_TYPE_TAG = "TAG";
		
		public const string PROFILE_CONDITION_TYPE_SERIAL = "SERIAL";
		
		public const string PROFILE_CONDITION_TYPE_APP_VERSION = "APP_VERSION";
		
		public const string PROFILE_CONDITION_TYPE_FIRST_RUN = "FIRST_RUN";
		
		/// <summary>
		/// May be null or any string; matching it against the constants is left to the callers.
		/// </summary>
		internal string type;
		
		internal string key;
		
		/// <summary>
		/// Typed as object, so any boxed value fits and a reader must check its runtime type before
		/// use.
		/// </summary>
		internal object value;
		
		/// <summary>
		/// A raw HashMap with no recorded key or value types; it starts null and is shared by
		/// reference through getProps and setProps.
		/// </summary>
		internal HashMap props;
		
		[LineNumberTable(22)]
		public virtual string getType()
		{
			return type;
		}
		
		[LineNumberTable(new byte[] { 159, 136, 130, 104 })]
		public virtual void setType(string type)
		{
			this.type = type;
		}
		
		[LineNumberTable(30)]
		public virtual string getKey()
		{
			return key;
		}
		
		[LineNumberTable(new byte[] { 159, 134, 130, 104 })]
		public virtual void setKey(string key)
		{
			this.key = key;
		}
		
		[LineNumberTable(38)]
		public virtual object getValue()
		{
			return value;
		}
		
		[LineNumberTable(new byte[] { 159, 132, 130, 104 })]
		public virtual void setValue(object value)
		{
			this.value = value;
		}
		
		[LineNumberTable(46)]
		public virtual HashMap getProps()
		{
			return props;
		}
		
		[LineNumberTable(new byte[] { 159, 130, 130, 104 })]
		public virtual void setProps(HashMap props)
		{
			this.props = props;
		}
		
		[LineNumberTable(new byte[] { 159, 129, 98, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProfileConditionItem()
		{
		}
	}
}
