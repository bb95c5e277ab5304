/*
 * Extends WSBrowserToDevicePayload with a silent flag and a string-keyed property map. The flag
 * defaults to false in the constructor. The map stays null until setProps is called.
 */
using java.lang;
using IKVM.Attributes;
using java.util;
using System;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadStartRemoteView : WSBrowserToDevicePayload
	{
		/// <summary>
		/// A boxed java.lang.Boolean rather than a bool. It starts as false, but setIsSilent(null)
		/// is accepted, so readers may see null.
		/// </summary>
		internal java.lang.Boolean isSilent;

		/// <summary>
		/// The Signature attribute records String keys and Object values. The field is a raw
		/// HashMap, so those types are not enforced.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap props;

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(13)]
		public virtual HashMap getProps()
		{
			return props;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[] { 159, 138, 98, 104 })]
		public virtual void setProps(HashMap props)
		{
			this.props = props;
		}

		[LineNumberTable(new byte[] { 159, 137, 66, 233, 53, 237, 76 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadStartRemoteView()
		{
			// Sets the default so that getIsSilent returns false, not null, on a freshly built
			// instance.
			isSilent = java.lang.Boolean.valueOf(false);
		}

		[LineNumberTable(24)]
		public virtual java.lang.Boolean getIsSilent()
		{
			return isSilent;
		}

		[LineNumberTable(new byte[] { 159, 135, 66, 104 })]
		public virtual void setIsSilent(java.lang.Boolean isSilent)
		{
			this.isSilent = isSilent;
		}
	}
}
