using System.Threading;
using valmebex.mitavik;
using Xunit;

namespace Mitavik.Tests
{
    public class TransportTests
    {
        private sealed class Act : java.lang.Object, IAction1
        {
            private readonly System.Action<object> a;
            public Act(System.Action<object> a) { this.a = a; }
            public void invoke(object arg) => a(arg);
        }

        /// <summary>One end of an in-memory wire: what is sent here arrives at the peer's receive handlers.</summary>
        private sealed class Wire : Transport
        {
            private readonly java.util.ArrayList handlers = new java.util.ArrayList();
            public Wire Peer;
            public override void addOnReceive(IAction1 ia) { lock (handlers) handlers.add(ia); }
            public override void removeOnReceive(IAction1 ia) { }
            public override bool getIsClosed() => false;
            public override void send(DataBuffer db)
            {
                IAction1[] hs;
                lock (Peer.handlers) hs = (IAction1[])Peer.handlers.toArray(new IAction1[0]);
                byte[] copy = db.toArray();
                ThreadPool.QueueUserWorkItem(_ => { foreach (var h in hs) h.invoke(DataBuffer.wrap(copy)); });
            }
        }

        [Fact]
        public void RtcpCompoundPacketParsed()
        {
            var sr = new SRControlFrame(0x11223344L, 0x0102030405060708L, 9000L, 10L, 1600L);
            var sdes = new SdesControlFrame(new SdesChunk(0x11223344L, new SdesItem(1, "cname@host")));
            var bye = new ByeControlFrame(0x11223344L, "bye");
            var compound = new ByteCollection();
            compound.addRange(sr.getDataBuffer().toArray());
            compound.addRange(sdes.getDataBuffer().toArray());
            compound.addRange(bye.getDataBuffer().toArray());

            MediaControlFrame[] frames = MediaControlFrame.parse(DataBuffer.wrap(compound.toArray()));

            Assert.Equal(3, frames.Length);
            var parsedSr = Assert.IsType<SRControlFrame>(frames[0]);
            Assert.Equal(0x11223344L, parsedSr.getSynchronizationSource());
            Assert.Equal(9000L, parsedSr.getRtpTimestamp());
            Assert.Equal(1600L, parsedSr.getOctetCount());
            var parsedSdes = Assert.IsType<SdesControlFrame>(frames[1]);
            Assert.Equal(0x11223344L, Assert.Single(parsedSdes.getChunks()).getSynchronizationSource());
            var parsedBye = Assert.IsType<ByeControlFrame>(frames[2]);
            Assert.Equal(new[] { 0x11223344L }, parsedBye.getSources());
            Assert.Equal("bye", parsedBye.getReasonForLeaving());
        }

        // A keyed SrtpContext asks MacContext for MacType.HmacSha1. This test goes through the context's own
        // pass-through (no profile negotiated): header written, read back.
        [Fact]
        public void RtpPacketThroughSrtpContextWithoutProfile()
        {
            var sender = new SrtpContext(null, null, null, null, null);
            var receiver = new SrtpContext(null, null, null, null, null);
            var header = new RtpPacketHeader();
            header.setPayloadType(96);
            header.setMarker(true);
            header.setSequenceNumber(4711);
            header.setTimestamp(123456L);
            header.setSynchronizationSource(0x0A0B0C0DL);
            byte[] payload = System.Text.Encoding.ASCII.GetBytes("media payload bytes");

            RtpPacketPair back = receiver.decryptRtp(sender.encryptRtp(header, DataBuffer.wrap(payload)));

            Assert.Equal(payload, back.getPayload().toArray());
            Assert.Equal(96, back.getHeader().getPayloadType());
            Assert.True(back.getHeader().getMarker());
            Assert.Equal(4711, back.getHeader().getSequenceNumber());
            Assert.Equal(123456L, back.getHeader().getTimestamp());
            Assert.Equal(0x0A0B0C0DL, back.getHeader().getSynchronizationSource());
        }

