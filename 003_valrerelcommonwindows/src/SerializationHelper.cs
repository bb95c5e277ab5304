/*
 * Wraps XmlSerializer to convert objects of type T to and from XML, either through in-memory
 * strings or through XML writers and readers supplied by the caller. Each call builds a new
 * serializer for typeof(T). The deserializers return object, so callers cast the result to T
 * themselves.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace valrerel.common.windows
{
    public static class SerializationHelper
    {
        /// <summary>
        /// Serialize an object in XML
        /// </summary>
        /// <typeparam name="T">class type</typeparam>
        /// <param name="toSerialize">object to serialize</param>
        /// <param name="textWriter">XML writer</param>
        /// <returns>XML string</returns>
        public static string SerializeObject<T>(T toSerialize, StringWriter textWriter)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            using (textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                // The XML text is read before the using block disposes the writer.
                return textWriter.ToString();
            }
        }

        public static void SerializeObject<T>(T toSerialize, XmlTextWriter xmlTextWriter)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            // Indented output with four-space indentation is set on the caller's writer and
            // remains in effect after the call; the caller still owns the writer.
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 4;
            xmlSerializer.Serialize(xmlTextWriter, toSerialize);
        }
        /// <summary>
        /// Deserialize XML
        /// </summary>
        /// <typeparam name="T">Object type</typeparam>
        /// <param name="toDoSerialize">XML string.</param>
        /// <returns>Class of type T deserialized</returns>
        public static object DeSerializeObject<T>(string toDoSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            StringReader textReader = new StringReader(toDoSerialize);
            // The whole string is parsed; if the XML is malformed or its root does not match T,
            // XmlSerializer throws InvalidOperationException.
            return xmlSerializer.Deserialize(textReader);
        }

        public static object DeSerializeObject<T>(XmlReader xmlReader)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            // Reading starts at the reader's current position.
            return xmlSerializer.Deserialize(xmlReader);
        }
    }
}
