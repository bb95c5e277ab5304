/*
 * Data holder for a message item built on RepositoryItemBase. It carries body text, image and
 * audio assets, display flags, a timeout, a text color and a type string, plus web, HTML, embed
 * and YouTube references. Accessors store and return values as given, with no checks and no links
 * between fields. Flags and the timeout use boxed Boolean and Integer, so each can be null as well
 * as set; youtubeLoop alone is a primitive bool.
 */
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities
{
    public class AdvancedMessagingItem : RepositoryItemBase
    {
        /// <summary>
        /// Free text; any string, including null or empty, is accepted.
        /// </summary>
        internal string bodyText;
        internal AssetsItem image;
        internal AssetsItem audio;
        /// <summary>
        /// Boxed flags: null means unset and is distinct from false, so a reader must check for
        /// null before calling booleanValue().
        /// </summary>
        internal Boolean stretchImage;
        internal Boolean horizontal;
        internal Boolean audioLoop;
        internal Boolean withTimeout;
        /// <summary>
        /// Boxed and null when unset; no range is enforced, so zero or negative values are stored
        /// as given.
        /// </summary>
        internal Integer timeOut;
        internal string textColor;
        internal string webUrl;
        internal string AdvMsgType;
        /// <summary>
        /// Primitive, so it can't be null and reads false until setYoutubeLoop(true) is called.
        /// </summary>
        internal bool youtubeLoop;
        /// <summary>
        /// Raw HTML kept verbatim; nothing here escapes or checks it.
        /// </summary>
        internal string htmlCode;
        internal string embedUrl;
        internal string embedType;
        internal string youtubeBaseUrl;
        /// <summary>
        /// Stored separately from youtubeBaseUrl; no method here joins the two into a full address.
        /// </summary>
        internal string youtubeId;

        [LineNumberTable((ushort) 26)]
        public virtual string getYoutubeId()
        {
            return this.youtubeId;
        }

        [LineNumberTable(new byte[] {159, 135, 130, 104})]
        public virtual void setYoutubeId(string youtubeId)
        {
            this.youtubeId = youtubeId;
        }

        [LineNumberTable((ushort) 35)]
        public virtual string getYoutubeBaseUrl()
        {
            return this.youtubeBaseUrl;
        }

        [LineNumberTable(new byte[] {159, 133, 162, 104})]
        public virtual void setYoutubeBaseUrl(string youtubeBaseUrl)
        {
            this.youtubeBaseUrl = youtubeBaseUrl;
        }

        [LineNumberTable((ushort) 44)]
        public virtual string getEmbedType()
        {
            return this.embedType;
        }

        [LineNumberTable(new byte[] {159, 130, 66, 104})]
        public virtual void setEmbedType(string embedType)
        {
            this.embedType = embedType;
        }

        [LineNumberTable((ushort) 52)]
        public virtual string getEmbedUrl()
        {
            return this.embedUrl;
        }

        [LineNumberTable(new byte[] {159, 128, 66, 104})]
        public virtual void setEmbedUrl(string embedUrl)
        {
            this.embedUrl = embedUrl;
        }

        [LineNumberTable((ushort) 60)]
        public virtual string getHtmlCode()
        {
            return this.htmlCode;
        }

        [LineNumberTable(new byte[] {159, 126, 66, 104})]
        public virtual void setHtmlCode(string htmlCode)
        {
            this.htmlCode = htmlCode;
        }

        [LineNumberTable((ushort) 68)]
        public virtual bool getYoutubeLoop()
        {
            return this.youtubeLoop;
        }

        [LineNumberTable(new byte[] {159, 124, 65, 67, 104})]
        public virtual void setYoutubeLoop(bool youtubeLoop)
        {
            this.youtubeLoop = youtubeLoop;
        }

        [LineNumberTable((ushort) 76)]
        public virtual string getAdvMsgType()
        {
            // Returns the capitalized AdvMsgType field, which the setter writes from its
            // advMsgType parameter.
            return this.AdvMsgType;
        }

        [LineNumberTable(new byte[] {159, 122, 66, 104})]
        public virtual void setAdvMsgType(string advMsgType)
        {
            this.AdvMsgType = advMsgType;
        }

        [LineNumberTable((ushort) 86)]
        public virtual string getTextColor()
        {
            return this.textColor;
        }

        [LineNumberTable(new byte[] {159, 120, 130, 104})]
        public virtual void setTextColor(string textColor)
        {
            this.textColor = textColor;
        }

        [LineNumberTable((ushort) 94)]
        public virtual AssetsItem getImage()
        {
            return this.image;
        }

        [LineNumberTable(new byte[] {159, 118, 130, 104})]
        public virtual void setImage(AssetsItem image)
        {
            // Keeps the caller's AssetsItem reference itself, so later changes to that object show
            // through this item.
            this.image = image;
        }

        [LineNumberTable((ushort) 102)]
        public virtual AssetsItem getAudio()
        {
            return this.audio;
        }

        [LineNumberTable(new byte[] {159, 116, 130, 104})]
        public virtual void setAudio(AssetsItem audio)
        {
            this.audio = audio;
        }

        /// <summary>
        /// May return null when the flag was never set or was set to null.
        /// </summary>
        [LineNumberTable((ushort) 110)]
        public virtual Boolean getHorizontal()
        {
            return this.horizontal;
        }

        [LineNumberTable(new byte[] {159, 114, 130, 104})]
        public virtual void setHorizontal(Boolean horizontal)
        {
            this.horizontal = horizontal;
        }

        [LineNumberTable((ushort) 119)]
        public virtual Boolean getAudioLoop()
        {
        return this.audioLoop;
        }

        [LineNumberTable(new byte[] {159, 112, 162, 104})]
        public virtual void setAudioLoop(Boolean audioLoop)
        {
            this.audioLoop = audioLoop;
        }

        [LineNumberTable((ushort) 127)]
        public virtual Boolean getWithTimeout()
        {
            return this.withTimeout;
        }

        [LineNumberTable(new byte[] {159, 110, 162, 104})]
        public virtual void setWithTimeout(Boolean withTimeout)
        {
            // Changes only this flag; timeOut keeps its value even when the flag becomes false.
            this.withTimeout = withTimeout;
        }

        [LineNumberTable((ushort) 135)]
        public virtual string getBodyText()
        {
            return this.bodyText;
        }

        [LineNumberTable(new byte[] {159, 108, 162, 104})]
        public virtual void setBodyText(string bodyText)
        {
            // Stores the text unchanged, with no trimming or length limit applied here.
            this.bodyText = bodyText;
        }

        [LineNumberTable((ushort) 144)]
        public virtual Boolean getStretchImage()
        {
            return this.stretchImage;
        }

        [LineNumberTable(new byte[] {159, 105, 66, 104})]
        public virtual void setStretchImage(Boolean stretchImage)
        {
            this.stretchImage = stretchImage;
        }

        [LineNumberTable((ushort) 152)]
        public virtual Integer getTimeOut()
        {
            return this.timeOut;
        }

        [LineNumberTable(new byte[] {159, 103, 66, 104})]
        public virtual void setTimeOut(Integer timeOut)
        {
            // Accepts null, zero or negative values unchanged.
            this.timeOut = timeOut;
        }

        [LineNumberTable((ushort) 159)]
        public virtual string getWebUrl()
        {
            return this.webUrl;
        }

        /// <summary>
        /// Assigns none of this class's own fields, so they start as null references, with
        /// youtubeLoop false.
        /// </summary>
        [LineNumberTable(new byte[] {159, 102, 98, 105})]
        public AdvancedMessagingItem()
          : base()
        {
        }
    }
}
