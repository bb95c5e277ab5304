/*
 * Splits text into lines at '\n', trims each line and drops those left empty, returning the rest
 * in their original order.
 */
using System;

namespace valmebex
{
    namespace mitavik
    {
        namespace sdp
        {
            internal class Utility : java.lang.Object
            {
                public static string[] splitAndClean(string s)
                {
                    java.util.ArrayList obj = ArrayListExtensions.createArray((object[])StringExtensions.split(s, new char[] {
                                '\n'
                            }));
                    int index = 0;

                    while (true)
                    {
                        if (index >= ArrayListExtensions.getCount(obj))
                        {
                            break;
                        }

                        ArrayListExtensions.getItem(obj).set(index, (object) java.lang.String.instancehelper_trim((string)ArrayListExtensions.getItem(obj).get(index)));

                        if (StringExtensions.isNullOrEmpty((string)ArrayListExtensions.getItem(obj).get(index)))
                        {
                            ArrayListExtensions.removeAt(obj, index);
                            // After a removal the next entry shifts into this index, so the index
                            // steps back one to cancel the increment and examine that entry.
                            // Example: a\r\n\r\nb splits into a\r, \r and b, trims to a, empty and
                            // b, and returns a and b.
                            index += -1;
                        }

                        index++;
                    }

                    return (string[]) obj.toArray((object[])new string[0]);
                }

                public Utility()
                {
                }
            }
        }
    }
}
