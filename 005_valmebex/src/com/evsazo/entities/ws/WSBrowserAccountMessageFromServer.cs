/*
 * Extends the browser payload type with three fields: a type string, a toast string and a boxed
 * getAccountMails flag, each stored and returned as given. The flag is a java.lang.Boolean, so it
 * is null until set, and callers must check for null before unboxing it.
 */
using System;

namespace com.evsazo.entities.ws
{
	public class WSBrowserAccountMessageFromServer : global::com.evsazo.entities.ws.WSBrowserPayload
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(13)]
		public WSBrowserAccountMessageFromServer()
		{
		}

		/// <summary>
		/// The getter name repeats "get" because the field itself is named getAccountMails.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(15)]
		public virtual global::java.lang.Boolean getGetAccountMails()
		{
			return this.getAccountMails;
		}

		[global::IKVM.Attributes.LineNumberTable(19)]
		public virtual void setGetAccountMails(global::java.lang.Boolean getAccountMails)
		{
			this.getAccountMails = getAccountMails;
		}

		[global::IKVM.Attributes.LineNumberTable(23)]
		public virtual string getType()
		{
			return this.type;
		}

		[global::IKVM.Attributes.LineNumberTable(27)]
		public virtual void setType(string type)
		{
			this.type = type;
		}

		[global::IKVM.Attributes.LineNumberTable(31)]
		public virtual string getToast()
		{
			return this.toast;
		}

		[global::IKVM.Attributes.LineNumberTable(35)]
		public virtual void setToast(string toast)
		{
			this.toast = toast;
		}

		internal string type;

		internal string toast;

		internal global::java.lang.Boolean getAccountMails;
	}
}