        // The sender wraps its sequence numbers while the receiver hears nothing; the next packet then
        // passes the tag check only with the receiver's roll-over counter plus one.
        [Fact]
        public void KeyedSrtpPacketDecryptsAfterAMissedRollOver()
        {
            string profile = SrtpProtectionProfile.getAes128CmHmacSha180ProtectionProfileString();
            DataBuffer key = DataBuffer.wrap(new byte[16]), salt = DataBuffer.wrap(new byte[14]);
            var sender = new SrtpContext(profile, key, salt, key, salt);
            var receiver = new SrtpContext(profile, key, salt, key, salt);
            byte[] payload = System.Text.Encoding.ASCII.GetBytes("media payload bytes");
            DataBuffer Packet(int sequenceNumber)
            {
                var header = new RtpPacketHeader();
                header.setPayloadType(96);
                header.setSequenceNumber(sequenceNumber);
                header.setSynchronizationSource(0x0A0B0C0DL);
                return sender.encryptRtp(header, DataBuffer.wrap(payload));
            }

            Assert.Equal(payload, receiver.decryptRtp(Packet(40000)).getPayload().toArray());
            Packet(65535);
            Packet(1);
            Packet(10000);
            Assert.Equal(payload, receiver.decryptRtp(Packet(40001)).getPayload().toArray());
        }

        // The peer's host candidate is handed over as the signalling would (same address, port, type and
        // operating protocol). The test ends at the succeeded check.
        [Fact]
        public void IceTransportsGatherHostCandidatesAndCheckOnLoopback()
        {
            IceGatherer Gatherer(object l, Scheduler s)
            {
                var options = new IceGatherOptions(IceGatherPolicy.All, null, new IcePortRange(0, 0));
                options.setPrivateIPAddresses(new[] { "127.0.0.1" });
                return new IceGatherer(l, s, options);
            }
            IceCandidate Signalled(object l, IceCandidate c)
            {
                var r = new IceCandidate(l, c.getFoundation(), c.getOperatingProtocol(), c.getIPAddress(), c.getPort(), c.getType());
                r.setPriority(c.getPriority());
                return r;
            }
            object lockA = new object(), lockB = new object();
            var schedA = new Scheduler(lockA);
            var schedB = new Scheduler(lockB);
            schedA.start();
            schedB.start();
            var gA = Gatherer(lockA, schedA);
            var gB = Gatherer(lockB, schedB);
            var tA = new IceTransport(lockA, "a", schedA, new IceTransportOptions(IceKeepAlivePolicy.All, 10000, 1000));
            var tB = new IceTransport(lockB, "b", schedB, new IceTransportOptions(IceKeepAlivePolicy.All, 10000, 1000));
            try
            {
                Assert.True(gA.start());
                Assert.True(gB.start());
                Assert.Equal(IceGatheringState.Complete, gA.getState());
                var hostA = Assert.Single(gA.getLocalCandidates());
                var hostB = Assert.Single(gB.getLocalCandidates());
                Assert.Equal("127.0.0.1", hostA.getIPAddress());
                Assert.True(hostA.getPriority() > 0);

                tA.addRemoteCandidate(Signalled(lockA, hostB));
                tB.addRemoteCandidate(Signalled(lockB, hostA));
                Assert.True(tA.start(gA, gB.getLocalParameters(), IceRole.Controlling, 2L));
                Assert.True(tB.start(gB, gA.getLocalParameters(), IceRole.Controlled, 1L));

                CandidatePairStats pair = null;
                for (int i = 0; i < 100; i++)
                {
                    var stats = new TransportStats();
                    tA.updateStats(stats);
                    pair = stats.getCandidatePairs().Length == 1 ? stats.getCandidatePairs()[0] : null;
                    if (pair != null && pair.getState() == CandidatePairState.Succeeded) break;
                    Thread.Sleep(50);
                }
                Assert.NotNull(pair);
                Assert.Equal(CandidatePairState.Succeeded, pair.getState());
            }
            finally
            {
                tA.stop();
                tB.stop();
                gA.stop();
                gB.stop();
            }
        }

