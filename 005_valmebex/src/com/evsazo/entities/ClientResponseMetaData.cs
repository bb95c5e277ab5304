/*
 * Adds nothing to ResponseMetaData except Jackson type information on the data map; both
 * argument-taking constructors pass their arguments straight to the base class.
 */
namespace com.evsazo.entities
{
	public class ClientResponseMetaData : ResponseMetaData
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(17)]
		[global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[global::com.fasterxml.jackson.annotation.JsonTypeInfo(use = global::com.fasterxml.jackson.annotation.JsonTypeInfo.Id.CLASS, include = global::com.fasterxml.jackson.annotation.JsonTypeInfo.As.PROPERTY, property = "@class")]
		public override global::java.util.HashMap getData()
		{
			return base.getData();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 66, 105 })]
		public ClientResponseMetaData()
		{
		}

		/// <summary>
		/// Hands the result string and any number of key-value entries to the base constructor,
		/// which decides how they fill the data map.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 66, 107 })]
		public ClientResponseMetaData(global::System.String result, params org.apache.commons.collections4.keyvalue.DefaultMapEntry[] mapEntries)
			: base(result, mapEntries)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 66, 106 })]
		public ClientResponseMetaData(params org.apache.commons.collections4.keyvalue.DefaultMapEntry[] mapEntries)
			: base(mapEntries)
		{
		}
	}
}
