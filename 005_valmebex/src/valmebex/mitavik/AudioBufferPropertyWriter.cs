/*
 * Fills a JSON property map for AudioBuffer.toJson with the keys gain, isMuted, dataBuffers and
 * format, the same names that AudioBufferPropertyReader recognizes. Each value is serialized by
 * its own serializer: double, boolean, data buffer array and audio format.
 */
using System;
using java.util;
namespace valmebex.mitavik
{
    internal sealed class AudioBufferPropertyWriter : java.lang.Object, valmebex.mitavik.IAction2
    {
        internal AudioBufferPropertyWriter(valmebex.mitavik.AudioBuffer ab)
            : base()
        {
            this.buffer = ab;
        }
        /// <summary>
        /// Reads every value from the buffer given at construction; the obj argument is not used.
        /// </summary>
        public void invoke(valmebex.mitavik.AudioBuffer obj, HashMap jsonObject)
        {
            valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "gain", valmebex.mitavik.JsonSerializer.serializeDouble(new valmebex.mitavik.NullableDouble(this.buffer.getGain())));
            valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "isMuted", valmebex.mitavik.JsonSerializer.serializeBoolean(new valmebex.mitavik.NullableBoolean(this.buffer.getIsMuted())));
            valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "dataBuffers", valmebex.mitavik.DataBuffer.toJsonArray(this.buffer.getDataBuffers()));
            valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "format", valmebex.mitavik.AudioFormat.toJson((valmebex.mitavik.AudioFormat)this.buffer.getFormat()));
        }
        public void invoke(object obj1, object obj2)
        {
            this.invoke((valmebex.mitavik.AudioBuffer)obj1, (HashMap)obj2);
        }
        /// <summary>
        /// The buffer whose properties are written, fixed when AudioBuffer.toJson creates the
        /// writer.
        /// </summary>
        private readonly AudioBuffer buffer;
    }
}
