/*
 * Carries a certificate's fingerprint, fingerprint algorithm and Base64 form as three strings, and
 * converts them to and from JSON through JsonSerializer. To serialize, it hands JsonSerializer a
 * SerializePropertiesAction, which calls serializeProperties to fill a HashMap once the base class
 * has added its own entries. To parse, it hands over a CreateFunction for a blank instance and a
 * DeserializePropertiesAction that passes each key and raw value to deserializeProperties. The
 * nested function classes let the array methods reuse the single-object conversions. Setters are
 * internal, so outside callers can only read the values.
 */
namespace valmebex.mitavik
{
	public class CertificateStats : BaseStats
	{
		private string _fingerprint;
		private string _fingerprintAlgorithm;
		private string _certificateBase64;
		
		public CertificateStats()
		{
		}

		public virtual string getFingerprint()
		{
			return _fingerprint;
		}
		
		public virtual string getFingerprintAlgorithm()
		{
			return _fingerprintAlgorithm;
		}
		
		public virtual string getCertificateBase64()
		{
			return _certificateBase64;
		}
		
		/// <summary>
		/// Internal, so only code in this assembly, such as deserializeProperties, can change the
		/// value.
		/// </summary>
		internal virtual void setFingerprintAlgorithm(string value)
		{
			this._fingerprintAlgorithm = value;
		}
		
		internal virtual void setCertificateBase64(string value)
		{
			this._certificateBase64 = value;
		}
		
		internal virtual void setFingerprint(string value)
		{
			this._fingerprint = value;
		}

		public static string toJson (CertificateStats certificate)
		{
			return JsonSerializer.serializeObject(certificate, new SerializePropertiesAction());
		}
		
		/// <summary>
		/// The base class sees every key first, then the matching field is filled here. Keys not
		/// listed are left to the base, so unknown properties do not raise an error in this method.
		/// </summary>
		protected internal override void deserializeProperties(string key, string valueJson) {
			base.deserializeProperties (key, valueJson);

			switch (key) {
			case "fingerprint":
				// valueJson holds the raw JSON text of the value, so it is decoded to a plain
				// string before it is stored.
				setFingerprint (JsonSerializer.deserializeString (valueJson));
				break;
			case "fingerprintAlgorithm":
				setFingerprintAlgorithm (JsonSerializer.deserializeString (valueJson));
				break;
			case "certificateBase64":
				setCertificateBase64 (JsonSerializer.deserializeString (valueJson));
				break;
			}
		}

		public static CertificateStats fromJson (string certificateJson)
		{
			return (CertificateStats)JsonSerializer.deserializeObject(certificateJson, new CreateFunction(), new DeserializePropertiesAction());
		}

		/// <summary>
		/// Each array element is parsed through FromJsonFunction, which calls fromJson. A null
		/// result from the serializer is passed on as null rather than as an empty array.
		/// </summary>
		public static CertificateStats[] fromJsonArray(string certificatesJson)
		{
			java.util.ArrayList certificates = JsonSerializer.deserializeObjectArray(certificatesJson, new FromJsonFunction());
			if (certificates == null)
			{
				return null;
			}
			// The zero-length array only supplies the element type; toArray allocates a correctly
			// sized array.
			return (CertificateStats[])certificates.toArray(new CertificateStats[0]);
		}

		/// <summary>
		/// Null fields are left out of the map. A round trip therefore keeps them null, because
		/// deserializeProperties never sees those keys.
		/// </summary>
		protected internal override void serializeProperties(java.util.HashMap jsonObject)
		{
			base.serializeProperties(jsonObject);
			
			if (getFingerprint() != null)
			{
				HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "fingerprint", JsonSerializer.serializeString(getFingerprint()));
			}
			if (getFingerprintAlgorithm() != null)
			{
				HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "fingerprintAlgorithm", JsonSerializer.serializeString(getFingerprintAlgorithm()));
			}
			if (getCertificateBase64() != null)
			{
				HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "certificateBase64", JsonSerializer.serializeString(getCertificateBase64()));
			}
		}
		
		public virtual string toJson()
		{
			return CertificateStats.toJson(this);
		}

		/// <summary>
		/// Each element is serialized through ToJsonFunction, which calls the static toJson for
		/// that element.
		/// </summary>
		public static string toJsonArray(CertificateStats[] certificates)
		{
			return JsonSerializer.serializeObjectArray(certificates, new ToJsonFunction());
		}

		/// <summary>
		/// Supplies the empty instance that JsonSerializer fills during fromJson; the explicit
		/// interface method returns it typed as object.
		/// </summary>
		internal sealed class CreateFunction : IFunction0
		{
			internal CreateFunction()
			{
			}

			public CertificateStats invoke()
			{
				return new CertificateStats();
			}

			object IFunction0.invoke()
			{
				return invoke();
			}
		}

		internal sealed class DeserializePropertiesAction : IAction3
		{
			internal DeserializePropertiesAction()
			{
			}

			public void invoke(CertificateStats obj, string key, string valueJson)
			{
				obj.deserializeProperties(key, valueJson);
			}

			/// <summary>
			/// Casts the untyped arguments, so an argument of the wrong type throws
			/// InvalidCastException here.
			/// </summary>
			void IAction3.invoke(object obj1, object obj2, object obj3)
			{
				invoke((CertificateStats)obj1, (string)obj2, (string)obj3);
			}
		}

		internal sealed class FromJsonFunction : IFunctionDelegate1, IFunction1
		{
			internal FromJsonFunction()
			{
			}

			public CertificateStats invoke(string certificateJson)
			{
				return CertificateStats.fromJson(certificateJson);
			}

			public string getId()
			{
				return "fm.mitavik.CertificateStats.fromJson";
			}

			object IFunction1.invoke(object obj)
			{
				return invoke((string)obj);
			}
		}

		internal sealed class SerializePropertiesAction : IAction2
		{
			internal SerializePropertiesAction()
			{
			}

			public void invoke(CertificateStats obj, java.util.HashMap jsonObject)
			{
				obj.serializeProperties(jsonObject);
			}

			void IAction2.invoke(object obj1, object obj2)
			{
				invoke((CertificateStats)obj1, (java.util.HashMap)obj2);
			}
		}

		internal sealed class ToJsonFunction : IFunctionDelegate1, IFunction1
		{
			internal ToJsonFunction()
			{
			}

			public string invoke(CertificateStats certificate)
			{
				return CertificateStats.toJson(certificate);
			}

			public string getId()
			{
				return "fm.mitavik.CertificateStats.toJson";
			}

			object IFunction1.invoke(object obj)
			{
				return invoke((CertificateStats)obj);
			}
		}
	}
}
