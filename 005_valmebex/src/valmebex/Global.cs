/*
 * Holds two static helpers. equals treats a null first argument as equal only to a null second one
 * and otherwise calls Equals. tryCast returns the object cast to the given class, or null when the
 * cast throws a mapped java.lang.Exception such as a ClassCastException.
 */
using System;

namespace valmebex
{
	public class Global : java.lang.Object
	{
        public static bool equals(object object1, object object2)
        {
            if (object1 == null)
            {
                return object2 == null;
            }
            return object1.Equals(object2);
        }
		
		public Global() : base ()
		{
		}

        [IKVM.Attributes.Signature("<T:Ljava/lang/Object;>(Ljava/lang/Object;Ljava/lang/Class<TT;>;)TT;")]
        public static object tryCast(object @object, global::java.lang.Class toClass)
		{
			try
			{
				return toClass.cast(@object);
			}
			catch (global::System.Exception x)
			{
				global::java.lang.Exception ex = ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
				if (ex == null)
					throw;
				else
				{
					return null;
				}
			}
		}
	}
}
