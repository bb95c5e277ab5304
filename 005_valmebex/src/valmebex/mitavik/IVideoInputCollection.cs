using valmebex;
using valmebex.mitavik;
using java.util;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents a list of video inputs.
	/// </summary>
	[IKVM.Attributes.Signature("Lfm/mitavik/GardaRaInputCollection<Lfm/mitavik/IVideoOutput;Lfm/mitavik/IVideoInput;Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;Lfm/mitavik/IVideoInputCollection;>;")]
	public class IVideoInputCollection : GardaRaInputCollection
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="fm.mitavik.IVideoInputCollection"/> class.
		/// </summary>
		/// <param name="output">
		/// The output from which the video input collection will be pulling frames.
		/// </param>
		public IVideoInputCollection(IVideoOutput output) 
			: base(output)
		{
		}

		/// <summary>
		/// Creates the collection.
		/// </summary>
		protected internal override Collection createCollection()
		{
			// The new collection pulls from the same output as this one. The cast holds because
			// the constructor only accepts an IVideoOutput.
			return new IVideoInputCollection((IVideoOutput)getOutput());
		}

		/// <summary>
		/// Converts an ArrayList to an array.
		/// </summary>
		[IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lfm/mitavik/IVideoInput;>;)[Lfm/mitavik/IVideoInput;")]
		protected internal override object[] arrayFromList(ArrayList list)
		{
			// Passing a zero-length typed array makes toArray allocate an IVideoInput array of the
			// list's size, so the cast succeeds. An empty list yields an empty array.
			return (IVideoInput[])((object[])list.toArray(new IVideoInput[0]));
		}

		/// <summary>
		/// Creates the collection.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		protected virtual internal Collection __nfdb18661d34b1a4dcf08081c()
		{
			// Untyped form of createCollection. It delegates, so an override of createCollection
			// also takes effect here.
			return createCollection();
		}

		/// <summary>
		/// Converts an ArrayList to an array.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		protected virtual internal object[] __nd1a9fba65c766851c70e0484(ArrayList al)
		{
			// Untyped form of arrayFromList. The result is still an IVideoInput array.
			return arrayFromList(al);
		}

	}
}
