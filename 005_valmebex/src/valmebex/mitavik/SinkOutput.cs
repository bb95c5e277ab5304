/*
 * Holds an id and a name and converts them to and from JSON through the shared JsonSerializer. To
 * serialize, the object is passed with a PropertyWriter that copies each non-null field into a
 * string map as an encoded JSON string. To deserialize, a Creator supplies an empty instance, and
 * a PropertyReader is then handed that instance, a key and the key's raw value JSON. The array
 * methods map each element through ToJsonFunction or FromJsonFunction, which only forward to the
 * single-object methods. The setters are private, so outside the public constructor the fields
 * change only through the internal accessSet methods that the reader calls.
 */
using System;

namespace valmebex.mitavik
{
	
	public class SinkOutput : java.lang.Object
	{
		/// <summary>
		/// Null until set by the public constructor or by PropertyReader. PropertyWriter leaves a
		/// null id out of the JSON instead of writing it.
		/// </summary>
		private string _id;
		private string _name;

		/// <summary>
		/// Lets the nested Creator build a blank instance even though the no-argument constructor
		/// is private. The Creator argument only picks this overload and is not read, so the
		/// Creator passes null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTableAttribute((System.UInt16) 8)]
		internal SinkOutput(SinkOutput.Creator creator)
			: this()
		{
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 122, 98, 104})]
		private void  setId(string value)
		{
            _id = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 121, 98, 104})]
		private void  setName(string value)
		{
            _name = value;
		}

		/// <summary>
		/// Leaves both fields null. Deserialization relies on this, since it fills only the keys
		/// that appear in the JSON.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 117, 130, 105})]
		private SinkOutput()
		{
			
		}

		/// <summary>
		/// The writer reads the fields through the public getters. A field that is null is left
		/// out, so an object with neither field set encodes to an object with no keys.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(123)]
		public static string toJson(SinkOutput sinkOutput)
		{
			return JsonSerializer.serializeObject(sinkOutput, new SinkOutput.PropertyWriter());
		}

		[IKVM.Attributes.LineNumberTableAttribute(77)]
		public virtual string getName()
		{
			return _name;
		}

		/// <summary>
		/// The Creator makes an empty instance, and the PropertyReader then fills it. A key other
		/// than "id" or "name" changes nothing, and a missing key leaves its field null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(20)]
		public static SinkOutput fromJson(string sinkOutputJson)
		{
			return (SinkOutput) JsonSerializer.deserializeObject(sinkOutputJson, new SinkOutput.Creator(), new SinkOutput.PropertyReader());
		}

		/// <summary>
		/// Each array element is parsed by FromJsonFunction, which calls fromJson on that element's
		/// JSON text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 130, 66, 237, 72, 100, 131})]
		public static SinkOutput[] fromJsonArray(string sinkOutputsJson)
		{
			java.util.ArrayList a = JsonSerializer.deserializeObjectArray(sinkOutputsJson, new SinkOutput.FromJsonFunction());
			// A null list from the serializer is passed on as a null array, not turned into an
			// empty array.
			if (a == null)
				return null;
			// A zero-length SinkOutput[] is passed to toArray so that the result has the element
			// type SinkOutput and can be cast. Three parsed elements give a SinkOutput[3].
			return (SinkOutput[])(object[]) a.toArray((object[])new SinkOutput[0]);
		}

		[IKVM.Attributes.LineNumberTableAttribute(68)]
		public virtual string getId()
		{
			return _id;
		}

		/// <summary>
		/// Both values go through the private setters. Either one may be null, and a null value is
		/// simply left out when the object is written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 118, 66, 105, 104, 106})]
		public SinkOutput(string idValue, string name)
		{
            setId(idValue);
            setName(name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(112)]
		public virtual string toJson()
		{
			return toJson(this);
		}
		
		/// <summary>
		/// Every element is encoded through ToJsonFunction, which calls the static toJson on it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(143)]
		public static string toJsonArray(SinkOutput[] sinkOutputs)
		{
			return JsonSerializer.serializeObjectArray(sinkOutputs, new SinkOutput.ToJsonFunction());
		}
		
		/// <summary>
		/// Returns only the name, so an instance whose name was never set gives null here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(162)]
		public override string toString()
		{
			return getName();
		}
		
		/// <summary>
		/// This accessor and accessSetId are the only way the nested PropertyReader can reach the
		/// private setters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTableAttribute((System.UInt16) 8)]
		internal static void accessSetName(SinkOutput sinkOutput, string value)
		{
			sinkOutput.setName(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTableAttribute((System.UInt16) 8)]
		internal static void accessSetId(SinkOutput sinkOutput, string value)
		{
			sinkOutput.setId(value);
		}
		
		/// <summary>
		/// The factory that deserialization uses to get a blank SinkOutput before any property is
		/// applied.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/SinkOutput;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.SinkOutput;")]
		internal sealed class Creator : java.lang.Object, IFunction0
		{
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(22)]
			public SinkOutput invoke()
			{
                // The cast to Creator picks the blank-instance constructor over the public
                // two-argument one.
                return new SinkOutput((SinkOutput.Creator) null);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(20)]
			internal Creator()
			{
			}
			
			/// <summary>
			/// The untyped interface method forwards to the typed invoke, so callers that only know
			/// IFunction0 still get a SinkOutput.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.LineNumberTableAttribute(20)]
			object IFunction0.invoke()
			{
				return this.invoke();
			}
		}
		/// <summary>
		/// Maps one JSON key to its field. The value arrives as raw JSON and is decoded with
		/// deserializeString before it is stored.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/SinkOutput;Ljava/lang/String;Ljava/lang/String;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.SinkOutput;")]
		internal sealed class PropertyReader : java.lang.Object, IAction3
		{
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(24)]
			internal PropertyReader()
			{
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 136, 130, 99, 100, 110, 110, 175, 175})]
			public void  invoke(SinkOutput obj, string key, string valueJson)
			{
				string a;
				a = key;
				// A null key is ignored, because the equals checks below are skipped for it.
				if (a != null)
				{
					// "id" goes to the else branch. Any key other than "id" is then checked
					// against "name", and all other keys fall through with no effect.
					if (Global.equals(a, "id") == false)
					{
						if (Global.equals(a, "name"))
						{
							SinkOutput.accessSetName(obj, JsonSerializer.deserializeString(valueJson));
						}
					}
					else
					{
						SinkOutput.accessSetId(obj, JsonSerializer.deserializeString(valueJson));
					}
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.LineNumberTableAttribute(24)]
			public void  invoke(object obj1, object obj2, object obj3)
			{
				// Casts the untyped arguments and forwards them. An argument of the wrong type
				// makes the cast throw InvalidCastException.
				this.invoke((SinkOutput) obj1, (string) obj2, (string) obj3);
			}
		}
		/// <summary>
		/// Adapts fromJson into a one-argument function, so the array deserializer can apply it to
		/// each element string.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Ljava/lang/String;Lfm/mitavik/SinkOutput;>;")]
		[IKVM.Attributes.ImplementsAttribute(new string[]{"fm.mitavik.IFunctionDelegate1"})]
		[IKVM.Attributes.EnclosingMethodAttribute(null, "fromJsonArray", "(Ljava.lang.String;)[Lfm.mitavik.SinkOutput;")]
		internal sealed class FromJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(48)]
			internal FromJsonFunction()
			{
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(53)]
			public SinkOutput invoke(string sinkOutputJson)
			{
				return SinkOutput.fromJson(sinkOutputJson);
			}
			
			// Returns a fixed identifier string naming the method this function wraps.
			[IKVM.Attributes.LineNumberTableAttribute(50)]
			public string getId()
			{
				return "fm.mitavik.SinkOutput.fromJson";
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.LineNumberTableAttribute(48)]
			public object invoke(object obj)
			{
				return this.invoke((string) obj);
			}
		}
		/// <summary>
		/// Fills the map that the serializer turns into the JSON object, storing each value already
		/// encoded as a JSON string.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/SinkOutput;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute(null, "toJson", "(Lfm.mitavik.SinkOutput;)Ljava.lang.String;")]
		internal sealed class PropertyWriter : java.lang.Object, IAction2
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(123)]
			internal PropertyWriter()
			{
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/SinkOutput;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
			[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 111, 98, 105, 157, 105, 157})]
			public void  invoke(SinkOutput obj, java.util.HashMap jsonObject)
			{
                // Only non-null fields are written. An object with id "a" and a null name gives a
                // map with the single entry id mapped to the encoded "a".
                if (obj.getId() != null)
                {
                    HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "id", JsonSerializer.serializeString(obj.getId()));
                }
                if (obj.getName() != null)
                {
                    HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "name", JsonSerializer.serializeString(obj.getName()));
                }
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.LineNumberTableAttribute(123)]
			public void  invoke(object obj1, object obj2)
			{
				this.invoke((SinkOutput) obj1, (java.util.HashMap) obj2);
			}
		}
		/// <summary>
		/// Adapts the static toJson into a one-argument function, so toJsonArray can apply it to
		/// each element.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Lfm/mitavik/SinkOutput;Ljava/lang/String;>;")]
		[IKVM.Attributes.ImplementsAttribute(new string[]{"fm.mitavik.IFunctionDelegate1"})]
		[IKVM.Attributes.EnclosingMethodAttribute(null, "toJsonArray", "([Lfm.mitavik.SinkOutput;)Ljava.lang.String;")]
		internal sealed class ToJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(143)]
			internal ToJsonFunction()
			{
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(148)]
			public string invoke(SinkOutput sinkOutput)
			{
				return SinkOutput.toJson(sinkOutput);
			}
			
			[IKVM.Attributes.LineNumberTableAttribute(145)]
			public string getId()
			{
				return "fm.mitavik.SinkOutput.toJson";
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.LineNumberTableAttribute(143)]
			public object invoke(object obj)
			{
				// Casts the element to SinkOutput and encodes it. A non-SinkOutput element makes
				// the cast throw InvalidCastException.
				return this.invoke((SinkOutput) obj);
			}
		}
	}
}
