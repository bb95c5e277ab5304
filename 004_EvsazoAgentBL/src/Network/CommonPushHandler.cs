using System;
using log4net;
using Newtonsoft.Json.Linq;

namespace Evsazo.Agent.BL.Network
{
    /// <summary>
    /// One entry for push messages from every channel (IoT, websocket, polling): a message that carries an id
    /// is passed on once; the same id arriving again (on another channel or as a redelivery) is dropped through
    /// MessagesDB, and each accepted message is recorded as a push event with its channel.
    /// Payload: either a JSON object {"id": "...", "message": "command:..."} or the plain message text.
    /// </summary>
    public class CommonPushHandler
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CommonPushHandler));

        private static CommonPushHandler _instance;
        private static readonly object _instanceLock = new object();

        public static CommonPushHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new CommonPushHandler(new MessagesDB());
                        }
                    }
                }
                return _instance;
            }
        }

        private readonly MessagesDB messagesDB;
        private readonly object parseLock = new object();

        /// <summary>
        /// Raised with (message, source) for every message passed on; the agent hands it to the commands
        /// pipeline (ManagerBase.onGCMMessage).
        /// </summary>
        public event Action<string, string> MessageReceived;

        public CommonPushHandler(MessagesDB messagesDB)
        {
            this.messagesDB = messagesDB;
        }

        /// <summary>
        /// Returns true when the message was passed on, false when it was a repeat or empty.
        /// </summary>
        public bool ParseMessage(string payload, string source)
        {
            if (string.IsNullOrWhiteSpace(payload))
            {
                log.Debug($"[PUSH] Empty message from {source} ignored");
                return false;
            }

            string messageId = null;
            string message = payload;
            try
            {
                var trimmed = payload.TrimStart();
                if (trimmed.StartsWith("{"))
                {
                    var json = JObject.Parse(payload);
                    messageId = (string)(json["id"] ?? json["messageId"] ?? json["message_id"] ?? json["jobId"]);
                    var inner = json["message"] ?? json["msg"] ?? json["data"];
                    if (inner != null)
                    {
                        message = inner.Type == JTokenType.String ? (string)inner : Newtonsoft.Json.JsonConvert.SerializeObject(inner);
                    }
                }
            }
            catch (Exception e)
            {
                log.Debug($"[PUSH] Message from {source} is not JSON, passed on as text", e);
            }

            if (!string.IsNullOrEmpty(messageId))
            {
                // HasID and Insert under one lock, so two channels delivering the same id at once pass it on once.
                lock (parseLock)
                {
                    if (messagesDB.HasID(messageId))
                    {
                        log.Info($"[PUSH] Duplicate message {messageId} from {source} dropped");
                        return false;
                    }
                    messagesDB.Insert(messageId);
                }
                messagesDB.InsertPushEvent(messageId, source);
            }

            log.Debug($"[PUSH] Message {messageId ?? "(no id)"} from {source} passed on");
            MessageReceived?.Invoke(message, source);
            return true;
        }
    }
}
