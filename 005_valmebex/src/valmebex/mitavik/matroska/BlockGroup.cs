/*
 * Parses and rebuilds a group element that holds one Block, optional reference-block values and an
 * optional duration. The byte constructor walks the child elements and dispatches each one by ID.
 * Block children go to Block's constructor, and reference and duration children are read as signed
 * integers. References are gathered in a list and then fixed into an array. getInnerBytes writes
 * the children back in a fixed order: the block, then each reference, then the duration. The child
 * IDs are static fields that the static constructor fills before any instance uses them.
 */
using System.Collections;
using valmebex.mitavik;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.matroska
{
    public class BlockGroup : Element
    {

        #region Fields

        private static byte[] _blockDurationId;
        private static byte[] _referenceBlockId;

        private Block _block;
        /// <summary>
        /// Starts as an empty NullableLong, so getInnerBytes writes a duration only after one is
        /// parsed or set.
        /// </summary>
        private NullableLong _blockDuration;
        /// <summary>
        /// Stays null when no reference child is parsed, so callers must expect null rather than an
        /// empty array.
        /// </summary>
        private long[] _referenceBlocks;

        #endregion

        #region Properties

        public virtual Block getBlock()
        {
            return _block;
        }

        public virtual void setBlock(
            Block value)
        {
            _block = value;
        }

        public virtual void setBlockDuration(
            NullableLong value)
        {
            _blockDuration = value;
        }

        public virtual void setReferenceBlocks(
            long[] value)
        {
            _referenceBlocks = value;
        }

        #endregion

        #region Methods

        public static byte[] getEbmlId()
        {
            return new byte[] { unchecked((byte)0xA0) };
        }

        public virtual long[] getReferenceBlocks()
        {
            return _referenceBlocks;
        }

        public virtual NullableLong getBlockDuration()
        {
            return _blockDuration;
        }

        public BlockGroup()
        {
            _blockDuration = new NullableLong();
        }


        public BlockGroup(
            byte[] bytes) : this()
        {
            var referenceBlocks = new ArrayList();

            var i = 0;
            while (i < ArrayExtensions.getLength(bytes))
            {
                // readId reports through the holder the offset where the value starts. readValue
                // then reports where the next child begins, so each pass moves i past one whole
                // child.
                var idOffset = new IntegerHolder(i);
                var id = readId(bytes, i, idOffset);
                i = idOffset.getValue();
                var valueOffset = new IntegerHolder(i);
                var value = readValue(bytes, i, valueOffset);
                i = valueOffset.getValue();

                // A repeated Block or duration child overwrites the earlier one, while references
                // accumulate in input order.
                if (compare(id, Block.getEbmlId()))
                {
                    setBlock(new Block(value));
                }
                else if (compare(id, _referenceBlockId))
                {
                    referenceBlocks.Add((long)readSignedInteger(value));
                }
                else if (compare(id, _blockDurationId))
                {
                    setBlockDuration(new NullableLong(readSignedInteger(value)));
                }
                else
                {
                    // An unknown child is logged and skipped, and the loop still advances because
                    // the offset came from readValue.
                    Log.warn("Unrecognized ID in MatroskaBlockGroup: " + BitAssistant.getHexString(id));
                }
            }

            if (referenceBlocks.Count > 0)
            {
                var temp = new long[referenceBlocks.Count];
                for (var x = 0; x < referenceBlocks.Count; x++)
                {
                    temp[x] = (long)referenceBlocks[x];
                }
                setReferenceBlocks(temp);
            }
        }

        public override byte[] getId()
        {
            return getEbmlId();
        }

        protected internal override byte[] getInnerBytes()
        {
            // Without a block no content is produced, and the method returns null instead of an
            // empty array.
            if (getBlock() == null)
            {
                return null;
            }

            var stream = new ByteOutputStream();

            stream.writeBuffer(getBlock().getBytes());

            if (getReferenceBlocks() != null)
            {
                foreach (var b in getReferenceBlocks())
                {
                    writeSignedInteger(b, _referenceBlockId, stream);
                }
            }

            if (getBlockDuration().getHasValue())
            {
                writeSignedInteger(getBlockDuration().getValue(), _blockDurationId, stream);
            }

            return stream.toArray();
        }

        #endregion

        #region Static Constructor

        static BlockGroup()
        {
            _referenceBlockId = new byte[] {0xFB};
            _blockDurationId = new byte[] {0x9B};
        }

        #endregion

    }
}
