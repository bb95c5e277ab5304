/*
 * Sends stand-lock commands for a bracket to a TCP service on the local machine and returns its
 * text reply. One shared object is reached through Instance. Each public command builds a fixed
 * JSON request and passes it to SendCommand, which opens a new connection per call, registers,
 * sends the JSON and reads one reply. Failures come back as strings starting with "[ERROR] "
 * rather than as exceptions, so callers must check for that prefix.
 */
using log4net;
using System;
using System.Net.Sockets;
using System.Text;

namespace Evsazo.Agent.BL.CustomLock.garrerel_x86_bracket_control_interface
{
    public class GarrerelX86BracketControlInterfaceClient
    {
        public const string CUSTOM_LOCK_PREF_VALUE = "garrerel-x86-bracket-control-interface";

        private static GarrerelX86BracketControlInterfaceClient _instance;

        private readonly string _serverIp = "127.0.0.1";
        /// <summary>
        /// Read on every SendCommand call, so a change applies to the next command, since no
        /// connection stays open between calls.
        /// </summary>
        public int ServerPort { get; set; } = 7831;
        private static readonly ILog log = LogManager.GetLogger(typeof(GarrerelX86BracketControlInterfaceClient));
        private static readonly object _lock = new object();

        private GarrerelX86BracketControlInterfaceClient()
        {
        }

        public static GarrerelX86BracketControlInterfaceClient Instance
        {
            get
            {
                // The outer test skips the lock once the instance exists; the inner test stops two
                // threads that both saw null from creating two instances.
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new GarrerelX86BracketControlInterfaceClient();
                        }
                    }
                }
                return _instance;
            }
        }
        public string GetBracketLockStatus()
        {
            // The three requests differ only in TargetSoftwareFuncName and TargetSoftwareValue:
            // "0" with GetStandLock, and with SetStandLock "1" to lock and "0" to unlock.
            string getStatusCommand = "{\"Type\":1," +
                    "\"TargetSoftware\":\"SideBar\", " +
                    "\"TargetSoftwareFuncName\":\"GetStandLock\"," +
                    "\"TargetSoftwareValue\":\"0\"}";
            return SendCommand(getStatusCommand);
        }

        public string SetBracketLocked()
        {
            string setLockCommand = "{\"Type\":1," +
                "\"TargetSoftware\":\"SideBar\", " +
                "\"TargetSoftwareFuncName\":\"SetStandLock\"," +
                "\"TargetSoftwareValue\":\"1\"}";
            return SendCommand(setLockCommand);
        }

        public string SetBracketUnlocked()
        {
            string setUnlockCommand = "{\"Type\":1," +
                "\"TargetSoftware\":\"SideBar\", " +
                "\"TargetSoftwareFuncName\":\"SetStandLock\"," +
                "\"TargetSoftwareValue\":\"0\"}";
            return SendCommand(setUnlockCommand);
        }

        private string SendCommand(string jsonCommand)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    log.Debug($"connecting to server (port {ServerPort})");
                    client.Connect(_serverIp, ServerPort);
                    log.Debug($"connected to server (port {ServerPort})");
                    NetworkStream stream = client.GetStream();

                    // Registration step
                    byte[] registerMessage = Encoding.UTF8.GetBytes("Radix");
                    stream.Write(registerMessage, 0, registerMessage.Length);

                    // Wait for server's initial response
                    byte[] responseData = new byte[4096];
                    // One Read of up to 4096 bytes is taken as the whole reply; if the server
                    // closes the connection, 0 bytes are read, the response is empty and the check
                    // below fails.
                    int bytes = stream.Read(responseData, 0, responseData.Length);
                    string response = Encoding.UTF8.GetString(responseData, 0, bytes).Trim();

                    log.Debug("registration response => " + response);
                    
                    // Compared after Trim, so whitespace or a trailing newline around the server's
                    // reply still matches.
                    if (response != "ConnectSuccessed")
                    {
                        log.Error("Registration failed: " + response);
                        return "[ERROR] Registration failed: " + response;
                    }

                    // Send actual command
                    log.Debug("sending " + jsonCommand);
                    byte[] commandBytes = Encoding.UTF8.GetBytes(jsonCommand);
                    stream.Write(commandBytes, 0, commandBytes.Length);

                    // Get final response
                    bytes = stream.Read(responseData, 0, responseData.Length);
                    // Unlike the registration reply, this one is returned untrimmed, exactly as
                    // read.
                    string finalResponse = Encoding.UTF8.GetString(responseData, 0, bytes);
                    log.Debug("response => " + finalResponse);

                    return finalResponse;
                }
            }
            catch (Exception e)
            {
                log.Error("", e);
                // Connect, read and write errors all end here and become an "[ERROR] " string
                // carrying the exception message.
                return "[ERROR] " + e.Message;
            }
        }
    }
}
