/*
 * Holds an integer width and height and converts them to and from JSON with the shared
 * JsonSerializer. To serialize, a PropertyWriter is built around the instance and writes both
 * dimensions as encoded integers into a string map. To deserialize, a Creator supplies an instance
 * whose fields are 0, and a PropertyReader then stores the integer for "width" or "height" into
 * it. The setters are private, so after construction the fields change only through the internal
 * accessSet methods that the reader calls.
 */
using System;

namespace valmebex.mitavik
{
	
	public class Size:java.lang.Object
	{
        /// <summary>
        /// 0 on a deserialized instance until a "height" key is read.
        /// </summary>
        private int _height;
        private int _width;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 123, 130, 105, 104, 106})]
		public Size(int width, int height)
		{
            // Width is set before height. Each value is stored as given, so zero and negative
            // values are kept.
            setWidth(width);
            setHeight(height);
		}
		
		/// <summary>
		/// Lets the nested Creator reach the private no-argument constructor. The Creator argument
		/// only picks this overload, and null is passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTableAttribute((System.UInt16) 8)]
		internal Size(Size.Creator creator)
			: this()
		{
		}
		
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 127, 162, 104})]
		private void  setWidth(int value)
		{
            _width = value;
		}
		
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 128, 162, 104})]
		private void  setHeight(int value)
		{
            _height = value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 126, 162, 105})]
		private Size()
		{
			
		}
		
		/// <summary>
		/// The same instance is passed both as the object to serialize and into the writer's
		/// constructor. The writer reads from the copy it holds, so the two references must be the
		/// same object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(105)]
		public static string toJson(Size size)
		{
			return JsonSerializer.serializeObject(size, new Size.PropertyWriter(size));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(20)]
		public static Size fromJson(string sizeJson)
		{
			// Keys that are missing from the JSON leave their dimension at 0. For example,
			// {"width":5} gives width 5 and height 0.
			return (Size) JsonSerializer.deserializeObject(sizeJson, new Size.Creator(), new Size.PropertyReader());
		}
		
		[IKVM.Attributes.LineNumberTableAttribute(46)]
		public virtual int getHeight()
		{
			return _height;
		}

		[IKVM.Attributes.LineNumberTableAttribute(55)]
		public virtual int getWidth()
		{
			return _width;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(92)]
		public virtual string toJson()
		{
			return toJson(this);
		}
		
		/// <summary>
		/// This accessor and accessSetWidth give the nested PropertyReader its only way to reach
		/// the private setters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTableAttribute((System.UInt16) 8)]
		internal static void  accessSetHeight(Size size, int value)
		{
			size.setHeight(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTableAttribute((System.UInt16) 8)]
		internal static void  accessSetWidth(Size size, int value)
		{
			size.setWidth(value);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/Size;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.Size;")]
		internal sealed class Creator : java.lang.Object, IFunction0
		{
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(22)]
			public Size invoke()
			{
                // The cast to Creator picks the blank-instance constructor over the public (width,
                // height) one.
                return new Size((Size.Creator) null);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(20)]
			internal Creator()
			{
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.LineNumberTableAttribute(20)]
			object IFunction0.invoke()
			{
				return this.invoke();
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/Size;Ljava/lang/String;Ljava/lang/String;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.Size;")]
		internal sealed class PropertyReader : java.lang.Object, IAction3
		{
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(24)]
			internal PropertyReader()
			{
			}
			
			/// <summary>
			/// Decodes the value with deserializeInteger and takes its int through getValue. A null
			/// name, or a name other than "width" or "height", leaves the instance unchanged.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 136, 130, 99, 100, 110, 110, 180, 180})]
			public void  invoke(Size size, string name, string valueJson)
			{
				string a;
                a = name;
                if (a != null)
                {
                    // "width" goes to the else branch. Any other name is then compared with
                    // "height".
                    if (Global.equals(a, "width") == false)
                    {
                        if (Global.equals(a, "height"))
                        {
                            Size.accessSetHeight(size, JsonSerializer.deserializeInteger(valueJson).getValue());
                        }
                    }
                    else
                    {
                        Size.accessSetWidth(size, JsonSerializer.deserializeInteger(valueJson).getValue());
                    }
                }
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.LineNumberTableAttribute(24)]
			public void  invoke(object obj1, object obj2, object obj3)
			{
				this.invoke((Size) obj1, (string) obj2, (string) obj3);
			}
		}
		/// <summary>
		/// Writes both dimensions every time, with no null check, because they are value-type ints.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/Size;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
		[IKVM.Attributes.EnclosingMethodAttribute(null, "toJson", "(Lfm.mitavik.Size;)Ljava.lang.String;")]
		internal sealed class PropertyWriter : java.lang.Object, IAction2
		{
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal Size _size;
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTableAttribute(105)]
			internal PropertyWriter(Size s)
			{
				_size = s;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/Size;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
			[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 116, 162, 127, 8, 127, 8})]
			public void  invoke(Size obj, java.util.HashMap jsonObj)
			{
				// Each int is wrapped in a NullableInteger for serializeInteger. A 640 by 480 Size
				// gives width mapped to the encoded 640 and height mapped to the encoded 480.
				HashMapExtensions.set(HashMapExtensions.getItem(jsonObj), "width", JsonSerializer.serializeInteger(new NullableInteger(_size.getWidth())));
				HashMapExtensions.set(HashMapExtensions.getItem(jsonObj), "height", JsonSerializer.serializeInteger(new NullableInteger(_size.getHeight())));
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.LineNumberTableAttribute(105)]
			public void  invoke(object obj1, object obj2)
			{
				// Casts the untyped arguments and forwards them. Arguments of the wrong type make
				// the cast throw InvalidCastException.
				this.invoke((Size) obj1, (java.util.HashMap) obj2);
			}
		}
	}
}
