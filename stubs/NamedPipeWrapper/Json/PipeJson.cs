// Stand-in for the NamedPipeWrapper library: JSON settings of the pipe messages; a live connection held by a
// message (e.g. UserProxyMetaData.Conn) belongs to the receiving side and is never written.
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace NamedPipeWrapper.Json
{
    public static class PipeJson
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new SkipConnectionsResolver()
        };

        private class SkipConnectionsResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                var type = property.PropertyType;
                if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(NamedPipeConnection<,>))
                {
                    property.Ignored = true;
                }
                return property;
            }
        }
    }
}
