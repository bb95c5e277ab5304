/*
 * Models a segment as optional segment info plus arrays of seek heads, tracks and clusters, parsed
 * from child elements and written back in a fixed order. merge folds a second segment into this
 * one. It concatenates seek heads, renumbers the track entries of both segments into one run of
 * track numbers with distinct UIDs, and rewrites block track numbers in each side's clusters
 * through an old-to-new map. Then it merges tracks and clusters pairwise by index and appends any
 * extras. The byte constructor leaves absent kinds null, and merge's null checks depend on that.
 */
using valmebex.mitavik.matroska;

namespace valmebex.mitavik.matroska
{
    public class Segment : Element
    {
        public virtual Cluster[] getClusters()
        {
            return _clusters;
        }

        public static byte[] getEbmlId()
        {
            return new byte[] { (byte)0x18, (byte)0x53, (byte)0x80, (byte)0x67 };
        }

        /// <summary>
        /// Each array stays null rather than empty when nothing of its kind was parsed or set.
        /// </summary>
        private Cluster[] _clusters;
        private SeekHead[] _seekHeads;
        private SegmentInfo _segmentInfo;
        private Track[] _tracks;

        public Segment()
        {
        }

        public virtual void setSegmentInfo(SegmentInfo value)
        {
            _segmentInfo = value;
        }

        public virtual void setTracks(Track[] value)
        {
            _tracks = value;
        }

        public override byte[] getId()
        {
            return getEbmlId();
        }

        /// <summary>
        /// Combines the specified segment (essentially a second file) into this one.
        /// This is designed mainly for the purpose of joining the video and audio tracks,
        /// as they come into MatroskaRtpSink at slightly different times, and each set
        /// is packaged in its own Segment. As such, conflicts may be unresolvable for
        /// more complex cases.
        /// </summary>
        public virtual void merge(Segment segment)
        {
            // A null segment leaves this one unchanged.
            if ((segment != null))
            {
                if ((getSegmentInfo() == null))
                {
                    setSegmentInfo(segment.getSegmentInfo());
                }
                else
                {
                    getSegmentInfo().merge(segment.getSegmentInfo());
                }

                // Seek heads are only concatenated, this segment's first. Their entries are not
                // adjusted for the renumbering below.
                if ((getSeekHeads() == null))
                {
                    setSeekHeads(segment.getSeekHeads());
                }
                else if ((segment.getSeekHeads() != null))
                {
                    var seekHeads = new java.util.ArrayList();
                    ArrayListExtensions.addRange(seekHeads, getSeekHeads());
                    ArrayListExtensions.addRange(seekHeads, segment.getSeekHeads());
                    setSeekHeads((SeekHead[])seekHeads.toArray(new SeekHead[] { }));
                }

                // These stay null unless both segments have tracks. Cluster renumbering further
                // down therefore runs only in that case.
                java.util.HashMap videoTrackNumberMap = null;
                java.util.HashMap audioTrackNumberMap = null;
                java.util.ArrayList usedTrackUids = null;
                if ((getTracks() == null))
                {
                    setTracks(segment.getTracks());
                }
                else if ((segment.getTracks() != null))
                {
                    // track numbers start at 1. renumber this merged segment to
                    // avoid using the same track number in video (for example)
                    // as audio. we can't rely on the track number for anything 
                    // other than identifying the media type, since there is only
                    // ever a single video track and single audio track.
                    // runningTrackNumber is a tally of track numbers.
                    //
                    // track numbers identify the track that the block should be
                    // applied to. however, if there is only audio or video, they
                    // are both 1. once audio and video are played together, the
                    // same track numbers must not overlap.
                    long runningTrackNumber = 1;
                    videoTrackNumberMap = new java.util.HashMap();
                    audioTrackNumberMap = new java.util.HashMap();

                    usedTrackUids = new java.util.ArrayList();

                    // This segment's entries are numbered first, starting at 1. The returned
                    // counter continues the run for the other segment. Example: one entry numbered
                    // 1 on each side gives a first map of "1" to 1 with the counter at 2, then a
                    // second map of "1" to 2 with the counter ending at 3.
                    runningTrackNumber = updateTracks(getTracks(), videoTrackNumberMap, runningTrackNumber, usedTrackUids);

                    runningTrackNumber = updateTracks(segment.getTracks(), audioTrackNumberMap, runningTrackNumber, usedTrackUids);
                    // The combined list holds this segment's own Track objects, so merging into
                    // them below also changes what the list holds.
                    var combinedTracks = new java.util.ArrayList();
                    ArrayListExtensions.addRange(combinedTracks, getTracks());
                    var i = 0;
                    // The other segment's track at index i is merged into this segment's track at
                    // index i. Tracks beyond this segment's count are appended unchanged.
                    foreach (var item2 in segment.getTracks())
                    {
                        if ((i < ArrayExtensions.getLength(getTracks())))
                        {
                            getTracks()[i].merge(item2);
                        }
                        else
                        {
                            combinedTracks.add(item2);
                        }

                        i++;
                    }

                    setTracks((Track[])combinedTracks.toArray(new Track[] { }));
                }

                if ((getClusters() == null))
                {
                    setClusters(segment.getClusters());
                }
                else if ((segment.getClusters() != null))
                {
                    // This segment's clusters use the first map and the other segment's clusters
                    // use the second. A block keeps the new track number of the side it came from.
                    if ((videoTrackNumberMap != null))
                    {
                        updateClusters(getClusters(), videoTrackNumberMap);
                    }

                    if ((audioTrackNumberMap != null))
                    {
                        updateClusters(segment.getClusters(), audioTrackNumberMap);
                    }

                    var combinedClusters = new java.util.ArrayList();
                    ArrayListExtensions.addRange(combinedClusters, getClusters());
                    var i = 0;
                    // Clusters are paired by index like tracks: cluster i of the other segment is
                    // merged into cluster i here, and extras are appended.
                    foreach (var item in segment.getClusters())
                    {
                        if ((i < ArrayExtensions.getLength(getClusters())))
                        {
                            getClusters()[i].merge(item);
                        }
                        else
                        {
                            combinedClusters.add(item);
                        }

                        i++;
                    }
                    setClusters((Cluster[])combinedClusters.toArray(new Cluster[] { }));
                }
            }
        }

