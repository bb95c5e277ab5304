/*
 * Creates AudioBuffer instances through the parameterless constructor, which skips byte-order
 * setup; AudioBuffer.fromJson hands one to JsonSerializer.deserializeObject together with
 * AudioBufferPropertyReader.
 */
using System;
namespace valmebex.mitavik
{
    internal sealed class AudioBufferCreator : java.lang.Object, valmebex.mitavik.IFunction0
    {
        public valmebex.mitavik.AudioBuffer invoke()
        {
            valmebex.mitavik.AudioBuffer result;
            result = new valmebex.mitavik.AudioBuffer();
            return result;
        }
        internal AudioBufferCreator()
            : base()
        {
        }
        /// <summary>
        /// The untyped interface form forwards to the typed invoke.
        /// </summary>
        object valmebex.mitavik.IFunction0.invoke()
        {
            object result;
            result = this.invoke();
            return result;
        }
    }
}
