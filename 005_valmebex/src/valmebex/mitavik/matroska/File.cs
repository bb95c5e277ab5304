/*
 * Holds the two top-level parts of a Matroska file, the EBML header element and the Segment. It is
 * built by scanning a byte buffer with Element's readers, and it is written back out by
 * concatenating their bytes. It can also merge another File into itself.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{
	public class File : java.lang.Object
	{
		private Ebml _ebml;

		private Segment _segment;

		public File(byte[] bytes) : this()
		{
			// Each pass reads an ID and then its payload, and each reader hands back the next
			// offset. A repeated ID replaces the earlier part, and any other ID is only logged.
			for (int i = 0; i < bytes.Length; )
			{
				IntegerHolder integerHolder = new IntegerHolder(i);
				byte[] id = Element.readId(bytes, i, integerHolder);
				i = integerHolder.getValue();
				IntegerHolder integerHolder2 = new IntegerHolder(i);
				byte[] value = Element.readValue(bytes, i, integerHolder2);
				i = integerHolder2.getValue();
				if (Element.compare(id, Ebml.getEbmlId()))
				{
					setEbml(new Ebml(value));
				}
				else
				{
					if (Element.compare(id, Segment.getEbmlId()))
					{
						setSegment(new Segment(value));
					}
					else
					{
						Log.warn("Unrecognized ID in MatroskaFile: " + BitAssistant.getHexString(id));
					}
				}
			}
		}

		public virtual Segment getSegment()
		{
			return _segment;
		}

		public File()
		{
			return;
		}

		public virtual void setEbml(Ebml value)
		{
			_ebml = value;
		}

		public virtual void setSegment(Segment value)
		{
			_segment = value;
		}

		public virtual Ebml getEbml()
		{
			return _ebml;
		}

		/// <summary>
		/// Writes the header before the segment and skips whichever part is null.
		/// </summary>
		public virtual byte[] getBytes()
		{
			ByteOutputStream byteOutputStream = new ByteOutputStream();
			if (this.getEbml() != null)
			{
				((ByteOutputStream)byteOutputStream).writeBuffer(this.getEbml().getBytes());
			}
			if (this.getSegment() != null)
			{
				((ByteOutputStream)byteOutputStream).writeBuffer(this.getSegment().getBytes());
			}
			return byteOutputStream.toArray();
		}

		/// <summary>
		/// Takes the other file's parts where this one has none; otherwise it delegates to each
		/// part's own merge. A null argument changes nothing.
		/// </summary>
		public virtual void merge(File file)
		{
			if (file != null)
			{
				if (this.getEbml() == null)
				{
					setEbml(file.getEbml());
				}
				else
				{
					this.getEbml().merge(file.getEbml());
				}
				if (this.getSegment() == null)
				{
					setSegment(file.getSegment());
				}
				else
				{
					this.getSegment().merge(file.getSegment());
				}
			}
			return;
		}
	}
}
