using valmebex;
using valmebex.mitavik;
using System.ComponentModel;
using java.util;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents a list of video outputs.
	/// </summary>
	[IKVM.Attributes.Signature("Lfm/mitavik/GardaRaOutputCollection<Lfm/mitavik/IVideoOutput;Lfm/mitavik/IVideoInput;Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;Lfm/mitavik/IVideoOutputCollection;>;")]
	public class IVideoOutputCollection : GardaRaOutputCollection
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="fm.mitavik.IVideoOutputCollection"/> class.
		/// </summary>
		/// <param name="input">
		/// The input to which the video output collection will be pushing frames.
		/// </param>
		public IVideoOutputCollection(IVideoInput input) 
			: base(input)
		{
		}

		/// <summary>
		/// Creates the collection.
		/// </summary>
		protected internal override Collection createCollection()
		{
			// The new collection pushes to the same input as this one. The cast holds because the
			// constructor only accepts an IVideoInput.
			return new IVideoOutputCollection((IVideoInput)getInput());
		}

		/// <summary>
		/// Converts an ArrayList to an array.
		/// </summary>
		[IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lfm/mitavik/IVideoOutput;>;)[Lfm/mitavik/IVideoOutput;")]
		protected internal override object[] arrayFromList(ArrayList list)
		{
			// Passing a zero-length typed array makes toArray allocate an IVideoOutput array of
			// the list's size, so the cast succeeds. An empty list yields an empty array.
			return (IVideoOutput[])((object[])list.toArray(new IVideoOutput[0]));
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
			// Untyped form of arrayFromList. The result is still an IVideoOutput array.
			return arrayFromList(al);
		}

	}
}
