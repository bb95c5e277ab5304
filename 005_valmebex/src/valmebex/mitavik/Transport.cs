/*
 * Declares an abstract transport that subclasses complete with data sending, a closed flag, and
 * adding and removing handlers that receive incoming DataBuffer instances; its constructor is open
 * only to subclasses.
 */
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using java.lang;

namespace valmebex.mitavik
{
	public abstract class Transport : Dynamic
	{
		[global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;)V")]
		public abstract void addOnReceive(IAction1 ia);

		public abstract bool getIsClosed();

		[global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;)V")]
		public abstract void removeOnReceive(IAction1 ia);

		public abstract void send(DataBuffer db);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 66, 105 })]
		protected internal Transport()
		{
		}
	}
}