        [Fact]
        public void TurnServerRefusedAtLicenceCheck()
        {
            var e = Assert.ThrowsAny<System.Exception>(() => new TurnServer(null));
            Assert.Contains("license key", e.Message);
        }

        // Through DtlsClient/DtlsServer.
        [Fact]
        public void DtlsHandshakeCompletesAndExportsSrtpKeys()
        {
            var serverCertificate = DtlsCertificate.generateCertificate(AsymmetricKeyType.Ecdsa);
            var clientCertificate = DtlsCertificate.generateCertificate(AsymmetricKeyType.Ecdsa);
            DtlsFingerprint Fingerprint(DtlsCertificate c) => (DtlsFingerprint)c.calculateFingerprint(valmebex.mitavik.Fingerprint.getSha256Algorithm());
            var suites = new[] { DtlsCipherSuite.EcdheEcdsaAes128GcmSha256 };
            var profiles = new[] { SrtpProtectionProfile.getAes128CmHmacSha180ProtectionProfileCode() };
            var server = new DtlsServer(serverCertificate, suites, DtlsProtocolVersion.Dtls10, DtlsProtocolVersion.Dtls12, Fingerprint(clientCertificate), profiles, null);
            var client = new DtlsClient(clientCertificate, suites, DtlsProtocolVersion.Dtls12, Fingerprint(serverCertificate), profiles, null);
            Error serverError = null, clientError = null;
            var serverThread = new Thread(() => serverError = server.open(new Act(p => client.receive((DataBuffer)p))));
            var clientThread = new Thread(() => clientError = client.open(new Act(p => server.receive((DataBuffer)p))));
            try
            {
                serverThread.Start();
                Thread.Sleep(200);
                clientThread.Start();
                Assert.True(clientThread.Join(15000));
                Assert.True(serverThread.Join(15000));
                Assert.Null(clientError);
                Assert.Null(serverError);
                Assert.Equal(profiles[0], client.getSelectedSrtpProtectionProfile());
                Assert.Equal(60, client.getKeyingMaterial().Length);
                Assert.Equal(client.getKeyingMaterial(), server.getKeyingMaterial());
            }
            finally
            {
                client.close();
                server.close();
            }
        }

        [Fact]
        public void SctpInitChunkWrittenAndReadBack()
        {
            var init = new SctpInitChunk(0xCAFEBABEL, 131072L, 1024, 512, 77L, new SctpPartialReliabilitySupportParameters(true), null, null, null, null);
            var offset = new IntegerHolder(0);

            SctpChunk parsed = SctpChunk.parseBytes(init.getBytes(), 0, offset);

            var back = Assert.IsType<SctpInitChunk>(parsed);
            Assert.Equal(0xCAFEBABEL, back.getInitiateTag());
            Assert.Equal(131072L, back.getAdvertisedReceiverWindowCredit());
            Assert.Equal(1024, back.getNumberOfOutboundStreams());
            Assert.Equal(512, back.getNumberOfInboundStreams());
            Assert.Equal(77L, back.getInitialTsn());
            Assert.True(back.getPartialReliabilityParameters().getPartialReliabilitySupportedByThisEndpoint());
            Assert.Equal(init.getBytes().Length, offset.getValue());
        }

