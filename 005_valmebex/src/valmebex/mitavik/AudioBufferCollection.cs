/*
 * Specializes the generic media buffer collection for audio, so new instances are audio
 * collections and list contents come back as a typed AudioBuffer array.
 */
using System.Linq;
using java.lang;
using java.util;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	using Runtime = java.lang.Runtime;

	public class AudioBufferCollection : MediaBufferCollection
	{
		public AudioBufferCollection()
		{
		}

		protected internal override valmebex.mitavik.Collection createCollection() => new AudioBufferCollection();

		/// <summary>
		/// Copies the list into an AudioBuffer array and casts each element, so the object[] handed
		/// back is actually an AudioBuffer[].
		/// </summary>
		protected internal override object[] arrayFromList(ArrayList list) => list.toArray(new AudioBuffer[0]).Select(o => (AudioBuffer) o).ToArray();
	}
}
