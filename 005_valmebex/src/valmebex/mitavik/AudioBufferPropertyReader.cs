/*
 * Applies one named JSON property to an AudioBuffer while AudioBuffer.fromJson runs. The names
 * gain, isMuted, dataBuffers and format are each decoded with the matching deserializer and stored
 * through a setter; any other name, and a null name, is ignored.
 */
using System;
namespace valmebex.mitavik
{
    internal sealed class AudioBufferPropertyReader : java.lang.Object, valmebex.mitavik.IAction3
    {
        internal AudioBufferPropertyReader()
            : base()
        {
        }
        public void invoke(valmebex.mitavik.AudioBuffer audioBuffer, string name, string valueJson)
        {
            string propertyName = name;
            if (propertyName != null)
            {
                if (global::valmebex.mitavik.Global.equals(propertyName, "gain"))
                {
                    // setGain records the value without rescaling, so the deserialized samples are
                    // kept exactly as written.
                    audioBuffer.setGain(valmebex.mitavik.JsonSerializer.deserializeDouble(valueJson).getValue());
                }
                else
                {
                    bool isMutedProperty = global::valmebex.mitavik.Global.equals(propertyName, "isMuted");
                    if (isMutedProperty)
                    {
                        // setIsMuted restores only the flag and does not zero the data buffers.
                        audioBuffer.setIsMuted(valmebex.mitavik.JsonSerializer.deserializeBoolean(valueJson).getValue());
                    }
                    else
                    {
                        bool dataBuffersProperty = global::valmebex.mitavik.Global.equals(propertyName, "dataBuffers");
                        if (dataBuffersProperty)
                        {
                            audioBuffer.setDataBuffers(valmebex.mitavik.DataBuffer.fromJsonArray(valueJson));
                        }
                        else
                        {
                            bool formatProperty = global::valmebex.mitavik.Global.equals(propertyName, "format");
                            if (formatProperty)
                            {
                                audioBuffer.setFormat(valmebex.mitavik.AudioFormat.fromJson(valueJson));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Casts the untyped arguments, so wrong argument types throw InvalidCastException.
        /// </summary>
        public void invoke(object obj1, object obj2, object obj3)
        {
            this.invoke((valmebex.mitavik.AudioBuffer)obj1, (string)obj2, (string)obj3);
        }
    }
}
