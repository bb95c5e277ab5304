using System.Collections.Generic;
using NamedPipeWrapper.Json;

namespace Evsazo.Agent.BL.WebRtc.WebRTCNamedPipeWrapper
{
    public class WebRTCPipeMessage : JsonObject
    {
        private string _command = "";
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public Dictionary<string, string> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        private string _message = "";

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public WebRTCPipeMessage() { }
        public WebRTCPipeMessage(string command)
        {
            Command = command;
        }
        public WebRTCPipeMessage(string command, Dictionary<string, string> properties)
        {
            Command = command;
            Properties = properties;
        }
        public WebRTCPipeMessage(Dictionary<string, string> properties)
        {
            Properties = properties;
        }
        public WebRTCPipeMessage(java.util.HashMap hashMap)
        {
            object command = hashMap.getOrDefault("command", null);
            var nativeKeys = hashMap.keySet();
            if (command != null)
                Command = command.ToString();
            foreach (System.Collections.DictionaryEntry item in hashMap)
            {
                Properties.Add(item.Key.ToString(), item.Value.ToString());
            }
        }

        public WebRTCPipeMessage(java.util.Map map) : this(map as java.util.HashMap) { }
    }

    public class WebRTCPipeMessageThumbnail : JsonObject
    {

        private int _scale;
        private int _quality;
        private string _base64String;

        public int Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }


        public int Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        public string Base64String
        {
            get { return _base64String; }
            set { _base64String = value; }
        }

        public WebRTCPipeMessageThumbnail() { }
        public WebRTCPipeMessageThumbnail(int scale, int quality)
        {
            _scale = scale;
            _quality = quality;
        }

        public WebRTCPipeMessageThumbnail(string base64String)
        {
            _base64String = base64String;
        }
    }
}