        public virtual SeekHead[] getSeekHeads()
        {
            return _seekHeads;
        }

        public virtual SegmentInfo getSegmentInfo()
        {
            return _segmentInfo;
        }

        public virtual Track[] getTracks()
        {
            return _tracks;
        }

        public virtual void setClusters(Cluster[] value)
        {
            _clusters = value;
        }

        /// <summary>
        /// Gives every track entry in every track the next consecutive number and records
        /// old-to-new in the map, keyed by the old number as a string. The map is what lets
        /// updateClusters find a block's new number. The UID list is shared across both calls, so
        /// the second segment's UIDs are checked against the first's as well.
        /// </summary>
        private long updateTracks(Track[] tracks, java.util.HashMap trackNumberMap, long trackNumberIndex, java.util.ArrayList usedTrackUids)
        {
            foreach (var track in tracks)
            {
                foreach (var trackEntry in track.getTrackEntries())
                {
                    HashMapExtensions.set(HashMapExtensions.getItem(trackNumberMap), LongExtensions.toString(java.lang.Long.valueOf(trackEntry.getTrackNumber())), java.lang.Long.valueOf(trackNumberIndex));
                    trackEntry.setTrackNumber(trackNumberIndex);

                    // edge case: both clients could end up with the same UID
                    // for two tracks (for example, the same camera device on
                    // the same LAN), which is clearly no good, so protect
                    // against it anyway.
                    while (usedTrackUids.contains(new java.lang.Long(trackEntry.getTrackUid())))
                    {
                        trackEntry.setTrackUid(LockedRandomizer.nextLong());
                    }
                    usedTrackUids.add(new java.lang.Long(trackEntry.getTrackUid()));
                    trackNumberIndex++;
                }
            }

            // Returns one past the last number assigned, which is the starting number for the next
            // call.
            return trackNumberIndex;
        }

        public virtual void setSeekHeads(SeekHead[] value)
        {
            _seekHeads = value;
        }

