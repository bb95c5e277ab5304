/*
 * Implements BouncyCastle's DatagramTransport on top of a packet queue. Another thread hands
 * incoming datagrams to push, which queues them and pulses receiveLock. The DTLS code calls
 * receive, which takes bytes from the head packet, and if the queue is empty calls halt once and
 * tries again. Outgoing records go straight to the send callback. The two locks split the work:
 * receivedPacketsLock guards the queue, and receiveLock is used for waiting and waking.
 */
using System;

namespace valmebex.mitavik
{
    internal class DtlsUdpTransport : java.lang.Object, org.bouncycastle.crypto.tls.DatagramTransport
    {
        private static int MIN_IP_OVERHEAD = 20;
        /// <summary>
        /// 20 + 64 = 84 bytes, the largest IP header allowance, used only for the send limit.
        /// </summary>
        private static int MAX_IP_OVERHEAD = MIN_IP_OVERHEAD + 64;
        private static int UDP_OVERHEAD = 8;

        private java.util.Vector receivedPackets;
        private object receivedPacketsLock;
        private int receiveLimit;
        private int sendLimit;
        private IAction1 sendCallback;
        private ManagedCondition receiveLock;

        public DtlsUdpTransport(IAction1 sendCallback)
        {
            receivedPackets = new java.util.Vector();
            receivedPacketsLock = new java.lang.Object();
            int mtu = 1500;
            // With an MTU of 1500: 1500 - 20 - 8 = 1472 bytes may be received, while below 1500 -
            // 84 - 8 = 1408 bytes may be sent.
            receiveLimit = mtu - MIN_IP_OVERHEAD - UDP_OVERHEAD;
            sendLimit = mtu - MAX_IP_OVERHEAD - UDP_OVERHEAD;
            this.sendCallback = sendCallback;
            receiveLock = new ManagedCondition();
        }

        public virtual void push(DataBuffer packet)
        {
            lock (receivedPacketsLock)
            {
                receivedPackets.add(packet);
                // The queue keeps the packet; pull or close frees it later, matching this keep.
                packet.keep();
            }
            lock (receiveLock)
            {
                // Pulse needs the monitor held, so the lock is taken just to wake one waiter in
                // receive.
                System.Threading.Monitor.Pulse(receiveLock);
            }
        }

        public virtual void close()
        {
            // Frees every queued packet and empties the queue. It does not pulse receiveLock.
            lock (receivedPacketsLock)
            {
                java.util.Iterator iterator = receivedPackets.iterator();
                while (iterator.hasNext())
                {
                    DataBuffer packet = (DataBuffer)iterator.next();
                    packet.free();
                }
                receivedPackets.clear();
            }
        }

        private int pull(byte[] buf, int off, int len)
        {
            lock (receivedPacketsLock)
            {
                // Returns -1 when the queue is empty, which receive treats as no data yet.
                if (receivedPackets.size() > 0)
                {
                    DataBuffer packet = (DataBuffer)receivedPackets.get(0);
                    // Copies at most len bytes. For a 1000-byte packet and len 600, 600 bytes are
                    // copied and the head is replaced by a 400-byte subset, which the next call
                    // returns.
                    int length = MathAssistant.min(len, packet.getLength());
                    BitAssistant.copy(packet.getData(), packet.getIndex(), buf, off, length);
                    if (length == packet.getLength())
                    {
                        receivedPackets.remove(0);
                        packet.free();
                    }
                    else
                    {
                        receivedPackets.set(0, packet.subset(length, packet.getLength() - length));
                    }
                    return length;
                }
            }
            return -1;
        }

        public virtual int getReceiveLimit()
        {
            return receiveLimit;
        }

        public virtual int getSendLimit()
        {
            return sendLimit;
        }

        public virtual int receive(byte[] buf, int off, int len, int waitMillis)
        {
            // Makes one attempt, then one wait through halt(waitMillis), then one more attempt. If
            // both attempts find nothing it returns -1, which stands for no data.
            lock (receiveLock)
            {
                int length = pull(buf, off, len);
                if (length != -1)
                {
                    return length;
                }
                receiveLock.halt(waitMillis);
                length = pull(buf, off, len);
                if (length != -1)
                {
                    return length;
                }
            }
            return -1;
        }

        public virtual void send(byte[] buf, int off, int len)
        {
            if (sendCallback != null)
            {
                // subArray copies just the range off..off+len before it goes to the callback. When
                // there is no callback, outgoing data is dropped without an error.
                sendCallback.invoke(BitAssistant.subArray(buf, off, len));
            }
        }
    }
}
