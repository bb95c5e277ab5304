/*
 * Static string helpers for copying a slice of a string array and for testing for null or blank
 * text.
 */
namespace valmebex.mitavik
{
    using System;
    
    public class StringAssistant : java.lang.Object
    {
        public StringAssistant()
        {
        }

        public static string[] subArray(string[] array, int offset, int count)
        {
            string[] newArray = new string[count];
            // Copies count items starting at offset, so ["a","b","c"] with offset 1 and count 2
            // gives ["b","c"].
            for (int index = 0; index < count; index++) {
                newArray[index] = array[offset + index];
            }
            return newArray;
        }
        
        public static string[] subArray(string[] array, int offset)
        {
            return subArray(array, offset, ArrayExtensions.getLength(array) - offset);
        }
        
        public static bool isNullOrWhiteSpace(string s)
        {
            if (s == null)
                return true;
            // Java trim strips every char up to U+0020, so "\t " counts as blank.
            s = java.lang.String.instancehelper_trim(s);
            if (StringExtensions.isNullOrEmpty(s))
                return true;
            return false;
        }
    }
}