        /// <summary>
        /// Rewrites the track number of each block inside a block group and of each simple block,
        /// using the map. Numbers with no map entry are left as they are. Block groups without a
        /// block are skipped.
        /// </summary>
        private void updateClusters(Cluster[] clusters, java.util.HashMap trackNumberMap)
        {
            foreach (var cluster in clusters)
            {
                if ((cluster.getBlockGroups() != null))
                {
                    foreach (var blockGroup in cluster.getBlockGroups())
                    {
                        var block = blockGroup.getBlock();
                        if ((block != null))
                        {
                            var key = LongExtensions.toString(java.lang.Long.valueOf(block.getTrackNumber()));
                            if (trackNumberMap.containsKey(key))
                            {
                                block.setTrackNumber(((java.lang.Long)HashMapExtensions.getItem(trackNumberMap).get(key)).longValue());
                            }
                        }
                    }
                }

                if ((cluster.getSimpleBlocks() != null))
                {
                    foreach (var simpleBlock in cluster.getSimpleBlocks())
                    {
                        var key = LongExtensions.toString(java.lang.Long.valueOf(simpleBlock.getTrackNumber()));
                        if (trackNumberMap.containsKey(key))
                        {
                            simpleBlock.setTrackNumber(((java.lang.Long)HashMapExtensions.getItem(trackNumberMap).get(key)).longValue());
                        }
                    }

                }
            }
        }

        /// <summary>
        /// The order is always segment info, seek heads, tracks and then clusters, whatever order
        /// the source bytes had. Null parts are simply omitted.
        /// </summary>
        protected internal override byte[] getInnerBytes()
        {
            var byteBuilder = new ByteOutputStream();
            if ((getSegmentInfo() != null))
            {
                byteBuilder.writeBuffer(getSegmentInfo().getBytes());
            }

            if ((getSeekHeads() != null))
            {
                foreach (var item in getSeekHeads())
                {
                    byteBuilder.writeBuffer(item.getBytes());
                }
            }

            if ((getTracks() != null))
            {
                foreach (var item in getTracks())
                {
                    byteBuilder.writeBuffer(item.getBytes());
                }

            }

            if ((getClusters() != null))
            {
                foreach (var item in getClusters())
                {
                    byteBuilder.writeBuffer(item.getBytes());
                }
            }
            return byteBuilder.toArray();
        }

        /// <summary>
        /// Reads child elements in sequence and dispatches on their ID. Only one SegmentInfo is
        /// kept, so a later one replaces an earlier one. Unrecognized children are logged and
        /// dropped.
        /// </summary>
        public Segment(byte[] bytes)
            : this()
        {
            var seekHeads = new java.util.ArrayList();
            var tracks = new java.util.ArrayList();
            var clusters = new java.util.ArrayList();
            for (int i = 0; (i < ArrayExtensions.getLength(bytes)); )
            {
                var id_passByRefLength = new IntegerHolder(i);
                var id = readId(bytes, i, id_passByRefLength);
                i = id_passByRefLength.getValue();
                var value_passByRefLength = new IntegerHolder(i);
                var value = readValue(bytes, i, value_passByRefLength);
                i = value_passByRefLength.getValue();

                if (compare(id, SegmentInfo.getEbmlId()))
                {
                    setSegmentInfo(new SegmentInfo(value));
                }
                else if (compare(id, SeekHead.getEbmlId()))
                {
                    seekHeads.add(new SeekHead(value));
                }
                else if (compare(id, Track.getEbmlId()))
                {
                    tracks.add(new Track(value));
                }
                else if (compare(id, Cluster.getEbmlId()))
                {
                    clusters.add(new Cluster(value));
                }
                else
                {
                    Log.warn(((string)"Unrecognized ID in MatroskaSegment: " + BitAssistant.getHexString(id)));
                }
            }

            // The arrays are set only when something was found, so a kind with no children stays
            // null as merge expects.
            if ((ArrayListExtensions.getCount(seekHeads) > 0))
            {
                setSeekHeads((SeekHead[])seekHeads.toArray(new SeekHead[] { }));
            }

            if ((ArrayListExtensions.getCount(tracks) > 0))
            {
                setTracks((Track[])tracks.toArray(new Track[] { }));
            }

            if ((ArrayListExtensions.getCount(clusters) > 0))
            {
                setClusters((Cluster[])clusters.toArray(new Cluster[] { }));
            }
        }
    }
}
