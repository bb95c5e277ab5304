/*
 * Carries navigation display settings as strings (location, size, state, button background color)
 * plus a list of visible button entries, each held in a field with a matching setter and getter.
 * No method validates or converts a value, so any format rules for these strings belong to whoever
 * reads them.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
    public class NavigationData : java.lang.Object
    {
        internal string location;

        internal string size;

        internal string state;

        /// <summary>
        /// Per its generic signature this list holds strings; it is null until setVisibleButtons
        /// runs, and the getter hands back the caller's own list, so later edits to that list show
        /// through here.
        /// </summary>
        [IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
        internal java.util.List visibleButtons;

        internal string buttonBackgroundColor;

        /// <summary>
        /// The constructor leaves every field at null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            159,
            150,
            104
        })]
        public NavigationData() : base()
        {
        }

        public virtual void setLocation(string location)
        {
            this.location = location;
        }

        public virtual string getLocation()
        {
            return this.location;
        }

        public virtual void setSize(string size)
        {
            this.size = size;
        }

        public virtual string getSize()
        {
            return this.size;
        }

        public virtual void setState(string state)
        {
            this.state = state;
        }

        public virtual string getState()
        {
            return this.state;
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setVisibleButtons(java.util.List visibleButtons)
        {
            this.visibleButtons = visibleButtons;
        }

        [IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual java.util.List getVisibleButtons()
        {
            return this.visibleButtons;
        }

        public virtual void setButtonBackgroundColor(string buttonBackgroundColor)
        {
            this.buttonBackgroundColor = buttonBackgroundColor;
        }

        public virtual string getButtonBackgroundColor()
        {
            return this.buttonBackgroundColor;
        }
    }
}
