/*
 * Converts values to and from JSON text. Scalar serializers write a literal or the literal null,
 * and scalar deserializers return Nullable wrappers that are empty for null or unparsable text.
 * Array variants are built on top of the scalar ones. Objects go through callbacks:
 * serializeObject has a callback fill a map of member name to finished JSON text and joins it
 * inside braces. deserializeObject scans object text with depth and quote counters and hands each
 * top-level key and raw value text to a callback, which usually calls the scalar deserializers.
 * Dictionary helpers wrap both with the nested adapter classes, and the Fast variants cache text
 * on a Serializable.
 */
using valmebex;
using java.lang;
using java.util;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    /// <summary>
    /// Every member is static and the class holds no fields, so calls share no state; the nested
    /// adapters carry only the converter they are built with.
    /// </summary>
    public class JsonSerializer : java.lang.Object
    {
        /// <summary>
        /// A null value gives the bare literal null; any other text is escaped by escapeString and
        /// wrapped in double quotes, so the three characters a"b become "a\"b".
        /// </summary>
        public static string serializeString(string value)
        {
            if (value == null)
                return "null";
            return "\"" + escapeString(value) + "\"";
        }

        /// <summary>
        /// Makes an object with creator and reports each top-level member to callback as (object,
        /// unquoted key, trimmed raw value text); nested objects and arrays arrive as unparsed text
        /// for the callback to deserialize further. Null, the text null or text under two
        /// characters give null. Otherwise creator is always called, so {} or text that is not
        /// brace-delimited yields a fresh object with no callbacks made.
        /// </summary>
        public static object deserializeObject(string json, IFunction0 creator, IAction3 callback)
        {
            if((object)json == null)
                return null;

            // Trimming makes the brace checks below look at the first and last non-whitespace
            // characters.
            json = java.lang.String.instancehelper_trim(json);

            if (json == "null" || StringExtensions.getLength(json) < 2)
                return null;

            // The object is created before the shape check, so it is returned even when nothing is
            // parsed into it.
            var obj = creator.invoke();

            // The length test excludes {}, which has length 2 and so has no members to scan.
            if (java.lang.String.instancehelper_charAt(json, 0) == '{' && java.lang.String.instancehelper_charAt(json, StringExtensions.getLength(json) - 1) == '}' && StringExtensions.getLength(json) > 2)
            {
                // Drops the outer braces and appends a comma so the last member is flushed by the
                // same comma branch as the others. Example: {"a":1,"b":[2,3]} becomes
                // "a":1,"b":[2,3], and the callback gets ("a", "1") at index 5 and ("b", "[2,3]")
                // at the appended comma; the comma at index 12 is skipped because bracketCount is
                // 1 there.
                json = StringExtensions.substring(json, 1, StringExtensions.getLength(json) - 2) + ",";

                // Nesting depths for objects and arrays; commas and colons are acted on only while
                // both are zero.
                int braceCount = 0;
                int bracketCount = 0;

                // quoteCount is 1 inside a string literal and 0 outside; quoteType remembers which
                // quote opened it so the other kind does not close it.
                int quoteCount = 0;
                var quoteType = StringType.None;
                // Index of the backslash that last started an escape; -2 keeps isEscaped false at
                // index 0, where i - 1 is -1.
                int quoteStart = -2;

                // keyStart moves past each top-level comma and valueStart past each top-level
                // colon, so together they bound the current key and value.
                int keyStart = 0;
                int valueStart = 0;

                // key keeps its surrounding quotes until it is handed to deserializeString in the
                // comma branch.
                string key = "";
                string val = "";

                for (int i = 0; i < StringExtensions.getLength(json); i++)
                {
                    int c = java.lang.String.instancehelper_charAt(json, i);
                    // True only for the character right after an escaping backslash, so an escaped
                    // quote does not end the string and an escaped backslash does not start
                    // another escape.
                    bool isEscaped = quoteStart == i - 1;
                    var shouldContinue = false;

                    // Brackets and braces count only outside strings; a match sets shouldContinue
                    // so no later check sees this character.
                    if (quoteCount == 0)
                    {
                        switch (c)
                        {
                            case 91:
                                // [
                                {
                                    bracketCount++;
                                    shouldContinue = true;
                                }
                                break;

                            case 93:
                                // ]
                                {
                                    bracketCount--;
                                    shouldContinue = true;
                                }
                                break;

                            case 123:
                                // {
                                {
                                    braceCount++;
                                    shouldContinue = true;
                                }
                                break;

                            case 125:
                                // }
                                {
                                    braceCount--;
                                    shouldContinue = true;
                                }
                                break;
                        }
                    }

                    if (!shouldContinue)
                    {
                        // Inside a string an unescaped backslash only records its position,
                        // marking the next character as escaped.
                        if (quoteCount != 0 && c == 92 && !isEscaped)
                        {
                            quoteStart = i;
                            shouldContinue = true;
                        }

                        if (!shouldContinue)
                        {
                            // Commas and colons split members only at the top level; inside nested
                            // objects, arrays or strings they stay part of the value text.
                            if (braceCount == 0 && bracketCount == 0)
                            {
                                switch (c)
                                {
                                    case 44:
                                        // ,
                                        {
                                            if (quoteCount == 0)
                                            {
                                                // The value runs from just after the last top-level
                                                // colon up to this comma and is trimmed.
                                                // deserializeString strips and unescapes the key's
                                                // quotes, and it returns null for an unquoted key.
                                                val = java.lang.String.instancehelper_trim(StringExtensions.substring(json, valueStart, i - valueStart));

                                                callback.invoke(obj, deserializeString(key), val);

                                                // The next key starts after this comma; valueStart
                                                // keeps its old value until the next colon moves it.
                                                keyStart = i + 1;
                                            }

                                            shouldContinue = true;
                                        }
                                        break;

                                    case 58:
                                        // :
                                        {
                                            if (quoteCount == 0)
                                            {
                                                // Key text is everything since the previous
                                                // top-level comma, trimmed, quotes included.
                                                key = java.lang.String.instancehelper_trim(StringExtensions.substring(json, keyStart, i - keyStart));

                                                valueStart = i + 1;
                                            }

                                            shouldContinue = true;
                                        }
                                        break;
                                }
                            }

                            if (!shouldContinue)
                            {
                                // An unescaped quote outside a string opens one and records its
                                // kind; inside a string only the same kind closes it, so an
                                // apostrophe within "..." is ordinary content.
                                if ((c == 39 || c == 34) && !isEscaped)
                                {
                                    // ' or "

                                    var quoteCharType = c == 34 ? StringType.Double : StringType.Single;

                                    if (quoteCount == 0)
                                    {
                                        quoteCount = 1;
                                        quoteType = quoteCharType;
                                    }
                                    else if (quoteType == quoteCharType)
                                    {
                                        quoteCount = 0;
                                        quoteType = StringType.None;
                                    }

                                    shouldContinue = true;
                                }
                            }
                        }
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// deserializeRawArray splits the text into raw object texts, and deserializer converts
        /// each one in order. Null input or the text null gives null rather than an empty list.
        /// </summary>
        public static ArrayList deserializeObjectArray(string json, IFunction1 deserializer)
        {
            var rawArray = deserializeRawArray(json);
            if (rawArray == null)
                return null;
            
            // Capacity is the raw item count, since each item yields exactly one converted
            // element.
            var objArray = new ArrayList(ArrayListExtensions.getCount(rawArray));
            java.util.Iterator iterator = rawArray.iterator();
            while (iterator.hasNext())
            {
                // Raw items are substrings of the input, so the cast to string holds.
                var item = (string)iterator.next();
                var obj = deserializer.invoke(item);

                objArray.add(obj);
            }

            return objArray;
        }

        /// <summary>
        /// The callback fills a fresh map from member name to finished JSON value text. Each name
        /// is then quoted with serializeString, and each value is inserted exactly as stored.
        /// Members appear in the map's key iteration order, which is not necessarily the order the
        /// callback added them. A null source gives the literal null.
        /// </summary>
        public static string serializeObject(object source, IAction2 callback)
        {
            if (source == null)
                return "null";

            var dict = new HashMap();
            callback.invoke(source, dict);

            var values = new ArrayList(HashMapExtensions.getCount(dict));
            java.util.Iterator iterator = HashMapExtensions.getKeys(dict).iterator();
            while (iterator.hasNext())
            {
                var key = (string)iterator.next();
                // Value text is neither quoted nor escaped here, so the callback must store
                // complete JSON for each value, such as 1 or "x" with its quotes.
                values.add(serializeString(key) + ":" + (string)HashMapExtensions.getItem(dict).get(key));
            }

            return "{" + StringExtensions.join(",", (string[])values.toArray(new string[0])) + "}";
        }

        /// <summary>
        /// Each element is converted by serializer and the results are joined inside brackets with
        /// commas and no spaces. Null gives null, and an empty array gives [] without calling the
        /// serializer.
        /// </summary>
        public static string serializeObjectArray(object[] objects, IFunction1 serializer)
        {
            if (objects == null)
                return "null";

            if(ArrayExtensions.getLength(objects) == 0)
                return "[]";

            // One slot per element, filled in order so output order matches input order.
            var rawArray = new string[ArrayExtensions.getLength(objects)];

            for(int i = 0;i<ArrayExtensions.getLength(objects);i++)
            {
                rawArray[i] = (string)serializer.invoke(objects[i]);
            }
            return "[" + StringExtensions.join(",", rawArray) + "]";
        }

        /// <summary>
        /// The trimmed text is parsed by ParseAssistant. Null, empty, the text null and any text
        /// the parser rejects all give an empty NullableBoolean, so a failed parse looks the same
        /// as null.
        /// </summary>
        public static NullableBoolean deserializeBoolean(string valueJson)
        {
            if (!StringExtensions.isNullOrEmpty(valueJson))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);

                if (valueJson == "null")
                    return new NullableBoolean(null); 

                bool value = false;
                // The holder acts as the out-parameter. It starts at false and is read back after
                // the call, but its value is used only when the parse reports success.
                var valueHolder = new BooleanHolder(value);
                var success = ParseAssistant.tryParseBooleanValue(valueJson, valueHolder);
                value = valueHolder.getValue();
                if (success)
                {
                    return new NullableBoolean(value);
                }
            }

            return new NullableBoolean(null);
        }

        /// <summary>
        /// Same pattern as deserializeBoolean, using a double holder: the result is empty for null,
        /// empty, the text null or a failed parse.
        /// </summary>
        public static NullableDouble deserializeDouble(string valueJson)
        {
            if (!StringExtensions.isNullOrEmpty(valueJson))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);

                if (valueJson == "null")
                    return new NullableDouble(null);

                double value = 0;
                var valueHolder = new DoubleHolder(value);
                var success = ParseAssistant.tryParseDoubleValue(valueJson, valueHolder);
                value = valueHolder.getValue();
                if (success)
                {
                    return new NullableDouble(value);
                }
            }

            return new NullableDouble(null);
        }

        /// <summary>
        /// An empty value gives the literal null; otherwise DoubleExtensions.toString formats the
        /// boxed number.
        /// </summary>
        public static string serializeDouble(NullableDouble value)
        {
            if (!value.getHasValue())
                return "null";

            return DoubleExtensions.toString(java.lang.Double.valueOf(value.getValue()));
        }

        /// <summary>
        /// An empty value gives null; otherwise the bare literals true or false are written,
        /// without quotes.
        /// </summary>
        public static string serializeBoolean(NullableBoolean value)
        {
            if (!value.getHasValue())
                return "null";

            if (value.getValue())
                return "true";
            else
                return "false";
        }

        /// <summary>
        /// Same pattern as deserializeBoolean, using an int holder; text the integer parser rejects
        /// gives an empty result rather than an exception.
        /// </summary>
        public static NullableInteger deserializeInteger(string valueJson)
        {
            if (!StringExtensions.isNullOrEmpty(valueJson))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);

                if (valueJson == "null")
                    return new NullableInteger(null);

                int value = 0;
                var valueHolder = new IntegerHolder(value);
                var success = ParseAssistant.tryParseIntegerValue(valueJson, valueHolder);
                value = valueHolder.getValue();
                if (success)
                {
                    return new NullableInteger(value);
                }
            }

            return new NullableInteger(null);
        }

        /// <summary>
        /// Returns the unquoted, unescaped content of a JSON string literal. Null, empty, the text
        /// null and unquoted text all give null. Either quote kind is accepted, so 'a\nb' and
        /// "a\nb" both give a, newline, b.
        /// </summary>
        public static string deserializeString(string valueJson)
        {
            if(StringExtensions.isNullOrEmpty(valueJson))
                return null;

            valueJson = java.lang.String.instancehelper_trim(valueJson);

            if (valueJson == "null")
                return null;

            // The start and end checks each accept either quote kind on their own. trimQuotes
            // strips only a matching pair, so "abc' passes both checks and keeps both quote
            // characters.
            if (!java.lang.String.instancehelper_startsWith(valueJson, "\"") && !java.lang.String.instancehelper_startsWith(valueJson, "'"))
                return null;

            if (!java.lang.String.instancehelper_endsWith(valueJson, "\"") && !java.lang.String.instancehelper_endsWith(valueJson, "'"))
                return null;

            return unescapeString(trimQuotes(valueJson));
        }

        /// <summary>
        /// An empty value gives null; otherwise IntegerExtensions.toString formats the boxed int.
        /// </summary>
        public static string serializeInteger(NullableInteger value)
        {
            if (!value.getHasValue())
                return "null";

            return IntegerExtensions.toString(java.lang.Integer.valueOf(value.getValue()));
        }

        /// <summary>
        /// Same pattern as deserializeInteger, using a long holder.
        /// </summary>
        public static NullableLong deserializeLong(string valueJson)
        {
            if (!StringExtensions.isNullOrEmpty(valueJson))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);

                if (valueJson == "null")
                    return new NullableLong(null);

                long value = 0;
                var valueHolder = new LongHolder(value);
                var success = ParseAssistant.tryParseLongValue(valueJson, valueHolder);
                value = valueHolder.getValue();
                if (success)
                {
                    return new NullableLong(value);
                }
            }

            return new NullableLong(null);
        }

        /// <summary>
        /// An empty value gives null; otherwise LongExtensions.toString formats the boxed long.
        /// </summary>
        public static string serializeLong(NullableLong value)
        {
            if (!value.getHasValue())
                return "null";

            return LongExtensions.toString(java.lang.Long.valueOf(value.getValue()));
        }

        /// <summary>
        /// Maps 0 to 9 onto '0' to '9' and 10 to 15 onto lower-case 'a' to 'f'. charToUnicodeString
        /// passes only four-bit values, so input stays in that range. Example: 14 gives 14 - 10 +
        /// 'a', which is 'e'.
        /// </summary>
        private static char intToHex(int value)
        {
            if (value <= 9)
                return (char)(value + (int)'0');
            return (char)(value - 10 + (int)'a');
        }

        /// <summary>
        /// Same pattern as the other numeric parsers. The generic Holder carries a BigDecimal, so
        /// its value must be cast back after the call.
        /// </summary>
        public static NullableBigDecimal deserializeDecimal(string valueJson)
        {
            if (!StringExtensions.isNullOrEmpty(valueJson))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);

                if (valueJson == "null")
                    return new NullableBigDecimal(null);

                // This is only the holder's starting value; the holder's value after the call
                // replaces it and is kept only on success.
                var value = new java.math.BigDecimal("0");
                var valueHolder = new Holder(value);
                var success = ParseAssistant.tryParseDecimalValue(valueJson, valueHolder);
                value = (java.math.BigDecimal)valueHolder.getValue();
                if (success)
                {
                    return new NullableBigDecimal(value);
                }
            }

            return new NullableBigDecimal(null);
        }

        /// <summary>
        /// Same pattern as deserializeDouble, using a float holder.
        /// </summary>
        public static NullableFloat deserializeFloat(string valueJson)
        {
            if (!StringExtensions.isNullOrEmpty(valueJson))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);

                if (valueJson == "null")
                    return new NullableFloat(null);

                float value = 0;
                var valueHolder = new FloatHolder(value);
                var success = ParseAssistant.tryParseFloatValue(valueJson, valueHolder);
                value = valueHolder.getValue();
                if (success)
                {
                    return new NullableFloat(value);
                }
            }

            return new NullableFloat(null);
        }

        /// <summary>
        /// Unlike the numeric parsers, the trimmed text is first passed through deserializeString,
        /// so the GUID is expected in quotes, as serializeGuid writes it. For unquoted text, null
        /// is what reaches tryParseGuidValue.
        /// </summary>
        public static NullableGuid deserializeGuid(string valueJson)
        {
            if (!StringExtensions.isNullOrEmpty(valueJson))
            {
                valueJson = java.lang.String.instancehelper_trim(valueJson);

                if (valueJson == "null")
                    return new NullableGuid(null);

                var value = Guid.empty;
                var valueHolder = new Holder(value);
                var success = ParseAssistant.tryParseGuidValue(deserializeString(valueJson), valueHolder);
                value = (Guid)valueHolder.getValue();
                if (success)
                {
                    return new NullableGuid(value);
                }
            }

            return new NullableGuid(null);
        }

        /// <summary>
        /// Extracts each top-level {...} element of an array as its own substring, for
        /// deserializeObjectArray. Only brace-delimited items are collected: numbers, strings or
        /// nested arrays produce nothing, so [1,2] gives an empty list. Null, the text null and
        /// text under two characters give null; [] and other text not wrapped in brackets give an
        /// empty list.
        /// </summary>
        public static ArrayList deserializeRawArray(string json)
        {
            if ((object)json == null)
                return null;

            json = java.lang.String.instancehelper_trim(json);

            if (json == "null" || StringExtensions.getLength(json) < 2)
                return null;

            var items = new ArrayList();

            if (java.lang.String.instancehelper_charAt(json, 0) == '[' && java.lang.String.instancehelper_charAt(json, StringExtensions.getLength(json) - 1) == ']' && StringExtensions.getLength(json) > 2)
            {
                int braceCount = 0;

                int quoteCount = 0;
                var quoteType = StringType.None;
                int quoteStart = -2;

                int itemStart = 0;

                // The scan runs strictly between the outer brackets, so they never count as
                // content.
                for (int i = 1; i < StringExtensions.getLength(json) - 1; i++)
                {
                    int c = java.lang.String.instancehelper_charAt(json, i);
                    bool isEscaped = quoteStart == i - 1;
                    if (quoteCount == 0)
                    {
                        switch (c)
                        {
                            // An opening brace at depth 0 starts an item, and the closing brace
                            // that brings depth back to 0 ends it. Example: [{"a":{"b":1}},{}]
                            // yields {"a":{"b":1}} and {}.
                            case 123:
                                // {
                                {
                                    if (braceCount == 0) {
                                        itemStart = i;
                                    }

                                    braceCount++;
                                }
                                break;

                            case 125:
                                // }
                                {
                                    braceCount--;
                                    if (braceCount == 0) {
                                        items.add(StringExtensions.substring(json, itemStart, i - itemStart + 1));
                                    }
                                }
                                break;
                        }
                    }

                    // Backslash and quote tracking runs at every depth, unlike the brace counting,
                    // so braces inside strings of nested objects are never counted.
                    if (quoteCount != 0 && c == 92 && !isEscaped)
                    {
                        quoteStart = i;
                    }
                    else if ((c == 39 || c == 34) && !isEscaped)
                    {
                        // ' or "

                        var quoteCharType = c == 34 ? StringType.Double : StringType.Single;

                        if (quoteCount == 0)
                        {
                            quoteCount = 1;
                            quoteType = quoteCharType;
                        }
                        else if (quoteType == quoteCharType)
                        {
                            quoteCount = 0;
                            quoteType = StringType.None;
                        }
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Removes one matching pair of surrounding quotes of either kind: 'abc' gives abc, and a
        /// two-character pair of quotes gives an empty string. Text of length one, or with
        /// mismatched or missing quotes, comes back unchanged.
        /// </summary>
        public static string trimQuotes(string value)
        {
            if (StringExtensions.getLength(value) > 1)
            {
                int first = java.lang.String.instancehelper_charAt(value, 0);
                int last = java.lang.String.instancehelper_charAt(value, StringExtensions.getLength(value) - 1);

                if (first == last && (first == 39 || first == 34))
                    // ' , "
                    return StringExtensions.substring(value, 1, StringExtensions.getLength(value) - 2);
            }

            return value;
        }

        /// <summary>
        /// Reverses JSON-style escapes. Plain runs are copied in one append each, starting from
        /// notAddedIndex, and each backslash pair is replaced by one character. b, f, n, r, t and /
        /// map to their characters, uXXXX and xXX to the hex code they give, and any other escaped
        /// character, such as a quote or backslash, to itself.
        /// </summary>
        public static string unescapeString(string text)
        {
            var result = new StringBuilder();

            // -1 means no pending run; any other value is the index where the current run of plain
            // characters began.
            int notAddedIndex = -1;
            for (int i = 0; i < StringExtensions.getLength(text); i++)
            {
                int c = java.lang.String.instancehelper_charAt(text, i);

                // \
                if (c == 92)
                {
                    // The pending plain run is flushed before the escape's character is appended,
                    // which keeps the output in input order.
                    if (notAddedIndex != -1)
                    {
                        StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                        notAddedIndex = -1;
                    }

                    // Escapes be at least 2 characters
                    if (i == StringExtensions.getLength(text) - 1)
                        continue;

                    // A backslash in the last position was dropped just above, so i + 1 is always
                    // in range here.
                    int nextC = java.lang.String.instancehelper_charAt(text, i + 1);

                    switch (nextC)
                    {
                        case 98:
                            //b
                            result.append("\b");
                            break;
                        case 102:
                            //f
                            result.append("\f");
                            break;
                        case 110:
                            //n
                            result.append("\n");
                            break;
                        case 114:
                            //r
                            result.append("\r");
                            break;
                        case 116:
                            //t
                            result.append("\t");
                            break;
                        case 47:
                            //'/'
                            result.append("/");
                            break;
                        case 117:
                            //u
                            {
                                if (i < StringExtensions.getLength(text) - 5)
                                {
                                    result.append(unicodeStringToChar(StringExtensions.substring(text, i, 6)).ToString());
                                    i += 4;
                                }
                                else
                                {
                                    result.append("u");
                                }
                            }
                            break;
                        case 120:
                            //x
                            {
                                // Extra escape for just size-2 hex excape
                                if (i < StringExtensions.getLength(text) - 3)
                                {
                                    // Same as the u case with two hex digits: \x41 gives 'A', and
                                    // i ends up four places past the backslash.
                                    result.append(unicodeStringToChar(StringExtensions.substring(text, i, 4)).ToString());
                                    i += 2;
                                }
                                else
                                {
                                    result.append("x");
                                }
                            }
                            break;

                        default:
                            // Any other escaped character stands for itself, so \" yields a quote
                            // and \\ a single backslash.
                            result.append(((char)nextC).ToString());
                            break;
                    }

                    // Skip next one
                    i++;

                    continue;
                }

                // Not in escape.

                if (notAddedIndex == -1)
                {
                    // A new plain run starts at the first character after an escape, or at the
                    // beginning of the text.
                    notAddedIndex = i;
                }
            }

            // Flushes a run that reaches the end of the text, which is the only append when the
            // text has no escapes.
            if (notAddedIndex != -1)
            {
                StringBuilderExtensions.append(result, text, notAddedIndex, StringExtensions.getLength(text) - notAddedIndex);
            }

            return result.toString();
        }

        private static string charToUnicodeString(int value)
        {
            char[] result = new char[4] {intToHex((value >> 12) & 0xF), intToHex((value >> 8) & 0xF), intToHex((value >> 4) & 0xF), intToHex((value >> 0) & 0xF)};
            return "\\u" + new string(result);
        }

        /// <summary>
        /// An empty value gives null; otherwise BigDecimalExtensions.toString supplies the digits,
        /// unquoted.
        /// </summary>
        public static string serializeDecimal(NullableBigDecimal value)
        {
            if (!value.getHasValue())
                return "null";

            return BigDecimalExtensions.toString(value.getValue());
        }

        public static string serializeFloat(NullableFloat value)
        {
            if (!value.getHasValue())
                return "null";

            return FloatExtensions.toString(java.lang.Float.valueOf(value.getValue()));
        }

        /// <summary>
        /// The GUID text is wrapped in double quotes without passing through escapeString;
        /// deserializeGuid expects exactly this quoted form.
        /// </summary>
        public static string serializeGuid(NullableGuid value)
        {
            if (!value.getHasValue())
                return "null";

            return "\"" + value.getValue().toString() + "\"";
        }

        /// <summary>
        /// Uses the same run technique as unescapeString: unchanged characters accumulate from
        /// notAddedIndex and are appended in one piece before each escape. Backspace, form feed,
        /// line feed, carriage return, tab, double quote, slash and backslash get two-character
        /// escapes. Every other character up to 126 is copied as is, control characters included.
        /// </summary>
        public static string escapeString(string text)
        {
            var result = new StringBuilder();

            // http://www.json.org/static/ecma404.pdf (19, page 8)
            //\/ => \/escaped solidus
            //\\ => \\escaped reverse solidus
            //\b => <BS> backspace
            //\f => <FF> formfeed
            //\n => <LF> linefeed
            //\r => <CR> carriage return
            //\t => <HT> horizontal tab
            //\u => \u followed by four hexadecimal digits to represent unicode character sequence
            //\" => quote

            int notAddedIndex = -1;
            for (int i = 0; i < StringExtensions.getLength(text); i++)
            {
                int c = java.lang.String.instancehelper_charAt(text, i);
                if (c > 126)
                {
                    // Is not ASCII
                    if (notAddedIndex != -1)
                    {
                        StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                        notAddedIndex = -1;
                    }

                    result.append(charToUnicodeString(c));
                    continue;
                }

                switch (c)
                {
                    case 8:
                        // \b
                        if (notAddedIndex != -1)
                        {
                            StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                            notAddedIndex = -1;
                        }

                        result.append("\\b");
                        break;
                    case 12:
                        // \f
                        if (notAddedIndex != -1)
                        {
                            StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                            notAddedIndex = -1;
                        }

                        result.append("\\f");
                        break;
                    case 10:
                        // \n
                        if (notAddedIndex != -1)
                        {
                            StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                            notAddedIndex = -1;
                        }

                        result.append("\\n");
                        break;
                    case 13:
                        // \r
                        if (notAddedIndex != -1)
                        {
                            StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                            notAddedIndex = -1;
                        }

                        result.append("\\r");
                        break;
                    case 9:
                        // \t
                        if (notAddedIndex != -1)
                        {
                            StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                            notAddedIndex = -1;
                        }

                        result.append("\\t");
                        break;
                    case 34:
                        // \"
                        if (notAddedIndex != -1)
                        {
                            StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                            notAddedIndex = -1;
                        }

                        result.append("\\\"");
                        break;
                    case 47:
                        // \/
                        if (notAddedIndex != -1)
                        {
                            StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                            notAddedIndex = -1;
                        }

                        result.append("\\/");
                        break;
                    case 92:
                        // \\
                        if (notAddedIndex != -1)
                        {
                            StringBuilderExtensions.append(result, text, notAddedIndex, i - notAddedIndex);
                            notAddedIndex = -1;
                        }

                        result.append("\\\\");
                        break;

                    // An unescaped character only opens a run if none is pending; runs are copied
                    // later in bulk.
                    default:
                        // Not in escape.

                        if (notAddedIndex == -1)
                        {
                            notAddedIndex = i;
                        }
                        break;
                }
            }

            // Flushes a trailing plain run, which is the whole text when nothing needed escaping.
            if (notAddedIndex != -1)
            {
                StringBuilderExtensions.append(result, text, notAddedIndex, StringExtensions.getLength(text) - notAddedIndex);
            }

            return result.toString();
        }

        private static char unicodeStringToChar(string value)
        {
            if (StringExtensions.getLength(value) < 2)
            {
                var parseException = new Exception("Unicode string has invalid length.");
                throw new RuntimeException(parseException);
            }

            return (char)Convert.toInt32(java.lang.String.instancehelper_substring(value, 2), 16);
        }

        /// <summary>
        /// Parses a flat array by dropping its first and last characters and splitting on commas,
        /// so items cannot contain commas; each item is trimmed and parsed by deserializeBoolean.
        /// Null, empty, the text null and text not starting with [ give null, and [] gives an empty
        /// array.
        /// </summary>
        public static bool[] deserializeBooleanArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
                return null;

            arrayJson = java.lang.String.instancehelper_trim(arrayJson);

            if (arrayJson == "null")
                return null;
                
            bool[] values = null;
            if (java.lang.String.instancehelper_charAt(arrayJson, 0) == '[')
            {
                // Only the first character is checked; the last is dropped whatever it is, so
                // [true,false] becomes true,false.
                arrayJson = StringExtensions.substring(arrayJson, 1, StringExtensions.getLength(arrayJson) - 2);

                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    values = new bool[] { }; // empty
                    return values;
                }

                var itemJsons = StringExtensions.split(arrayJson, new char[] { ',' });

                values = new bool[ArrayExtensions.getLength(itemJsons)];

                for (int i = 0; i < ArrayExtensions.getLength(itemJsons); i++)
                {
                    // Each parsed nullable is unwrapped with getValue into a primitive slot, which
                    // has no room for null.
                    values[i] = deserializeBoolean(java.lang.String.instancehelper_trim(itemJsons[i])).getValue();
                }
            }

            return values;
        }

        /// <summary>
        /// Same comma-split scheme as deserializeBooleanArray, with deserializeDecimal per item;
        /// the result holds BigDecimal objects.
        /// </summary>
        public static java.math.BigDecimal[] deserializeDecimalArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
                return null;

            arrayJson = java.lang.String.instancehelper_trim(arrayJson);

            if (arrayJson == "null")
                return null;
            java.math.BigDecimal[] values = null;
            if (java.lang.String.instancehelper_charAt(arrayJson, 0) == '[')
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, StringExtensions.getLength(arrayJson) - 2);

                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    values = new java.math.BigDecimal[] {}; // empty
                    return values;
                }

                var itemJsons = StringExtensions.split(arrayJson, new char[] { ',' });

                values = new java.math.BigDecimal[ArrayExtensions.getLength(itemJsons)];

                for (int i = 0; i < ArrayExtensions.getLength(itemJsons); i++)
                {
                    values[i] = deserializeDecimal(java.lang.String.instancehelper_trim(itemJsons[i])).getValue();
                }
            }

            return values;
        }

        /// <summary>
        /// Reuses deserializeObject's member scan. The creator must return a HashMap, and each
        /// member's raw value text goes through deserializeValueCallback before it is stored under
        /// the unquoted key. Null or the text null gives null.
        /// </summary>
        public static HashMap deserializeDictionary(string dictionaryJson, IFunction0 createDictionaryCallback, IFunction1 deserializeValueCallback)
        {
            return (HashMap)deserializeObject(dictionaryJson, createDictionaryCallback, new DeserializeDictionaryCallback(deserializeValueCallback));
        }

        /// <summary>
        /// Same comma-split scheme as deserializeBooleanArray, with deserializeDouble per item.
        /// </summary>
        public static double[] deserializeDoubleArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
                return null;

            arrayJson = java.lang.String.instancehelper_trim(arrayJson);

            if (arrayJson == "null")
                return null;
            double[] values = null;
            if (java.lang.String.instancehelper_charAt(arrayJson, 0) == '[')
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, StringExtensions.getLength(arrayJson) - 2);

                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    values = new double[] {}; // empty
                    return values;
                }

                var itemJsons = StringExtensions.split(arrayJson, new char[] { ',' });

                values = new double[ArrayExtensions.getLength(itemJsons)];

                for (int i = 0; i < ArrayExtensions.getLength(itemJsons); i++)
                {
                    values[i] = deserializeDouble(java.lang.String.instancehelper_trim(itemJsons[i])).getValue();
                }
            }

            return values;
        }

        /// <summary>
        /// Same comma-split scheme as deserializeBooleanArray, with deserializeFloat per item.
        /// </summary>
        public static float[] deserializeFloatArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
                return null;

            arrayJson = java.lang.String.instancehelper_trim(arrayJson);

            if (arrayJson == "null")
                return null;
            float[] values = null;
            if (java.lang.String.instancehelper_charAt(arrayJson, 0) == '[')
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, StringExtensions.getLength(arrayJson) - 2);

                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    values = new float[] {}; // empty
                    return values;
                }

                var itemJsons = StringExtensions.split(arrayJson, new char[] { ',' });

                values = new float[ArrayExtensions.getLength(itemJsons)];

                for (int i = 0; i < ArrayExtensions.getLength(itemJsons); i++)
                {
                    values[i] = deserializeFloat(java.lang.String.instancehelper_trim(itemJsons[i])).getValue();
                }
            }

            return values;
        }

        /// <summary>
        /// Same comma-split scheme as deserializeBooleanArray. Each item must be a quoted GUID,
        /// because deserializeGuid unquotes it before parsing.
        /// </summary>
        public static Guid[] deserializeGuidArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
                return null;

            arrayJson = java.lang.String.instancehelper_trim(arrayJson);

            if (arrayJson == "null")
                return null;

            Guid[] values = null;
            if (java.lang.String.instancehelper_charAt(arrayJson, 0) == '[')
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, StringExtensions.getLength(arrayJson) - 2);

                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    values = new Guid[] { }; // empty
                    return values;
                }

                var itemJsons = StringExtensions.split(arrayJson, new char[] { ',' });

                values = new Guid[ArrayExtensions.getLength(itemJsons)];
                for (int i = 0; i < ArrayExtensions.getLength(itemJsons); i++)
                {
                    values[i] = deserializeGuid(java.lang.String.instancehelper_trim(itemJsons[i])).getValue();
                }

            }

            return values;

        }

        /// <summary>
        /// Same comma-split scheme as deserializeBooleanArray, with deserializeInteger per item.
        /// </summary>
        public static int[] deserializeIntegerArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
                return null;

            arrayJson = java.lang.String.instancehelper_trim(arrayJson);

            if (arrayJson == "null")
                return null;
            int[] values = null;
            if (java.lang.String.instancehelper_charAt(arrayJson, 0) == '[')
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, StringExtensions.getLength(arrayJson) - 2);

                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    values = new int[] { }; // empty
                    return values;
                }

                var itemJsons = StringExtensions.split(arrayJson, new char[] { ',' });

                values = new int[ArrayExtensions.getLength(itemJsons)];

                for (int i = 0; i < ArrayExtensions.getLength(itemJsons); i++)
                {
                    values[i] = deserializeInteger(java.lang.String.instancehelper_trim(itemJsons[i])).getValue();
                }

            }

            return values;
        }

        /// <summary>
        /// Same comma-split scheme as deserializeBooleanArray, with deserializeLong per item.
        /// </summary>
        public static long[] deserializeLongArray(string arrayJson)
        {
            if (StringExtensions.isNullOrEmpty(arrayJson))
                return null;

            arrayJson = java.lang.String.instancehelper_trim(arrayJson);

            if (arrayJson == "null")
                return null;
            long[] values = null;
            if (java.lang.String.instancehelper_charAt(arrayJson, 0) == '[')
            {
                arrayJson = StringExtensions.substring(arrayJson, 1, StringExtensions.getLength(arrayJson) - 2);

                if (StringExtensions.isNullOrEmpty(arrayJson))
                {
                    values = new long[] { }; // empty
                    return values;
                }

                var itemJsons = StringExtensions.split(arrayJson, new char[] { ',' });

                values = new long[ArrayExtensions.getLength(itemJsons)];

                for (int i = 0; i < ArrayExtensions.getLength(itemJsons); i++)
                {
                    values[i] = deserializeLong(java.lang.String.instancehelper_trim(itemJsons[i])).getValue();
                }

            }

            return values;
        }

        /// <summary>
        /// Deserializes as usual, then records the input text, untrimmed, as the object's
        /// serialized form. A later serializeObjectFast can return that text while the object is
        /// not dirty. The creator must return a Serializable, otherwise the cast throws.
        /// </summary>
        public static Serializable deserializeObjectFast(string json, IFunction0 creator, IAction3 callback)
        {
            var obj = (Serializable)deserializeObject(json, creator, callback);
            if (obj != null)
            {
                obj.setSerialized(json);
            }
            return obj;
        }

        /// <summary>
        /// Null or empty gives null; any other text is returned trimmed but otherwise unparsed.
        /// </summary>
        public static string deserializeRaw(string dataJson)
        {
            if (StringExtensions.isNullOrEmpty(dataJson))
                return null;

            return java.lang.String.instancehelper_trim(dataJson);

        }

        /// <summary>
        /// Parses an array of double-quoted strings and nulls with a character-level state machine
        /// held in s. Any unexpected character, or text that never reaches array-end, gives null.
        /// Space, tab, \n and \r are allowed between tokens. Example: ["a\"b", null] ends in
        /// array-end and yields a"b followed by null.
        /// </summary>
        public static string[] deserializeStringArray(string arrayJson)
        {
            if (arrayJson == null)
                return null;

            string value = null;
            var values = new ArrayList();

            var s = "array-start";

            for (int i = 0; i < StringExtensions.getLength(arrayJson); i++)
            {
                int c = java.lang.String.instancehelper_charAt(arrayJson, i);

                var _s = s;
                if (_s == "array-start")
                {
                    // [
                    if (c == 91)
                    {
                        // Only whitespace may come before the opening bracket; anything else fails
                        // at once.
                        s = "value-start";
                    }
                    else if (!(c == 32 || c == 9 || c == 10 || c == 13))
                    {
                        // ' ', tab, \n, \r
                        return null;
                    }
                }
                else if (_s == "value-start")
                {
                    // ]
                    if (c == 93)
                    {
                        // A ] right after [ or after a comma ends the array, so [] gives an empty
                        // array and a trailing comma as in ["a",] is accepted.
                        s = "array-end";
                    }
                    // "
                    else if (c == 34)
                    {
                        value = "";
                        s = "in-string";
                    }
                    else if (c == 110)
                    {
                        // An n starts the null literal, and the three states that follow accept
                        // only u, l and l, in that order.
                        value = null;
                        s = "in-null-n";
                    }
                    else if (!(c == 32 || c == 9 || c == 10 || c == 13))
                    {
                        // ' ', tab, \n, \r
                        return null;
                    }
                }
                else if (_s == "in-null-n")
                {
                    // u
                    if (c != 117)
                    {
                        return null;
                    }
                    else
                    {
                        s = "in-null-nu";
                    }
                }
                else if (_s == "in-null-nu")
                {
                    // l
                    if (c == 108)
                    {
                        s = "in-null-nul";
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (_s == "in-null-nul")
                {
                    // l
                    if (c == 108)
                    {
                        values.add(null);
                        s = "value-end";
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (_s == "in-string")
                {
                    // "
                    if (c == 34)
                    {
                        // The raw text, escapes included, is unescaped only once the closing quote
                        // is seen.
                        values.add(unescapeString(value));
                        value = null;
                        s = "value-end";
                    }
                    // \
                    else if (c == 92)
                    {
                        // The backslash is kept and the next character is taken verbatim, so an
                        // escaped quote does not end the string; unescapeString resolves the pair
                        // later.
                        value = value + "\\";
                        s = "in-string-escape";
                    }
                    else
                    {
                        value = value + ((char)c).ToString();
                    }
                }
                else if (_s == "in-string-escape")
                {
                    value = value + ((char)c).ToString();
                    s = "in-string";
                }
                else if (_s == "value-end")
                {
                    // After a value only a comma, the closing bracket or whitespace may follow.
                    if (c == 44)
                    {
                        // ,
                        s = "value-start";
                    }
                    else if (c == 93)
                    {
                        // ]
                        s = "array-end";
                    }
                    else if (!(c == 32 || c == 9 || c == 10 || c == 13))
                    {
                        // ' ', tab, \n, \r
                        return null;
                    }
                }
                else if (s == "array-end" && !(c == 32 || c == 9 || c == 10 || c == 13))
                {
                    // ' ', tab, \n, \r
                    return null;
                }
            }

            // Empty text, or text that stops before the closing bracket, fails here;
            // non-whitespace after the bracket already failed inside the loop.
            if (s != "array-end")
                return null;

            return (string[])values.toArray(new string[0]);
        }

        /// <summary>
        /// Checks whether the provided value is valid JSON.
        /// </summary>
        /// <param name="json">The JSON string to check.</param>
        /// <return>Whether the provided value is valid JSON.</return>
        public static bool isValidJson(string json)
        {
            // A new JsonChecker is made on each call, so separate checks share no checker state.
            var checker = new JsonChecker();
            return checker.checkString(json);
        }public static string serializeBooleanArray(bool[] array)
        {
            // Each element is wrapped in a NullableBoolean so serializeBoolean writes true or
            // false, and the results are joined with commas and no spaces, e.g. [true,false].
            if (array == null)
                return "null";

            var rawArray = new string[ArrayExtensions.getLength(array)];

            for (int i = 0; i < ArrayExtensions.getLength(array); i++) {
				rawArray[i] = serializeBoolean(new NullableBoolean(array[i]));
			}

            return "[" + StringExtensions.join(",", rawArray) + "]";
        }public static string serializeDecimalArray(java.math.BigDecimal[] array)
        {
            // Each BigDecimal is wrapped in a NullableBigDecimal and written by serializeDecimal,
            // then joined inside brackets with commas.
            if (array == null)
                return "null";

            var rawArray = new string[ArrayExtensions.getLength(array)];

            for (int i = 0; i < ArrayExtensions.getLength(array); i++) {
				rawArray[i] = serializeDecimal(new NullableBigDecimal(array[i]));
			}

            return "[" + StringExtensions.join(",", rawArray) + "]";
        }

        public static string serializeDictionary(HashMap dictionary, IFunction1 serializeValueCallback)
        {
            // SerializeDictionaryCallback fills the member map with each value serialized by
            // serializeValueCallback, and serializeObject then quotes the keys. Example: a map of
            // x to 5 with an integer serializer gives {"x":5}.
            return serializeObject(dictionary, new SerializeDictionaryCallback(serializeValueCallback));
        }public static string serializeDoubleArray(double[] array)
        {
            // Each double is wrapped in a NullableDouble and written by serializeDouble, then
            // joined inside brackets with commas.
            if (array == null)
                return "null";

            var rawArray = new string[ArrayExtensions.getLength(array)];

            for (int i = 0; i < ArrayExtensions.getLength(array); i++) {
				rawArray[i] = serializeDouble(new NullableDouble(array[i]));
			}

            return "[" + StringExtensions.join(",", rawArray) + "]";
        }public static string serializeFloatArray(float[] array)
        {
            // Each float is wrapped in a NullableFloat and written by serializeFloat, then joined
            // inside brackets with commas.
            if (array == null)
                return "null";

            var rawArray = new string[ArrayExtensions.getLength(array)];

            for (int i = 0; i < ArrayExtensions.getLength(array); i++) {
				rawArray[i] = serializeFloat(new NullableFloat(array[i]));
			}

            return "[" + StringExtensions.join(",", rawArray) + "]";
        }public static string serializeGuidArray(Guid[] array)
        {
            // Each GUID goes through serializeGuid, so every element appears quoted, in the form
            // deserializeGuidArray reads.
            if (array == null)
                return "null";

            var rawArray = new string[ArrayExtensions.getLength(array)];

            for (int i = 0; i < ArrayExtensions.getLength(array); i++) {
				rawArray[i] = serializeGuid(new NullableGuid(array[i]));
			}

            return "[" + StringExtensions.join(",", rawArray) + "]";
        }public static string serializeIntegerArray(int[] array)
        {
            // Each int is wrapped in a NullableInteger and written by serializeInteger, then
            // joined inside brackets with commas.
            if (array == null)
                return "null";

            var rawArray = new string[ArrayExtensions.getLength(array)];

            for (int i = 0; i < ArrayExtensions.getLength(array); i++) {
				rawArray[i] = serializeInteger(new NullableInteger(array[i]));
			}

            return "[" + StringExtensions.join(",", rawArray) + "]";
        }public static string serializeLongArray(long[] array)
        {
            // Each long is wrapped in a NullableLong and written by serializeLong, then joined
            // inside brackets with commas.
            if (array == null)
                return "null";

            var rawArray = new string[ArrayExtensions.getLength(array)];

            for (int i = 0; i < ArrayExtensions.getLength(array); i++) {
				rawArray[i] = serializeLong(new NullableLong(array[i]));
			}

            return "[" + StringExtensions.join(",", rawArray) + "]";
        }public static string serializeObjectFast(Serializable source, IAction2 callback)
        {
            // Returns the text cached on source when there is some and the object is not dirty.
            // Otherwise it serializes with serializeObject and stores the result before returning
            // it.
            if (source == null)
                return "null";

            if (!source.getIsSerialized() || source.getIsDirty())
            {
                source.setSerialized(serializeObject(source, callback));
            }

            return source.getSerialized();
        }

        public static string serializeRaw(string dataJson)
        {
            // The text is returned exactly as given, unquoted and unchecked; null stays null.
            return dataJson;
        }public static string serializeRawArray(string[] jsons)
        {
            // Elements are inserted as they are, so each must already be complete JSON.
            if (jsons == null)
                return "null";

            return "[" + StringExtensions.join(",", jsons) + "]";
        }public static string serializeStringArray(string[] array)
        {
            // Each element goes through serializeString, so a null element becomes the literal
            // null and every other element is quoted and escaped.
            if (array == null)
                return "null";

            var rawArray = new string[ArrayExtensions.getLength(array)];

            for (int i = 0; i < ArrayExtensions.getLength(array); i++) {
				rawArray[i] = serializeString(array[i]);
			}

            return "[" + StringExtensions.join(",", rawArray) + "]";
        }

        /// <summary>
        /// Adapter that deserializeDictionary passes to deserializeObject. For each member it
        /// converts the raw value text with the stored callback and stores the result in the map
        /// under the already unquoted key.
        /// </summary>
        internal sealed class DeserializeDictionaryCallback : java.lang.Object, IAction3
        {
            public void invoke(HashMap dictionary, string key, string valueJson)
            {
                HashMapExtensions.set(HashMapExtensions.getItem(dictionary), key, deserializeValueCallback.invoke(valueJson));
            }

            public void invoke(object dictionary, object key, object valueJson)
            {
                // This untyped overload satisfies IAction3; the casts fail unless
                // deserializeObject's creator produced a HashMap.
                invoke((HashMap)dictionary, (string)key, (string)valueJson);
            }

            internal DeserializeDictionaryCallback(IFunction1 callback)
            {
                this.deserializeValueCallback = callback;
            }
            /// <summary>
            /// Turns one member's raw value text into the object stored in the dictionary.
            /// </summary>
            internal IFunction1 deserializeValueCallback;
        }

        /// <summary>
        /// Adapter that serializeDictionary passes to serializeObject. It copies every entry of the
        /// source map into the member map, replacing each value with its serialized text.
        /// </summary>
        internal sealed class SerializeDictionaryCallback : java.lang.Object, IAction2
        {
            public void invoke(HashMap d, HashMap jsonObject)
            {
                java.util.Iterator enumerator = HashMapExtensions.getKeys(d).iterator();
                while (enumerator.hasNext())
                {
                    string valueKey = (string)enumerator.next();
                    // Keys are cast to string, so the dictionary needs string keys; each value,
                    // null included, is passed to the callback as it is.
                    HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), valueKey, serializeValueCallback.invoke(HashMapExtensions.getItem(d).get(valueKey)));
                }
            }

            public void invoke(object d, object jsonObject)
            {
                // This untyped overload satisfies IAction2; serializeObject supplies its own fresh
                // HashMap as the second argument.
                invoke((HashMap)d, (HashMap)jsonObject);
            }

            internal SerializeDictionaryCallback(IFunction1 callback)
            {
                this.serializeValueCallback = callback;
            }
            /// <summary>
            /// Turns one dictionary value into the JSON text that serializeObject inserts
            /// unchanged.
            /// </summary>
            internal IFunction1 serializeValueCallback;
        }
    }
}
