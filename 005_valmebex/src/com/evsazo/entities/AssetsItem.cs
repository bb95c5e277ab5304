/*
 * Describes an asset by a url, a type string, a thumbnail and a map of extra properties, on top of
 * what RepositoryItemBase carries. Each field has a getter and a setter that store or return the
 * reference unchanged, and no value is checked or given a default.
 */
namespace com.evsazo.entities
{
	public class AssetsItem : RepositoryItemBase
	{
		internal global::System.String url;
		internal global::System.String type;
		internal global::System.String thumbnail;
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal global::java.util.HashMap properties;

		[global::IKVM.Attributes.LineNumberTable(16)]
		public virtual global::System.String getThumbnail()
		{
			return this.thumbnail;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 66, 104 })]
		public virtual void setThumbnail(global::System.String thumbnail)
		{
			this.thumbnail = thumbnail;
		}

		[global::IKVM.Attributes.LineNumberTable(27)]
		public virtual global::System.String getUrl()
		{
			return this.url;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 130, 105 })]
		public AssetsItem()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 130, 104 })]
		public virtual void setUrl(global::System.String url)
		{
			this.url = url;
		}

		[global::IKVM.Attributes.LineNumberTable(38)]
		public virtual global::System.String getType()
		{
			return this.type;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 130, 104 })]
		public virtual void setType(global::System.String type)
		{
			this.type = type;
		}

		[global::IKVM.Attributes.LineNumberTable(46)]
		[global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		public virtual global::java.util.HashMap getProperties()
		{
			// Returns the map itself, so a caller that changes it changes this item's properties.
			return this.properties;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 130, 104 })]
		[global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		public virtual void setProperties(global::java.util.HashMap properties)
		{
			// Stores the caller's map, so later edits the caller makes to that map also show up
			// here.
			this.properties = properties;
		}
	}
}
