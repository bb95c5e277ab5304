namespace valmebex.mitavik.h264 {
    using System;
    using valmebex.mitavik;

	
    
    /// <summary>
    /// Class ProfileLevelId.
    /// </summary>
    public class ProfileLevelId : java.lang.Object {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileLevelId" /> class.
        /// </summary>
        /// <param name="profileIdc">The profile idc.</param>
        /// <param name="profileIop">The profile iop.</param>
        /// <param name="levelIdc">The level idc.</param>
        public ProfileLevelId(int profileIdc, int profileIop, int levelIdc) {
            setProfileIdc(profileIdc);
            setProfileIop(new ProfileIop((byte)(((0xFF) & profileIop))));
            setLevelIdc(levelIdc);
        }

        /// <summary>
        /// Gets the constrained baseline level31.
        /// </summary>
        /// <returns>ProfileLevelId.</returns>
        public static ProfileLevelId getConstrainedBaselineLevel31() {
            return new ProfileLevelId(66, 224, 31);
        }

        private int _levelIdc;
        private int _profileIdc;
        private ProfileIop _profileIop;
        /// <summary>
        /// Gets the level idc.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public virtual int getLevelIdc() {
            return _levelIdc;
        }

        /// <summary>
        /// Gets the profile idc.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public virtual int getProfileIdc() {
            return _profileIdc;
        }
    
        /// <summary>
        /// Gets the profile iop.
        /// </summary>
        /// <returns>ProfileIop.</returns>
        public virtual ProfileIop getProfileIop() {
            return _profileIop;
        }
    
        /// <summary>
        /// Gets the default.
        /// </summary>
        /// <returns>ProfileLevelId.</returns>
        public static ProfileLevelId getDefault() {
            return valmebex.mitavik.h264.ProfileLevelId.getConstrainedBaselineLevel31();
        }

        /// <summary>
        /// Sets the level idc.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setLevelIdc(int value) {
            _levelIdc = value;
        }

        /// <summary>
        /// Sets the profile idc.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setProfileIdc(int value) {
            _profileIdc = value;
        }

        /// <summary>
        /// Sets the profile iop.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setProfileIop(ProfileIop value) {
            _profileIop = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileLevelId"/> class.
        /// </summary>
        public ProfileLevelId() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileLevelId" /> class.
        /// </summary>
        /// <param name="profileLevelId">The profile level id.</param>
        /// <exception cref="java.lang.RuntimeException">The profile level ID is null or shorter than 6 characters.</exception>
        public ProfileLevelId(string profileLevelId) {
            if ((profileLevelId == null)) {
                throw new java.lang.RuntimeException(new java.lang.Exception("Cannot initialize with null profile level ID."));
            }
            // Strings shorter than six characters are rejected before any hex is parsed.
            if ((profileLevelId.Length < 6)) {
                throw new java.lang.RuntimeException(new java.lang.Exception("Invalid profile level ID. (Length was " + profileLevelId.Length + " and should be 6.)"));
            }
            var profileIdcArray = valmebex.mitavik.BitAssistant.getHexBytes(profileLevelId.Substring(0, 2));
            var profileIopArray = valmebex.mitavik.BitAssistant.getHexBytes(profileLevelId.Substring(2, 2));
            var levelIdcArray = valmebex.mitavik.BitAssistant.getHexBytes(profileLevelId.Substring(4, 2));
            setProfileIdc((int)(((0xFF) & profileIdcArray[0])));
            setProfileIop(new ProfileIop((byte)(((0xFF) & profileIopArray[0]))));
            setLevelIdc((int)(((0xFF) & levelIdcArray[0])));
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string toString() {
            return valmebex.mitavik.BitAssistant.getHexString(new byte[]{(byte)((0xFF) & getProfileIdc()), (byte)((0xFF) & getProfileIop().getDataBuffer().read8(0)), (byte)((0xFF) & getLevelIdc())});
        }
    }

}
