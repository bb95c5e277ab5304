/*
 * Typed collection of data channels, overriding creation and array conversion so copies and arrays
 * hold DataChannel objects.
 */
namespace valmebex.mitavik
{
    public class DataChannelCollection : Collection
    {
        public DataChannelCollection() : base()
        {
            // Do nothing.
        }

        protected internal override Collection createCollection()
        {
            return new DataChannelCollection();
        }

        protected internal override object[] arrayFromList(
            java.util.ArrayList list)
        {

            // The zero-length array only fixes the element type for toArray.
            return (DataChannel[])list.toArray(new DataChannel[0]);
        }
    }
}
