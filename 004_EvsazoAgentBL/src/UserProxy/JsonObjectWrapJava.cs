using com.evsazo.agent.commons.tools;
using log4net;
using NamedPipeWrapper.Json;
using System;

namespace Evsazo.Agent.BL.UserProxy
{
    public class JsonObjectWrapJava : JsonObject
    {

        private string javaObj;
        private string type;
        public JsonObjectWrapJava() { }

        public JsonObjectWrapJava(object javaObj)
        {
            this.javaObj = JsonTools.@get().ObjToString(javaObj);
            this.type = javaObj.GetType().FullName;
        }

        public string JavaObj
        {
            get
            {
                return javaObj;
            }

            set
            {
                javaObj = value;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

    }
}
