/*
 * Builds and holds one header extension registry entry: a numeric id, an extension type, a stream
 * direction and a URI. The static factory reads these four values from an ExtMapAttribute. It
 * returns an entry only when the attribute's URI equals the single string it recognises, and it
 * tags that entry as AbsSendTime. Any other URI, including null, yields null. The constructor
 * fills every field through the private setters, so afterwards only the direction can change,
 * through the internal setter.
 */
namespace valmebex.mitavik
{
	internal class RtpHeaderExtensionRegistryElement : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(10)]
		public virtual global::valmebex.mitavik.StreamDirection getDirection()
		{
			return this._direction;
		}

		[global::IKVM.Attributes.LineNumberTable(25)]
		public virtual int getId()
		{
			return this._id;
		}

		[global::IKVM.Attributes.LineNumberTable(33)]
		public virtual string getUri()
		{
			return this._uri;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			104,
			104,
			104,
			99,
			113,
			145
		})]
		internal static global::valmebex.mitavik.RtpHeaderExtensionRegistryElement getElementFromAttribute(global::valmebex.mitavik.sdp.rtp.ExtMapAttribute extMapAttribute)
		{
			// All three values are read before the URI is checked, but they are used only if the
			// match succeeds.
			string value = extMapAttribute.getUri();
			int value2 = extMapAttribute.getId();
			global::valmebex.mitavik.StreamDirection direction = extMapAttribute.getDirection();
			string text = value;
			// A null URI skips the comparison and falls through to the null return, so callers
			// must handle a null result.
			bool flag = text != null;
			if (flag)
			{
				// string.Equals with two strings is an ordinal, case-sensitive comparison, so a
				// URI that differs only in letter case is not matched.
				bool flag2 = string.Equals(text, "http://www.webrtc.org/experiments/rtp-hdrext/abs-send-time");
				if (flag2)
				{
					// The id and direction are copied from the attribute unchanged, and the type
					// is fixed here rather than looked up.
					return new global::valmebex.mitavik.RtpHeaderExtensionRegistryElement(value2, global::valmebex.mitavik.RtpHeaderExtensionType.AbsSendTime, direction, value);
				}
			}
			return null;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			131,
			98,
			104
		})]
		internal virtual void setDirection(global::valmebex.mitavik.StreamDirection value)
		{
			// Direction is the only field with a non-private setter, so code in this assembly can
			// change it after construction while id, type and URI stay fixed.
			this._direction = value;
		}

		[global::IKVM.Attributes.LineNumberTable(29)]
		public virtual global::valmebex.mitavik.RtpHeaderExtensionType getType()
		{
			return this._type;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			133,
			98,
			105,
			104,
			104,
			104,
			107
		})]
		public RtpHeaderExtensionRegistryElement(int idValue, global::valmebex.mitavik.RtpHeaderExtensionType type, global::valmebex.mitavik.StreamDirection direction, string uri)
		{
			// No argument is validated, so a null type or URI is stored as given and returned
			// later by the getters.
			this.setId(idValue);
			this.setType(type);
			this.setDirection(direction);
			this.setUri(uri);
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			130,
			98,
			104
		})]
		private void setId(int value)
		{
			this._id = value;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			129,
			98,
			104
		})]
		private void setType(global::valmebex.mitavik.RtpHeaderExtensionType value)
		{
			this._type = value;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			128,
			98,
			104
		})]
		private void setUri(string value)
		{
			this._uri = value;
		}

		private global::valmebex.mitavik.StreamDirection _direction;

		private int _id;

		private global::valmebex.mitavik.RtpHeaderExtensionType _type;

		private string _uri;
	}
}
