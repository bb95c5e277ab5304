/*
 * invoke does nothing by default; subclasses override it to fill the map for a source object.
 */
using System;

namespace valmebex
{
    namespace mitavik
    {
        public class SerializeCallback : java.lang.Object
        {
            public SerializeCallback()
            {
            }

            public virtual void invoke(object source, java.util.HashMap jsonObject)
            {
            }
        }
    }
}
