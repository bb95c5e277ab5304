/*
 * Holds outgoing SCTP DATA chunks until the peer acknowledges them, and applies each received SACK
 * by comparing it with the previous one kept in __oldSackChunk. processSackChunk marks chunks
 * acked or unacked from the cumulative TSN ack and gap blocks. It then calls
 * processFullyAckedMessages, which removes each message whose chunks are all acked and returns
 * those messages' ending chunks. add, remove, markChunkTransmitted and processSackChunk set
 * __dirty, so getCwnd recounts transmitted but unreported chunks only when needed. Mutation runs
 * under __lock, which the owner passes in through the constructor and so shares with this queue.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace valmebex.mitavik
{
	using System.Runtime.CompilerServices;
	
	internal class SctpSendDataQueue : SctpDataQueue
	{
		/// <summary>
		/// Calling it forces the static constructor to run if it has not already, which initializes
		/// the base class and the logger.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ensureInitialized()
		{
		}
		
		/// <summary>
		/// Cached result of calculateCWND; it is -1 until first computed and is valid only while
		/// __dirty is false.
		/// </summary>
		private long __cwnd;
		
		/// <summary>
		/// Set by add, remove, markChunkTransmitted and processSackChunk so that the next getCwnd
		/// recounts instead of returning a stale __cwnd.
		/// </summary>
		private volatile bool __dirty;
		
		/// <summary>
		/// Highest TSN passed to add, compared with TSN wraparound through maxTsns; it starts at
		/// -1.
		/// </summary>
		private long __greatestTsnAdded;
		
		private static ILog __log;
		
		/// <summary>
		/// Last SACK applied; it stays null until the first SACK, and the getters return -1 or fall
		/// back to queue contents while it is null.
		/// </summary>
		private SctpSackChunk __oldSackChunk;
		
		/// <summary>
		/// Returns the number of transmitted chunks the last SACK did not report, recomputing only
		/// when __dirty is set; getAllSentAcked treats zero as all sent data acknowledged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long getCwnd()
		{
			lock (__lock)
			{
				if (__dirty)
				{
					calculateCWND();
				}
				return __cwnd;
			}
		}
		
		/// <summary>
		/// Counts chunks with a positive transmission time that lie in the holes before each gap
		/// block and in the contiguous run after the last block. Example: cumulative ack 10 and one
		/// gap block 13-15 checks TSNs 11 and 12, then walks 16, 17 and onward through queued
		/// chunks until one is absent or untransmitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateCWND()
		{
			long count = 0L;
			SctpDataChunk sctpDataChunk = null;
			lock (__lock)
			{
				// Before any SACK, count the leading run of transmitted chunks from the head of
				// the list; the first untransmitted chunk stops the count.
				if (__oldSackChunk == null)
				{
					LinkedListNode first = __tsnDataLinkedList.getFirst();
					while (first != null && ((SctpDataChunk)first.getValue()).getTransmissionTime() > 0L)
					{
						count += 1L;
						first = first.getNext();
					}
				}
				else
				{
					long cumulativeTsnAck = __oldSackChunk.getCumulativeTsnAck();
					SctpGapAckBlock[] gapAckBlocks = __oldSackChunk.getGapAckBlocks();
					int blockCount = gapAckBlocks.Length;
					for (int i = 0; i < blockCount; i++)
					{
						SctpGapAckBlock sctpGapAckBlock = gapAckBlocks[i];
						long absoluteGapAckBlockStart = sctpGapAckBlock.getAbsoluteGapAckBlockStart();
						// Visits each TSN strictly between the previous acked point and the block
						// start; compareTsns returning 2 means the first TSN is earlier. Chunks
						// not in the queue are skipped.
						for (long tsn = SctpDataChunk.incrementTSN(cumulativeTsnAck); SctpDataChunk.compareTsns(tsn, absoluteGapAckBlockStart) == 2; tsn = SctpDataChunk.incrementTSN(tsn))
						{
							sctpDataChunk = (SctpDataChunk)base.getChunk(tsn);
							if (sctpDataChunk != null && sctpDataChunk.getTransmissionTime() > 0L)
							{
								count += 1L;
							}
						}
						// The next hole begins after this block, so TSNs inside a gap block are
						// never counted.
						cumulativeTsnAck = sctpGapAckBlock.getAbsoluteGapAckBlockEnd();
					}
					// After the last gap block, count consecutive transmitted chunks until one is
					// absent or not yet sent.
					sctpDataChunk = (SctpDataChunk)base.getChunk(SctpDataChunk.incrementTSN(cumulativeTsnAck));
					while (sctpDataChunk != null && sctpDataChunk.getTransmissionTime() > 0L)
					{
						count += 1L;
						sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
					}
				}
				// The count is stored and the flag cleared while the lock is held, so a concurrent
				// mutation cannot set __dirty between the two writes.
				__cwnd = count;
				__dirty = false;
				Thread.MemoryBarrier();
			}
		}
		
		/// <summary>
		/// Returns the cumulative TSN ack of the last SACK, or -1 before any SACK has been
		/// processed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long getAllAckedUpTo()
		{
			if (__oldSackChunk != null)
			{
				return __oldSackChunk.getCumulativeTsnAck();
			}
			return -1L;
		}
		
		/// <summary>
		/// Marks the cached count stale before removing, so getCwnd recounts afterwards; the return
		/// value is whatever the base removal reports.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool remove(long tsn)
		{
			lock (__lock)
			{
				__dirty = true;
				Thread.MemoryBarrier();
				if (__log.getIsVerboseEnabled())
				{
					__log.verbose(StringExtensions.format("SCTP SendDataQueue: removing data chunk with TSN {0}.", LongExtensions.toString(java.lang.Long.valueOf(tsn))));
				}
				return base.remove(tsn);
			}
		}
		
		/// <summary>
		/// Removes every TSN from start to end inclusive, stepping with incrementTSN so a range
		/// that wraps past the TSN maximum is still walked in order; compareTsns returning 1 means
		/// the TSN is past end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void removeFromQueue(long start, long end)
		{
			for (long tsn = start; SctpDataChunk.compareTsns(tsn, end) != 1; tsn = SctpDataChunk.incrementTSN(tsn))
			{
				remove(tsn);
			}
		}
		
		/// <summary>
		/// Finds each complete message in startValue..endValue whose chunks are acked, removes all
		/// of its chunks and collects its ending chunk, so the result holds one ending chunk per
		/// completed message. When onlyUnordered is true, ordered chunks are marked acked but left
		/// queued. Example: chunks 5 (beginning), 6 and 7 (ending) with range 5-7 return chunk 7
		/// and remove 5, 6 and 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual SctpDataChunk[] processFullyAckedMessages(long startValue, long endValue, bool onlyUnordered)
		{
			java.util.ArrayList arrayList = new java.util.ArrayList();
			long tsn = startValue;
			SctpDataChunk sctpDataChunk = (SctpDataChunk)base.getChunk(startValue);
			// If the start TSN is not queued, scan forward to the first queued chunk in the range;
			// finding none means there is nothing to deliver.
			if (sctpDataChunk == null)
			{
				tsn = SctpDataChunk.incrementTSN(tsn);
				while (sctpDataChunk == null && SctpDataChunk.compareTsns(tsn, endValue) != 1)
				{
					sctpDataChunk = (SctpDataChunk)base.getChunk(tsn);
					tsn = SctpDataChunk.incrementTSN(tsn);
				}
				tsn = ((sctpDataChunk == null) ? tsn : sctpDataChunk.getTsn());
			}
			if (sctpDataChunk == null)
			{
				return new SctpDataChunk[0];
			}
			while (sctpDataChunk != null && SctpDataChunk.compareTsns(sctpDataChunk.getTsn(), endValue) != 1)
			{
				int beginningFound = 0;
				int runBroken = 0;
				SctpDataChunk beginningChunk = null;
				// Each chunk reached in range is marked acked even when it will not be delivered,
				// so a later backward walk can join it to its message.
				sctpDataChunk.setAcked(true);
				if (sctpDataChunk.getUnordered() || !onlyUnordered)
				{
					runBroken = 0;
					beginningFound = (sctpDataChunk.getBeginning() ? 1 : 0);
					if (beginningFound != 0)
					{
						beginningChunk = sctpDataChunk;
					}
					else
					{
						// Walk backward over contiguous acked chunks to find where this message
						// began; an absent or unacked predecessor breaks the run.
						while (beginningFound == 0 && runBroken == 0)
						{
							SctpDataChunk previousChunk = (SctpDataChunk)base.getPreviousChunk(tsn);
							if (previousChunk != null && previousChunk.getAcked())
							{
								if (previousChunk.getBeginning())
								{
									beginningFound = 1;
									beginningChunk = previousChunk;
								}
								tsn = previousChunk.getTsn();
							}
							else
							{
								runBroken = 1;
							}
						}
					}
					// No beginning lies behind this chunk, so look ahead within the range, marking
					// chunks acked, for the start of the next message.
					if (beginningFound == 0)
					{
						int scanning = 1;
						while (scanning != 0)
						{
							sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
							if (sctpDataChunk == null)
							{
								scanning = 0;
								continue;
							}
							tsn = sctpDataChunk.getTsn();
							if (SctpDataChunk.compareTsns(tsn, endValue) != 1)
							{
								sctpDataChunk.setAcked(true);
								if (sctpDataChunk.getBeginning())
								{
									beginningFound = 1;
									scanning = 0;
									beginningChunk = sctpDataChunk;
								}
							}
							else
							{
								scanning = 0;
							}
						}
					}
					if (beginningFound != 0)
					{
						runBroken = 0;
						int endingFound = 0;
						SctpDataChunk endingChunk = null;
						sctpDataChunk = beginningChunk;
						// A chunk that is both beginning and ending is a whole message on its own,
						// so it is delivered and removed at once.
						if (beginningChunk.getEnding())
						{
							endingFound = 1;
							endingChunk = beginningChunk;
							tsn = endingChunk.getTsn();
							if (endingChunk.getUnordered() || !onlyUnordered)
							{
								arrayList.add(endingChunk);
								remove(tsn);
							}
							sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
							if (sctpDataChunk != null)
							{
								tsn = sctpDataChunk.getTsn();
							}
						}
						// Walk forward from the beginning, marking chunks acked, until the ending
						// chunk appears.
						while (endingFound == 0 && runBroken == 0)
						{
							SctpDataChunk nextChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
							if (nextChunk != null)
							{
								tsn = nextChunk.getTsn();
							}
							// The message runs past the range or has a missing chunk, so it cannot
							// complete yet; clearing sctpDataChunk also ends the outer loop.
							if (nextChunk == null || SctpDataChunk.compareTsns(tsn, endValue) == 1)
							{
								runBroken = 1;
								sctpDataChunk = null;
								continue;
							}
							nextChunk.setAcked(true);
							if (nextChunk.getEnding())
							{
								endingFound = 1;
								endingChunk = nextChunk;
								if (endingChunk.getUnordered() || !onlyUnordered)
								{
									arrayList.add(endingChunk);
									// Removes beginning through ending inclusive; because removal
									// goes through remove, the cached count is marked stale.
									removeFromQueue(beginningChunk.getTsn(), endingChunk.getTsn());
								}
								sctpDataChunk = (SctpDataChunk)base.getNextChunk(endingChunk.getTsn());
								if (sctpDataChunk != null)
								{
									tsn = sctpDataChunk.getTsn();
								}
							}
							else
							{
								sctpDataChunk = nextChunk;
								if (sctpDataChunk != null)
								{
									tsn = sctpDataChunk.getTsn();
								}
							}
						}
					}
				}
				else
				{
					// An ordered chunk while only unordered messages are wanted: skip to the next
					// queued chunk.
					sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
					if (sctpDataChunk != null)
					{
						tsn = sctpDataChunk.getTsn();
					}
				}
			}
			return (SctpDataChunk[])arrayList.toArray(new SctpDataChunk[0]);
		}
		
		/// <summary>
		/// Sets the acked flag on each queued chunk from startTsn to endTsn inclusive and skips
		/// TSNs not in the queue; a start later than the end does nothing, so callers can pass
		/// empty ranges.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void markAs(bool acked, long startTsn, long endTsn)
		{
			if (SctpDataChunk.compareTsns(startTsn, endTsn) == 1)
			{
				return;
			}
			for (long start = startTsn; SctpDataChunk.compareTsns(start, endTsn) != 1; start = SctpDataChunk.incrementTSN(start))
			{
				SctpDataChunk sctpDataChunk = (SctpDataChunk)base.getChunk(start);
				if (sctpDataChunk != null)
				{
					sctpDataChunk.setAcked(acked);
				}
			}
		}
		
		/// <summary>
		/// Records the highest TSN added, comparing with wraparound through maxTsns, and marks the
		/// count stale before queuing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void add(SctpDataChunk dataChunk)
		{
			lock (__lock)
			{
				__dirty = true;
				Thread.MemoryBarrier();
				if (__log.getIsVerboseEnabled())
				{
					__log.verbose(StringExtensions.format("SCTP SendDataQueue: adding data chunk with TSN {0}.", LongExtensions.toString(java.lang.Long.valueOf(dataChunk.getTsn()))));
				}
				__greatestTsnAdded = SctpDataChunk.maxTsns(__greatestTsnAdded, dataChunk.getTsn());
				base.add(dataChunk);
			}
		}
		
		/// <summary>
		/// True when getCwnd finds no transmitted chunk outside what the last SACK reported.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getAllSentAcked()
		{
			return getCwnd() == 0;
		}
		
		/// <summary>
		/// Returns the queued chunk after the cumulative ack point; before any SACK it passes -1 to
		/// getNextChunk.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SctpDataChunk getFirstUnAcked()
		{
			return (SctpDataChunk)base.getNextChunk(getAllAckedUpTo());
		}
		
		/// <summary>
		/// Before any SACK, any queued chunk counts. Otherwise it searches after the highest TSN
		/// the last SACK reported (the end of the last gap block, or the cumulative ack) for a
		/// chunk with no transmission time, and stops at the first one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getNonsentDataAvailable()
		{
			int found = 0;
			lock (__lock)
			{
				if (__oldSackChunk == null)
				{
					return __tsnDataLinkedList.getCount() != 0;
				}
				long searchFromTsn = __oldSackChunk.getCumulativeTsnAck();
				if (__oldSackChunk.getGapAckBlocks().Length > 0)
				{
					searchFromTsn = __oldSackChunk.getGapAckBlocks()[__oldSackChunk.getGapAckBlocks().Length - 1].getAbsoluteGapAckBlockEnd();
				}
				for (SctpDataChunk sctpDataChunk = (SctpDataChunk)base.getNextChunk(searchFromTsn); sctpDataChunk != null && found == 0; sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn()))
				{
					if (sctpDataChunk.getTransmissionTime() <= 0)
					{
						found = 1;
					}
				}
			}
			return found != 0;
		}
		
		/// <summary>
		/// Returns the highest TSN the last SACK reported: the end of its final gap block, the
		/// cumulative ack when it has no blocks, or -1 before any SACK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long getNotAckedPast()
		{
			if (__oldSackChunk != null)
			{
				int numberOfGapAckBlocks = __oldSackChunk.getNumberOfGapAckBlocks();
				if (numberOfGapAckBlocks == 0)
				{
					return __oldSackChunk.getCumulativeTsnAck();
				}
				return __oldSackChunk.getGapAckBlocks()[numberOfGapAckBlocks - 1].getAbsoluteGapAckBlockEnd();
			}
			return -1L;
		}
		
		/// <summary>
		/// Stamps the scheduler's current time; a positive transmission time is what the counting
		/// methods treat as sent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void markChunkTransmitted(SctpDataChunk chunk)
		{
			lock (__lock)
			{
				__dirty = true;
				Thread.MemoryBarrier();
				chunk.setTransmissionTime(Scheduler.getCurrentTime());
			}
		}
		
		/// <summary>
		/// Applies one SACK and returns the ending chunks of the messages it completed. The first
		/// SACK is applied directly; later ones are compared with __oldSackChunk so that TSNs the
		/// peer no longer reports are marked unacked again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SctpDataChunk[] processSackChunk(SctpSackChunk sack)
		{
			long cumulativeTsnAck = sack.getCumulativeTsnAck();
			SctpGapAckBlock[] gapAckBlocks = sack.getGapAckBlocks();
			int numberOfGapAckBlocks = sack.getNumberOfGapAckBlocks();
			java.util.ArrayList arrayList = new java.util.ArrayList();
			if (__log.getIsVerboseEnabled())
			{
				if (__oldSackChunk != null)
				{
					__log.verbose(StringExtensions.format("SCTP SendDataQueue: current SACK state {0}", __oldSackChunk.toString()));
				}
				else
				{
					__log.verbose("SCTP SendDataQueue: current SACK state: nothing has been acknowledged yet.");
				}
				__log.verbose(StringExtensions.format("SCTP SendDataQueue: received {0}.", sack.toString()));
			}
			lock (__lock)
			{
				// First SACK: deliver every message from the earliest queued TSN through the
				// cumulative ack, ordered or not.
				if (__oldSackChunk == null)
				{
					__dirty = true;
					Thread.MemoryBarrier();
					if (SctpDataChunk.compareTsns(base.getEarliestTSN(), cumulativeTsnAck) != 1)
					{
						ArrayListExtensions.addRange(arrayList, processFullyAckedMessages(base.getEarliestTSN(), cumulativeTsnAck, onlyUnordered: false));
					}
					SctpDataChunk sctpDataChunk = (SctpDataChunk)base.getNextChunk(cumulativeTsnAck);
					int blockIndex = 0;
					// Walks queued chunks past the cumulative ack against the gap blocks in order.
					// Chunks before the current block are skipped and chunks inside it are marked
					// acked. The first chunk past the block's end triggers delivery of that
					// block's unordered messages and moves on to the next block. The loop stops
					// when chunks run out.
					while (sctpDataChunk != null && blockIndex < numberOfGapAckBlocks)
					{
						if (SctpDataChunk.compareTsns(gapAckBlocks[blockIndex].getAbsoluteGapAckBlockStart(), sctpDataChunk.getTsn()) == 1)
						{
							sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
						}
						else if (SctpDataChunk.compareTsns(gapAckBlocks[blockIndex].getAbsoluteGapAckBlockStart(), sctpDataChunk.getTsn()) != 1 && SctpDataChunk.compareTsns(gapAckBlocks[blockIndex].getAbsoluteGapAckBlockEnd(), sctpDataChunk.getTsn()) != 2)
						{
							sctpDataChunk.setAcked(true);
							sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
						}
						else
						{
							ArrayListExtensions.addRange(arrayList, processFullyAckedMessages(gapAckBlocks[blockIndex].getAbsoluteGapAckBlockStart(), gapAckBlocks[blockIndex].getAbsoluteGapAckBlockEnd(), onlyUnordered: true));
							blockIndex++;
						}
					}
				}
				else
				{
					__dirty = true;
					Thread.MemoryBarrier();
					long oldCumulativeTsnAck = __oldSackChunk.getCumulativeTsnAck();
					SctpGapAckBlock[] oldGapAckBlocks = __oldSackChunk.getGapAckBlocks();
					int oldNumberOfGapAckBlocks = __oldSackChunk.getNumberOfGapAckBlocks();
					// reconciledTsn is a cursor for the highest TSN already reconciled. oldBlockIndex is
					// the first old gap block not yet compared.
					long reconciledTsn = cumulativeTsnAck;
					int oldBlockIndex = 0;
					// The cumulative ack advanced: deliver every message from old ack + 1 through
					// the new ack, then skip old gap blocks that do not end past the new ack.
					// Example: old ack 10, new ack 20 and old blocks 12-14 and 25-30 give range
					// 11-20 and oldBlockIndex 1.
					if (SctpDataChunk.compareTsns(oldCumulativeTsnAck, cumulativeTsnAck) == 2)
					{
						ArrayListExtensions.addRange(arrayList, processFullyAckedMessages(SctpDataChunk.incrementTSN(oldCumulativeTsnAck), cumulativeTsnAck, onlyUnordered: false));
						int found = 0;
						for (int i = 0; i < oldNumberOfGapAckBlocks && found == 0; i++)
						{
							if (SctpDataChunk.compareTsns(oldGapAckBlocks[i].getAbsoluteGapAckBlockEnd(), cumulativeTsnAck) == 1)
							{
								found = 1;
								oldBlockIndex = i;
							}
							else if (i + 1 >= oldNumberOfGapAckBlocks)
							{
								oldBlockIndex = i + 1;
							}
						}
					}
					// The cumulative ack moved backward: unmark from the new ack + 1 (or the
					// earliest queued TSN if that is smaller) up to the old ack, stopping before
					// the first new gap block.
					if (SctpDataChunk.compareTsns(oldCumulativeTsnAck, cumulativeTsnAck) == 1)
					{
						long unmarkEnd = oldCumulativeTsnAck;
						if (gapAckBlocks.Length > 0)
						{
							unmarkEnd = SctpDataChunk.minTsns(SctpDataChunk.decrementTSN(gapAckBlocks[0].getAbsoluteGapAckBlockStart()), unmarkEnd);
						}
						long unmarkStart = SctpDataChunk.minTsns(base.getEarliestTSN(), SctpDataChunk.incrementTSN(cumulativeTsnAck));
						if (SctpDataChunk.compareTsns(unmarkStart, unmarkEnd) != 1)
						{
							markAs(acked: false, unmarkStart, unmarkEnd);
							reconciledTsn = unmarkEnd;
						}
						else
						{
							reconciledTsn = unmarkEnd;
						}
					}
					for (int j = 0; j < numberOfGapAckBlocks; j++)
					{
						long absoluteGapAckBlockStart = gapAckBlocks[j].getAbsoluteGapAckBlockStart();
						long absoluteGapAckBlockEnd = gapAckBlocks[j].getAbsoluteGapAckBlockEnd();
						// The hole between the last reconciled TSN and this block's start is now
						// unacked; the part at or below the old cumulative ack was acked before
						// and is unmarked here.
						long holeStart = SctpDataChunk.incrementTSN(reconciledTsn);
						long holeEnd = SctpDataChunk.decrementTSN(absoluteGapAckBlockStart);
						if (SctpDataChunk.compareTsns(holeStart, oldCumulativeTsnAck) == 2)
						{
							if (SctpDataChunk.compareTsns(holeEnd, oldCumulativeTsnAck) != 1)
							{
								markAs(acked: false, holeStart, holeEnd);
								reconciledTsn = holeEnd;
							}
							else
							{
								markAs(acked: false, holeStart, oldCumulativeTsnAck);
								reconciledTsn = oldCumulativeTsnAck;
							}
						}
						int done = 0;
						// Old gap blocks overlapping this hole were acked before and are unmarked;
						// the scan stops at the first old block reaching the hole's end and leaves
						// oldBlockIndex on it.
						for (int k = oldBlockIndex; k < oldNumberOfGapAckBlocks && done == 0; k++)
						{
							long overlapStart = SctpDataChunk.maxTsns(oldGapAckBlocks[k].getAbsoluteGapAckBlockStart(), SctpDataChunk.incrementTSN(reconciledTsn));
							if (SctpDataChunk.compareTsns(holeEnd, overlapStart) != 2)
							{
								holeStart = overlapStart;
								long overlapEnd = SctpDataChunk.minTsns(holeEnd, oldGapAckBlocks[k].getAbsoluteGapAckBlockEnd());
								markAs(acked: false, holeStart, overlapEnd);
								reconciledTsn = overlapEnd;
							}
							if (SctpDataChunk.compareTsns(oldGapAckBlocks[k].getAbsoluteGapAckBlockEnd(), holeEnd) != 2)
							{
								done = 1;
								oldBlockIndex = k;
							}
							else if (k + 1 >= oldNumberOfGapAckBlocks)
							{
								oldBlockIndex = k + 1;
							}
						}
						long markStart = absoluteGapAckBlockStart;
						done = 0;
						// Mark acked the parts of this new block that old blocks do not already
						// cover, stepping markStart past each old block the new block contains.
						for (int l = oldBlockIndex; l < oldNumberOfGapAckBlocks && done == 0; l++)
						{
							int hasNextOldBlock;
							if (SctpDataChunk.compareTsns(markStart, oldGapAckBlocks[l].getAbsoluteGapAckBlockStart()) == 2 && SctpDataChunk.compareTsns(absoluteGapAckBlockEnd, oldGapAckBlocks[l].getAbsoluteGapAckBlockStart()) != 2)
							{
								long markEnd = SctpDataChunk.decrementTSN(oldGapAckBlocks[l].getAbsoluteGapAckBlockStart());
								if (SctpDataChunk.compareTsns(markEnd, reconciledTsn) == 1)
								{
									markAs(acked: true, markStart, markEnd);
									reconciledTsn = markEnd;
								}
							}
							// The old block is already acked up to its end, so marking resumes
							// after it; if the new block also covers the next old block, the gap
							// between the two is marked now.
							if (SctpDataChunk.compareTsns(absoluteGapAckBlockEnd, oldGapAckBlocks[l].getAbsoluteGapAckBlockEnd()) == 1)
							{
								markStart = SctpDataChunk.incrementTSN(oldGapAckBlocks[l].getAbsoluteGapAckBlockEnd());
								reconciledTsn = oldGapAckBlocks[l].getAbsoluteGapAckBlockEnd();
								if (l + 1 < oldNumberOfGapAckBlocks && SctpDataChunk.compareTsns(absoluteGapAckBlockEnd, oldGapAckBlocks[l + 1].getAbsoluteGapAckBlockEnd()) == 1)
								{
									reconciledTsn = SctpDataChunk.decrementTSN(oldGapAckBlocks[l + 1].getAbsoluteGapAckBlockStart());
									markAs(acked: true, markStart, reconciledTsn);
								}
							}
							else
							{
								// The new block ends inside this old block, so nothing remains to
								// mark; with markStart beyond the block end, the final markAs does
								// nothing.
								markStart = SctpDataChunk.incrementTSN(absoluteGapAckBlockEnd);
							}
							hasNextOldBlock = ((l + 1 >= oldNumberOfGapAckBlocks) ? 0 : 1);
							// Stop once an old block reaches the new block's end or the next old
							// block starts after it; oldBlockIndex then points past the blocks
							// consumed.
							if (SctpDataChunk.compareTsns(oldGapAckBlocks[l].getAbsoluteGapAckBlockEnd(), absoluteGapAckBlockEnd) != 2 || (hasNextOldBlock != 0 && SctpDataChunk.compareTsns(oldGapAckBlocks[l + 1].getAbsoluteGapAckBlockStart(), absoluteGapAckBlockEnd) == 1))
							{
								done = 1;
								oldBlockIndex = l + 1;
							}
							else if (l + 1 >= oldNumberOfGapAckBlocks)
							{
								oldBlockIndex = l + 1;
							}
						}
						// Mark the remaining tail of the block, then deliver the unordered
						// messages it completes; ordered ones wait for the cumulative ack.
						markAs(acked: true, markStart, absoluteGapAckBlockEnd);
						reconciledTsn = absoluteGapAckBlockEnd;
						ArrayListExtensions.addRange(arrayList, processFullyAckedMessages(absoluteGapAckBlockStart, absoluteGapAckBlockEnd, onlyUnordered: true));
					}
					// Old gap blocks beyond every new block are no longer reported, so their TSNs
					// are unmarked.
					for (int m = oldBlockIndex; m < oldNumberOfGapAckBlocks; m++)
					{
						long staleStart = SctpDataChunk.maxTsns(SctpDataChunk.incrementTSN(reconciledTsn), oldGapAckBlocks[m].getAbsoluteGapAckBlockStart());
						markAs(acked: false, staleStart, oldGapAckBlocks[m].getAbsoluteGapAckBlockEnd());
						reconciledTsn = SctpDataChunk.maxTsns(oldGapAckBlocks[m].getAbsoluteGapAckBlockEnd(), SctpDataChunk.maxTsns(reconciledTsn, oldGapAckBlocks[m].getAbsoluteGapAckBlockStart()));
					}
				}
				// Stored only after reconciliation, so the next SACK is compared with this one.
				__oldSackChunk = sack;
			}
			return (SctpDataChunk[])arrayList.toArray(new SctpDataChunk[0]);
		}
		
		/// <summary>
		/// Logs and delegates to the base purge under the shared lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void purge(long tsn)
		{
			lock (__lock)
			{
				if (__log.getIsVerboseEnabled())
				{
					__log.verbose(StringExtensions.format("SCTP SendDataQueue: purging data chunks with TSN prior to and including {0}", LongExtensions.toString(java.lang.Long.valueOf(tsn))));
				}
				base.purge(tsn);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void removeAll()
		{
			lock (__lock)
			{
				base.removeAll();
			}
		}
		
		/// <summary>
		/// lockObject becomes __lock, which the locked methods here synchronize on; __dirty set to
		/// true and __cwnd set to -1 force a recount on the first getCwnd.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SctpSendDataQueue(object lockObject)
		{
			__greatestTsnAdded = -1L;
			__dirty = true;
			Thread.MemoryBarrier();
			__cwnd = -1L;
			__lock = lockObject;
		}

		/// <summary>
		/// Initializes the base class before creating the logger for this type.
		/// </summary>
		static SctpSendDataQueue()
		{
			SctpDataQueue.ensureInitialized();
			__log = Log.getLogger(ikvm.@internal.ClassLiteral<SctpSendDataQueue>.Value);
		}
	}
}
