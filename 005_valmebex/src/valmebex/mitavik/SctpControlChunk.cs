namespace valmebex.mitavik
{
    /// <summary>
    /// Base for control chunks. The bundling flag starts false and stays false unless a subclass
    /// constructor sets it.
    /// </summary>
    internal abstract class SctpControlChunk : SctpChunk
    {
        /// Determines whether this chunk can be bundeled with DATA and SACK chunks.
/// /// true to can bundle with data and sack chunks; otherwise, false.
        private bool _canBundleWithDataAndSackChunks;

        [global::IKVM.Attributes.LineNumberTable(7)]
        public virtual bool getCanBundleWithDataAndSackChunks()
        {
            return _canBundleWithDataAndSackChunks;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 104, 162, 105 })]
        protected internal SctpControlChunk()
        {
            return;
        }

        /// <summary>
        /// Each concrete chunk sets this once in its constructor; the shown chunks set it to true.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 130, 104 })]
        public virtual void setCanBundleWithDataAndSackChunks(bool value)
        {
            _canBundleWithDataAndSackChunks = value;
        }
    }
}
