namespace valmebex.mitavik.h264 {
    using System;
    using valmebex.mitavik;

	
    
    /// <summary>
    /// Class ProfileIop.
    /// </summary>
    public class ProfileIop : java.lang.Object {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileIop" /> class.
        /// </summary>
        /// <param name="profileIop">The profile iop.</param>
        public ProfileIop(byte profileIop) {
            var profileIopInt = (int)(profileIop & 0xFF);
            setDataBuffer(DataBuffer.wrap(new byte[]{(byte)profileIopInt}));
        }

        private DataBuffer _dataBuffer;
        /// <summary>
        /// Gets the constraint set0.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public virtual bool getConstraintSet0() {
            return getDataBuffer().read1(0, 0);
        }

        /// <summary>
        /// Gets the constraint set1.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public virtual bool getConstraintSet1() {
            return getDataBuffer().read1(0, 1);
        }

        /// <summary>
        /// Gets the constraint set2.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public virtual bool getConstraintSet2() {
            return getDataBuffer().read1(0, 2);
        }

        /// <summary>
        /// Gets the data buffer.
        /// </summary>
        /// <returns>DataBuffer.</returns>
        public virtual DataBuffer getDataBuffer() {
            return _dataBuffer;
        }
    
        /// <summary>
        /// Sets the constraint set0.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public virtual void setConstraintSet0(bool value) {
            getDataBuffer().write1(value, 0, 0);
        }

        /// <summary>
        /// Sets the constraint set1.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public virtual void setConstraintSet1(bool value) {
            getDataBuffer().write1(value, 0, 1);
        }

        /// <summary>
        /// Sets the constraint set2.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public virtual void setConstraintSet2(bool value) {
            getDataBuffer().write1(value, 0, 2);
        }

        /// <summary>
        /// Sets the data buffer.
        /// </summary>
        /// <param name="value">The value.</param>
        private void setDataBuffer(DataBuffer value) {
            _dataBuffer = value;
        }

    }
}
