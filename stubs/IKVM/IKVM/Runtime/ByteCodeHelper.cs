// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Runtime.ByteCodeHelper).
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        [Flags]
        public enum MapFlags
        {
            None = 0,
            NoRemapping = 1,
            Unused = 2,
        }

        /// <summary>
        /// Maps a caught .NET exception to the Java exception it stands for (as IKVM does) and hands it back
        /// when it is a T, else null (the catch clause does not apply).
        /// </summary>
        public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
        {
            Exception mapped = (mode & MapFlags.NoRemapping) != 0 ? x : ikvm.runtime.Util.mapException(x);
            return mapped as T;
        }

        /// <summary>
        /// Binds a member by its Java class name and name at run time, as IKVM does for classes that were
        /// missing when the code was compiled. kind is the JVM reference kind (5/9 virtual, 6 static,
        /// 7 special, 8 constructor, 1-4 field get/put).
        /// </summary>
        public static T DynamicBinderMemberLookup<T>(int kind, string clazz, string name, string sig, ikvm.@internal.CallerID callerID) where T : class
        {
            Type delegateType = typeof(T);
            Type owner = java.lang.Class.findType(clazz, callerID?.GetType().Assembly);
            if (owner == null)
            {
                throw new java.lang.NoClassDefFoundError(clazz);
            }
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            switch (kind)
            {
                case 1: // getfield
                case 2: // getstatic
                {
                    bool isStatic = kind == 2;
                    MemberInfo m = (MemberInfo)owner.GetField(name, flags | (isStatic ? BindingFlags.Static : BindingFlags.Instance))
                        ?? owner.GetProperty(name, flags | (isStatic ? BindingFlags.Static : BindingFlags.Instance));
                    if (m == null)
                    {
                        throw new java.lang.NoSuchFieldError(name);
                    }
                    Expression target = isStatic ? null : Expression.Convert(ps[0], owner);
                    body = Expression.MakeMemberAccess(target, m);
                    break;
                }
                case 3: // putfield
                case 4: // putstatic
                {
                    bool isStatic = kind == 4;
                    FieldInfo f = owner.GetField(name, flags | (isStatic ? BindingFlags.Static : BindingFlags.Instance));
                    if (f == null)
                    {
                        throw new java.lang.NoSuchFieldError(name);
                    }
                    Expression target = isStatic ? null : Expression.Convert(ps[0], owner);
                    Expression value = ps[isStatic ? 0 : 1];
                    body = Expression.Assign(Expression.Field(target, f), Coerce(value, f.FieldType));
                    break;
                }
                case 8: // newInvokeSpecial
                {
                    ConstructorInfo ctor = PickMember(owner.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), ps.Select(p => p.Type).ToArray(), name);
                    body = Expression.New(ctor, ctor.GetParameters().Select((p, i) => Coerce(ps[i], p.ParameterType)));
                    break;
                }
                default:
                {
                    bool isStatic = kind == 6;
                    Type[] argTypes = ps.Skip(isStatic ? 0 : 1).Select(p => p.Type).ToArray();
                    MethodInfo[] candidates = owner.GetMethods(flags | (isStatic ? BindingFlags.Static : BindingFlags.Instance))
                        .Where(mi => mi.Name == name).ToArray();
                    if (!isStatic && owner.IsInterface)
                    {
                        candidates = candidates.Concat(owner.GetInterfaces().SelectMany(i => i.GetMethods()).Where(mi => mi.Name == name)).ToArray();
                    }
                    MethodInfo method = PickMember(candidates, argTypes, name);
                    ParameterInfo[] mps = method.GetParameters();
                    Expression[] args = mps.Select((p, i) => Coerce(ps[i + (isStatic ? 0 : 1)], p.ParameterType)).ToArray();
                    body = isStatic ? Expression.Call(method, args) : Expression.Call(Expression.Convert(ps[0], method.DeclaringType), method, args);
                    break;
                }
            }
            if (invoke.ReturnType == typeof(void))
            {
                if (body.Type != typeof(void))
                {
                    body = Expression.Block(typeof(void), body);
                }
            }
            else
            {
                body = Coerce(body, invoke.ReturnType);
            }
            return Expression.Lambda<T>(body, ps).Compile();
        }

        private static TMember PickMember<TMember>(TMember[] candidates, Type[] argTypes, string name) where TMember : MethodBase
        {
            TMember[] sameArity = candidates.Where(c => c.GetParameters().Length == argTypes.Length).ToArray();
            TMember exact = sameArity.FirstOrDefault(c => c.GetParameters().Select(p => p.ParameterType).SequenceEqual(argTypes));
            if (exact != null)
            {
                return exact;
            }
            TMember assignable = sameArity.FirstOrDefault(c => c.GetParameters().Select((p, i) => CanCoerce(argTypes[i], p.ParameterType)).All(b => b));
            if (assignable != null)
            {
                return assignable;
            }
            throw new java.lang.NoSuchMethodError(name);
        }

        private static bool CanCoerce(Type from, Type to)
        {
            if (to.IsAssignableFrom(from) || from.IsAssignableFrom(to))
            {
                return true;
            }
            // ghost interfaces (CharSequence, ...) stand as structs that wrap an object
            return GhostUnwrap(from) != null || GhostUnwrap(to) != null;
        }

        private static MethodInfo GhostUnwrap(Type t)
        {
            return t.IsValueType ? t.GetMethod("ToObject", Type.EmptyTypes) : null;
        }

        private static Expression Coerce(Expression e, Type to)
        {
            if (e.Type == to)
            {
                return e;
            }
            MethodInfo toObject = GhostUnwrap(e.Type);
            if (toObject != null && !to.IsAssignableFrom(e.Type))
            {
                e = Expression.Call(e, toObject);
                if (e.Type == to)
                {
                    return e;
                }
            }
            if (to.IsValueType && GhostUnwrap(to) != null && !to.IsAssignableFrom(e.Type))
            {
                MethodInfo cast = to.GetMethod("Cast", new[] { typeof(object) });
                return Expression.Call(cast, Expression.Convert(e, typeof(object)));
            }
            return Expression.Convert(e, to);
        }

        /// <summary>
        /// A class literal for a class that was missing at compile time, looked up by its Java name.
        /// </summary>
        public static java.lang.Class DynamicClassLiteral(string clazz, ikvm.@internal.CallerID callerId)
        {
            Type t = java.lang.Class.findType(clazz, callerId?.GetType().Assembly);
            if (t == null)
            {
                throw new java.lang.NoClassDefFoundError(clazz);
            }
            return java.lang.Class.from(t);
        }

        /// <summary>
        /// A checked cast to a class known only at run time.
        /// </summary>
        public static object DynamicCast(object obj, java.lang.Class clazz)
        {
            if (obj != null && !clazz.isInstance(obj))
            {
                throw new java.lang.ClassCastException(java.lang.Object.instancehelper_getClass(obj).getName() + " cannot be cast to " + clazz.getName());
            }
            return obj;
        }

        public static bool DynamicInstanceOf(object obj, java.lang.Class clazz)
        {
            return obj != null && clazz.isInstance(obj);
        }

        // Java's rules for narrowing floating-point values: NaN gives 0, out-of-range values saturate.
        public static int d2i(double d)
        {
            if (double.IsNaN(d)) return 0;
            if (d >= int.MaxValue) return int.MaxValue;
            if (d <= int.MinValue) return int.MinValue;
            return (int)d;
        }

        public static long d2l(double d)
        {
            if (double.IsNaN(d)) return 0;
            if (d >= long.MaxValue) return long.MaxValue;
            if (d <= long.MinValue) return long.MinValue;
            return (long)d;
        }

        public static int f2i(float f)
        {
            return d2i(f);
        }

        public static long f2l(float f)
        {
            return d2l(f);
        }

        // System.arraycopy for primitive arrays, by element size: 1 (byte/bool), 2 (char/short), 4 (int/float), 8 (long/double).
        public static void arraycopy_primitive_1(Array src, int srcPos, Array dest, int destPos, int length)
        {
            arraycopy_primitive(src, srcPos, dest, destPos, length, 1);
        }

        public static void arraycopy_primitive_2(Array src, int srcPos, Array dest, int destPos, int length)
        {
            arraycopy_primitive(src, srcPos, dest, destPos, length, 2);
        }

        public static void arraycopy_primitive_4(Array src, int srcPos, Array dest, int destPos, int length)
        {
            arraycopy_primitive(src, srcPos, dest, destPos, length, 4);
        }

        public static void arraycopy_primitive_8(Array src, int srcPos, Array dest, int destPos, int length)
        {
            arraycopy_primitive(src, srcPos, dest, destPos, length, 8);
        }

        private static void arraycopy_primitive(Array src, int srcPos, Array dest, int destPos, int length, int size)
        {
            if (src == null || dest == null)
            {
                throw new java.lang.NullPointerException();
            }
            if (srcPos < 0 || destPos < 0 || length < 0 || srcPos > src.Length - length || destPos > dest.Length - length)
            {
                throw new java.lang.ArrayIndexOutOfBoundsException();
            }
            Buffer.BlockCopy(src, srcPos * size, dest, destPos * size, length * size);
        }

        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
        {
            java.lang.System.arraycopy(src, srcPos, dest, destPos, length);
        }
    }
}
