// Stand-in for Jackson databind's bean (de)serializers, over Newtonsoft.Json.Linq: how ObjectMapper maps IKVM-compiled Java beans.
// Beans are written from their instance fields (base class first) under the field names, which are the bean property names;
// as with Jackson's default visibility only public fields and fields behind a public getter or setter count. [JsonIgnore] on
// the field or its getter leaves a field out, [JsonProperty("x")] renames it, [JsonInclude(NON_NULL)] drops nulls. A class
// whose hierarchy carries @JsonTypeInfo (the attribute or IKVM's DynamicAnnotation) gets its Java class name in "@class" (or
// the property the annotation names), which chooses the subclass on reading; @JsonTypeInfo on a property does the same for
// its value, elements or map values. Boxes write as numbers/booleans, java.util.Date as epoch milliseconds, Map as an object,
// Collection/array as an array, byte[] as base64, enums by name. Untyped values read as Jackson reads them:
// Integer/Long/Double/Boolean/String, HashMap, ArrayList. Unknown properties are skipped.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace com.fasterxml.jackson.databind
{
    internal static class JavaBeanJson
    {
        private const int MaxDepth = 100;
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly ConcurrentDictionary<Type, BeanProperty[]> properties = new ConcurrentDictionary<Type, BeanProperty[]>();
        private static readonly ConcurrentDictionary<Type, string> typeIdProperty = new ConcurrentDictionary<Type, string>();
        private static readonly ConcurrentDictionary<string, Type> javaTypes = new ConcurrentDictionary<string, Type>();

        internal sealed class BeanProperty
        {
            internal FieldInfo Field;
            internal string Name;
            internal bool OmitNull;
            internal bool OmitEmpty;
            internal Type[] TypeArgs;
            internal string TypeId;
        }

        // ---------------------------------------------------------------- writing

        internal static JToken Write(object value, int depth)
        {
            if (depth > MaxDepth) throw new JsonProcessingException("Infinite recursion (depth over " + MaxDepth + ")");
            if (value == null) return JValue.CreateNull();
            switch (value)
            {
                case string s: return new JValue(s);
                case bool b: return new JValue(b);
                case char c: return new JValue(c.ToString());
                case byte[] bytes: return new JValue(Convert.ToBase64String(bytes));
                case Enum e: return new JValue(e.ToString());
                case global::java.lang.Enum je: return new JValue(je.name());
                case global::java.lang.Boolean jb: return new JValue(jb.booleanValue());
                case global::java.lang.Double jd: return new JValue(jd.doubleValue());
                case global::java.lang.Float jf: return new JValue((double)jf.floatValue());
                case global::java.lang.Number jn: return new JValue(jn.longValue());
                case global::java.lang.Character jc: return new JValue(jc.charValue().ToString());
                case global::java.util.Date date: return new JValue(date.getTime());
                case global::java.lang.CharSequence cs: return cs.ToObject() == null ? JValue.CreateNull() : new JValue(cs.ToString());
                case global::java.util.Map map: return WriteMap(map, depth);
                case global::java.util.Collection coll: return WriteIterator(coll.iterator(), depth);
                case JToken token: return token.DeepClone();
            }
            Type type = value.GetType();
            if (type.IsPrimitive || value is decimal) return new JValue(value);
            if (value is Array array)
            {
                var arr = new JArray();
                foreach (object o in array) arr.Add(Write(o, depth + 1));
                return arr;
            }
            if (value is System.Collections.IDictionary dict)
            {
                var obj = new JObject();
                foreach (System.Collections.DictionaryEntry de in dict) obj[Convert.ToString(de.Key)] = Write(de.Value, depth + 1);
                return obj;
            }
            if (value is System.Collections.IEnumerable en && !(value is global::java.lang.Object))
            {
                var arr = new JArray();
                foreach (object o in en) arr.Add(Write(o, depth + 1));
                return arr;
            }
            if (value is DateTime dt) return new JValue(new DateTimeOffset(dt.ToUniversalTime()).ToUnixTimeMilliseconds());
            if (value is Guid || value is Uri || value is TimeSpan) return new JValue(value.ToString());
            return WriteBean(value, type, depth);
        }

        private static JObject WriteMap(global::java.util.Map map, int depth)
        {
            var obj = new JObject();
            var it = map.entrySet().iterator();
            while (it.hasNext())
            {
                var entry = (global::java.util.Map.Entry)it.next();
                object key = entry.getKey();
                obj[key == null ? "null" : KeyString(key)] = Write(entry.getValue(), depth + 1);
            }
            return obj;
        }

        private static string KeyString(object key)
        {
            if (key is global::java.lang.Enum je) return je.name();
            return key.ToString();
        }

        private static JArray WriteIterator(global::java.util.Iterator it, int depth)
        {
            var arr = new JArray();
            while (it.hasNext()) arr.Add(Write(it.next(), depth + 1));
            return arr;
        }

        private static JObject WriteBean(object value, Type type, int depth)
        {
            var obj = new JObject();
            string typeProp = TypeIdProperty(type);
            if (typeProp != null) obj[typeProp] = JavaName(type);
            bool classOmitNull = OmitsNull(type, out bool classOmitEmpty);
            foreach (var p in Properties(type))
            {
                object v = p.Field.GetValue(value);
                if (v == null && (classOmitNull || classOmitEmpty || p.OmitNull || p.OmitEmpty)) continue;
                if ((classOmitEmpty || p.OmitEmpty) && IsEmpty(v)) continue;
                if (obj.ContainsKey(p.Name)) continue;
                obj[p.Name] = p.TypeId == null ? Write(v, depth + 1) : WriteWithTypeId(v, p.TypeId, depth + 1);
            }
            return obj;
        }

        /// <summary>A value of a property annotated with @JsonTypeInfo: beans (also as map values or elements) get the type id.</summary>
        private static JToken WriteWithTypeId(object value, string typeProp, int depth)
        {
            if (value is global::java.util.Map map)
            {
                var obj = new JObject();
                var it = map.entrySet().iterator();
                while (it.hasNext())
                {
                    var entry = (global::java.util.Map.Entry)it.next();
                    obj[entry.getKey() == null ? "null" : KeyString(entry.getKey())] = WriteWithTypeId(entry.getValue(), typeProp, depth + 1);
                }
                return obj;
            }
            if (value is global::java.util.Collection coll)
            {
                var arr = new JArray();
                var it = coll.iterator();
                while (it.hasNext()) arr.Add(WriteWithTypeId(it.next(), typeProp, depth + 1));
                return arr;
            }
            JToken token = Write(value, depth);
            if (token is JObject o && value != null && !(value is global::java.util.Map) && o.Property(typeProp) == null)
                o.AddFirst(new JProperty(typeProp, JavaName(value.GetType())));
            return token;
        }

        private static bool IsEmpty(object v)
        {
            switch (v)
            {
                case string s: return s.Length == 0;
                case global::java.util.Map m: return m.isEmpty();
                case global::java.util.Collection c: return c.isEmpty();
                case Array a: return a.Length == 0;
            }
            return false;
        }

        // ---------------------------------------------------------------- reading

        internal static object Read(JToken token, Type target, Type[] typeArgs)
        {
            if (token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
            {
                return target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
            }
            if (target == typeof(object) || target == typeof(global::java.lang.Object))
            {
                return ReadUntyped(token);
            }
            Type under = Nullable.GetUnderlyingType(target);
            if (under != null) target = under;
            if (target == typeof(string)) return token.Type == JTokenType.String ? (string)token : token.Type == JTokenType.Object || token.Type == JTokenType.Array ? token.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]) : Convert.ToString(((JValue)token).Value, System.Globalization.CultureInfo.InvariantCulture);
            if (target == typeof(bool)) return ToBool(token);
            if (target.IsPrimitive || target == typeof(decimal))
            {
                if (target == typeof(char)) { string s = (string)token; return string.IsNullOrEmpty(s) ? '\0' : s[0]; }
                return Convert.ChangeType(((JValue)token).Value is string str ? ParseNumber(str) : ((JValue)token).Value, target, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (target.IsEnum) return Enum.Parse(target, (string)token, false);
            if (target == typeof(global::java.lang.Boolean)) return global::java.lang.Boolean.valueOf(ToBool(token));
            if (target == typeof(global::java.lang.Integer)) return global::java.lang.Integer.valueOf(Convert.ToInt32(NumberOf(token), System.Globalization.CultureInfo.InvariantCulture));
            if (target == typeof(global::java.lang.Long)) return global::java.lang.Long.valueOf(Convert.ToInt64(NumberOf(token), System.Globalization.CultureInfo.InvariantCulture));
            if (target == typeof(global::java.lang.Double)) return global::java.lang.Double.valueOf(Convert.ToDouble(NumberOf(token), System.Globalization.CultureInfo.InvariantCulture));
            if (target == typeof(global::java.lang.Float)) return global::java.lang.Float.valueOf(Convert.ToSingle(NumberOf(token), System.Globalization.CultureInfo.InvariantCulture));
            if (target == typeof(global::java.lang.Short)) return global::java.lang.Short.valueOf(Convert.ToInt16(NumberOf(token), System.Globalization.CultureInfo.InvariantCulture));
            if (target == typeof(global::java.lang.Byte)) return global::java.lang.Byte.valueOf(unchecked((byte)Convert.ToSByte(NumberOf(token), System.Globalization.CultureInfo.InvariantCulture)));
            if (target == typeof(global::java.lang.Number)) return ReadUntyped(token);
            if (target == typeof(global::java.util.Date))
            {
                if (token.Type == JTokenType.String && !long.TryParse((string)token, out _))
                    return new global::java.util.Date(DateTimeOffset.Parse((string)token, System.Globalization.CultureInfo.InvariantCulture).ToUnixTimeMilliseconds());
                return new global::java.util.Date(Convert.ToInt64(NumberOf(token), System.Globalization.CultureInfo.InvariantCulture));
            }
            if (typeof(global::java.lang.Enum).IsAssignableFrom(target))
            {
                return global::java.lang.Enum.valueOf(global::java.lang.Class.from(target), (string)token);
            }
            if (target == typeof(byte[]) && token.Type == JTokenType.String) return Convert.FromBase64String((string)token);
            if (target.IsArray)
            {
                var list = token as JArray ?? new JArray(token);
                Type et = target.GetElementType();
                Array arr = Array.CreateInstance(et, list.Count);
                for (int i = 0; i < list.Count; i++) arr.SetValue(Read(list[i], et, null), i);
                return arr;
            }
            if (typeof(global::java.util.Map).IsAssignableFrom(target))
            {
                if (!(token is JObject jo)) throw new JsonProcessingException("Cannot deserialize " + target.FullName + " from " + token.Type);
                var map = (global::java.util.Map)NewInstance(target.IsInterface || target.IsAbstract ? typeof(global::java.util.HashMap) : target);
                Type vt = typeArgs != null && typeArgs.Length >= 2 ? typeArgs[1] : typeof(object);
                foreach (var prop in jo.Properties()) map.put(prop.Name, Read(prop.Value, vt, null));
                return map;
            }
            if (typeof(global::java.util.Collection).IsAssignableFrom(target))
            {
                Type impl = target;
                if (target.IsInterface || target.IsAbstract)
                    impl = typeof(global::java.util.Set).IsAssignableFrom(target) ? typeof(global::java.util.HashSet) : typeof(global::java.util.ArrayList);
                var coll = (global::java.util.Collection)NewInstance(impl);
                Type et = typeArgs != null && typeArgs.Length >= 1 ? typeArgs[0] : typeof(object);
                foreach (var item in token as JArray ?? new JArray(token)) coll.add(Read(item, et, null));
                return coll;
            }
            if (token is JObject obj) return ReadBean(obj, target);
            if (target.Namespace != null && (target.Namespace.StartsWith("System") || target.IsGenericType))
                return token.ToObject(target);
            throw new JsonProcessingException("Cannot deserialize " + target.FullName + " from " + token.Type + " value");
        }

        private static object ReadUntyped(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var jo = (JObject)token;
                    var tp = jo.Property("@class");
                    if (tp != null && tp.Value.Type == JTokenType.String)
                    {
                        Type t = FindJavaType((string)tp.Value);
                        if (t != null) return ReadBean(jo, t);
                    }
                    var map = new global::java.util.HashMap();
                    foreach (var prop in jo.Properties()) map.put(prop.Name, ReadUntyped(prop.Value));
                    return map;
                case JTokenType.Array:
                    var list = new global::java.util.ArrayList();
                    foreach (var item in (JArray)token) list.add(ReadUntyped(item));
                    return list;
                case JTokenType.Integer:
                    object v = ((JValue)token).Value;
                    if (v is System.Numerics.BigInteger) return global::java.lang.Double.valueOf((double)(System.Numerics.BigInteger)v);
                    long l = Convert.ToInt64(v, System.Globalization.CultureInfo.InvariantCulture);
                    return l >= int.MinValue && l <= int.MaxValue ? (object)global::java.lang.Integer.valueOf((int)l) : global::java.lang.Long.valueOf(l);
                case JTokenType.Float:
                    return global::java.lang.Double.valueOf(Convert.ToDouble(((JValue)token).Value, System.Globalization.CultureInfo.InvariantCulture));
                case JTokenType.Boolean:
                    return global::java.lang.Boolean.valueOf((bool)token);
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return (string)token;
            }
        }

        private static object ReadBean(JObject obj, Type target)
        {
            Type actual = target;
            string typeProp = TypeIdProperty(target);
            JProperty idProp = typeProp == null ? null : obj.Property(typeProp);
            if (idProp == null && typeProp == null) idProp = obj.Property("@class");
            if (idProp != null && idProp.Value.Type == JTokenType.String)
            {
                Type named = FindJavaType((string)idProp.Value);
                if (named == null) throw new JsonProcessingException("Could not resolve type id '" + (string)idProp.Value + "' as a subtype of " + JavaName(target));
                if (!target.IsAssignableFrom(named)) throw new JsonProcessingException("Type id '" + (string)idProp.Value + "' is not a subtype of " + JavaName(target));
                actual = named;
            }
            if (actual.IsAbstract || actual.IsInterface)
                throw new JsonProcessingException("Cannot construct instance of " + JavaName(actual) + " (abstract type): missing type id property '" + (typeProp ?? "@class") + "'");
            object bean = NewInstance(actual);
            var byName = new Dictionary<string, BeanProperty>();
            foreach (var p in Properties(actual)) if (!byName.ContainsKey(p.Name)) byName[p.Name] = p;
            foreach (var prop in obj.Properties())
            {
                if (idProp != null && prop.Name == idProp.Name) continue;
                if (!byName.TryGetValue(prop.Name, out var bp)) continue;
                bp.Field.SetValue(bean, Read(prop.Value, bp.Field.FieldType, bp.TypeArgs));
            }
            return bean;
        }

        private static object NewInstance(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                throw new JsonProcessingException("Cannot construct instance of " + JavaName(type) + ": no default constructor");
            }
            catch (TargetInvocationException ex)
            {
                throw new JsonProcessingException("Cannot construct instance of " + JavaName(type) + ": " + ex.InnerException?.Message, ex.InnerException);
            }
        }

        private static bool ToBool(JToken token)
        {
            if (token.Type == JTokenType.Boolean) return (bool)token;
            if (token.Type == JTokenType.String) return string.Equals((string)token, "true", StringComparison.OrdinalIgnoreCase);
            if (token.Type == JTokenType.Integer) return (long)token != 0;
            throw new JsonProcessingException("Cannot deserialize boolean from " + token.Type);
        }

        private static object NumberOf(JToken token)
        {
            var v = ((JValue)token).Value;
            return v is string s ? ParseNumber(s) : v;
        }

        private static object ParseNumber(string s)
        {
            if (long.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out long l)) return l;
            return double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        // ---------------------------------------------------------------- metadata

        internal static BeanProperty[] Properties(Type type)
        {
            return properties.GetOrAdd(type, t =>
            {
                var chain = new List<Type>();
                for (Type c = t; c != null && c != typeof(object) && c != typeof(global::java.lang.Object); c = c.BaseType) chain.Insert(0, c);
                var result = new List<BeanProperty>();
                foreach (Type c in chain)
                {
                    foreach (var f in c.GetFields(InstanceFields))
                    {
                        if (f.IsNotSerialized || f.IsLiteral || f.Name.IndexOf('<') >= 0 || f.Name.StartsWith("__")) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        var getter = Getter(t, f.Name);
                        if (IgnoredBy(f) || IgnoredBy(getter)) continue;
                        // Jackson's default visibility: a public field, or a field behind a public getter or setter.
                        if (!f.IsPublic && !(getter != null && getter.IsPublic) && !HasPublicSetter(t, f.Name)) continue;
                        var bp = new BeanProperty { Field = f, Name = f.Name, TypeArgs = SignatureTypeArgs(f) };
                        var jp = f.GetCustomAttribute<global::com.fasterxml.jackson.annotation.JsonPropertyAttribute>() ?? getter?.GetCustomAttribute<global::com.fasterxml.jackson.annotation.JsonPropertyAttribute>();
                        // @JsonTypeInfo on a property: its value (or each element / map value) carries the type id.
                        var ti = f.GetCustomAttribute<global::com.fasterxml.jackson.annotation.JsonTypeInfoAttribute>() ?? getter?.GetCustomAttribute<global::com.fasterxml.jackson.annotation.JsonTypeInfoAttribute>();
                        if (ti != null && ti.use == global::com.fasterxml.jackson.annotation.JsonTypeInfo.Id.__Enum.CLASS) bp.TypeId = ti.property ?? "@class";
                        if (jp != null && !string.IsNullOrEmpty(jp.value)) bp.Name = jp.value;
                        var inc = f.GetCustomAttribute<global::com.fasterxml.jackson.annotation.JsonIncludeAttribute>();
                        if (inc != null)
                        {
                            bp.OmitNull = inc.value != global::com.fasterxml.jackson.annotation.JsonInclude.Include.__Enum.ALWAYS;
                            bp.OmitEmpty = inc.value == global::com.fasterxml.jackson.annotation.JsonInclude.Include.__Enum.NON_EMPTY;
                        }
                        result.Add(bp);
                    }
                }
                return result.ToArray();
            });
        }

        private static bool IgnoredBy(MemberInfo m)
        {
            if (m == null) return false;
            var ji = m.GetCustomAttribute<global::com.fasterxml.jackson.annotation.JsonIgnoreAttribute>();
            return ji != null && ji.value;
        }

        private static MethodInfo Getter(Type type, string field)
        {
            if (string.IsNullOrEmpty(field)) return null;
            string cap = char.ToUpperInvariant(field[0]) + field.Substring(1);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (string name in new[] { "get" + cap, "is" + cap, field.StartsWith("is") && field.Length > 2 && char.IsUpper(field[2]) ? field : null })
            {
                if (name == null) continue;
                try
                {
                    var mi = type.GetMethod(name, flags, null, Type.EmptyTypes, null);
                    if (mi != null) return mi;
                }
                catch (AmbiguousMatchException) { }
            }
            return null;
        }

        private static bool HasPublicSetter(Type type, string field)
        {
            if (string.IsNullOrEmpty(field)) return false;
            string name = "set" + char.ToUpperInvariant(field[0]) + field.Substring(1);
            return type.GetMethods(BindingFlags.Instance | BindingFlags.Public).Any(m => m.Name == name && m.GetParameters().Length == 1);
        }

        private static bool OmitsNull(Type type, out bool omitEmpty)
        {
            omitEmpty = false;
            var inc = type.GetCustomAttribute<global::com.fasterxml.jackson.annotation.JsonIncludeAttribute>(true);
            if (inc == null) return false;
            omitEmpty = inc.value == global::com.fasterxml.jackson.annotation.JsonInclude.Include.__Enum.NON_EMPTY;
            return inc.value != global::com.fasterxml.jackson.annotation.JsonInclude.Include.__Enum.ALWAYS;
        }

        /// <summary>The type id property ("@class") when the type or one of its ancestors carries @JsonTypeInfo(use=CLASS), else null.</summary>
        internal static string TypeIdProperty(Type type)
        {
            return typeIdProperty.GetOrAdd(type, t =>
            {
                for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
                {
                    string p = DeclaredTypeId(c);
                    if (p != null) return p;
                }
                foreach (Type i in t.GetInterfaces())
                {
                    string p = DeclaredTypeId(i);
                    if (p != null) return p;
                }
                return null;
            }) is string s && s.Length > 0 ? s : null;
        }

        private static string DeclaredTypeId(Type c)
        {
            var ti = c.GetCustomAttributes(typeof(global::com.fasterxml.jackson.annotation.JsonTypeInfoAttribute), false).FirstOrDefault() as global::com.fasterxml.jackson.annotation.JsonTypeInfoAttribute;
            if (ti != null)
            {
                if (ti.use != global::com.fasterxml.jackson.annotation.JsonTypeInfo.Id.__Enum.CLASS) return null;
                return ti.property ?? "@class";
            }
            // IKVM keeps annotations it has no attribute class for as DynamicAnnotation: {'@', "Lcom/.../JsonTypeInfo;", name, value, ...}
            foreach (var cad in c.GetCustomAttributesData())
            {
                if (cad.AttributeType.FullName != "IKVM.Attributes.DynamicAnnotationAttribute" || cad.ConstructorArguments.Count != 1) continue;
                var def = cad.ConstructorArguments[0].Value as IList<CustomAttributeTypedArgument>;
                if (def == null || def.Count < 2 || !"Lcom/fasterxml/jackson/annotation/JsonTypeInfo;".Equals(def[1].Value)) continue;
                string use = null, prop = null;
                for (int i = 2; i + 1 < def.Count; i += 2)
                {
                    string key = def[i].Value as string;
                    object val = def[i + 1].Value;
                    if (key == "property") prop = val as string;
                    else if (key == "use" && val is IList<CustomAttributeTypedArgument> e && e.Count >= 3) use = e[2].Value as string;
                }
                if (use != null && use != "CLASS") return null;
                return prop ?? "@class";
            }
            return null;
        }

        /// <summary>Type arguments of a field's Java generic signature (IKVM's [Signature]), e.g. List&lt;Policy&gt; or Map&lt;String,Section&gt;.</summary>
        private static Type[] SignatureTypeArgs(FieldInfo f)
        {
            string sig = null;
            foreach (var cad in f.GetCustomAttributesData())
            {
                if (cad.AttributeType.FullName == "IKVM.Attributes.SignatureAttribute" && cad.ConstructorArguments.Count == 1)
                    sig = cad.ConstructorArguments[0].Value as string;
            }
            if (sig == null) return null;
            int lt = sig.IndexOf('<');
            if (lt < 0) return null;
            var args = new List<Type>();
            int i = lt + 1, depth = 0, start = i;
            for (; i < sig.Length; i++)
            {
                char ch = sig[i];
                if (ch == '<') depth++;
                else if (ch == '>')
                {
                    if (depth == 0) break;
                    depth--;
                }
                else if (ch == ';' && depth == 0)
                {
                    args.Add(SignatureType(sig.Substring(start, i - start)));
                    start = i + 1;
                }
            }
            return args.ToArray();
        }

        private static Type SignatureType(string s)
        {
            if (s.StartsWith("+") || s.StartsWith("-")) s = s.Substring(1);
            if (!s.StartsWith("L")) return typeof(object);
            int lt = s.IndexOf('<');
            string name = (lt < 0 ? s.Substring(1) : s.Substring(1, lt - 1)).Replace('/', '.');
            return FindJavaType(name) ?? typeof(object);
        }

        internal static string JavaName(Type type)
        {
            return global::java.lang.Class.from(type).getName();
        }

        /// <summary>The .NET type of a Java binary name ("a.b.Outer$Inner"), searched in the loaded assemblies.</summary>
        internal static Type FindJavaType(string javaName)
        {
            if (string.IsNullOrEmpty(javaName)) return null;
            if (javaTypes.TryGetValue(javaName, out Type known)) return known;
            Type found = null;
            switch (javaName)
            {
                case "java.lang.String": found = typeof(string); break;
                case "java.lang.Object": found = typeof(object); break;
            }
            if (found == null)
            {
                string clr = javaName.Replace('$', '+');
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    try
                    {
                        found = asm.GetType(clr, false);
                    }
                    catch (Exception) { }
                    if (found != null) break;
                }
            }
            if (found != null) javaTypes[javaName] = found;
            return found;
        }
    }
}
