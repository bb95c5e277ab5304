/*
 * Converts between JSON text and values by hand, with no tree model. Serialize methods build
 * strings from nullable wrappers, arrays or callback-filled maps. Deserialize methods trim the
 * input, treat empty text or the literal null as no value, and parse what remains. Objects pass
 * through callbacks: serializeObject has a SerializeCallback fill a map of name to already-encoded
 * JSON, and deserializeObject splits the top-level pairs and hands each name and raw value text to
 * a DeserializeCallback. The Fast variants use Serializable's cached text and dirty flag, so
 * earlier JSON is reused until the object is marked dirty.
 */
using System.Runtime.CompilerServices;

namespace valmebex
{
    /// <summary>Serializes values to JSON and deserializes them from JSON.</summary>
    public class Serializer : java.lang.Object
    {
        /// <summary>
        /// Maps a nibble to a lowercase hex digit: 0 to 9 add 48 and give the digit characters, 10
        /// to 15 give the letters, so 12 becomes 12 - 10 + 97, the code of 'c'. The value is not
        /// range-checked; its one caller, charToUnicodeString, masks each value with 15 first.
        /// </summary>
        private static char intToHex(int value)
        {
            if (value <= 9)
            {
                return (char)(value + 48);
            }
            else
            {
                return (char)(value - 10 + 97);
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NullableBoolean deserializeBoolean(string valueJson)
        {
            // The boolean, numeric and Guid deserializers share this pattern. Null or empty text,
            // the trimmed literal null and text the parser rejects all give an empty wrapper, so a
            // caller cannot tell a JSON null from a malformed value.
            if ((!StringExtensions.isNullOrEmpty(valueJson)))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);
                if ((Global.equals(valueJson, "null")))
                {
                    return new NullableBoolean(null);
                }
                bool value = false;
                // The holder lets tryParseBooleanValue return the parsed value next to its success
                // flag; the value is read back in every case but is used only when success is
                // true.
                BooleanHolder tempVal = new BooleanHolder(value);
                bool success = ParseAssistant.tryParseBooleanValue(valueJson, tempVal);
                value = tempVal.getValue();
                if ((success))
                {
                    return new NullableBoolean(value);
                }
            }
            return new NullableBoolean(null);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NullableBigDecimal deserializeDecimal(string valueJson)
        {
            if ((!StringExtensions.isNullOrEmpty(valueJson)))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);
                if ((Global.equals(valueJson, "null")))
                {
                    return new NullableBigDecimal(null);
                }
                // The zero only seeds the holder; if parsing fails it is thrown away and the
                // result is empty.
                java.math.BigDecimal value = new java.math.BigDecimal("0");
                Holder tempVal = new Holder(value);
                bool success = ParseAssistant.tryParseDecimalValue(valueJson, tempVal);
                // Holder is untyped, so the parsed value has to be cast back to BigDecimal.
                value = (java.math.BigDecimal)tempVal.getValue();
                if ((success))
                {
                    return new NullableBigDecimal(value);
                }
            }
            return new NullableBigDecimal(null);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NullableDouble deserializeDouble(string valueJson)
        {
            if ((!StringExtensions.isNullOrEmpty(valueJson)))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);
                if ((Global.equals(valueJson, "null")))
                {
                    return new NullableDouble(null);
                }
                // 0.0f is a float literal widened to double; like the other seeds it never reaches
                // the result on failure.
                double value = 0.0f;
                DoubleHolder tempVal = new DoubleHolder(value);
                bool success = ParseAssistant.tryParseDoubleValue(valueJson, tempVal);
                value = (double)tempVal.getValue();
                if ((success))
                {
                    return new NullableDouble(value);
                }
            }
            return new NullableDouble(null);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NullableFloat deserializeFloat(string valueJson)
        {
            if ((!StringExtensions.isNullOrEmpty(valueJson)))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);
                if ((Global.equals(valueJson, "null")))
                {
                    return new NullableFloat(null);
                }
                float value = 0.0f;
                FloatHolder tempVal = new FloatHolder(value);
                bool success = ParseAssistant.tryParseFloatValue(valueJson, tempVal);
                // The float travels in a FloatHolder, so no cast is needed on the way back.
                value = tempVal.getValue();
                if ((success))
                {
                    return new NullableFloat(value);
                }
            }
            return new NullableFloat(null);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string deserializeString(string valueJson)
        {
            // Null, empty text and the trimmed literal null give null. So does any text that does
            // not both start and end with a quote character: unquoted input is not an error, it
            // just yields null.
            if (StringExtensions.isNullOrEmpty(valueJson))
            {
                return null;
            }
            valueJson = java.lang.String.instancehelper_trim(valueJson);
            if ((Global.equals(valueJson, "null")))
            {
                return null;
            }
            bool hasStartQuotes = (java.lang.String.instancehelper_startsWith(valueJson, "\"") || java.lang.String.instancehelper_startsWith(valueJson, "'"));
            bool hasEndQuotes = (java.lang.String.instancehelper_endsWith(valueJson, "\"") || java.lang.String.instancehelper_endsWith(valueJson, "'"));
            // The double negation reduces to hasStartQuotes && hasEndQuotes.
            if (!(!(hasStartQuotes && hasEndQuotes)))
            {
                // Example: the JSON text "a\tb", quotes included, becomes a, a tab and b.
                // trimQuotes drops the quotes and unescapeString turns the two-character escape
                // into the tab.
                string val = trimQuotes(valueJson);
                val = unescapeString(val);
                return val;
            }
            return null;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NullableGuid deserializeGuid(string valueJson)
        {
            if ((!StringExtensions.isNullOrEmpty(valueJson)))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);
                if ((Global.equals(valueJson, "null")))
                {
                    return new NullableGuid(null);
                }
                // Guid.empty only seeds the holder and is discarded on failure.
                Guid value = Guid.empty;
                Holder tempVal = new Holder(value);
                // The Guid has to be a quoted JSON string. deserializeString strips the quotes and
                // undoes escapes, and unquoted text reaches tryParseGuidValue as null.
                bool success = ParseAssistant.tryParseGuidValue(deserializeString(valueJson), tempVal);
                value = (Guid)tempVal.getValue();
                if ((success))
                {
                    return new NullableGuid(value);
                }
            }
            return new NullableGuid(null);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NullableInteger deserializeInteger(string valueJson)
        {
            if ((!StringExtensions.isNullOrEmpty(valueJson)))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);
                if ((Global.equals(valueJson, "null")))
                {
                    return new NullableInteger(null);
                }
                int value = 0;
                IntegerHolder tempVal = new IntegerHolder(value);
                // The parse happens on the trimmed text; surrounding spaces never reach
                // tryParseIntegerValue.
                bool success = ParseAssistant.tryParseIntegerValue(valueJson, tempVal);
                value = tempVal.getValue();
                if ((success))
                {
                    return new NullableInteger(value);
                }
            }
            return new NullableInteger(null);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NullableLong deserializeLong(string valueJson)
        {
            if ((!StringExtensions.isNullOrEmpty(valueJson)))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);
                if ((Global.equals(valueJson, "null")))
                {
                    return new NullableLong(null);
                }
                long value = 0L;
                LongHolder tempVal = new LongHolder(value);
                // Same flow as deserializeInteger with a long holder, so integers too large for
                // int parse here.
                bool success = ParseAssistant.tryParseLongValue(valueJson, tempVal);
                value = tempVal.getValue();
                if ((success))
                {
                    return new NullableLong(value);
                }
            }
            return new NullableLong(null);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static java.util.ArrayList deserializeRawArray(string json)
        {
            // Null, the literal null and trimmed text shorter than two characters give null. Any
            // other text gives a list, which is empty unless the text is bracketed with something
            // between the brackets, so [] gives an empty list.
            if (json == null)
            {
                return null;
            }
            json = java.lang.String.instancehelper_trim(json);
            if ((Global.equals(json, "null") || StringExtensions.getLength(json) < 2))
            {
                return null;
            }
            java.util.ArrayList items = new java.util.ArrayList();
            // Only complete objects at the top level are collected. The scan records where a '{'
            // opens depth zero and cuts the substring when the matching '}' closes it; numbers,
            // strings and other bare elements are skipped. Example: [{"a":1},{"b":"}"}] yields
            // {"a":1} and {"b":"}"}, because the brace inside the quoted string is never counted.
            if ((json[0] == '[' && json[StringExtensions.getLength(json) - 1] == ']' && StringExtensions.getLength(json) > 2))
            {
                int braces = 0;
                int startIndex = 0;
                int insideString = 0;
                // Starts at -2 so that lastEscapeIndex equals i - 1 only right after a real
                // backslash. With -1, a scan starting at index 0 would treat its first character
                // as escaped; deserializeObject uses the same start with i = 0.
                int lastEscapeIndex = -2;
                // Records which quote opened the current string, so a ' inside "..." does not
                // close it, and a " inside '...' does not either.
                StringType type = StringType.None;
                // Index 0 and the last index hold the brackets themselves, so only the interior is
                // scanned.
                for (int i = 1; (i < (StringExtensions.getLength(json) - 1)); i++)
                {
                    int currentChar = json[i];
                    bool noEscapeBefore = lastEscapeIndex != (i - 1);
                    // Braces count only outside strings. This test uses the string state from
                    // before the current character, which is never a quote when it is a brace.
                    if ((insideString == 0))
                    {
                        switch (currentChar)
                        {
                            case '{':
                                if ((braces == 0))
                                {
                                    startIndex = i;
                                }
                                braces++;
                                break;
                            case '}':
                                braces--;
                                if ((braces == 0))
                                {
                                    // The length is i - startIndex + 1 so that the closing brace
                                    // is included; for {} at indices 1 and 2 that is 2 characters.
                                    items.add(StringExtensions.substring(json, startIndex, ((i - startIndex) + 1)));
                                }
                                break;
                        }
                    }
                    // A backslash inside a string marks the next character as escaped, unless the
                    // backslash was itself escaped. In \\" the second backslash sees
                    // noEscapeBefore false and is not recorded, so the quote after it does close
                    // the string.
                    if ((insideString != 0) && (currentChar == '\\') && noEscapeBefore)
                    {
                        lastEscapeIndex = i;
                    }
                    else
                    {
                        // An unescaped quote opens a string when outside one. Inside a string only
                        // the same kind of quote closes it, and the other kind is ordinary text.
                        if (currentChar == '\'' || currentChar == '\"')
                            if (noEscapeBefore)
                            {
                                StringType charType = (currentChar == '\"') ? StringType.Double : StringType.Single;
                                if ((insideString == 0))
                                {
                                    insideString = 1;
                                    type = charType;
                                }
                                else
                                {
                                    if ((Global.equals(type, charType)))
                                    {
                                        insideString = 0;
                                        type = StringType.None;
                                    }
                                }
                            }
                    }
                }
            }
            return items;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object deserializeObject(string json, EmptyFunction creator, DeserializeCallback callback)
        {
            // Null, the literal null and text shorter than two characters give null. The creator
            // runs before the shape check, so any other text, including {} or text that is not an
            // object, returns a fresh object the callback never touched.
            if (json == null)
            {
                return null;
            }
            json = java.lang.String.instancehelper_trim(json);
            if ((Global.equals(json, "null") || StringExtensions.getLength(json) < 2))
            {
                return null;
            }
            object resultObj = creator.invoke();
            if ((json[0] == '{' && json[StringExtensions.getLength(json) - 1] == '}' && StringExtensions.getLength(json) > 2))
            {
                // Drops the outer braces and appends ',' as a sentinel, so the last pair is
                // flushed by the same comma branch as the others. Example: {"a":1,"b":[2,3]}
                // becomes "a":1,"b":[2,3], and the callback receives (a, 1) and then (b, [2,3]).
                json = StringExtensions.substring(json, 1, (StringExtensions.getLength(json) - 2)) + ",";
                // braces2 and brackets hold the nesting depth inside the value being read. Colons
                // and commas act as separators only while both are zero, so a nested value reaches
                // the callback whole, as raw JSON.
                int braces2 = 0;
                int brackets = 0;
                int insideString = 0;
                int lastEscapeIndex = -2;
                StringType type = StringType.None;
                // startCurrIndex marks where the next property name begins, just after the last
                // separating comma; startPrevIndex marks where the current value begins, just
                // after its colon.
                int startCurrIndex = 0;
                int startPrevIndex = 0;
                string propName = "";
                string propValue = "";
                for (int i = 0; (i < StringExtensions.getLength(json)); i++)
                {
                    int currentChar = json[i];
                    bool noEscapeBefore = lastEscapeIndex != (i - 1);
                    // Set once a branch has consumed the character, so the later branches skip it.
                    bool ignorNextSearch = false;
                    if ((insideString == 0))
                    {
                        switch (currentChar)
                        {
                            // Brackets and braces outside strings change the depth and are
                            // consumed here; inside strings they are ordinary text.
                            case '[':
                                brackets++;
                                ignorNextSearch = true;
                                break;
                            case ']':
                                brackets--;
                                ignorNextSearch = true;
                                break;
                            case '{':
                                braces2++;
                                ignorNextSearch = true;
                                break;
                            case '}':
                                braces2--;
                                ignorNextSearch = true;
                                break;
                        }
                    }
                    if ((!ignorNextSearch))
                    {
                        // Inside a string an unescaped backslash records its index, so the next
                        // character cannot close the string. An escaped backslash falls through as
                        // text, as in deserializeRawArray.
                        if ((insideString != 0) && (currentChar == '\\') && noEscapeBefore)
                        {
                            lastEscapeIndex = i;
                            ignorNextSearch = true;
                        }
                        if ((!ignorNextSearch))
                        {
                            if ((braces2 == 0 && brackets == 0))
                            {
                                switch (currentChar)
                                {
                                    case ',':
                                        // A comma inside a quoted value is consumed without ending
                                        // the pair, so "x,y" stays whole. The name goes through
                                        // deserializeString, so an unquoted name arrives as null.
                                        // The value arrives as trimmed raw JSON, which the
                                        // callback must decode. Pairs are passed in text order,
                                        // duplicates included.
                                        if ((insideString == 0))
                                        {
                                            propValue = java.lang.String.instancehelper_trim(StringExtensions.substring(json, startPrevIndex, ((i - startPrevIndex))));
                                            callback.invoke(resultObj, deserializeString(propName), propValue);
                                            startCurrIndex = i + 1;
                                        }
                                        ignorNextSearch = true;
                                        break;
                                    case ':':
                                        if ((insideString == 0))
                                        {
                                            // The name is the trimmed text since the last comma,
                                            // quotes still on; startPrevIndex then points just
                                            // past the colon. A colon inside a quoted name or
                                            // value is consumed with no effect.
                                            propName = java.lang.String.instancehelper_trim(StringExtensions.substring(json, startCurrIndex, ((i - startCurrIndex))));
                                            startPrevIndex = i + 1;
                                        }
                                        ignorNextSearch = true;
                                        break;
                                }
                            }
                            // Quote handling runs at every depth, so strings inside nested values
                            // are tracked too, and their braces, brackets, commas and colons are
                            // ignored.
                            if ((!ignorNextSearch))
                            if (currentChar == '\'' || currentChar == '\"')
                                if (noEscapeBefore)
                                {
                                    StringType charType = (currentChar == '\"') ? StringType.Double : StringType.Single;
                                    if ((insideString == 0))
                                    {
                                        insideString = 1;
                                        type = charType;
                                    }
                                    else
                                    {
                                        if ((Global.equals(type, charType)))
                                        {
                                            insideString = 0;
                                            type = StringType.None;
                                        }
                                    }
                                    ignorNextSearch = true;
                                }
                        }
                    }
                }
            }
            return resultObj;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string trimQuotes(string value)
        {
            // Removes one pair of enclosing quotes only when the text has at least two characters
            // and starts and ends with the same quote kind. 'a' gives a, "" gives the empty
            // string, and "a' or a lone " come back unchanged.
            if (StringExtensions.getLength(value) > 1)
            {
                int startQuote = value[0];
                int endQuote = value[StringExtensions.getLength(value) - 1];
                if ((startQuote == endQuote && (startQuote == '\'' || startQuote == '\"')))
                {
                    value = StringExtensions.substring(value, 1, (StringExtensions.getLength(value) - 2));
                }
            }
            return value;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string unescapeString(string text)
        {
            // Plain characters are not copied one by one. startIndex marks the start of the
            // current run, and the run is appended in one piece when a backslash or the end of the
            // text is reached; -1 means no run is open.
            java.lang.StringBuilder buffer = new java.lang.StringBuilder();
            int startIndex = -1;
            for (int i = 0; (i < StringExtensions.getLength(text)); i++)
            {
                int ch = text[i];
                if ((ch == '\\'))
                {
                    if ((startIndex != -1))
                    {
                        StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                        startIndex = -1;
                    }
                    // Check if there is something after the backslash.
                    if (i == StringExtensions.getLength(text) - 1)
                    {
                        // A trailing lone backslash is dropped: nothing is appended and the loop
                        // ends.
                        continue;
                    }
                    int next = text[i + 1];
                    // Known escapes map to their control characters. A slash, and any other
                    // character after the backslash such as a quote or a second backslash, is
                    // appended as itself, so \" gives " and \\ gives \.
                    switch (next)
                    {
                        case 'b':
                            StringBuilderExtensions.append(buffer, ((char)'\b').ToString());
                            break;
                        case 'f':
                            StringBuilderExtensions.append(buffer, ((char)'\f').ToString());
                            break;
                        case 'n':
                            StringBuilderExtensions.append(buffer, ((char)'\n').ToString());
                            break;
                        case 'r':
                            StringBuilderExtensions.append(buffer, ((char)'\r').ToString());
                            break;
                        case 't':
                            StringBuilderExtensions.append(buffer, ((char)'\t').ToString());
                            break;
                        case '/':
                            StringBuilderExtensions.append(buffer, '/'.ToString());
                            break;
                        case 'u':

                            if (i < StringExtensions.getLength(text) - 5)
                            {
                                StringBuilderExtensions.append(buffer, unicodeStringToChar(StringExtensions.substring(text, i, 6)).ToString());
                                i += 4;
                            }
                            else
                            {
                                StringBuilderExtensions.append(buffer, 'u'.ToString());
                            }

                            break;
                        case 'x':

                            // \x takes two hex digits and needs three characters after the
                            // backslash; i advances 2 here plus the two shared steps, skipping all
                            // four characters.
                            if (i < StringExtensions.getLength(text) - 3)
                            {
                                StringBuilderExtensions.append(buffer, unicodeStringToChar(StringExtensions.substring(text, i, 4)).ToString());
                                i += 2;
                            }
                            else
                            {
                                StringBuilderExtensions.append(buffer, 'x'.ToString());
                            }

                            break;
                        default:
                            StringBuilderExtensions.append(buffer, ((char)next).ToString());
                            break;
                    }
                    // Skips the character after the backslash; with the loop's own increment the
                    // whole escape pair is consumed.
                    ++i;
                }
                else
                {
                    if ((startIndex == -1))
                    {
                        startIndex = i;
                    }
                }
            }
            if ((startIndex != -1))
            {
                // Flushes a run still open at the end; without this, text after the last escape
                // would be lost.
                StringBuilderExtensions.append(buffer, text, startIndex, StringExtensions.getLength(text) - startIndex);
            }
            return (buffer).toString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string charToUnicodeString(int value)
        {
            char c1 = intToHex((value >> 12) & 15);
            char c2 = intToHex((value >> 8) & 15);
            char c3 = intToHex((value >> 4) & 15);
            char c4 = intToHex(value & 15);
            return string.Concat("\\u", char.ToString(c1), char.ToString(c2), char.ToString(c3), char.ToString(c4));
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeBoolean(NullableBoolean value)
        {
            // An empty wrapper is written as the bare literal null, otherwise as true or false.
            // The decimal, double, float, Guid, integer and long serializers below follow the same
            // empty-to-null rule.
            string result = null;
            if ((!value.getHasValue()))
            {
                result = "null";
            }
            else
            {
                result = value.getValue() ? "true" : "false";
            }
            return result;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeDecimal(NullableBigDecimal value)
        {
            if ((!value.getHasValue()))
            {
                return "null";
            }
            else
            {
                // The text comes from BigDecimalExtensions.toString and goes into the JSON
                // unquoted.
                return BigDecimalExtensions.toString(value.getValue());
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeDouble(NullableDouble value)
        {
            if ((!value.getHasValue()))
            {
                return "null";
            }
            else
            {
                // The double is boxed into java.lang.Double for DoubleExtensions.toString, and the
                // text goes in unquoted.
                return DoubleExtensions.toString(java.lang.Double.valueOf(value.getValue()));
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeFloat(NullableFloat value)
        {
            if ((!value.getHasValue()))
            {
                return "null";
            }
            else
            {
                // Same as serializeDouble, with the value boxed into java.lang.Float.
                return FloatExtensions.toString(java.lang.Float.valueOf(value.getValue()));
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeGuid(NullableGuid value)
        {
            if ((!value.getHasValue()))
            {
                return "null";
            }
            else
            {
                // Unlike the numbers, a Guid is written as a JSON string: its toString text in
                // double quotes, which is the form deserializeGuid expects.
                return string.Concat("\"", (value.getValue()).toString(), "\"");
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeInteger(NullableInteger value)
        {
            if ((!value.getHasValue()))
            {
                return "null";
            }
            else
            {
                // Boxed into java.lang.Integer and formatted by IntegerExtensions, without quotes.
                return IntegerExtensions.toString(java.lang.Integer.valueOf(value.getValue()));
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeLong(NullableLong value)
        {
            if ((!value.getHasValue()))
            {
                return "null";
            }
            else
            {
                return LongExtensions.toString(java.lang.Long.valueOf(value.getValue()));
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeString(string value)
        {
            if ((value == null))
            {
                return "null";
            }
            else
            {
                // Non-null text is escaped and wrapped in double quotes, while null becomes the
                // unquoted literal, so serializeString(null) and serializeString("null") give
                // different JSON.
                return string.Concat("\"", escapeString(value), "\"");
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeObject(object source, SerializeCallback callback)
        {
            // The callback fills the map with property name to already-serialized JSON value text.
            // Values are inserted verbatim and must be strings; keys are quoted and escaped here.
            // Example: a mapped to "1" and b mapped to "\"x\"" give {"a":1,"b":"x"}, with the
            // pairs in some order.
            if ((source == null))
            {
                return "null";
            }
            java.util.HashMap properties = new java.util.HashMap();
            callback.invoke(source, properties);
            // The capacity is the property count, so the list does not grow while the pairs are
            // added.
            java.util.ArrayList pairs = new java.util.ArrayList(HashMapExtensions.getCount(properties));
            // Pairs follow the map's key iteration order, which java.util.HashMap does not define,
            // so property order in the output is not fixed; an empty map gives {}.
            for (java.util.Iterator iterator = HashMapExtensions.getKeys(properties).iterator(); iterator.hasNext(); )
            {
                string key = (string)iterator.next();
                pairs.add(string.Concat(serializeString(key), ":", (string)HashMapExtensions.getItem(properties).get(key)));
            }
            return string.Concat("{", string.Join(",", (string[])pairs.toArray(new string[0])), "}");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeObjectFast(Serializable source, SerializeCallback callback)
        {
            // Reuses the cached text unless the object has never been serialized or has been
            // marked dirty; setSerialized then stores the new text and clears the dirty flag. A
            // change to the object shows up only after setIsDirty(true); until then the old JSON
            // is returned.
            if ((source == null))
            {
                return "null";
            }
            if ((!source.getIsSerialized() || source.getIsDirty()))
            {
                source.setSerialized(serializeObject(source, callback));
            }
            return source.getSerialized();
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string escapeString(string text)
        {
            java.lang.StringBuilder buffer = new java.lang.StringBuilder();
            int startIndex = -1;
            for (int i = 0; (i < StringExtensions.getLength(text)); i++)
            {
                int ch = text[i];
                if ((ch > '~'))
                {
                    // Each escape first flushes the open run, so the output keeps the input order;
                    // every case below repeats this step.
                    if ((startIndex != -1))
                    {
                        StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                        startIndex = -1;
                    }
                    StringBuilderExtensions.append(buffer, charToUnicodeString(ch));
                }
                else
                {
                    switch (ch)
                    {
                        case '\b':
                            if ((startIndex != -1))
                            {
                                StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                                startIndex = -1;
                            }
                            StringBuilderExtensions.append(buffer, "\\b");
                            break;
                        case '\f':
                            if ((startIndex != -1))
                            {
                                StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                                startIndex = -1;
                            }
                            StringBuilderExtensions.append(buffer, "\\f");
                            break;
                        case '\n':
                            if ((startIndex != -1))
                            {
                                StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                                startIndex = -1;
                            }
                            StringBuilderExtensions.append(buffer, "\\n");
                            break;
                        case '\r':
                            if ((startIndex != -1))
                            {
                                StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                                startIndex = -1;
                            }
                            StringBuilderExtensions.append(buffer, "\\r");
                            break;
                        case '\t':
                            if ((startIndex != -1))
                            {
                                StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                                startIndex = -1;
                            }
                            StringBuilderExtensions.append(buffer, "\\t");
                            break;
                        case '"':
                            if ((startIndex != -1))
                            {
                                StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                                startIndex = -1;
                            }
                            StringBuilderExtensions.append(buffer, "\\\"");
                            break;
                        case '/':
                            if ((startIndex != -1))
                            {
                                StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                                startIndex = -1;
                            }
                            StringBuilderExtensions.append(buffer, "\\/");
                            break;
                        case '\\':
                            if ((startIndex != -1))
                            {
                                StringBuilderExtensions.append(buffer, text, startIndex, (i - startIndex));
                                startIndex = -1;
                            }
                            StringBuilderExtensions.append(buffer, "\\\\");
                            break;
                        default:
                            if ((startIndex == -1))
                            {
                                // Only the first plain character of a run sets startIndex; the
                                // rest of the run is copied later in one append.
                                startIndex = i;
                            }
                            break;
                    }
                }
            }
            if ((startIndex != -1))
            {
                StringBuilderExtensions.append(buffer, text, startIndex, StringExtensions.getLength(text) - startIndex);
            }
            return (buffer).toString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static char unicodeStringToChar(string value)
        {
            if (StringExtensions.getLength(value) < 2)
            {
                throw new java.lang.Exception("Unicode string has invalid length.");
            }

            return (char)Convert.toInt32(value.Substring(2), 16);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool[] deserializeBooleanArray(string arrayJson)
        {
            // Null, empty text, the literal null, or trimmed text not starting with '[' gives
            // null. After '[' the first and last characters are dropped without checking that the
            // last is ']'. An empty body gives an empty array; otherwise the body is split at
            // every comma and each trimmed piece is decoded by the scalar method. The decimal,
            // double, float, Guid, integer and long array methods follow the same steps.
            if (StringExtensions.isNullOrEmpty(arrayJson))
            {
                return null;
            }
            arrayJson = java.lang.String.instancehelper_trim(arrayJson);
            if ((Global.equals(arrayJson, "null")))
            {
                return null;
            }
            bool[] resultArray = null;
            if ((arrayJson[0] == '['))
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, (StringExtensions.getLength(arrayJson) - 2));
                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    resultArray = new bool[0];
                }
                else
                {
                    string[] values = StringExtensions.split(arrayJson, new char[] { ',' });
                    resultArray = new bool[values.Length];
                    for (int i = 0; (i < values.Length); i++)
                    {
                        // Example: [true, false] splits into true and " false", which trim to true
                        // and false.
                        resultArray[i] = deserializeBoolean(java.lang.String.instancehelper_trim(values[i])).getValue();
                    }
                }
            }
            return resultArray;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static java.math.BigDecimal[] deserializeDecimalArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
            {
                return null;
            }
            arrayJson = java.lang.String.instancehelper_trim(arrayJson);
            if ((Global.equals(arrayJson, "null")))
            {
                return null;
            }
            java.math.BigDecimal[] resultArray = null;
            if ((arrayJson[0] == '['))
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, (StringExtensions.getLength(arrayJson) - 2));
                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    resultArray = new java.math.BigDecimal[0];
                }
                else
                {
                    string[] values = StringExtensions.split(arrayJson, new char[] { ',' });
                    resultArray = new java.math.BigDecimal[values.Length];
                    for (int i = 0; (i < values.Length); i++)
                    {
                        // Each piece is trimmed twice, here and inside deserializeDecimal, before
                        // tryParseDecimalValue sees it.
                        resultArray[i] = deserializeDecimal(java.lang.String.instancehelper_trim(values[i])).getValue();
                    }
                }
            }
            return resultArray;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] deserializeDoubleArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
            {
                return null;
            }
            arrayJson = java.lang.String.instancehelper_trim(arrayJson);
            if ((Global.equals(arrayJson, "null")))
            {
                return null;
            }
            double[] resultArray = null;
            if ((arrayJson[0] == '['))
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, (StringExtensions.getLength(arrayJson) - 2));
                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    resultArray = new double[0];
                }
                else
                {
                    string[] values = StringExtensions.split(arrayJson, new char[] { ',' });
                    resultArray = new double[values.Length];
                    for (int i = 0; (i < values.Length); i++)
                    {
                        resultArray[i] = deserializeDouble(java.lang.String.instancehelper_trim(values[i])).getValue();
                    }
                }
            }
            return resultArray;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] deserializeFloatArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
            {
                return null;
            }
            arrayJson = java.lang.String.instancehelper_trim(arrayJson);
            if ((Global.equals(arrayJson, "null")))
            {
                return null;
            }
            float[] resultArray = null;
            if ((arrayJson[0] == '['))
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, (StringExtensions.getLength(arrayJson) - 2));
                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    resultArray = new float[0];
                }
                else
                {
                    string[] values = StringExtensions.split(arrayJson, new char[] { ',' });
                    resultArray = new float[values.Length];
                    for (int i = 0; (i < values.Length); i++)
                    {
                        resultArray[i] = deserializeFloat(java.lang.String.instancehelper_trim(values[i])).getValue();
                    }
                }
            }
            return resultArray;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Guid[] deserializeGuidArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
            {
                return null;
            }
            arrayJson = java.lang.String.instancehelper_trim(arrayJson);
            if ((Global.equals(arrayJson, "null")))
            {
                return null;
            }
            Guid[] resultArray = null;
            if ((arrayJson[0] == '['))
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, (StringExtensions.getLength(arrayJson) - 2));
                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    resultArray = new Guid[0];
                }
                else
                {
                    string[] values = StringExtensions.split(arrayJson, new char[] { ',' });
                    resultArray = new Guid[values.Length];
                    for (int i = 0; (i < values.Length); i++)
                    {
                        // Each element has to be a quoted Guid, since deserializeGuid strips the
                        // quotes through deserializeString.
                        resultArray[i] = deserializeGuid(java.lang.String.instancehelper_trim(values[i])).getValue();
                    }
                }
            }
            return resultArray;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[] deserializeIntegerArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
            {
                return null;
            }
            arrayJson = java.lang.String.instancehelper_trim(arrayJson);
            if ((Global.equals(arrayJson, "null")))
            {
                return null;
            }
            int[] resultArray = null;
            if ((arrayJson[0] == '['))
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, (StringExtensions.getLength(arrayJson) - 2));
                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    resultArray = new int[0];
                }
                else
                {
                    string[] values = StringExtensions.split(arrayJson, new char[] { ',' });
                    resultArray = new int[values.Length];
                    for (int i = 0; (i < values.Length); i++)
                    {
                        resultArray[i] = deserializeInteger(java.lang.String.instancehelper_trim(values[i])).getValue();
                    }
                }
            }
            return resultArray;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long[] deserializeLongArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
            {
                return null;
            }
            arrayJson = java.lang.String.instancehelper_trim(arrayJson);
            if ((Global.equals(arrayJson, "null")))
            {
                return null;
            }
            long[] resultArray = null;
            if ((arrayJson[0] == '['))
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, (StringExtensions.getLength(arrayJson) - 2));
                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    resultArray = new long[0];
                }
                else
                {
                    string[] values = StringExtensions.split(arrayJson, new char[] { ',' });
                    resultArray = new long[values.Length];
                    for (int i = 0; (i < values.Length); i++)
                    {
                        resultArray[i] = deserializeLong(java.lang.String.instancehelper_trim(values[i])).getValue();
                    }
                }
            }
            return resultArray;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static java.util.ArrayList deserializeObjectArray(string json, EmptyFunction creator, DeserializeCallback callback)
        {
            // Only the top-level object elements found by deserializeRawArray are decoded, each
            // through deserializeObject with the same creator and callback, and the list keeps
            // their order. Null, the literal null or text shorter than two characters gives null.
            java.util.ArrayList rawItems = deserializeRawArray(json);
            if ((rawItems == null))
            {
                return null;
            }
            // Sized to the number of raw items, which is also the number of results, one per item.
            java.util.ArrayList resultList = new java.util.ArrayList(ArrayListExtensions.getCount(rawItems));
            for (java.util.Iterator iterator = (rawItems).iterator(); iterator.hasNext(); )
            {
                string item = (string)iterator.next();
                object deserialized = deserializeObject(item, creator, callback);
                (resultList).add(deserialized);
            }
            return resultList;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static java.util.ArrayList deserializeObjectArrayFast(string json, EmptyFunction creator, DeserializeCallback callback)
        {
            java.util.ArrayList rawItems = deserializeRawArray(json);
            if ((rawItems == null))
            {
                return null;
            }
            java.util.ArrayList resultList = new java.util.ArrayList(ArrayListExtensions.getCount(rawItems));
            for (java.util.Iterator iterator = (rawItems).iterator(); iterator.hasNext(); )
            {
                string item = (string)iterator.next();
                // Each decoded element stores its own source text from the array as cached JSON
                // and is marked clean, so serializeObjectFast returns that text until the element
                // is marked dirty. The creator must produce Serializable objects or the cast
                // fails.
                Serializable deserialized = (Serializable)deserializeObject(item, creator, callback);
                deserialized.setSerialized(item);
                (resultList).add(deserialized);
            }
            return resultList;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Serializable deserializeObjectFast(string json, EmptyFunction creator, DeserializeCallback callback)
        {
            // The cache holds json exactly as passed, untrimmed, because the trimming in
            // deserializeObject changes only its local copy. Nothing is cached when the result is
            // null.
            Serializable resultObj = (Serializable)deserializeObject(json, creator, callback);
            if ((resultObj != null))
            {
                (resultObj).setSerialized(json);
            }
            return resultObj;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string deserializeRaw(string dataJson)
        {
            // Passes the value through as trimmed JSON text with no parsing. Null or empty gives
            // null, but the literal null comes back as the string null.
            if (StringExtensions.isNullOrEmpty(dataJson))
            {
                return null;
            }
            return java.lang.String.instancehelper_trim(dataJson);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] deserializeStringArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
            {
                return null;
            }
            arrayJson = java.lang.String.instancehelper_trim(arrayJson);
            if ((Global.equals(arrayJson, "null")))
            {
                return null;
            }
            // Check if we are dealing with array.
            if ((arrayJson[0] == '['))
            {
                // As with the typed arrays, the outer characters are cut without checking. Each
                // comma-separated piece is trimmed, loses its enclosing quotes if they match, and
                // has its escapes undone. Example: ["a", "b\n"], with a backslash and n, gives a,
                // and b followed by a newline.
                arrayJson = StringExtensions.substring(arrayJson, 1, (StringExtensions.getLength(arrayJson) - 2));
                string[] values;
                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    values = new string[0];
                }
                else
                {
                    values = StringExtensions.split(arrayJson, new char[] { ',' });
                    for (int i = 0; (i < values.Length); i++)
                    {
                        values[i] = unescapeString(trimQuotes(java.lang.String.instancehelper_trim(values[i])));
                    }
                }
                return values;
            }
            else
            {
                // Input that does not start with '[' is not rejected: the whole trimmed text
                // becomes the only element, with quotes and escapes left as they are.
                return new string[]{arrayJson};
            }
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool isValidJson(string json)
        {
            // Validation is left entirely to JsonChecker, with a new checker for each call.
            return new JsonChecker().checkString(json);
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeBooleanArray(bool[] array)
        {
            // Null gives the literal null. Each element is wrapped and serialized, then the
            // results are joined with commas, so an empty array gives []. The other typed array
            // serializers repeat these steps.
            if ((array == null))
            {
                return "null";
            }
            string[] values = new string[array.Length];
            for (int i = 0; (i < array.Length); i++)
            {
                values[i] = serializeBoolean(new NullableBoolean(array[i]));
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeDecimalArray(java.math.BigDecimal[] array)
        {
            if ((array == null))
            {
                return "null";
            }
            string[] values = new string[array.Length];
            for (int i = 0; (i < array.Length); i++)
            {
                // Each BigDecimal reference is wrapped as it stands and goes through
                // serializeDecimal's empty-to-null rule.
                values[i] = serializeDecimal(new NullableBigDecimal(array[i]));
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeDoubleArray(double[] array)
        {
            if ((array == null))
            {
                return "null";
            }
            string[] values = new string[array.Length];
            for (int i = 0; (i < array.Length); i++)
            {
                // A plain double array has no empty elements, so every entry is written as a
                // number.
                values[i] = serializeDouble(new NullableDouble(array[i]));
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeFloatArray(float[] array)
        {
            if ((array == null))
            {
                return "null";
            }
            string[] values = new string[array.Length];
            for (int i = 0; (i < array.Length); i++)
            {
                values[i] = serializeFloat(new NullableFloat(array[i]));
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeGuidArray(Guid[] array)
        {
            if ((array == null))
            {
                return "null";
            }
            string[] values = new string[array.Length];
            for (int i = 0; (i < array.Length); i++)
            {
                // Each element is written as a quoted Guid string.
                values[i] = serializeGuid(new NullableGuid(array[i]));
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeIntegerArray(int[] array)
        {
            if ((array == null))
            {
                return "null";
            }
            string[] values = new string[array.Length];
            for (int i = 0; (i < array.Length); i++)
            {
                values[i] = serializeInteger(new NullableInteger(array[i]));
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeLongArray(long[] array)
        {
            if ((array == null))
            {
                return "null";
            }
            // Build result JSON string.
            string[] values = new string[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                values[i] = serializeLong(new NullableLong(array[i]));
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeObjectArray(object[] objects, SerializeCallback callback)
        {
            if ((objects == null))
            {
                return "null";
            }
            // An empty array returns [] directly, the same text the general path would build.
            if (objects.Length == 0)
            {
                return "[]";
            }
            string[] values = new string[objects.Length];
            for (int i = 0; (i < objects.Length); i++)
            {
                // Elements go through serializeObject, so a null element becomes null and the
                // callback runs once for each non-null element.
                values[i] = serializeObject(objects[i], callback);
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeObjectArrayFast(Serializable[] objects, SerializeCallback callback)
        {
            if ((objects == null))
            {
                return "null";
            }
            if (objects.Length == 0)
            {
                return "[]";
            }
            // Build result JSON string.
            string[] values = new string[objects.Length];
            for (int i = 0; (i < objects.Length); i++)
            {
                // Each element uses or refreshes its own cache, so a clean element that was
                // serialized before costs no callback call; null elements become null.
                values[i] = serializeObjectFast(objects[i], callback);
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Serializer()
        {
        }
        /// <exclude />
        public static string serializeRaw(string dataJson)
        {
            // Returns the text unchanged, including a null reference rather than the literal null,
            // unlike serializeRawArray.
            return dataJson;
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeRawArray(string[] jsons)
        {
            if ((jsons == null))
            {
                return "null";
            }
            // Elements are inserted verbatim, so each must already be JSON text.
            return string.Concat("[", string.Join(",", jsons), "]");
        }
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string serializeStringArray(string[] array)
        {
            if ((array == null))
            {
                return "null";
            }
            string[] values = new string[array.Length];
            for (int i = 0; (i < array.Length); i++)
            {
                // A null element becomes the literal null, not a quoted string.
                values[i] = serializeString(array[i]);
            }
            return string.Concat("[", string.Join(",", values), "]");
        }
    }
}
