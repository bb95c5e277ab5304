/*
 * Adapts AudioBuffer.fromJson to the IFunction1 shape that JsonSerializer.deserializeObjectArray
 * takes in AudioBuffer.fromJsonArray, turning each JSON element into a buffer. The untyped invoke
 * casts its argument to string, so a non-string argument throws InvalidCastException.
 */
using System;
namespace valmebex.mitavik
{
    internal sealed class AudioBufferJsonParser : java.lang.Object, valmebex.mitavik.IFunctionDelegate1, valmebex.mitavik.IFunction1
    {
        internal AudioBufferJsonParser()
            : base()
        {
        }
        public valmebex.mitavik.AudioBuffer invoke(string audioBufferJson)
        {
            valmebex.mitavik.AudioBuffer result;
            result = valmebex.mitavik.AudioBuffer.fromJson(audioBufferJson);
            return result;
        }
        public string getId()
        {
            string result;
            result = "fm.mitavik.AudioBuffer.fromJson";
            return result;
        }
        public object invoke(object obj)
        {
            object result;
            result = this.invoke((string)obj);
            return result;
        }
    }
}
