using System;
using System.Linq;
using System.Management;
using java.util;

namespace Evsazo.Agent.BL.Wmi
{
    /// <summary>
    /// Reads the instances of one WMI class (e.g. Win32_Processor) as HashMaps of property name to
    /// value. A subclass names the properties it wants with [IncludeProperty]; without it every
    /// property is read. Lives in the common Windows library so that both it and the agent can
    /// derive from it.
    /// </summary>
    public class WmiClassBase
    {
        [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
        public class IncludePropertyAttribute : Attribute
        {
            public IncludePropertyAttribute(string[] properties)
            {
                Properties = properties;
            }

            public string[] Properties { get; private set; }
        }

        protected WmiClassBase(string wmiClassName)
        {
            WmiClassName = wmiClassName;
        }

        public string WmiClassName { get; private set; }

        /// <summary>
        /// The properties named by the class's [IncludeProperty], each once; null when it has none.
        /// </summary>
        protected string[] IncludedProperties
        {
            get
            {
                var attribute = (IncludePropertyAttribute)Attribute.GetCustomAttribute(GetType(), typeof(IncludePropertyAttribute));
                return attribute?.Properties?.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            }
        }

        /// <summary>
        /// One HashMap per instance of the class.
        /// </summary>
        public virtual HashMap[] GetElementProperties()
        {
            var properties = IncludedProperties;
            using (var searcher = new ManagementObjectSearcher(BuildQuery(WmiClassName, properties)))
            using (var results = searcher.Get())
            {
                return results.Cast<ManagementBaseObject>().Select(instance =>
                {
                    var map = new HashMap();
                    foreach (PropertyData property in instance.Properties)
                    {
                        map.put(property.Name, property.Value);
                    }
                    return map;
                }).ToArray();
            }
        }

        /// <summary>
        /// The property's value in the first instance; null when there is no instance.
        /// </summary>
        public object GetFirst(string propertyName)
        {
            var elements = GetElementProperties();
            return elements.Length > 0 ? elements[0].get(propertyName) : null;
        }

        internal static string BuildQuery(string wmiClassName, string[] properties)
        {
            var select = properties == null || properties.Length == 0 ? "*" : string.Join(", ", properties);
            return $"SELECT {select} FROM {wmiClassName}";
        }
    }
}
