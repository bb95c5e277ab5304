using FM.LiveSwitch;
using FM.LiveSwitch.Vp8;
using FM.LiveSwitch.WinForms;
using FM.LiveSwitch.Yuv;
using System;
using java.util;
using System.Collections.Generic;
using System.Threading;
using log4net;
using IceServer = FM.LiveSwitch.IceServer;

namespace Evsazo.Agent.BL.LiveSwitch
{

    /// <summary>
    /// Process-wide singleton. The instance is created on first access to Instance, and the private
    /// constructor runs only then.
    /// </summary>
    public class LiveSwitchManager
    {
        private static LiveSwitchManager _instance;
        public static LiveSwitchManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LiveSwitchManager();
                }
                return _instance;
            }
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(LiveSwitchManager));
        private string applicationId = "evsazo";
        private LocalMedia localMedia;
        private Client client;
        private Channel channel;

        private int reRegisterBackoff = 200;
        private int maxRegisterBackoff = 60000;
        private bool unRegistering;
        public HashMap currentSessionProps;
        private string userName;
        private bool enableH264;
        private AecContext aecContext;

        // state variables for peer-to-peer mode
        private bool audioOnly = false;
        private Dictionary<string, PeerConnection> peerConnections = new Dictionary<string, PeerConnection>();
        public Dictionary<string, ManagedConnection> remoteMediaMaps = new Dictionary<string, ManagedConnection>();

        // state variables for client server mode
        private Dictionary<string, SfuDownstreamConnection> sfuDownstreamConnections = new Dictionary<string, SfuDownstreamConnection>();
        public static FmLog4NetLogProvider fmLog4NetLogProvider = new FmLog4NetLogProvider();


        public enum Modes { Mcu = 1, Sfu = 2, Peer = 3 }

        private Modes mode = Modes.Peer;


        private LiveSwitchManager()
        {
            LogLevel logLevel = LogLevel.Info;
            try
            {
                // The configured integer is cast straight to LogLevel, with 3 as the default. If
                // reading the setting throws, the level stays at Info.
                logLevel = (LogLevel)ConfigManagerWindows.Instance.getInt(ConfigManagerConsts.LS_LOGLEVEL.Key, 3);
            }
            catch (Exception e)
            {
                log.Error("failed to get liveswitch log level from pref", e);
            }
            Log.DefaultLogLevel = logLevel;
            // Registered only from the private constructor, so a single singleton instance
            // registers the provider once.
            Log.RegisterProvider(fmLog4NetLogProvider);

            audioOnly = false;
            receiveOnly = false;
            remoteMediaMaps = new Dictionary<string, ManagedConnection>();
            sfuDownstreamConnections = new Dictionary<string, SfuDownstreamConnection>();
            peerConnections = new Dictionary<string, PeerConnection>();
        }

        readonly bool receiveOnly;

        public Future<LocalMedia> startLocalMedia()
        {
            Promise<LocalMedia> promise = new Promise<LocalMedia>();
            LocalMedia previousMedia = localMedia;
            if (previousMedia != null)
            {
                previousMedia.Stop().Then(m =>
                {
                    previousMedia.Destroy();
                });
            }
            // Only the first argument passed is true; the other flags are false or null. Session
            // properties are passed through to the capture media.
            localMedia = new ScreenShareLocalMedia(true, false, null, currentSessionProps, true);

            localMedia.Start().Then(media =>
            {
                log.Debug("Local Media has started successfully!");
                // Callers get null as the result. The started media stays in the localMedia field,
                // which openPeerOfferConnection reads.
                promise.Resolve(null);
            }).Fail(exception =>
            {
                log.Error("Local Media has failed to start", exception);
                promise.Reject(exception);
            });
            return promise;
        }

        public Future<LocalMedia> stopLocalMedia()
        {
            Promise<LocalMedia> promise = new Promise<LocalMedia>();
            // With nothing started, the promise resolves at once, so stopping twice does nothing
            // the second time.
            if (localMedia == null)
            {
                promise.Resolve(null);
            }
            else
            {
                localMedia.Stop()
                .Then(media =>
                {
                    // Checked again inside the callback because the field may have been cleared
                    // while Stop was pending.
                    if (localMedia != null)
                    {
                        localMedia.Destroy();
                        localMedia = null;
                    }

                    promise.Resolve(null);
                })
                .Fail(exception =>
                {
                    promise.Reject(exception);
                });
            }
            return promise;
        }

        private bool dataChannelConnected = false;
        public Future<Channel[]> joinAsync()
        {
            // Cleared so that an Unregistered state after this join triggers re-registration
            // again. leaveAsync sets it to true to suppress that.
            unRegistering = false;

            // The gateway URL is serverUrl with "/gateway/sync" appended. The user and device IDs
            // come from the same session properties.
            client = new Client(currentSessionProps.get("serverUrl") + "/gateway/sync", applicationId, (string)currentSessionProps.get("ls_user"), (string)currentSessionProps.get("ls_deviceid"));
            // Captured once, so every later re-registration reuses this token.
            string token = (string)currentSessionProps.get("token");
            // The tag carries the mode name, for example "Peer".
            client.Tag = mode.ToString();
            client.UserAlias = userName;
            client.OnStateChange += changedClient =>
            {
                if (changedClient.State == ClientState.Registering)
                {
                    log.Debug("client is registering");
                }
                else if (changedClient.State == ClientState.Registered)
                {
                    log.Debug("client is Registered");
                }
                else if (changedClient.State == ClientState.Unregistering)
                {
                    log.Debug("client is Unregistering");
                }
                else if (changedClient.State == ClientState.Unregistered)
                {
                    log.Debug("client is Unregistered");
                    if (!this.unRegistering)
                    {
                        // This blocks the thread raising the state change for the whole delay.
                        Thread.Sleep(reRegisterBackoff);
                        // Sleeps run 200, 400, 800 … 51200 ms. Since 51200 is still below the
                        // limit, the delay doubles once more to 102400 ms and stays there.
                        if (reRegisterBackoff < maxRegisterBackoff)
                        {
                            reRegisterBackoff = reRegisterBackoff + reRegisterBackoff;
                        }

                        changedClient.Register(token).Then(channels =>
                        {
                            // The delay resets only after a successful re-registration, so
                            // failures keep growing it.
                            this.reRegisterBackoff = 200;
                            onClientRegistered(channels);
                        }, exception =>
                        {
                            log.Error("Failed to reregister with Gateway.", exception);
                        });
                    }
                }
            };

            // A registration failure is only logged, and no retry is scheduled from here.
            return client.Register(token).Then(channels =>
            {
                onClientRegistered(channels);
            }, exception =>
            {
                log.Error("Failed to register with Gateway.", exception);
            });
        }

        private void onClientRegistered(Channel[] channels)
        {
            // Only the first channel is used. An empty array throws an index error here.
            channel = channels[0];
            channel.OnRemoteClientJoin += remoteClientInfo =>
            {
                log.Info("Remote client joined the channel (client ID: " + remoteClientInfo.Id + ", device ID: " + remoteClientInfo.DeviceId + ", user ID: " + remoteClientInfo.UserId + ", tag: " + remoteClientInfo.Tag + ").");
            };

            channel.OnRemoteClientLeave += remoteClientInfo =>
            {
                log.Info("Remote client left the channel (client ID: " + remoteClientInfo.Id + ", device ID: " + remoteClientInfo.DeviceId + ", user ID: " + remoteClientInfo.UserId + ", tag: " + remoteClientInfo.Tag + ").");
            };

            channel.OnRemoteUpstreamConnectionClose += remoteClientInfo =>
            {
                log.Info("Remote client closed upstream connection (connection ID: " + remoteClientInfo.Id + ", device ID: " + remoteClientInfo.DeviceId + ", user ID: " + remoteClientInfo.UserId + ", tag: " + remoteClientInfo.Tag + ").");
            };

            channel.OnMessage += (clientInfo, message) =>
            {
                if (clientInfo.UserAlias != null)
                {
                    string userAlias = clientInfo.UserAlias;
                }
                else
                {
                    string remoteUserId = clientInfo.UserId;
                }
            };

            // Offers go only to clients already in the channel at registration time. Clients
            // joining later only produce a log line.
            if (mode == Modes.Peer)
            {
                foreach (ClientInfo remoteClientInfo in channel.RemoteClientInfos)
                {
                    openPeerOfferConnection(remoteClientInfo, null);
                }
            }
        }

        private PeerConnection openPeerOfferConnection(ClientInfo remoteClientInfo, String tag)
        {
            bool enableH264 = this.enableH264;
            // Audio is disabled and video enabled for the remote side.
            var remoteMedia = new RemoteMedia(true, false, this.aecContext, enableH264);

            // create the video stream between local and remote media
            VideoStream videoStream = null;
            if (!this.audioOnly)
            {
                videoStream = new VideoStream(localMedia, remoteMedia);
            }

            // No audio stream is passed, so the connection carries video only, or nothing when
            // audioOnly is set.
            var conn = channel.CreatePeerConnection(remoteClientInfo, null, videoStream);

            // Dictionary.Add throws on a duplicate key. Each connection and remote media therefore
            // needs a fresh ID.
            this.peerConnections.Add(conn.Id, conn);
            this.remoteMediaMaps.Add(remoteMedia.Id, conn);
            if (tag != null)
            {
                conn.Tag = tag;
            }

            conn.OnStateChange += managedConnection =>
            {
                log.Info(conn.Id + ": Peer connection state is " + conn.State.ToString() + ".");
                // Closing or failing connections are dropped from both maps, keyed by the IDs
                // captured at creation.
                if (conn.State == ConnectionState.Closing || conn.State == ConnectionState.Failing)
                {
                    if (conn.RemoteRejected)
                    {
                        log.Info(conn.Id + ": Remote peer rejected the offer.");
                    }
                    else if (conn.RemoteClosed)
                    {
                        log.Info(conn.Id + ": Remote peer closed the connection.");
                    }
                    peerConnections.Remove(conn.Id);
                    remoteMediaMaps.Remove(remoteMedia.Id);
                    logConnectionState(conn, "Peer");
                }
                else if (conn.State == ConnectionState.Failed)
                {
                    // A failed connection is replaced by a new offer to the same client with the
                    // same tag. Each replacement repeats this handler, so retries continue for
                    // every failure.
                    openPeerOfferConnection(remoteClientInfo, tag);
                    logConnectionState(conn, "Peer");
                }
                else if (conn.State == ConnectionState.Connected)
                {
                    logConnectionState(conn, "Peer");
                }
            };

            // if there are ice servers, we'll override whatever ice server settings we have in default environment variable
            try
            {
                if (currentSessionProps.containsKey("iceServers"))
                {
                    // Only the first entry of the iceServers list is read.
                    HashMap iceServerProps = (HashMap)((java.util.ArrayList)currentSessionProps.get("iceServers")).get(0);
                    java.util.ArrayList urls = (java.util.ArrayList)iceServerProps.get("urls");
                    String username = (String)iceServerProps.get("username");
                    String credential = (String)iceServerProps.get("credential");

                    List<IceServer> iceServers = new List<IceServer>();
                    foreach (String url in urls)
                    {
                        // STUN URLs are added without credentials. Every other URL, for example
                        // TURN, gets the shared username and credential.
                        if (url.StartsWith("stun", StringComparison.OrdinalIgnoreCase))
                        {
                            IceServer iceServer = new IceServer(url);
                            iceServers.Add(iceServer);
                        }
                        else
                        {
                            IceServer iceServer = new IceServer(url, username, credential);
                            iceServers.Add(iceServer);
                        }
                    }

                    // Turning off automatic servers makes the listed servers the only ones used.
                    conn.DisableAutomaticIceServers = true;
                    conn.IceServers = iceServers.ToArray();
                }
            }
            catch (Exception e)
            {
                // Any cast or lookup error lands here and leaves the connection on its default ICE
                // servers.
                log.Error("", e);
            }

            // force relay
            if (currentSessionProps.containsKey("ice"))
            {
                HashMap ice = (HashMap)currentSessionProps.get("ice");
                if (ice.containsKey("properties"))
                {
                    HashMap properties = (HashMap)ice.get("properties");
                    if (properties.containsKey("iceTransportPolicy"))
                    {
                        String iceTransportPolicy = (String)properties.get("iceTransportPolicy");
                        // Matched case-insensitively: "relay" or "RELAY" both limit gathering to
                        // relay candidates.
                        if (iceTransportPolicy.Equals("relay", StringComparison.OrdinalIgnoreCase))
                        {
                            conn.IceGatherPolicy = IceGatherPolicy.Relay;
                        }
                    }
                }
            }

            // Opened only after the state handler and ICE settings are in place, so no early state
            // change is missed.
            conn.Open();

            return conn;
        }

        /// <summary>
        /// Builds a label such as "video stream." for one stream or "audio/video streams." for two,
        /// in audio, data, video order.
        /// </summary>
        private void logConnectionState(PeerConnection conn, String connectionType)
        {
            var streams = "";
            var streamCount = 0;
            if (conn.AudioStream != null)
            {
                streamCount++;
                streams = "audio";
            }
            if (conn.DataStream != null)
            {
                if (streams.Length > 0)
                {
                    streams = streams + "/";
                }
                streamCount++;
                streams = streams + "data";
            }
            if (conn.VideoStream != null)
            {
                if (streams.Length > 0)
                {
                    streams = streams + "/";
                }
                streamCount++;
                streams = streams + "video";
            }
            if (streamCount > 1)
            {
                streams = streams + " streams.";
            }
            else
            {
                streams = streams + " stream.";
            }
            if (conn.State == ConnectionState.Failing)
            {
                var message = connectionType + " connection failing for " + streams;
                if (conn.Error != null)
                {
                    message = message + conn.Error.GetDescription();
                }
            }
        }

        public Future<object> leaveAsync()
        {
            // Without a client this returns null rather than a completed future, so callers must
            // check for null.
            if (client != null)
            {
                log.Debug("leaveAsync client != null");
                // Set before Unregister so the resulting Unregistered state does not start the
                // backoff re-registration.
                unRegistering = true;
                return client.Unregister()
                .Then(o =>
                {
                    log.Debug("unregistered");
                    this.dataChannelConnected = false;
                }).Fail(exception =>
                {
                    log.Error("Failed to Unregister Client", exception);

                });

            }
            return null;
        }

        public void start()
        {
            // before starting the conference, we want to leave the conference first if we are currently in
            Future<object> leaveAsyncFuture = leaveAsync();
            if (leaveAsyncFuture == null)
            {
                // no conference to leave, so move on to start a new local media
                startLocalMediaAndJoin();
            }
            else
            {
                // Joining goes ahead whether leaving succeeds or fails.
                leaveAsyncFuture.Then(o =>
                {
                    startLocalMediaAndJoin();
                }).Fail(exception =>
                {
                    log.Error("Could not leave conference", exception);
                    startLocalMediaAndJoin();

                });
            }
        }

        private void startLocalMediaAndJoin()
        {
            startLocalMedia().Then(media =>
            {
                joinAsync();
            }).Fail(exception =>
            {
                log.Error("Could not start local media", exception);
            });
        }

        public Promise<object> stop()
        {
            Promise<Object> promise = new Promise<Object>();
            Future<object> leaveAsyncFuture = leaveAsync();
            if (leaveAsyncFuture == null)
            {
                // With no client, this returns null and local media is left running.
                return null;
            }
            // Always resolves and never rejects. Leave and stop errors are only logged.
            leaveAsyncFuture.Then(o =>
            {
                stopLocalMedia().Then(media =>
                {
                    promise.Resolve(null);
                }).Fail(exception =>
                {
                    log.Error("Could not stop local media", exception);
                    promise.Resolve(null);
                });
            }).Fail(exception =>
            {
                log.Error("Could not leave conference", exception);
                promise.Resolve(null);
            });
            return promise;
        }

    }
}
