// Stand-in for the NamedPipeWrapper library: base class of the JSON messages sent through the pipes.
using Newtonsoft.Json;

namespace NamedPipeWrapper.Json
{
    public class JsonObject
    {
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, GetType(), PipeJson.Settings);
        }
    }
}
