/*
 * Wraps one stream content item as a repository item. The Schema attributes on the class and the
 * field supply description text for OpenAPI documentation. They have no effect on what the getter
 * and setter do.
 */
using System.Runtime.CompilerServices;
using com.valrerel.kiosk.commons.entities.policies;
using com.evsazo.entities;
using IKVM.Attributes;
using io.swagger.v3.oas.annotations.media;
using java.lang;

namespace com.evsazo.entities
{
	[Schema(new object[] { (byte) 64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Repository item for managing content streams on devices" })]
	public class StreamContentRepoItem : RepositoryItemBase
	{
		[Schema(new object[] { (byte) 64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Stream content configuration and metadata" })]
		internal StreamContentItem streamContentItem;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(7)]
		public StreamContentRepoItem()
		{
		}

		[LineNumberTable(12)]
		public virtual StreamContentItem getStreamContentItem()
		{
			return this.streamContentItem;
		}

		[LineNumberTable(new byte[] {159, 138, 66, 104})]
		public virtual void setStreamContentItem(StreamContentItem streamContentItem)
		{
			this.streamContentItem = streamContentItem;
		}
	}
}
