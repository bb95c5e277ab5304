/*
 * Parses, serializes and merges a cluster element: a timecode, optional position and previous-size
 * values, and lists of BlockGroup and SimpleBlock children. The byte constructor walks the
 * children by ID. It reads unsigned integers for the scalar fields and hands nested bytes to the
 * BlockGroup and SimpleBlock constructors. getInnerBytes writes the timecode, then the optional
 * values, then all block groups, then all simple blocks. merge folds another cluster's blocks into
 * this one: it first rebases their timecodes onto this cluster's timecode, then interleaves both
 * lists by timecode.
 */
using System.Collections;
using valmebex.mitavik;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.matroska
{
    public class Cluster : Element
    {

        #region Fields

        private static byte[] _timecodeId;
        private static byte[] _positionId;
        private static byte[] _prevSizeId;
        
        /// <summary>
        /// Null until at least one group is parsed or set; serialization and merge both test for
        /// null rather than for an empty array.
        /// </summary>
        private BlockGroup[] _blockGroups;
        /// <summary>
        /// Position and previous size start empty, so they are written only after being parsed or
        /// set.
        /// </summary>
        private NullableLong _position;
        private NullableLong _prevSize;
        private SimpleBlock[] _simpleBlocks;
        /// <summary>
        /// A long field that starts at 0 and is written on every serialization, whether or not a
        /// timecode child was parsed.
        /// </summary>
        private long _timecode;

        #endregion

        #region Properties

        public virtual void setTimecode(
            long value)
        {
            _timecode = value;
        }

        public virtual void setSimpleBlocks(
            SimpleBlock[] value)
        {
            _simpleBlocks = value;
        }

        public virtual long getTimecode()
        {
            return _timecode;
        }

        public virtual SimpleBlock[] getSimpleBlocks()
        {
            return _simpleBlocks;
        }

        public virtual BlockGroup[] getBlockGroups()
        {
            return _blockGroups;
        }

        public virtual void setPosition(
            NullableLong value)
        {
            _position = value;
        }

        public virtual void setPrevSize(
            NullableLong value)
        {
            _prevSize = value;
        }

        public virtual void setBlockGroups(
            BlockGroup[] value)
        {
            _blockGroups = value;
        }

        #endregion

        #region Methods
        
        public static byte[] getEbmlId()
        {
            return new byte[] { 0x1F, 0x43, unchecked((byte)0xB6), 0x75 };
        }

        public virtual NullableLong getPosition()
        {
            return _position;
        }

        public virtual NullableLong getPrevSize()
        {
            return _prevSize;
        }

        public Cluster()
        {
            _position = new NullableLong();
            _prevSize = new NullableLong();
        }

        public Cluster(
            byte[] bytes) : this()
        {
            var blockGroups = new ArrayList();
            var simpleBlocks = new ArrayList();

            var i = 0;
            // Each pass consumes one whole child: readId's holder gives the value's start and
            // readValue's holder gives the next child's offset.
            while (i < ArrayExtensions.getLength(bytes))
            {
                var idOffset = new IntegerHolder(i);
                var id = readId(bytes, i, idOffset);
                i = idOffset.getValue();
                var valueOffset = new IntegerHolder(i);
                var value = readValue(bytes, i, valueOffset);
                i = valueOffset.getValue();

                // A repeated timecode, position or previous-size child overwrites the earlier
                // value, while block groups and simple blocks accumulate in input order.
                if (compare(id, _timecodeId))
                {
                    setTimecode(readUnsignedInteger(value));
                }
                else if (compare(id, _positionId))
                {
                    setPosition(new NullableLong(readUnsignedInteger(value)));
                }
                else if (compare(id, _prevSizeId))
                {
                    setPrevSize(new NullableLong(readUnsignedInteger(value)));
                }
                else if (compare(id, BlockGroup.getEbmlId()))
                {
                    blockGroups.Add(new BlockGroup(value));
                }
                else if (compare(id, SimpleBlock.getEbmlId()))
                {
                    simpleBlocks.Add(new SimpleBlock(value));
                }
                else
                {
                    Log.warn("Unrecognized ID in MatroskaCluster: " + BitAssistant.getHexString(id));
                }
            }

            // The arrays are set only when non-empty, so a cluster with no children of a kind
            // keeps that array null.
            if (blockGroups.Count > 0)
            {
                // ToArray with a type argument builds a typed array, which is what lets the cast
                // to BlockGroup[] succeed.
                setBlockGroups((BlockGroup[])blockGroups.ToArray(typeof(BlockGroup)));
            }
            if (simpleBlocks.Count > 0)
            {
                setSimpleBlocks((SimpleBlock[])simpleBlocks.ToArray(typeof(SimpleBlock)));
            }
        }

        public static long getDefaultTimecode()
        {
            return 0;
        }

        public override byte[] getId()
        {
            return getEbmlId();
        }

        protected internal override byte[] getInnerBytes()
        {
            var stream = new ByteOutputStream();

            // No default check applies here, so the timecode is written even when it is 0.
            writeUnsignedInteger(getTimecode(), _timecodeId, stream);

            if (getPosition().getHasValue())
            {
                writeUnsignedInteger(getPosition().getValue(), _positionId, stream);
            }
            if (getPrevSize().getHasValue())
            {
                writeUnsignedInteger(getPrevSize().getValue(), _prevSizeId, stream);
            }

            // All block groups are written before all simple blocks, so a cluster parsed with the
            // two kinds interleaved is written back grouped by kind.
            if (getBlockGroups() != null)
            {
                foreach (var blockGroup in getBlockGroups())
                {
                    stream.writeBuffer(blockGroup.getBytes());
                }
            }

            if (getSimpleBlocks() != null)
            {
                foreach (var simpleBlock in getSimpleBlocks())
                {
                    stream.writeBuffer(simpleBlock.getBytes());
                }
            }

            return stream.toArray();
        }

        public virtual void merge(
            Cluster cluster)
        {
            // A null cluster leaves this one unchanged.
            if (cluster != null)
            {
                if (cluster.getBlockGroups() != null)
                {
                    // Every incoming group must hold a block. Its timecode is changed in place, so
                    // the other cluster's blocks are altered too. Shifting runs before merging, so
                    // comparisons use the shifted values. The shift is the other cluster's timecode
                    // minus this one's, narrowed to int. For example, this cluster at 1000 and
                    // the other at 1500 move each incoming block by 500.
                    foreach (var blockGroup in cluster.getBlockGroups())
                    {
                        var block = blockGroup.getBlock();
                        block.setTimecode(block.getTimecode() + (int)(cluster.getTimecode() - getTimecode()));
                    }
                }

                if (cluster.getSimpleBlocks() != null)
                {
                    foreach (var simpleBlock in cluster.getSimpleBlocks())
                    {
                        // Simple blocks get the same rebasing as block groups, which changes the
                        // incoming SimpleBlock objects in place.
                        simpleBlock.setTimecode(simpleBlock.getTimecode() + (int)(cluster.getTimecode() - getTimecode()));
                    }
                }
                
                // With no groups of its own, this cluster takes the other cluster's array itself,
                // so both clusters then refer to one array. When only the other side is null,
                // nothing changes.
                if (getBlockGroups() == null)
                {
                    setBlockGroups(cluster.getBlockGroups());
                }
                else if (cluster.getBlockGroups() != null)
                {
                    // A two-pointer merge: each pass takes the earlier of the two current groups
                    // by block timecode. Once one side is used up, the rest of the other side
                    // follows in order. The result is ordered by timecode only if both inputs
                    // already are.
                    var blockGroups = new ArrayList();
                    var pointer1 = 0;
                    var pointer2 = 0;
                    while ((pointer1 < getBlockGroups().Length) || (pointer2 < cluster.getBlockGroups().Length))
                    {
                        BlockGroup blockGroup1 = null;
                        BlockGroup blockGroup2 = null;
                        if (pointer1 < getBlockGroups().Length)
                        {
                            blockGroup1 = getBlockGroups()[pointer1];
                        }

                        if (pointer2 < cluster.getBlockGroups().Length)
                        {
                            blockGroup2 = cluster.getBlockGroups()[pointer2];
                        }

                        if (blockGroup1 != null && blockGroup2 != null)
                        {
                            // Ties go to this cluster's group, so on equal timecodes its blocks
                            // come first. Example: own timecodes 10, 30 and shifted incoming 20,
                            // 30 merge to 10, 20, 30 (own), 30 (incoming).
                            if (blockGroup1.getBlock().getTimecode() <= blockGroup2.getBlock().getTimecode())
                            {
                                blockGroups.Add(blockGroup1);
                                pointer1++;
                            }
                            else
                            {
                                blockGroups.Add(blockGroup2);
                                pointer2++;
                            }
                        }
                        else
                        {
                            if (blockGroup1 != null)
                            {
                                blockGroups.Add(blockGroup1);
                                pointer1++;
                            }
                            else if (blockGroup2 != null)
                            {
                                blockGroups.Add(blockGroup2);
                                pointer2++;
                            }
                        }
                    }
                    // The merged array replaces this cluster's array. The other cluster keeps its
                    // original array, whose blocks now carry rebased timecodes.
                    setBlockGroups((BlockGroup[])blockGroups.ToArray(typeof(BlockGroup)));
                }

                // Same steps as for block groups, except that SimpleBlock timecodes are compared
                // directly because there is no wrapping group.
                if (getSimpleBlocks() == null)
                {
                    setSimpleBlocks(cluster.getSimpleBlocks());
                }
                else if (cluster.getSimpleBlocks() != null)
                {
                    var simpleBlocks = new ArrayList();
                    var pointer1 = 0;
                    var pointer2 = 0;
                    while ((pointer1 < getSimpleBlocks().Length) || (pointer2 < cluster.getSimpleBlocks().Length))
                    {
                        SimpleBlock simpleBlock1 = null;
                        SimpleBlock simpleBlock2 = null;
                        if (pointer1 < getSimpleBlocks().Length)
                        {
                            simpleBlock1 = getSimpleBlocks()[pointer1];
                        }

                        if (pointer2 < cluster.getSimpleBlocks().Length)
                        {
                            simpleBlock2 = cluster.getSimpleBlocks()[pointer2];
                        }

                        if (simpleBlock1 != null && simpleBlock2 != null)
                        {
                            // Ties again favour this cluster's simple block, so the merge keeps
                            // the same order as for groups.
                            if (simpleBlock1.getTimecode() <= simpleBlock2.getTimecode())
                            {
                                simpleBlocks.Add(simpleBlock1);
                                pointer1++;
                            }
                            else
                            {
                                simpleBlocks.Add(simpleBlock2);
                                pointer2++;
                            }
                        }
                        else
                        {
                            if (simpleBlock1 != null)
                            {
                                simpleBlocks.Add(simpleBlock1);
                                pointer1++;
                            }
                            else if (simpleBlock2 != null)
                            {
                                simpleBlocks.Add(simpleBlock2);
                                pointer2++;
                            }
                        }
                    }
                    setSimpleBlocks((SimpleBlock[])simpleBlocks.ToArray(typeof(SimpleBlock)));
                }
            }
        }

        #endregion

        #region Static Constructor

        static Cluster()
        {
            // The static constructor fills the child IDs before any parse or serialization can use
            // them.
            _timecodeId = new byte[] { unchecked((byte)0xE7) };
            _positionId = new byte[] { unchecked((byte)0xA7) };
            _prevSizeId = new byte[] { unchecked((byte)0xAB) };
        }

        #endregion

    }
}
