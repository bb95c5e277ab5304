/*
 * Declares a serializable java.util.HashMap whose Java signature maps String to Float. The
 * protected constructor lets .NET serialization rebuild it through the base class.
 */
using System;
namespace valmebex
{
	[Serializable]
	[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Float;>;")]
	public class FloatMap : java.util.HashMap
	{
		private const long serialVersionUID = 1L;

		public FloatMap() : base ()
		{
		}
		
		[IKVM.Attributes.HideFromJava]
        protected FloatMap(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