        [Fact]
        public void SctpAssociationCarriesDataChannelMessagesBothWays()
        {
            var wireA = new Wire();
            var wireB = new Wire { Peer = wireA };
            wireA.Peer = wireB;
            object lockA = new object(), lockB = new object();
            var schedulerA = new Scheduler(lockA);
            var schedulerB = new Scheduler(lockB);
            schedulerA.start();
            schedulerB.start();
            var a = new SctpTransport(lockA, schedulerA, wireA, 4, 4, 131072L);
            var b = new SctpTransport(lockB, schedulerB, wireB, 4, 4, 131072L);
            var channelA = new ReliableChannel("chat", true, "", lockA);
            var reliableA = new ReliableTransport(lockA, a, new[] { channelA }, false);
            var reliableB = new ReliableTransport(lockB, b, new ReliableChannel[0], false);
            ReliableChannel channelB = null;
            string atA = null, atB = null;
            var gotA = new ManualResetEventSlim();
            var gotB = new ManualResetEventSlim();
            var announced = new ManualResetEventSlim();
            channelA.addOnReceiveString(new Act(m => { atA = (string)m; gotA.Set(); }));
            reliableB.addOnDataChannel(new Act(c =>
            {
                channelB = (ReliableChannel)c;
                channelB.addOnReceiveString(new Act(m => { atB = (string)m; gotB.Set(); }));
                announced.Set();
            }));
            try
            {
                a.start();
                b.start();
                for (int i = 0; i < 100 && !(a.getState() == SctpTransportState.Connected && b.getState() == SctpTransportState.Connected); i++)
                {
                    Thread.Sleep(50);
                }
                Assert.Equal(SctpTransportState.Connected, a.getState());
                Assert.Equal(SctpTransportState.Connected, b.getState());
                Assert.True(reliableA.start(true));
                Assert.True(reliableB.start(false));
                Assert.True(announced.Wait(5000));
                Assert.Equal("chat", channelB.getLabel());
                for (int i = 0; i < 100 && channelA.getState() != ReliableChannelState.Open; i++)
                {
                    Thread.Sleep(50);
                }

                channelA.sendString("ping");
                Assert.True(gotB.Wait(5000));
                channelB.sendString("pong");
                Assert.True(gotA.Wait(5000));
                Assert.Equal("ping", atB);
                Assert.Equal("pong", atA);
            }
            finally
            {
                reliableA.stop();
                reliableB.stop();
                a.stop();
                b.stop();
            }
        }

        [Fact]
        public void DataStreamDataChannelsExchangeMessagesAndConnect()
        {
            var wireA = new Wire();
            var wireB = new Wire { Peer = wireA };
            wireA.Peer = wireB;
            object lockA = new object(), lockB = new object();
            var schedulerA = new Scheduler(lockA);
            var schedulerB = new Scheduler(lockB);
            schedulerA.start();
            schedulerB.start();
            var a = new SctpTransport(lockA, schedulerA, wireA, 4, 4, 131072L);
            var b = new SctpTransport(lockB, schedulerB, wireB, 4, 4, 131072L);
            var channelA = new DataChannel("chat");
            var streamA = new DataStream(channelA);
            channelA.setStateLock(lockA);
            var streamB = new DataStream(new DataChannel[0]);
            var reliableA = new ReliableTransport(lockA, a, new[] { channelA.getInnerDataChannel() }, false);
            var reliableB = new ReliableTransport(lockB, b, new ReliableChannel[0], false);
            streamA.setReliableDataTransport(reliableA);
            streamB.setReliableDataTransport(reliableB);
            DataChannel channelB = null;
            string atA = null, atB = null;
            var gotA = new ManualResetEventSlim();
            var gotB = new ManualResetEventSlim();
            var announced = new ManualResetEventSlim();
            channelA.setOnReceive(new Act(r => { atA = ((DataChannelReceiveArgs)r).getDataString(); gotA.Set(); }));
            streamB.addOnChannel(new Act(c =>
            {
                channelB = (DataChannel)c;
                channelB.setOnReceive(new Act(r => { atB = ((DataChannelReceiveArgs)r).getDataString(); gotB.Set(); }));
                announced.Set();
            }));
            try
            {
                a.start();
                b.start();
                for (int i = 0; i < 100 && !(a.getState() == SctpTransportState.Connected && b.getState() == SctpTransportState.Connected); i++)
                {
                    Thread.Sleep(50);
                }
                Assert.True(reliableA.start(true));
                Assert.True(reliableB.start(false));
                Assert.True(announced.Wait(5000));
                Assert.Equal("chat", channelB.getLabel());
                Assert.Single(streamB.getChannels());
                for (int i = 0; i < 100 && channelA.getState() != DataChannelState.Connected; i++)
                {
                    Thread.Sleep(50);
                }
                Assert.Equal(DataChannelState.Connected, channelA.getState());

                channelA.sendDataString("ping");
                Assert.True(gotB.Wait(5000));
                channelB.sendDataString("pong");
                Assert.True(gotA.Wait(5000));
                Assert.Equal("ping", atB);
                Assert.Equal("pong", atA);
            }
            finally
            {
                reliableA.stop();
                reliableB.stop();
                a.stop();
                b.stop();
            }
        }

