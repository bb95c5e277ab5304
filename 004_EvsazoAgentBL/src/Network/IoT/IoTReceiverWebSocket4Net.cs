/*
 * Holds one process-wide MQTT 3.1.1 connection to AWS IoT that runs over a WebSocket4Net transport
 * instead of ClientWebSocket. Initialize must run first so the jobs topic can be built from the
 * configured device ID. ConnectWithWebSocket4Net then takes a presigned wss URL, builds a managed
 * client, wires its four event handlers, starts it, polls until it is connected and subscribes to
 * the device and jobs topics. Incoming payloads are decoded and handed to CommonPushHandler on a
 * background task. A disconnect whose message carries 403 or Forbidden stops the client in the
 * background and raises OnCredentialExpired, so the owner can connect again with a new URL.
 */
using System;
using System.Net.WebSockets;
using System.Threading.Tasks;
using System.Text;
using log4net;
using Newtonsoft.Json.Linq;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Extensions.WebSocket4Net;
using MQTTnet.Formatter;
using MQTTnet.Protocol;

namespace Evsazo.Agent.BL.Network.IoT
{
    /// <summary>
    /// MQTT Client using WebSocket4Net
    /// This is a minimal variant specifically for WebSocket4Net transport
    /// </summary>
    public class IoTReceiverWebSocket4Net
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(IoTReceiverWebSocket4Net));

        /// <summary>
        /// Lazily created singleton; the constructor is private, so Instance is the only way to get
        /// one.
        /// </summary>
        private static IoTReceiverWebSocket4Net _instance;
        private static readonly object _instanceLock = new object();

        public static IoTReceiverWebSocket4Net Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check under _instanceLock stops two threads that both saw null
                // from each creating an instance.
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new IoTReceiverWebSocket4Net();
                        }
                    }
                }
                return _instance;
            }
        }

        // Callback when credentials expire and need refresh
        public Action OnCredentialExpired { get; set; }

        /// <summary>
        /// Null until ConnectWithWebSocket4Net runs; IsConnected, DisconnectAsync and the 403 stop
        /// path all check for null before using it.
        /// </summary>
        private IManagedMqttClient mqttClient;
        /// <summary>
        /// MQTT wildcard filter for the device's jobs topics, built in Initialize;
        /// SubscribeToTopics reads it, so Initialize has to run before a connect.
        /// </summary>
        private string jobTopicName;

        // Private constructor for singleton pattern
        private IoTReceiverWebSocket4Net() { }

        /// <summary>
        /// Initialize with device ID
        /// </summary>
        public void Initialize()
        {
            // For a device ID D this yields "$aws/things/D/jobs/#", where the trailing # matches
            // every subtopic under jobs.
            string deviceId = ConfigManagerWindows.Instance.getID();
            jobTopicName = "$aws/things/" + deviceId + "/jobs/#";
        }

        /// <summary>
        /// Connect using WebSocket4Net transport
        /// </summary>
        public async Task<bool> ConnectWithWebSocket4Net(string websocketUrl, string clientId, int keepAliveSecs = 30, int operationTimeoutMs = 60000)
        {
            try
            {
                log.Info("[IOT_WS4NET] Initializing MQTT client with WebSocket4Net transport");
                log.Info($"[IOT_WS4NET] WebSocket URL: {websocketUrl}");

                // Create managed client with WebSocket4Net transport
                var mqttFactory = new MqttFactory()
                    .UseWebSocket4Net(); // KEY: Use WebSocket4Net instead of ClientWebSocket

                // A new managed client is created on every call and replaces the field, so later
                // publishes, disconnects and IsConnected act on this client.
                mqttClient = mqttFactory.CreateManagedMqttClient();

                // Configure client options
                var clientOptions = new ManagedMqttClientOptionsBuilder()
                    .WithAutoReconnectDelay(TimeSpan.FromSeconds(5))
                    .WithClientOptions(new MqttClientOptionsBuilder()
                        .WithClientId(clientId)
                        .WithWebSocketServer(builder =>
                        {
                            // The mqtt subprotocol is offered through WithSubProtocols and also
                            // set as an explicit Sec-WebSocket-Protocol header. keepAliveSecs sets
                            // both the WebSocket keep-alive here and the MQTT keep-alive period
                            // below. With CleanSession false, the broker is asked to keep the
                            // session between connections.
                            builder
                                .WithUri(websocketUrl)
                                .WithSubProtocols(new[] { "mqtt" })
                                .WithRequestHeaders(new System.Collections.Generic.Dictionary<string, string>
                                {
                                    { "Sec-WebSocket-Protocol", "mqtt" }
                                })
                                .WithKeepAliveInterval(TimeSpan.FromSeconds(keepAliveSecs));
                        })
                        .WithCleanSession(false)
                        .WithKeepAlivePeriod(TimeSpan.FromSeconds(keepAliveSecs))
                        .WithTimeout(TimeSpan.FromMilliseconds(operationTimeoutMs))
                        .WithProtocolVersion(MqttProtocolVersion.V311)
                        .Build())
                    .Build();

                // Wire up event handlers
                mqttClient.ConnectedAsync += OnConnectedAsync;
                // Handlers are attached before StartAsync so the first connect, failure or message
                // is not missed.
                mqttClient.DisconnectedAsync += OnDisconnectedAsync;
                mqttClient.ApplicationMessageReceivedAsync += OnMessageReceivedAsync;
                mqttClient.ConnectingFailedAsync += OnConnectingFailedAsync;

                // Start the client
                log.Info("[IOT_WS4NET] Starting MQTT client with WebSocket4Net...");
                // StartAsync only starts the managed client's background connect loop, which
                // retries after 5 seconds per WithAutoReconnectDelay; it does not wait for the
                // connection, hence the polling below.
                await mqttClient.StartAsync(clientOptions);

                // Wait for connection (with timeout)
                int waitCount = 0;
                // Polls once a second for at most 30 tries, about 30 seconds, logging at 5, 10,
                // 15, 20, 25 and 30. The managed client keeps retrying in the background even
                // after this loop gives up and false is returned.
                while (!mqttClient.IsConnected && waitCount < 30)
                {
                    await Task.Delay(1000);
                    waitCount++;

                    if (waitCount % 5 == 0)
                    {
                        log.Debug($"[IOT_WS4NET] Waiting for connection... ({waitCount}s)");
                    }
                }

                // Subscriptions are made before returning true; a subscription failure is rethrown
                // by SubscribeToTopics and caught below, so the method returns false while the
                // client stays started.
                if (mqttClient.IsConnected)
                {
                    log.Info("[IOT_WS4NET] Successfully connected to AWS IoT!");
                    await SubscribeToTopics();
                    return true;
                }
                else
                {
                    log.Error("[IOT_WS4NET] Failed to connect within timeout");
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error("[IOT_WS4NET] Connection failed", ex);
                return false;
            }
        }

        /// <summary>
        /// Subscribe to relevant topics
        /// </summary>
        private async Task SubscribeToTopics()
        {
            try
            {
                // The device topic is the bare device ID, read again from config rather than taken
                // from jobTopicName.
                string deviceId = ConfigManagerWindows.Instance.getID();

                // Subscribe to device topic
                await mqttClient.SubscribeAsync(deviceId, MqttQualityOfServiceLevel.AtLeastOnce);
                log.Info("[IOT_WS4NET] Subscribed to device topic: " + deviceId);

                // Subscribe to jobs topic
                await mqttClient.SubscribeAsync(jobTopicName, MqttQualityOfServiceLevel.AtLeastOnce);
                log.Info("[IOT_WS4NET] Subscribed to jobs topic: " + jobTopicName);
            }
            catch (Exception ex)
            {
                log.Error("[IOT_WS4NET] Failed to subscribe to topics", ex);
                // Rethrown so ConnectWithWebSocket4Net reports the connect as failed.
                throw;
            }
        }

        /// <summary>
        /// Handle successful connection
        /// </summary>
        private Task OnConnectedAsync(MqttClientConnectedEventArgs args)
        {
            log.Info($"[IOT_WS4NET] Connected! ResultCode: {args.ConnectResult.ResultCode}");
            log.Debug($"[IOT_WS4NET] Session Present: {args.ConnectResult.IsSessionPresent}");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Handle disconnection
        /// </summary>
        private Task OnDisconnectedAsync(MqttClientDisconnectedEventArgs args)
        {
            log.Warn($"[IOT_WS4NET] Disconnected. Reason: {args.Reason}");

            // Only disconnects that carry an exception are classified; one without an exception is
            // just logged with its reason above.
            if (args.Exception != null)
            {
                // Check for 403 Forbidden (presigned URL expired)
                if (args.Exception.Message.Contains("403") || args.Exception.Message.Contains("Forbidden"))
                {
                    // A 403 is taken to mean that the presigned URL or its temporary credentials
                    // have run out. The managed client's own reconnects cannot recover from that,
                    // because they reuse the options built with the same URL.
                    log.Info("[IOT_WS4NET] WebSocket URL or credentials expired (403 Forbidden)");
                    log.Info("[IOT_WS4NET] Automatically reconnecting with fresh credentials...");

                    // Trigger reconnection with new credentials in background
                    Task.Run(async () =>
                    {
                        // Ensure the failed MQTT managed client is fully stopped
                        // before the outer layer creates a new connection.
                        try
                        {
                            // Runs on a background task so this handler returns without waiting
                            // for StopAsync; stopping first keeps the old client from retrying
                            // alongside the new connection.
                            if (mqttClient != null)
                            {
                                await mqttClient.StopAsync(true);
                            }
                        }
                        catch (Exception stopEx)
                        {
                            log.Warn("[IOT_WS4NET] Error stopping MQTT client: " + stopEx.Message);
                        }

                        // Raised after the stop attempt even if stopping threw; nothing happens
                        // when no callback is set.
                        OnCredentialExpired?.Invoke();
                    });
                }
                // Check for timeout or connection issues (network lost)
                else if (args.Exception != null &&
                         (args.Exception is MQTTnet.Exceptions.MqttCommunicationTimedOutException ||
                          args.Exception.Message.Contains("timed out") ||
                          args.Exception.Message.Contains("connection") ||
                          args.Exception.InnerException is System.Net.Sockets.SocketException ||
                          args.Exception.InnerException is System.IO.IOException))
                {
                    // Network issues or timeout - MQTTnet has built-in reconnection
                    string reason = args.Exception.Message;
                    // Only the timeout exception type gets a fixed reason text; other network-type
                    // matches log the exception's own message.
                    if (args.Exception is MQTTnet.Exceptions.MqttCommunicationTimedOutException)
                    {
                        reason = "Connection timed out (network lost or unstable)";
                    }
                    log.Info($"[IOT_WS4NET] Disconnected: {reason}");
                }
                else
                {
                    // Unexpected error
                    log.Error("[IOT_WS4NET] Unexpected disconnect exception", args.Exception);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Handle connection failure
        /// </summary>
        private Task OnConnectingFailedAsync(ConnectingFailedEventArgs args)
        {
            // Check for 403 Forbidden (presigned URL expired)
            if (args.Exception != null &&
                (args.Exception.Message.Contains("403") || args.Exception.Message.Contains("Forbidden")))
            {
                // Don't log as Error during credential refresh - it's expected
                log.Debug("[IOT_WS4NET] Connection attempt failed - credentials expired (403), will auto-recover");
            }
            else
            {
                // Other connection failures are real errors
                log.Error("[IOT_WS4NET] Connection failed", args.Exception);
            }
            // Only logging happens here; unlike OnDisconnectedAsync, a 403 on a connect attempt
            // neither stops the client nor raises OnCredentialExpired.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Handle incoming message - uses CommonPushHandler like MQTTnet implementation
        /// </summary>
        private Task OnMessageReceivedAsync(MqttApplicationMessageReceivedEventArgs args)
        {
            try
            {
                string topic = args.ApplicationMessage.Topic;
                // A null payload becomes an empty string, so the length logged below is 0 and
                // CommonPushHandler still receives a non-null string.
                string payload = args.ApplicationMessage.Payload != null
                    ? Encoding.UTF8.GetString(args.ApplicationMessage.Payload)
                    : "";

                log.Debug($"[PUSH_IOT] WebSocket4Net message received on topic '{topic}', payload length: {payload.Length}");

                // Route to CommonPushHandler for deduplication
                log.Debug($"[PUSH_IOT] Routing to CommonPushHandler for deduplication");

                // Process message in background using CommonPushHandler
                Task.Run(() =>
                {
                    // The parse runs on a thread-pool task, so the MQTT receive handler returns at
                    // once and parse errors are only logged, never surfaced to the client.
                    try
                    {
                        CommonPushHandler.Instance.ParseMessage(payload, "iot");
                        log.Debug("[IOT_WS4NET] Message successfully processed by CommonPushHandler");
                    }
                    catch (Exception innerEx)
                    {
                        log.Error("[IOT_WS4NET] Failed to process message in CommonPushHandler", innerEx);
                    }
                });
            }
            catch (Exception ex)
            {
                log.Error("[IOT_WS4NET] Error processing message", ex);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Disconnect from client
        /// </summary>
        public async Task DisconnectAsync()
        {
            try
            {
                // Stops the client whenever it is started, including while it is still retrying.
                if (mqttClient != null && mqttClient.IsStarted)
                {
                    log.Info("[IOT_WS4NET] Disconnecting from AWS IoT...");
                    await mqttClient.StopAsync(true);
                    log.Info("[IOT_WS4NET] Disconnected successfully");
                }
            }
            catch (Exception ex)
            {
                log.Error("[IOT_WS4NET] Error during disconnect", ex);
            }
        }

        /// <summary>
        /// Check if connected
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // False before the first connect, while mqttClient is still null.
                return mqttClient?.IsConnected ?? false;
            }
        }

        /// <summary>
        /// Publish a message to a topic using WebSocket4Net
        /// </summary>
        public async Task PublishAsync(string topic, string payload, MqttQualityOfServiceLevel qos = MqttQualityOfServiceLevel.AtLeastOnce)
        {
            try
            {
                // When not connected, the call returns without publishing and without throwing;
                // callers only see a warning in the log.
                if (!IsConnected)
                {
                    log.Warn("[IOT_WS4NET] Cannot publish - not connected");
                    return;
                }

                var message = new MqttApplicationMessageBuilder()
                    .WithTopic(topic)
                    .WithPayload(payload)
                    .WithQualityOfServiceLevel(qos)
                    .Build();

                // EnqueueAsync puts the message on the managed client's outgoing queue, so
                // completion means queued, not yet delivered.
                await mqttClient.EnqueueAsync(message);
                log.Debug($"[IOT_WS4NET] Published to topic '{topic}': {payload}");
            }
            catch (Exception ex)
            {
                log.Error($"[IOT_WS4NET] Failed to publish to topic '{topic}'", ex);
                // Unlike the receive handlers, publish failures are rethrown to the caller.
                throw;
            }
        }
    }
}
