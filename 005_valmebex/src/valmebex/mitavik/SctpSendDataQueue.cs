using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace valmebex.mitavik
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// Send-side queue that records, per chunk, whether it was transmitted and whether the last
	/// SACK acknowledged it. Every mutating method locks on __lock, which is the object passed to
	/// the constructor.
	/// </summary>
	internal class SctpSendDataQueue : SctpDataQueue
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void uie()
		{
		}
		
		/// <summary>
		/// Number of chunks, not bytes, that were transmitted and are not covered by the last SACK.
		/// It is recomputed lazily, and is -1 until first computed.
		/// </summary>
		private long __cwnd;
		
		/// <summary>
		/// Set by add, remove, markChunkTransmitted and processSackChunk, so getCwnd knows the
		/// cached count is stale. The explicit barrier after each write makes the flag visible to
		/// other threads.
		/// </summary>
		private volatile bool __dirty;
		
		private long __greatestTsnAdded;
		
		private static ILog __log;
		
		/// <summary>
		/// Last SACK applied. It is null until the first one arrives, and each new SACK is compared
		/// against it.
		/// </summary>
		private SctpSackChunk __oldSackChunk;
		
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
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateCWND()
		{
			long num = 0L;
			SctpDataChunk sctpDataChunk = null;
			lock (__lock)
			{
				if (__oldSackChunk == null)
				{
					// With no SACK yet, this counts consecutive sent chunks from the head and
					// stops at the first one not yet transmitted.
					LinkedListNode first = __tsnDataLinkedList.getFirst();
					while (first != null && ((SctpDataChunk)first.getValue()).getTransmissionTime() > 0L)
					{
						num += 1L;
						first = first.getNext();
					}
				}
				else
				{
					long cumulativeTsnAck = __oldSackChunk.getCumulativeTsnAck();
					SctpGapAckBlock[] gapAckBlocks = __oldSackChunk.getGapAckBlocks();
					int num2 = gapAckBlocks.Length;
					for (int i = 0; i < num2; i++)
					{
						SctpGapAckBlock sctpGapAckBlock = gapAckBlocks[i];
						long absoluteGapAckBlockStart = sctpGapAckBlock.getAbsoluteGapAckBlockStart();
						// Visits TSNs strictly before the block start. TSNs missing from the queue
						// are skipped.
						for (long num3 = SctpDataChunk.incrementTSN(cumulativeTsnAck); SctpDataChunk.compareTsns(num3, absoluteGapAckBlockStart) == 2; num3 = SctpDataChunk.incrementTSN(num3))
						{
							sctpDataChunk = (SctpDataChunk)base.getChunk(num3);
							if (sctpDataChunk != null && sctpDataChunk.getTransmissionTime() > 0L)
							{
								num += 1L;
							}
						}
						cumulativeTsnAck = sctpGapAckBlock.getAbsoluteGapAckBlockEnd();
					}
					sctpDataChunk = (SctpDataChunk)base.getChunk(SctpDataChunk.incrementTSN(cumulativeTsnAck));
					// The tail run stops at the first chunk with no transmission time.
					while (sctpDataChunk != null && sctpDataChunk.getTransmissionTime() > 0L)
					{
						num += 1L;
						sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
					}
				}
				__cwnd = num;
				__dirty = false;
				Thread.MemoryBarrier();
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long getAllAckedUpTo()
		{
			// Returns -1 before any SACK. This read is not locked.
			if (__oldSackChunk != null)
			{
				return __oldSackChunk.getCumulativeTsnAck();
			}
			return -1L;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool remove(long tsn)
		{
			lock (__lock)
			{
				// Marked dirty before delegating so the next getCwnd recounts.
				__dirty = true;
				Thread.MemoryBarrier();
				if (__log.getIsVerboseEnabled())
				{
					__log.verbose(StringExtensions.format("SCTP SendDataQueue: removing data chunk with TSN {0}.", LongExtensions.toString(java.lang.Long.valueOf(tsn))));
				}
				return base.remove(tsn);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void removeFromQueue(long start, long end)
		{
			// Inclusive of both ends. Stepping goes through incrementTSN and compareTsns, so
			// ordering follows their rules rather than plain comparison on long.
			for (long start2 = start; SctpDataChunk.compareTsns(start2, end) != 1; start2 = SctpDataChunk.incrementTSN(start2))
			{
				remove(start2);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual SctpDataChunk[] processFullyAckedMessages(long startValue, long endValue, bool onlyUnordered)
		{
			bool flag = onlyUnordered;
			java.util.ArrayList arrayList = new java.util.ArrayList();
			long num = startValue;
			SctpDataChunk sctpDataChunk = null;
			sctpDataChunk = (SctpDataChunk)base.getChunk(startValue);
			// If startValue is not queued, scan forward to the first queued TSN in range. The
			// result is empty when there is none.
			if (sctpDataChunk == null)
			{
				num = SctpDataChunk.incrementTSN(num);
				while (sctpDataChunk == null && SctpDataChunk.compareTsns(num, endValue) != 1)
				{
					sctpDataChunk = (SctpDataChunk)base.getChunk(num);
					num = SctpDataChunk.incrementTSN(num);
				}
				num = ((sctpDataChunk == null) ? num : sctpDataChunk.getTsn());
			}
			if (sctpDataChunk == null)
			{
				return new SctpDataChunk[0];
			}
			while (sctpDataChunk != null && SctpDataChunk.compareTsns(sctpDataChunk.getTsn(), endValue) != 1)
			{
				int flag2 = 0;
				int flag3 = 0;
				SctpDataChunk sctpDataChunk2 = null;
				sctpDataChunk.setAcked(true);
				// Ordered chunks under onlyUnordered are only marked, then skipped.
				if (sctpDataChunk.getUnordered() || !flag)
				{
					flag3 = 0;
					flag2 = (sctpDataChunk.getBeginning() ? 1 : 0);
					if (flag2 != 0)
					{
						sctpDataChunk2 = sctpDataChunk;
					}
					else
					{
						// Middle or end fragment: walk back through contiguous acked predecessors
						// to find the beginning. The walk stops at the first missing or unacked
						// chunk.
						while (flag2 == 0 && flag3 == 0)
						{
							SctpDataChunk sctpDataChunk3 = (SctpDataChunk)base.getPreviousChunk(num);
							if (sctpDataChunk3 != null && sctpDataChunk3.getAcked())
							{
								if (sctpDataChunk3.getBeginning())
								{
									flag2 = 1;
									sctpDataChunk2 = sctpDataChunk3;
								}
								num = sctpDataChunk3.getTsn();
							}
							else
							{
								flag3 = 1;
							}
						}
					}
					// No beginning behind: scan forward within range for the next beginning,
					// marking chunks acked on the way.
					if (flag2 == 0)
					{
						int num2 = 1;
						while (num2 != 0)
						{
							sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
							if (sctpDataChunk == null)
							{
								num2 = 0;
								continue;
							}
							num = sctpDataChunk.getTsn();
							if (SctpDataChunk.compareTsns(num, endValue) != 1)
							{
								sctpDataChunk.setAcked(true);
								if (sctpDataChunk.getBeginning())
								{
									flag2 = 1;
									num2 = 0;
									sctpDataChunk2 = sctpDataChunk;
								}
							}
							else
							{
								num2 = 0;
							}
						}
					}
					if (flag2 != 0)
					{
						flag3 = 0;
						int num3 = 0;
						SctpDataChunk sctpDataChunk4 = null;
						sctpDataChunk = sctpDataChunk2;
						// A single-chunk message carries both flags and is released at once.
						if (sctpDataChunk2.getEnding())
						{
							num3 = 1;
							sctpDataChunk4 = sctpDataChunk2;
							num = sctpDataChunk4.getTsn();
							if (sctpDataChunk4.getUnordered() || !flag)
							{
								arrayList.add(sctpDataChunk4);
								remove(num);
							}
							sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
							if (sctpDataChunk != null)
							{
								num = sctpDataChunk.getTsn();
							}
						}
						while (num3 == 0 && flag3 == 0)
						{
							SctpDataChunk nextChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
							if (nextChunk != null)
							{
								num = nextChunk.getTsn();
							}
							// The message runs past endValue or has a missing chunk. Clearing
							// sctpDataChunk ends the outer loop, so nothing after it in the range
							// is processed.
							if (nextChunk == null || SctpDataChunk.compareTsns(num, endValue) == 1)
							{
								flag3 = 1;
								sctpDataChunk = null;
								continue;
							}
							nextChunk.setAcked(true);
							if (nextChunk.getEnding())
							{
								num3 = 1;
								sctpDataChunk4 = nextChunk;
								if (sctpDataChunk4.getUnordered() || !flag)
								{
									arrayList.add(sctpDataChunk4);
									// Removes the whole message, beginning to ending inclusive.
									removeFromQueue(sctpDataChunk2.getTsn(), sctpDataChunk4.getTsn());
								}
								sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk4.getTsn());
								if (sctpDataChunk != null)
								{
									num = sctpDataChunk.getTsn();
								}
							}
							else
							{
								sctpDataChunk = nextChunk;
								if (sctpDataChunk != null)
								{
									num = sctpDataChunk.getTsn();
								}
							}
						}
					}
				}
				else
				{
					sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
					if (sctpDataChunk != null)
					{
						num = sctpDataChunk.getTsn();
					}
				}
			}
			object[] array = arrayList.toArray(new SctpDataChunk[0]);
			return (SctpDataChunk[])array;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void markAs(bool acked, long startTsn, long endTsn)
		{
			bool flag = acked;
			if (SctpDataChunk.compareTsns(startTsn, endTsn) == 1)
			{
				return;
			}
			for (long start = startTsn; SctpDataChunk.compareTsns(start, endTsn) != 1; start = SctpDataChunk.incrementTSN(start))
			{
				SctpDataChunk sctpDataChunk = (SctpDataChunk)base.getChunk(start);
				if (sctpDataChunk != null)
				{
					sctpDataChunk.setAcked(flag);
				}
			}
		}
		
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
				// Starts at -1, meaning nothing added yet.
				__greatestTsnAdded = SctpDataChunk.maxTsns(__greatestTsnAdded, dataChunk.getTsn());
				base.add(dataChunk);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getAllSentAcked()
		{
			// Also true when nothing has been sent. Calling getCwnd forces a recount if the count
			// is stale.
			return getCwnd() == 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SctpDataChunk getFirstUnAcked()
		{
			return (SctpDataChunk)base.getNextChunk(getAllAckedUpTo());
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getNonsentDataAvailable()
		{
			// Looks past the highest TSN the last SACK covers for a chunk without a transmission
			// time. Before any SACK, any queued chunk counts, even one already sent.
			int num = 0;
			lock (__lock)
			{
				if (__oldSackChunk == null)
				{
					return __tsnDataLinkedList.getCount() != 0;
				}
				long num2 = __oldSackChunk.getCumulativeTsnAck();
				if (((Array)__oldSackChunk.getGapAckBlocks()).Length > 0)
				{
					num2 = __oldSackChunk.getGapAckBlocks()[((Array)__oldSackChunk.getGapAckBlocks()).Length - 1].getAbsoluteGapAckBlockEnd();
				}
				for (SctpDataChunk sctpDataChunk = (SctpDataChunk)base.getNextChunk(num2); sctpDataChunk != null && num == 0; sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn()))
				{
					if (sctpDataChunk.getTransmissionTime() <= 0)
					{
						num = 1;
					}
				}
			}
			return num != 0;
		}
		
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
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void markChunkTransmitted(SctpDataChunk chunk)
		{
			lock (__lock)
			{
				__dirty = true;
				Thread.MemoryBarrier();
				// A transmission time above zero is what calculateCWND treats as in flight.
				chunk.setTransmissionTime(Scheduler.getCurrentTime());
			}
		}
		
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
				if (__oldSackChunk == null)
				{
					__dirty = true;
					Thread.MemoryBarrier();
					// First SACK: release everything up to the cumulative ack, only if the
					// earliest queued TSN is not past it.
					if (SctpDataChunk.compareTsns(base.getEarliestTSN(), cumulativeTsnAck) != 1)
					{
						ArrayListExtensions.addRange(arrayList, processFullyAckedMessages(base.getEarliestTSN(), cumulativeTsnAck, onlyUnordered: false));
					}
					SctpDataChunk sctpDataChunk = (SctpDataChunk)base.getNextChunk(cumulativeTsnAck);
					int num = 0;
					while (sctpDataChunk != null && num < numberOfGapAckBlocks)
					{
						// A chunk before the block is left alone, and a chunk inside it is marked.
						// Once past the block end, that block's unordered messages are released
						// and the next block is taken without advancing the chunk.
						if (SctpDataChunk.compareTsns(gapAckBlocks[num].getAbsoluteGapAckBlockStart(), sctpDataChunk.getTsn()) == 1)
						{
							sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
						}
						else if (SctpDataChunk.compareTsns(gapAckBlocks[num].getAbsoluteGapAckBlockStart(), sctpDataChunk.getTsn()) != 1 && SctpDataChunk.compareTsns(gapAckBlocks[num].getAbsoluteGapAckBlockEnd(), sctpDataChunk.getTsn()) != 2)
						{
							sctpDataChunk.setAcked(true);
							sctpDataChunk = (SctpDataChunk)base.getNextChunk(sctpDataChunk.getTsn());
						}
						else
						{
							ArrayListExtensions.addRange(arrayList, processFullyAckedMessages(gapAckBlocks[num].getAbsoluteGapAckBlockStart(), gapAckBlocks[num].getAbsoluteGapAckBlockEnd(), onlyUnordered: true));
							num++;
						}
					}
				}
				else
				{
					__dirty = true;
					Thread.MemoryBarrier();
					long cumulativeTsnAck2 = __oldSackChunk.getCumulativeTsnAck();
					SctpGapAckBlock[] gapAckBlocks2 = __oldSackChunk.getGapAckBlocks();
					int numberOfGapAckBlocks2 = __oldSackChunk.getNumberOfGapAckBlocks();
					// num2 is a cursor for the highest TSN already reconciled. num3 is the first
					// old gap block not yet compared.
					long num2 = cumulativeTsnAck;
					int num3 = 0;
					// The cumulative ack advanced, so the newly covered range is released. Old gap
					// blocks ending at or below the new cumulative ack are skipped.
					if (SctpDataChunk.compareTsns(cumulativeTsnAck2, cumulativeTsnAck) == 2)
					{
						ArrayListExtensions.addRange(arrayList, processFullyAckedMessages(SctpDataChunk.incrementTSN(cumulativeTsnAck2), cumulativeTsnAck, onlyUnordered: false));
						int flag = 0;
						for (int i = 0; i < numberOfGapAckBlocks2 && flag == 0; i++)
						{
							if (SctpDataChunk.compareTsns(gapAckBlocks2[i].getAbsoluteGapAckBlockEnd(), cumulativeTsnAck) == 1)
							{
								flag = 1;
								num3 = i;
							}
							else if (i + 1 >= numberOfGapAckBlocks2)
							{
								num3 = i + 1;
							}
						}
					}
					// The cumulative ack moved back, so chunks no longer covered lose their flag.
					// Example: old ack 20, new ack 15, first new block at 18; TSNs 16–17 are
					// unmarked and the cursor goes to 17.
					if (SctpDataChunk.compareTsns(cumulativeTsnAck2, cumulativeTsnAck) == 1)
					{
						long num4 = cumulativeTsnAck2;
						if (((Array)gapAckBlocks).Length > 0)
						{
							num4 = SctpDataChunk.minTsns(SctpDataChunk.decrementTSN(gapAckBlocks[0].getAbsoluteGapAckBlockStart()), num4);
						}
						long num5 = SctpDataChunk.minTsns(base.getEarliestTSN(), SctpDataChunk.incrementTSN(cumulativeTsnAck));
						if (SctpDataChunk.compareTsns(num5, num4) != 1)
						{
							markAs(acked: false, num5, num4);
							num2 = num4;
						}
						else
						{
							num2 = num4;
						}
					}
					// For each new block: unmark what the old state covered between the cursor and
					// this block, mark the block's parts not already in old blocks, then release
					// unordered messages in the block.
					for (int j = 0; j < numberOfGapAckBlocks; j++)
					{
						long absoluteGapAckBlockStart = gapAckBlocks[j].getAbsoluteGapAckBlockStart();
						long absoluteGapAckBlockEnd = gapAckBlocks[j].getAbsoluteGapAckBlockEnd();
						long num6 = SctpDataChunk.incrementTSN(num2);
						long num7 = SctpDataChunk.decrementTSN(absoluteGapAckBlockStart);
						if (SctpDataChunk.compareTsns(num6, cumulativeTsnAck2) == 2)
						{
							if (SctpDataChunk.compareTsns(num7, cumulativeTsnAck2) != 1)
							{
								markAs(acked: false, num6, num7);
								num2 = num7;
							}
							else
							{
								markAs(acked: false, num6, cumulativeTsnAck2);
								num2 = cumulativeTsnAck2;
							}
						}
						int flag2 = 0;
						// Old blocks that overlap the hole before this new block are no longer
						// acked.
						for (int k = num3; k < numberOfGapAckBlocks2 && flag2 == 0; k++)
						{
							long val = SctpDataChunk.maxTsns(gapAckBlocks2[k].getAbsoluteGapAckBlockStart(), SctpDataChunk.incrementTSN(num2));
							if (SctpDataChunk.compareTsns(num7, val) != 2)
							{
								num6 = val;
								long num8 = SctpDataChunk.minTsns(num7, gapAckBlocks2[k].getAbsoluteGapAckBlockEnd());
								markAs(acked: false, num6, num8);
								num2 = num8;
							}
							if (SctpDataChunk.compareTsns(gapAckBlocks2[k].getAbsoluteGapAckBlockEnd(), num7) != 2)
							{
								flag2 = 1;
								num3 = k;
							}
							else if (k + 1 >= numberOfGapAckBlocks2)
							{
								num3 = k + 1;
							}
						}
						long num9 = absoluteGapAckBlockStart;
						flag2 = 0;
						for (int l = num3; l < numberOfGapAckBlocks2 && flag2 == 0; l++)
						{
							int num10;
							if (SctpDataChunk.compareTsns(num9, gapAckBlocks2[l].getAbsoluteGapAckBlockStart()) == 2 && SctpDataChunk.compareTsns(absoluteGapAckBlockEnd, gapAckBlocks2[l].getAbsoluteGapAckBlockStart()) != 2)
							{
								long num11 = SctpDataChunk.decrementTSN(gapAckBlocks2[l].getAbsoluteGapAckBlockStart());
								if (SctpDataChunk.compareTsns(num11, num2) == 1)
								{
									markAs(acked: true, num9, num11);
									num2 = num11;
								}
							}
							if (SctpDataChunk.compareTsns(absoluteGapAckBlockEnd, gapAckBlocks2[l].getAbsoluteGapAckBlockEnd()) == 1)
							{
								num9 = SctpDataChunk.incrementTSN(gapAckBlocks2[l].getAbsoluteGapAckBlockEnd());
								num2 = gapAckBlocks2[l].getAbsoluteGapAckBlockEnd();
								if (l + 1 < numberOfGapAckBlocks2 && SctpDataChunk.compareTsns(absoluteGapAckBlockEnd, gapAckBlocks2[l + 1].getAbsoluteGapAckBlockEnd()) == 1)
								{
									num2 = SctpDataChunk.decrementTSN(gapAckBlocks2[l + 1].getAbsoluteGapAckBlockStart());
									markAs(acked: true, num9, num2);
								}
							}
							else
							{
								num9 = SctpDataChunk.incrementTSN(absoluteGapAckBlockEnd);
							}
							num10 = ((l + 1 >= numberOfGapAckBlocks2) ? 0 : 1);
							if (SctpDataChunk.compareTsns(gapAckBlocks2[l].getAbsoluteGapAckBlockEnd(), absoluteGapAckBlockEnd) != 2 || (num10 != 0 && SctpDataChunk.compareTsns(gapAckBlocks2[l + 1].getAbsoluteGapAckBlockStart(), absoluteGapAckBlockEnd) == 1))
							{
								flag2 = 1;
								num3 = l + 1;
							}
							else if (l + 1 >= numberOfGapAckBlocks2)
							{
								num3 = l + 1;
							}
						}
						markAs(acked: true, num9, absoluteGapAckBlockEnd);
						num2 = absoluteGapAckBlockEnd;
						ArrayListExtensions.addRange(arrayList, processFullyAckedMessages(absoluteGapAckBlockStart, absoluteGapAckBlockEnd, onlyUnordered: true));
					}
					// Old blocks beyond the last new block are no longer reported, so their chunks
					// are unmarked.
					for (int m = num3; m < numberOfGapAckBlocks2; m++)
					{
						long val2 = SctpDataChunk.maxTsns(SctpDataChunk.incrementTSN(num2), gapAckBlocks2[m].getAbsoluteGapAckBlockStart());
						markAs(acked: false, val2, gapAckBlocks2[m].getAbsoluteGapAckBlockEnd());
						num2 = SctpDataChunk.maxTsns(gapAckBlocks2[m].getAbsoluteGapAckBlockEnd(), SctpDataChunk.maxTsns(num2, gapAckBlocks2[m].getAbsoluteGapAckBlockStart()));
					}
				}
				// Stored only after comparing, so the next SACK is compared against this one.
				__oldSackChunk = sack;
			}
			object[] array = arrayList.toArray(new SctpDataChunk[0]);
			return (SctpDataChunk[])array;
		}
		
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
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SctpSendDataQueue(object lockObject)
		{
			// Starting dirty means the first getCwnd computes a count instead of returning -1.
			__greatestTsnAdded = -1L;
			__dirty = true;
			Thread.MemoryBarrier();
			__cwnd = -1L;
			__lock = lockObject;
		}

		static SctpSendDataQueue()
		{
			SctpDataQueue.uhv();
			__log = Log.getLogger(ikvm.@internal.ClassLiteral<SctpSendDataQueue>.Value);
		}
	}
}
