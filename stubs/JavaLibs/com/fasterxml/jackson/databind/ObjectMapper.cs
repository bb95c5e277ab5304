// Stand-in for Jackson databind (com.fasterxml.jackson.databind.ObjectMapper) over Newtonsoft.Json: Java beans to JSON and back, with "@class" type ids.
namespace com.fasterxml.jackson.databind
{
    public class ObjectMapper
    {
        private bool indent;

        /// <summary>Pretty printing (SerializationFeature.INDENT_OUTPUT).</summary>
        public virtual ObjectMapper setIndentOutput(bool indent)
        {
            this.indent = indent;
            return this;
        }

        public virtual string writeValueAsString(object value)
        {
            try
            {
                var token = JavaBeanJson.Write(value, 0);
                // the overload every Json.NET 13 has (a test host may load an older one than this was built with)
                return token.ToString(indent ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]);
            }
            catch (JsonProcessingException) { throw; }
            catch (System.Exception ex)
            {
                throw new JsonProcessingException(ex.Message, ex);
            }
        }

        public virtual object readValue(string content, global::java.lang.Class valueType)
        {
            if (content == null) throw new global::java.lang.IllegalArgumentException("argument \"content\" is null");
            Newtonsoft.Json.Linq.JToken token;
            try
            {
                using (var reader = new Newtonsoft.Json.JsonTextReader(new System.IO.StringReader(content)) { DateParseHandling = Newtonsoft.Json.DateParseHandling.None, FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Double })
                {
                    token = Newtonsoft.Json.Linq.JToken.ReadFrom(reader);
                }
            }
            catch (Newtonsoft.Json.JsonReaderException ex)
            {
                throw new JsonProcessingException(ex.Message, ex);
            }
            try
            {
                return JavaBeanJson.Read(token, valueType == null ? typeof(object) : valueType.getType(), null);
            }
            catch (JsonProcessingException) { throw; }
            catch (System.Exception ex)
            {
                throw new JsonProcessingException(ex.Message, ex);
            }
        }
    }
}
