using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;

namespace valmebex
{
	/// <summary>
	/// A simple Java map type map that supports key->value pairs where the key is
	/// a string and the value is an integer.
	/// </summary>
	/// <seealso cref="IntegerMap"/>
	[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
	[Serializable]
	public class IntegerMap : java.util.HashMap
	{


		/// <summary>
		/// This is the Java serialization version. Changing it makes previously serialized
		/// instances fail to load.
		/// </summary>
		private const long serialVersionUID = 1;

		// Constructors

		public IntegerMap()
		{
            
        }

        /// <summary>
        /// This is the .NET serialization constructor. It is hidden from Java so only the .NET
        /// deserializer calls it.
        /// </summary>
        [HideFromJava]
		protected IntegerMap(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #pragma warning disable 109
    }

}
