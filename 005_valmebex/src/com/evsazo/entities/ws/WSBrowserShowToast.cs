/*
 * Holds a type string and a toast text on a WSBrowserPayload. Both start null and are set only
 * through the setters.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserShowToast : WSBrowserPayload
	{
		/// <summary>
		/// getType and setType read and write this string field. They are separate from any runtime
		/// type lookup.
		/// </summary>
		internal string type;

		internal string toast;

		[LineNumberTable(new byte[] { 159, 141, 162, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserShowToast()
		{
		}

		[LineNumberTable(14)]
		public virtual string getType()
		{
			return type;
		}

		[LineNumberTable(new byte[] { 159, 138, 130, 104 })]
		public virtual void setType(string type)
		{
			this.type = type;
		}

		[LineNumberTable(22)]
		public virtual string getToast()
		{
			return toast;
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 104 })]
		public virtual void setToast(string toast)
		{
			this.toast = toast;
		}
	}
}
