/*
 * Tracks which DATA chunk TSNs have arrived on the receiving side of an SCTP association and
 * builds SACK chunks from that state. It keeps a cumulative acknowledgement point plus a list of
 * gap-ack blocks for TSNs received beyond it. setInitialTSN must run before the first add: the
 * point starts at -1, and add throws until it is set. add advances the point or edits the blocks,
 * then stores the chunk in the base queue; remove and purge adjust the blocks, and a FORWARD TSN
 * moves the point through purge. Every public mutator runs under the lock object given to the
 * constructor, which other code may share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using ikvm.@internal;

namespace valmebex.mitavik
{
  internal class SctpReceiveDataQueue : SctpDataQueue
  {
    /// <summary>
    /// Highest TSN such that it and everything before it count as received; -1 means not yet
    /// initialised.
    /// </summary>
    private long __cumulativeACKPoint;
    /// <summary>
    /// TSN ranges received beyond the cumulative point, in the order add builds them; most edits
    /// build a new list and swap it in, but add's cases 2 and 8 edit this list directly.
    /// </summary>
    private java.util.ArrayList __gapAckBlocks;
    private long __initialTSN;
    private static ILog __log;

    /// <summary>
    /// Advances the point by exactly one, and only when tsn is the TSN right after it; duplicates,
    /// older TSNs and far-ahead TSNs leave it alone and return false. Throws if setInitialTSN was
    /// never called.
    /// </summary>
    private bool tryUpdateCumulativeACKPoint(long tsn)
    {
      if (__cumulativeACKPoint == -1L)
      {
        java.lang.Exception ex = new java.lang.Exception("Initial TSN was not set for SCTP Receive DATA Queue.");
        throw new java.lang.RuntimeException((Exception) ex);
      }
      if (SctpDataChunk.compareTsns(SctpDataChunk.incrementTSN(__cumulativeACKPoint), tsn) != 0)
        return false;
      __cumulativeACKPoint = tsn;
      return true;
    }

    public virtual long getCumulativeACK()
    {
      object lockObj;
      System.Threading.Monitor.Enter(lockObj = __lock);
      try
      {
        return __cumulativeACKPoint;
      }
      finally
      {
        System.Threading.Monitor.Exit(lockObj);
      }
    }

    /// <summary>
    /// Hands the TSN to the base purge, then, if tsn lies after the point (result 1), jumps the
    /// point to it and rebuilds the blocks. Example: point 10, blocks [12-14],[18-20]; purge(12)
    /// absorbs [12-14], giving point 14 and keeping [18-20]; purge(15) instead drops [12-14] and
    /// keeps [18-20] with point 15.
    /// </summary>
    public override void purge(long tsn)
    {
      object lockObj;
      System.Threading.Monitor.Enter(lockObj = __lock);
      try
      {
        base.purge(tsn);
        if (SctpDataChunk.compareTsns(tsn, __cumulativeACKPoint) == 1)
        {
          __cumulativeACKPoint = tsn;
          int done = 0;
          java.util.ArrayList arrayList = new java.util.ArrayList();
          // done is a stop flag. Once a block ending past the new point is found, it and all
          // later blocks are copied and the scan ends. Blocks ending before the point are neither
          // absorbed nor copied, so they disappear.
          for (int i = 0; i < __gapAckBlocks.size() && done == 0; ++i)
          {
            SctpGapAckBlock gapAckBlock = (SctpGapAckBlock) __gapAckBlocks.get(i);
            // Absorb when the block does not end before the point (not result 2) and does not
            // start after point + 1 (not result 1), so it touches or overlaps the point.
            if (SctpDataChunk.compareTsns(gapAckBlock.getAbsoluteGapAckBlockEnd(), __cumulativeACKPoint) != 2 && SctpDataChunk.compareTsns(gapAckBlock.getAbsoluteGapAckBlockStart(), SctpDataChunk.incrementTSN(__cumulativeACKPoint)) != 1)
            {
              __cumulativeACKPoint = gapAckBlock.getAbsoluteGapAckBlockEnd();
            }
            else
            {
              if (SctpDataChunk.compareTsns(gapAckBlock.getAbsoluteGapAckBlockEnd(), __cumulativeACKPoint) == 1)
              {
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, i, __gapAckBlocks.size() - i));
                done = 1;
              }
            }
          }
          __gapAckBlocks = arrayList;
        }
      }
      finally
      {
        System.Threading.Monitor.Exit(lockObj);
      }
    }

    /// <summary>
    /// Records a received chunk's TSN, then stores the chunk in the base queue whichever branch
    /// ran, including TSNs at or before the point, which change no ack state. Example: point 10,
    /// blocks [12-14]; adding 11 moves the point to 11, then the first block starts at 12, so it is
    /// merged, giving point 14 and no blocks.
    /// </summary>
    public override void add(SctpDataChunk dataChunk)
    {
      object lockObj;
      System.Threading.Monitor.Enter(lockObj = __lock);
      try
      {
        long tsn = dataChunk.getTsn();
        int pointMoved = tryUpdateCumulativeACKPoint(tsn) ? 1 : 0;
        if (__log.getIsVerboseEnabled())
        {
          string message = StringExtensions.format("SCTP ReceiveDataQueue Add: Inserting into queue: newTSN: {0}. Cumulative: {1}.", (object) LongExtensions.toString(java.lang.Long.valueOf(tsn)), (object) LongExtensions.toString(java.lang.Long.valueOf(__cumulativeACKPoint)));
          __log.verbose(message);
          string message1 = StringExtensions.format("SCTP ReceiveDataQueue Add: Moved cumulative: {0}", (object) BooleanExtensions.toString(java.lang.Boolean.valueOf(pointMoved != 0)));
          __log.verbose(message1);
        }
        // After a one-step advance, a first block starting right after the new point is folded
        // into it and removed.
        if (pointMoved != 0 && __gapAckBlocks.size() > 0)
        {
          int merged = 0;
          if (SctpDataChunk.compareTsns(((SctpGapAckBlock) __gapAckBlocks.get(0)).getAbsoluteGapAckBlockStart(), SctpDataChunk.incrementTSN(__cumulativeACKPoint)) == 0)
          {
            if (__log.getIsVerboseEnabled())
              __log.verbose("SCTP ReceiveDataQueue Add: Merged the first block in.");
            __cumulativeACKPoint = ((SctpGapAckBlock) __gapAckBlocks.get(0)).getAbsoluteGapAckBlockEnd();
            merged = 1;
          }
          if (merged != 0)
            __gapAckBlocks.remove(0);
        }
        else if (pointMoved == 0 && SctpDataChunk.compareTsns(tsn, __cumulativeACKPoint) == 1)
        {
          // TSN lies beyond point + 1, so it belongs in a gap-ack block. Each pass looks at block
          // blockIndex and the start of the next one. The cases are tested in order and the first
          // match ends the loop; if none matches, the scan moves on to the next block.
          int done = 0;
          int blockIndex = 0;
          long blockStart = -1;
          long blockEnd = -1;
          long nextStart = -1;
          java.util.ArrayList arrayList = new java.util.ArrayList();
          // Case 1: with no blocks yet, the TSN forms a one-TSN block.
          if (__gapAckBlocks.size() == 0)
          {
            arrayList.add(new SctpGapAckBlock(tsn, tsn));
            if (__log.getIsVerboseEnabled())
              __log.verbose("SCTP ReceiveDataQueue Add: Inserted a new block. Case 1");
            done = 1;
          }
          for (; done == 0; ++blockIndex)
          {
            SctpGapAckBlock block = (SctpGapAckBlock) __gapAckBlocks.get(blockIndex);
            blockStart = block.getAbsoluteGapAckBlockStart();
            blockEnd = block.getAbsoluteGapAckBlockEnd();
            if (blockIndex + 1 < __gapAckBlocks.size())
            {
              SctpGapAckBlock nextBlock = (SctpGapAckBlock) __gapAckBlocks.get(blockIndex + 1);
              nextStart = nextBlock.getAbsoluteGapAckBlockStart();
            }
            else
              nextStart = -1L;
            if (__log.getIsVerboseEnabled())
            {
              string message = StringExtensions.format("SCTP ReceiveDataQueue Add: start {0} end {1} nextStart {2}", (object) LongExtensions.toString(java.lang.Long.valueOf(blockStart)), (object) LongExtensions.toString(java.lang.Long.valueOf(blockEnd)), (object) LongExtensions.toString(java.lang.Long.valueOf(nextStart)));
              __log.verbose(message);
            }
            // Case 2: tsn + 1 is still before this block's start (result 2), so a gap separates
            // them and a new one-TSN block is inserted in front of it.
            if (SctpDataChunk.compareTsns(SctpDataChunk.incrementTSN(tsn), blockStart) == 2)
            {
              if (__log.getIsVerboseEnabled())
                __log.verbose("SCTP ReceiveDataQueue Add: Inserted a new block. Case 2");
              arrayList = __gapAckBlocks;
              ArrayListExtensions.insert(arrayList, blockIndex, new SctpGapAckBlock(tsn, tsn));
              done = 1;
            }
            else if (SctpDataChunk.compareTsns(SctpDataChunk.incrementTSN(tsn), blockStart) == 0)
            {
              if (__log.getIsVerboseEnabled())
                __log.verbose("SCTP ReceiveDataQueue Add: Expanded the beginning of this block. Case 3");
              // Case 3: tsn sits right before this block, so newStart equals tsn. The previous
              // block is either joined with this one when the check below passes, or copied
              // unchanged before the grown block. The tail is then copied after them.
              long newStart = SctpDataChunk.decrementTSN(((SctpGapAckBlock) __gapAckBlocks.get(blockIndex)).getAbsoluteGapAckBlockStart());
              if (blockIndex > 0)
              {
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, 0, blockIndex));
                if (SctpDataChunk.compareTsns(SctpDataChunk.incrementTSN(((SctpGapAckBlock) __gapAckBlocks.get(blockIndex - 1)).getAbsoluteGapAckBlockEnd() + 1L), newStart) != 2)
                {
                  if (__log.getIsVerboseEnabled())
                    __log.verbose("SCTP ReceiveDataQueue Add: Merged with the previous. Subcase 3");
                  arrayList.add(new SctpGapAckBlock(((SctpGapAckBlock) __gapAckBlocks.get(blockIndex - 1)).getAbsoluteGapAckBlockStart(), ((SctpGapAckBlock) __gapAckBlocks.get(blockIndex)).getAbsoluteGapAckBlockEnd()));
                }
                else
                {
                  arrayList.add(__gapAckBlocks.get(blockIndex - 1));
                  arrayList.add(new SctpGapAckBlock(newStart, ((SctpGapAckBlock) __gapAckBlocks.get(blockIndex)).getAbsoluteGapAckBlockEnd()));
                }
              }
              else
                arrayList.add(new SctpGapAckBlock(newStart, ((SctpGapAckBlock) __gapAckBlocks.get(blockIndex)).getAbsoluteGapAckBlockEnd()));
              if (__gapAckBlocks.size() > blockIndex + 1)
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, blockIndex + 1, __gapAckBlocks.size() - blockIndex - 1));
              done = 1;
            }
            else if (SctpDataChunk.compareTsns(tsn, blockStart) < 2 && SctpDataChunk.compareTsns(tsn, blockEnd) != 1)
            {
              // Case 4: tsn is at or after this block's start and not after its end, so the scan
              // stops without adding a block.
              if (__log.getIsVerboseEnabled())
                __log.verbose("SCTP ReceiveDataQueue Add: Already have this chunk. Case 4");
              done = 1;
            }
            else if (SctpDataChunk.compareTsns(SctpDataChunk.incrementTSN(blockEnd), tsn) == 0)
            {
              // Case 5: tsn is right after this block's end. If the next block starts at or before
              // tsn + 1, the two are joined; otherwise only this block's end grows to tsn.
              // Example: blocks [12-14],[16-18]; adding 15 gives [12-18].
              if (__log.getIsVerboseEnabled())
                __log.verbose("SCTP ReceiveDataQueue Add: Expanded the end of this block. Case 5");
              long end = tsn;
              ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, 0, blockIndex));
              if (nextStart != -1L)
              {
                if (SctpDataChunk.compareTsns(((SctpGapAckBlock) __gapAckBlocks.get(blockIndex + 1)).getAbsoluteGapAckBlockStart(), SctpDataChunk.incrementTSN(tsn)) != 1)
                {
                  if (__log.getIsVerboseEnabled())
                    __log.verbose("SCTP ReceiveDataQueue Add: Merged with the next. Subcase 5");
                  arrayList.add(new SctpGapAckBlock(((SctpGapAckBlock) __gapAckBlocks.get(blockIndex)).getAbsoluteGapAckBlockStart(), ((SctpGapAckBlock) __gapAckBlocks.get(blockIndex + 1)).getAbsoluteGapAckBlockEnd()));
                  if (__gapAckBlocks.size() > blockIndex + 2)
                    ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, blockIndex + 2, __gapAckBlocks.size() - blockIndex - 2));
                }
                else
                {
                  arrayList.add(new SctpGapAckBlock(((SctpGapAckBlock) __gapAckBlocks.get(blockIndex)).getAbsoluteGapAckBlockStart(), end));
                  if (__gapAckBlocks.size() > blockIndex + 1)
                    ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, blockIndex + 1, __gapAckBlocks.size() - blockIndex - 1));
                }
              }
              else
                arrayList.add(new SctpGapAckBlock(((SctpGapAckBlock) __gapAckBlocks.get(blockIndex)).getAbsoluteGapAckBlockStart(), end));
              done = 1;
            }
            else if (nextStart == -1L)
            {
              // Case 6: this is the last block and tsn is past its end + 1, so a one-TSN block is
              // appended.
              if (__log.getIsVerboseEnabled())
                __log.verbose("SCTP ReceiveDataQueue Add: Inserted new block. Case 6.");
              ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) __gapAckBlocks);
              arrayList.add(new SctpGapAckBlock(tsn, tsn));
              done = 1;
            }
            else if (SctpDataChunk.compareTsns(nextStart, SctpDataChunk.incrementTSN(tsn)) == 1)
            {
              // Case 7: the next block starts after tsn + 1, so tsn gets its own block between
              // this one and the next.
              if (__log.getIsVerboseEnabled())
                __log.verbose("SCTP ReceiveDataQueue Add: Inserted new block. Case 7");
              ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, 0, blockIndex + 1));
              arrayList.add(new SctpGapAckBlock(tsn, tsn));
              if (__gapAckBlocks.size() > blockIndex + 1)
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, blockIndex + 1, __gapAckBlocks.size() - blockIndex - 1));
              done = 1;
            }
            else if (SctpDataChunk.compareTsns(nextStart, SctpDataChunk.incrementTSN(tsn)) == 0)
            {
              // Case 8: the next block starts at tsn + 1, so that block object's start is moved
              // back to tsn in the live list.
              if (__log.getIsVerboseEnabled())
                __log.verbose("SCTP ReceiveDataQueue Add: Expanded beginning of the next block. Case 8");
              arrayList = __gapAckBlocks;
              ((SctpGapAckBlock) arrayList.get(blockIndex + 1)).setAbsoluteGapAckBlockStart(SctpDataChunk.decrementTSN(((SctpGapAckBlock) arrayList.get(blockIndex + 1)).getAbsoluteGapAckBlockStart()));
              done = 1;
            }
          }
          __gapAckBlocks = arrayList;
        }
        base.add(dataChunk);
      }
      finally
      {
        System.Threading.Monitor.Exit(lockObj);
      }
    }

    internal virtual long getInitialTSN()
    {
      return this.__initialTSN;
    }

    /// <summary>
    /// Returns null until the cumulative point is set. Otherwise it builds a SACK from the point
    /// and an array snapshot of the current blocks. getCumulativeACK takes the same lock again,
    /// which Monitor allows for the thread that already holds it.
    /// </summary>
    public virtual SctpSackChunk getSackChunk()
    {
      SctpSackChunk sctpSackChunk = null;
      object lockObj;
      System.Threading.Monitor.Enter(lockObj = __lock);
      try
      {
        if (getCumulativeACK() != -1L)
        {
          SctpGapAckBlock[] sctpGapAckBlockArray = (SctpGapAckBlock[]) __gapAckBlocks.toArray((object[]) new SctpGapAckBlock[0]);
          sctpSackChunk = new SctpSackChunk(getCumulativeACK(), 4294967295L, sctpGapAckBlockArray, (long[]) null);
        }
      }
      finally
      {
        System.Threading.Monitor.Exit(lockObj);
      }
      return sctpSackChunk;
    }

    /// <summary>
    /// Applies a FORWARD TSN only when the current point lies before the new cumulative TSN (result
    /// 2); purge then moves the point and trims the blocks. Equal or older values are ignored and
    /// return false.
    /// </summary>
    public virtual bool processForwardTsnChunk(SctpForwardTsnChunk fwd)
    {
      long newCumulativeTsnAck = fwd.getNewCumulativeTsnAck();
      object lockObj;
      System.Threading.Monitor.Enter(lockObj = __lock);
      try
      {
        if (SctpDataChunk.compareTsns(__cumulativeACKPoint, newCumulativeTsnAck) == 2)
        {
          this.purge(newCumulativeTsnAck);
          return true;
        }
        return false;
      }
      finally
      {
        System.Threading.Monitor.Exit(lockObj);
      }
    }

    /// <summary>
    /// Removes the chunk through the base queue and, only if that succeeded, takes tsn out of the
    /// block covering it. A block starting at tsn loses its first TSN, or disappears if tsn was its
    /// only one; a block ending at tsn loses its last; a block strictly containing tsn is split.
    /// Example: [12-16] minus 14 becomes [12-13],[15-16]. A tsn in no block leaves the list as it
    /// is.
    /// </summary>
    public override bool remove(long tsn)
    {
      object lockObj;
      System.Threading.Monitor.Enter(lockObj = __lock);
      try
      {
        int removed = base.remove(tsn) ? 1 : 0;
        if (removed != 0)
        {
          int done = 0;
          int blockIndex = 0;
          SctpGapAckBlock block = null;
          java.util.ArrayList arrayList = null;
          for (; done == 0; ++blockIndex)
          {
            if (blockIndex >= __gapAckBlocks.size())
            {
              done = 1;
            }
            else
            {
              block = (SctpGapAckBlock) __gapAckBlocks.get(blockIndex);
              if (block.getAbsoluteGapAckBlockStart() == tsn)
              {
                arrayList = new java.util.ArrayList();
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, 0, blockIndex));
                if (block.getAbsoluteGapAckBlockStart() != block.getAbsoluteGapAckBlockEnd())
                {
                  block.setAbsoluteGapAckBlockStart(SctpDataChunk.incrementTSN(block.getAbsoluteGapAckBlockStart()));
                  arrayList.add(block);
                }
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, blockIndex + 1, __gapAckBlocks.size() - blockIndex - 1));
                done = 1;
              }
              else if (block.getAbsoluteGapAckBlockEnd() == tsn)
              {
                arrayList = new java.util.ArrayList();
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, 0, blockIndex));
                block.setAbsoluteGapAckBlockEnd(SctpDataChunk.decrementTSN(block.getAbsoluteGapAckBlockEnd()));
                arrayList.add(block);
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, blockIndex + 1, __gapAckBlocks.size() - blockIndex - 1));
                done = 1;
              }
              else if (SctpDataChunk.compareTsns(block.getAbsoluteGapAckBlockStart(), tsn) == 2 && SctpDataChunk.compareTsns(block.getAbsoluteGapAckBlockEnd(), tsn) == 1)
              {
                arrayList = new java.util.ArrayList();
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, 0, blockIndex));
                long offsetEnd = block.getAbsoluteGapAckBlockEnd();
                block.setAbsoluteGapAckBlockEnd(SctpDataChunk.decrementTSN(tsn));
                arrayList.add(block);
                arrayList.add(new SctpGapAckBlock(SctpDataChunk.incrementTSN(tsn), offsetEnd));
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable) ArrayListExtensions.getRange(__gapAckBlocks, blockIndex + 1, __gapAckBlocks.size() - blockIndex - 1));
                done = 1;
              }
            }
          }
          if (arrayList != null)
            __gapAckBlocks = arrayList;
        }
        return removed != 0;
      }
      finally
      {
        System.Threading.Monitor.Exit(lockObj);
      }
    }

    /// <summary>
    /// Clears only the base queue; the cumulative point and the gap-ack blocks keep their values.
    /// </summary>
    public override void removeAll()
    {
      object lockObj;
      System.Threading.Monitor.Enter(lockObj = __lock);
      try
      {
        base.removeAll();
      }
      finally
      {
        System.Threading.Monitor.Exit(lockObj);
      }
    }

    /// <summary>
    /// Both TSN fields start at -1 (unset), and the lock is the caller's object, so this queue's
    /// methods are serialized with any other code locking it.
    /// </summary>
    public SctpReceiveDataQueue(object lockObject)
    {
      this.__cumulativeACKPoint = -1L;
      this.__initialTSN = -1L;
      this.__lock = lockObject;
      this.__gapAckBlocks = new java.util.ArrayList();
    }

    /// <summary>
    /// Puts the point one before the initial TSN, so a first chunk carrying the initial TSN
    /// advances the point in add.
    /// </summary>
    internal virtual void setInitialTSN(long value)
    {
      this.__initialTSN = value;
      this.__cumulativeACKPoint = SctpDataChunk.decrementTSN(value);
    }

    static SctpReceiveDataQueue()
    {
      SctpReceiveDataQueue.__log = Log.getLogger(ClassLiteral<SctpReceiveDataQueue>.Value);
    }
  }
}
