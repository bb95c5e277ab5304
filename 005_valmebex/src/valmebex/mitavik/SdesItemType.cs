namespace valmebex.mitavik
{
	/// <summary>
	/// Defines the SES item types.
	/// </summary>
	public class SdesItemType
	{
        /// <summary>
        /// The end (and padding) item type.
        /// </summary>
        public static byte getNull()
        {
            // 0 ends a chunk's item list, and zero bytes also serve as padding. Each value here is
            // written as the single type byte of an item.
            return 0;
        }
    	
        /// <summary>
        /// The canonical name type.
        /// </summary>
        public static byte getCanonicalName()
        {
            // 1 is the canonical name item, whose text identifies the source.
            return 1;
        }
    	
        /// <summary>
        /// The user name type.
        /// </summary>
        public static byte getUserName() {
            return 2;
        }
    	
        /// <summary>
        /// The email address type.
        /// </summary>
        public static byte getEmailAddress() {
            return 3;
        }
    	
        /// <summary>
        /// The phone number type.
        /// </summary>
        public static byte getPhoneNumber() {
            return 4;
        }
    	
        /// <summary>
        /// The geographic user location type.
        /// </summary>
        public static byte getLocation() {
            return 5;
        }
    	
        /// <summary>
        /// The application or tool type.
        /// </summary>
        public static byte getToolName() {
            return 6;
        }
    	
        /// <summary>
        /// The notice/status type.
        /// </summary>
        public static byte getNotice() {
            return 7;
        }
    	
        /// <summary>
        /// The private extension type.
        /// </summary>
        public static byte getPrivateExtensions() {
            // 8 is for private extension items.
            return 8;
        }
    }    
}
