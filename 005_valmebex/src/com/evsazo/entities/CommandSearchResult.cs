using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities
{
	/// <summary>
	/// Search result: a page of Command documents plus a meta list. Both start null until they are
	/// set.
	/// </summary>
	public class CommandSearchResult : Object
	{
		[Signature("Ljava/util/List<Lcom/evsazo/entities/commands/Command;>;")]
		internal List docs;

		/// <summary>
		/// Raw ArrayList with no element type given, so its contents are not checked.
		/// </summary>
		internal ArrayList meta;

		[LineNumberTable(new byte[] { 159, 138, 98, 104 })]
		public virtual void setMeta(ArrayList meta)
		{
			this.meta = meta;
		}

		[LineNumberTable(21)]
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/commands/Command;>;")]
		public virtual List getDocs()
		{
			// May return null when setDocs was never called; callers must check.
			return docs;
		}

		[LineNumberTable(new byte[] { 159, 136, 98, 104 })]
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/commands/Command;>;)V")]
		public virtual void setDocs(List docs)
		{
			this.docs = docs;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 135, 130, 105 })]
		public CommandSearchResult()
		{
		}

		[LineNumberTable(13)]
		public virtual ArrayList getMeta()
		{
			return meta;
		}
	}
}
