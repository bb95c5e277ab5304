// Stand-in for the NamedPipeWrapper library: the envelope on the wire, one JsonObject with its type name.
using System;
using Newtonsoft.Json;

namespace NamedPipeWrapper.Json
{
    public class PipeMessage
    {
        public string Type { get; set; }

        public string Json { get; set; }

        public PipeMessage()
        {
        }

        public PipeMessage(JsonObject jsonObject)
        {
            Type = jsonObject.GetType().AssemblyQualifiedName;
            Json = jsonObject.ToJson();
        }

        /// <summary>The message as the object that was sent; null when its type is not known here.</summary>
        public JsonObject GetObject()
        {
            var type = System.Type.GetType(Type, false);
            if (type == null) return null;
            return (JsonObject)JsonConvert.DeserializeObject(Json, type, PipeJson.Settings);
        }

        public T GetObject<T>() where T : JsonObject
        {
            return GetObject() as T;
        }

        public override string ToString()
        {
            return Type + ": " + Json;
        }
    }
}