        [Fact]
        public void ConnectionRefusedAtLicenceCheck()
        {
            var e = Assert.ThrowsAny<System.Exception>(() => new Connection(new DataStream(new DataChannel("chat"))));
            Assert.Contains("license key", e.Message);
        }

        [Fact]
        public void VirtualNetworkCarriesUdpDatagram()
        {
            var network = new VirtualNetwork(VirtualNatMode.FullCone, 10, 0, 0);
            var a = (VirtualAdapter)network.addDevice(new VirtualAdapter());
            var b = (VirtualAdapter)network.addDevice(new VirtualAdapter());
            var socketA = new VirtualUdpSocket(a);
            var socketB = new VirtualUdpSocket(b);
            try
            {
                Assert.NotEqual(a.getIPAddress(), b.getIPAddress());
                Assert.True(socketA.bind(a.getIPAddress(), 5000));
                Assert.True(socketB.bind(b.getIPAddress(), 6000));
                Assert.False(new VirtualUdpSocket(b).bind(b.getIPAddress(), 6000));
                Assert.Equal(3, socketA.send(DataBuffer.wrap(new byte[] { 1, 2, 3 }), b.getIPAddress(), 6000));
                var packet = socketB.receive(2000);
                Assert.NotNull(packet);
                Assert.Equal(new byte[] { 1, 2, 3 }, packet.getPayload().toArray());
                Assert.Equal(a.getIPAddress(), packet.getSourceIPAddress());
                Assert.Equal(5000, packet.getSourcePort());
            }
            finally
            {
                socketA.close();
                socketB.close();
            }
        }

        [Fact]
        public void VirtualUdpSocketReceivesInSendOrderPastADelayedDatagram()
        {
            var network = new VirtualNetwork(VirtualNatMode.FullCone, 10, 0, 0);
            var a = (VirtualAdapter)network.addDevice(new VirtualAdapter());
            var b = (VirtualAdapter)network.addDevice(new VirtualAdapter());
            var socketA = new VirtualUdpSocket(a);
            var socketB = new VirtualUdpSocket(b);
            try
            {
                Assert.True(socketB.bind(b.getIPAddress(), 6000));
                socketA.setSendDelay(5000);
                socketA.send(DataBuffer.wrap(new byte[] { 9 }), b.getIPAddress(), 6000);
                socketA.setSendDelay(0);
                socketA.send(DataBuffer.wrap(new byte[] { 1 }), b.getIPAddress(), 6000);
                socketA.send(DataBuffer.wrap(new byte[] { 2 }), b.getIPAddress(), 6000);
                Assert.Equal(new byte[] { 1 }, socketB.receive(1000).getPayload().toArray());
                Assert.Equal(new byte[] { 2 }, socketB.receive(1000).getPayload().toArray());
                Assert.Null(socketB.receive(50)); // the delayed one is not due yet
                Assert.Null(socketA.receive(50)); // nothing was sent to A
            }
            finally
            {
                socketA.close();
                socketB.close();
            }
        }
    }
}
