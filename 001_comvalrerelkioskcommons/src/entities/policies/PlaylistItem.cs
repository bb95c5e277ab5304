/*
 * Describes one playlist entry: a StreamContentItem, a content item id string, an integer duration
 * and a free-form property map. Each field is set and read back through its own accessor pair,
 * with no checks or defaults beyond the language's zero and null.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
    public class PlaylistItem : java.lang.Object
    {
        internal StreamContentItem streamContentItem;

        /// <summary>
        /// Defaults to 0 until setDuration is called; the unit is not fixed by this class, and
        /// negative values are stored as given.
        /// </summary>
        internal int duration;

        /// <summary>
        /// Keys are strings and values are arbitrary objects per the generic signature;
        /// getProperties returns the stored map itself, not a copy.
        /// </summary>
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        internal java.util.HashMap properties;

        internal string contentItemId;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            159,
            148,
            104
        })]
        public PlaylistItem() : base()
        {
        }

        [IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual java.util.HashMap getProperties()
        {
            return this.properties;
        }

        [IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public virtual void setProperties(java.util.HashMap properties)
        {
            this.properties = properties;
        }

        public virtual int getDuration()
        {
            return this.duration;
        }

        public virtual void setDuration(int duration)
        {
            this.duration = duration;
        }

        public virtual string getContentItemId()
        {
            return this.contentItemId;
        }

        public virtual void setContentItemId(string contentItemId)
        {
            this.contentItemId = contentItemId;
        }

        public virtual StreamContentItem getStreamContentItem()
        {
            return this.streamContentItem;
        }

        public virtual void setStreamContentItem(StreamContentItem streamContentItem)
        {
            this.streamContentItem = streamContentItem;
        }
    }
}
