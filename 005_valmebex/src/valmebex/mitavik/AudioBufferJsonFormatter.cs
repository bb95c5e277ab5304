/*
 * Adapts AudioBuffer.toJson to the IFunction1 shape that JsonSerializer.serializeObjectArray takes
 * in AudioBuffer.toJsonArray, turning each array element into JSON. The untyped invoke casts its
 * argument, so an object that is not an AudioBuffer throws InvalidCastException.
 */
using System;
namespace valmebex.mitavik
{
    internal sealed class AudioBufferJsonFormatter : java.lang.Object, valmebex.mitavik.IFunctionDelegate1, valmebex.mitavik.IFunction1
    {
        internal AudioBufferJsonFormatter()
            : base()
        {
        }
        public string invoke(valmebex.mitavik.AudioBuffer audioBuffer)
        {
            string result;
            result = valmebex.mitavik.AudioBuffer.toJson(audioBuffer);
            return result;
        }
        public string getId()
        {
            string result;
            result = "fm.mitavik.AudioBuffer.toJson";
            return result;
        }
        public object invoke(object obj)
        {
            object result;
            result = this.invoke((valmebex.mitavik.AudioBuffer)obj);
            return result;
        }
    }
}
