/*
 * Provides static helpers: null-aware equality, a first-match search by id through lists of
 * IActionN and IFunctionN entries, a cast that returns null on failure, increment and decrement
 * through a setter callback for int, byte, short and long, and native library loading. loadLibrary
 * asks Platform for the operating system. On Android it loads the library by name. Elsewhere it
 * deletes any earlier temp copy, asks getLibraryPath for a resource folder, extracts the library
 * to the temp directory and loads it by absolute path. The only shared state is the callerId,
 * created lazily and passed to both load calls.
 */
using IKVM.Attributes;

namespace valmebex.mitavik {
    
    /// <summary>
    /// Every member is static apart from an empty public constructor. Instances carry no state, and
    /// each method works only from its arguments and the cached callerId.
    /// </summary>
    public class Global : java.lang.Object {
        /// <summary>
        /// Starts null. getCallerId fills it on first use, and the same instance is then passed to
        /// every later java.lang.System load call made from this class.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private static ikvm.@internal.CallerID callerId;

        /// <summary>
        /// Two nulls are equal, and a null paired with a non-null is unequal. Otherwise the result
        /// is whatever object1's own Java equals returns when given object2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 139, 162, 100, 137})]
        public static bool equals(object object1, object object2) {
            // Testing object1 first keeps the instancehelper call below from running with a null
            // receiver.
            if ((object) object1 == null) {
                // The int-and-compare form yields true exactly when object2 is also null.
                return ((object) object2 == null ? 1 : 0) != 0;
            }

            return java.lang.Object.instancehelper_equals(object1, object2);
        }

        /// <summary>
        /// Searches for the first entry that also implements IActionDelegate0 and whose getId
        /// equals id. It returns null when the list is empty, when id is null, or when nothing
        /// matches.
        /// </summary>
        [Signature("(Ljava/util/List<Lfm/mitavik/IAction0;>;Ljava/lang/String;)Lfm/mitavik/IAction0;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 137, 98, 127, 2, 100, 124, 163, 99})]
        public static IAction0 findIActionDelegate0WithId(java.util.List actions, string id) {
            // The loop walks a new ArrayList copied from the argument. Changes made to the passed
            // list during the walk therefore don't affect it. A null list fails at this copy with
            // NullPointerException.
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) actions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                // The cast runs before any test, so an element of an unrelated type makes the
                // search fail instead of being skipped. A null element passes the cast and then
                // fails the is-check.
                IAction0 action0 = (IAction0) (object) iterator.next();
                // id.equals(getId()) is false when getId returns null, so such entries never
                // match. List order decides ties: with two entries both carrying id "a", the
                // earlier one is returned.
                if (id != null && action0 is IActionDelegate0 && (java.lang.String.instancehelper_equals(id, (object) ((IActionDelegate0) (object) action0).getId())))
                    return action0;
            }

            // With a null id the loop still visits every element without matching any, and ends
            // here.
            return null;
        }

        /// <summary>
        /// Same snapshot search as findIActionDelegate0WithId, for IAction1 entries that also
        /// implement IActionDelegate1.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IAction1<TT;>;>;Ljava/lang/String;)Lfm/mitavik/IAction1<TT;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 135, 162, 127, 2, 100, 124, 163, 99})]
        public static IAction1 findIActionDelegate1WithId(java.util.List actions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) actions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IAction1 action1 = (IAction1) (object) iterator.next();
                if (id != null && action1 is IActionDelegate1 && (java.lang.String.instancehelper_equals(id, (object) ((IActionDelegate1) (object) action1).getId())))
                    return action1;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IAction2 entries that also implement IActionDelegate2. The
        /// first matching entry in list order is returned.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IAction2<TT1;TT2;>;>;Ljava/lang/String;)Lfm/mitavik/IAction2<TT1;TT2;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 132, 98, 127, 2, 100, 124, 163, 99})]
        public static IAction2 findIActionDelegate2WithId(java.util.List actions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) actions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IAction2 action2 = (IAction2) (object) iterator.next();
                if (id != null && action2 is IActionDelegate2 && (java.lang.String.instancehelper_equals(id, (object) ((IActionDelegate2) (object) action2).getId())))
                    return action2;
            }

            return null;
        }


        /// <summary>
        /// Returns the object typed as toClass, or null.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(Ljava/lang/Object;Ljava/lang/Class<TT;>;)TT;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 140, 98, 127, 4, 98})]
        public static object tryCast(object @object, java.lang.Class toClass) {
            // Class.cast returns null for a null object and throws ClassCastException for an
            // object that isn't an instance of toClass. The catch turns that failure into null
            // too, so a caller can't tell a null input from a failed cast.
            try {
                return toClass.cast(@object);
            }
            catch (java.lang.Exception) {
            }

            return null;
        }

        /// <summary>
        /// Stores value + 1 through set.invoke(target, boxed Integer), then returns the new value
        /// when prefix is true and the old one otherwise. Example: value 5 stores 6 and returns 6
        /// with prefix, or 5 without.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(TT;ILfm/mitavik/IAction2<TT;Ljava/lang/Integer;>;Z)I")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 89, 65, 67, 101, 110, 100, 131})]
        public static int increment(object target, int value, IAction2 set, bool prefix) {
            int result = value + 1;
            // The setter always runs before the return, so postfix mode still stores the new
            // value.
            set.invoke(target, java.lang.Integer.valueOf(result));
            return prefix ? result : value;
        }

        /// <summary>
        /// Mirror of the int increment. Example: value 0 stores -1 and returns -1 with prefix, or 0
        /// without.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(TT;ILfm/mitavik/IAction2<TT;Ljava/lang/Integer;>;Z)I")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 92, 129, 67, 101, 110, 100, 131})]
        public static int decrement(object target, int value, IAction2 set, bool prefix) {
            int result = value - 1;
            set.invoke(target, java.lang.Integer.valueOf(result));
            return prefix ? result : value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            159, 63, 130, 135, 104, 136, 105, 103, 105, 105, 103, 105, 135, 145, 108, 105, 103, 105, 103, 105, 103, 105,
            103, 105, 135, 209
        })]
        private static string getLibraryPath() {
            // The operating system and architecture are each read once from the Platform instance.
            // The leading slash on every returned folder makes getResourceAsStream resolve it from
            // the resource root, not from Global's package.
            IPlatform platformInstance = Platform.getInstance();
            OperatingSystem operatingSystem = platformInstance.getOperatingSystem();
            Architecture architecture = platformInstance.getArchitecture();
            // OperatingSystem.MacOS has a single folder and ignores the architecture.
            if (operatingSystem == OperatingSystem.MacOS)
                return "/libs/mac_x64";
            // OperatingSystem.Windows supports only Architecture.X86 and Architecture.X64. Any other
            // architecture throws instead of returning a path.
            if (operatingSystem == OperatingSystem.Windows) {
                if (architecture == Architecture.X86)
                    return "/libs/win_x86";
                if (architecture == Architecture.X64)
                    return "/libs/win_x64";
                string @string = "Unsupported arch.";
                // None of the RuntimeExceptions thrown here are caught by loadLibrary. They reach
                // its caller instead of becoming a false result.
                throw new java.lang.RuntimeException(@string);
            }

            // OperatingSystem.Linux accepts five architectures, each with its own folder.
            if (operatingSystem == OperatingSystem.Linux) {
                if (architecture == Architecture.X86)
                    return "/libs/linux_x86";
                if (architecture == Architecture.X64)
                    return "/libs/linux_x64";
                if (architecture == Architecture.Armv7)
                    return "/libs/linux_armv7";
                if (architecture == Architecture.Armv8)
                    return "/libs/linux_armv8";
                if (architecture == Architecture.Arm64)
                    return "/libs/linux_arm64";
                string string2 = "Unknown or unsupported arch.";
                throw new java.lang.RuntimeException(string2);
            }

            // Every other operating system throws. loadLibrary only reaches this method when the
            // system is not OperatingSystem.Android.
            string string1 = "Unknown or unsupported os.";
            throw new java.lang.RuntimeException(string1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort) 6)]
        public Global() {
        }

        /// <summary>
        /// Same snapshot search, for IAction3 entries that also implement IActionDelegate3.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IAction3<TT1;TT2;TT3;>;>;Ljava/lang/String;)Lfm/mitavik/IAction3<TT1;TT2;TT3;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 130, 162, 127, 2, 100, 124, 163, 99})]
        public static IAction3 findIActionDelegate3WithId(java.util.List actions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) actions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IAction3 action3 = (IAction3) (object) iterator.next();
                if (id != null && action3 is IActionDelegate3 && (java.lang.String.instancehelper_equals(id, (object) ((IActionDelegate3) (object) action3).getId())))
                    return action3;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IAction4 entries that also implement IActionDelegate4.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IAction4<TT1;TT2;TT3;TT4;>;>;Ljava/lang/String;)Lfm/mitavik/IAction4<TT1;TT2;TT3;TT4;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 127, 98, 127, 2, 100, 124, 163, 99})]
        public static IAction4 findIActionDelegate4WithId(java.util.List actions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) actions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IAction4 action4 = (IAction4) (object) iterator.next();
                if (id != null && action4 is IActionDelegate4 && (java.lang.String.instancehelper_equals(id, (object) ((IActionDelegate4) (object) action4).getId())))
                    return action4;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IAction5 entries that also implement IActionDelegate5.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;T5:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IAction5<TT1;TT2;TT3;TT4;TT5;>;>;Ljava/lang/String;)Lfm/mitavik/IAction5<TT1;TT2;TT3;TT4;TT5;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 125, 162, 127, 2, 100, 124, 163, 99})]
        public static IAction5 findIActionDelegate5WithId(java.util.List actions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) actions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IAction5 action5 = (IAction5) (object) iterator.next();
                if (id != null && action5 is IActionDelegate5 && (java.lang.String.instancehelper_equals(id, (object) ((IActionDelegate5) (object) action5).getId())))
                    return action5;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IAction6 entries that also implement IActionDelegate6.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;T5:Ljava/lang/Object;T6:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IAction6<TT1;TT2;TT3;TT4;TT5;TT6;>;>;Ljava/lang/String;)Lfm/mitavik/IAction6<TT1;TT2;TT3;TT4;TT5;TT6;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 122, 98, 127, 2, 100, 124, 163, 99})]
        public static IAction6 findIActionDelegate6WithId(java.util.List actions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) actions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IAction6 action6 = (IAction6) (object) iterator.next();
                if (id != null && action6 is IActionDelegate6 && (java.lang.String.instancehelper_equals(id, (object) ((IActionDelegate6) (object) action6).getId())))
                    return action6;
            }

            return null;
        }

        /// <summary>
        /// Function counterpart of the action searches. It returns the first IFunction0 entry that
        /// also implements IFunctionDelegate0 and whose getId equals id, or null.
        /// </summary>
        [Signature(
            "<R:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IFunction0<TR;>;>;Ljava/lang/String;)Lfm/mitavik/IFunction0<TR;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 120, 162, 127, 2, 100, 124, 163, 99})]
        public static IFunction0 findIFunctionDelegate0WithId(java.util.List functions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) functions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IFunction0 function0 = (IFunction0) (object) iterator.next();
                if (id != null && function0 is IFunctionDelegate0 && (java.lang.String.instancehelper_equals(id, (object) ((IFunctionDelegate0) (object) function0).getId())))
                    return function0;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IFunction1 entries that also implement IFunctionDelegate1.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;R:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IFunction1<TT;TR;>;>;Ljava/lang/String;)Lfm/mitavik/IFunction1<TT;TR;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 117, 98, 127, 2, 100, 124, 163, 99})]
        public static IFunction1 findIFunctionDelegate1WithId(java.util.List functions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) functions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IFunction1 function1 = (IFunction1) (object) iterator.next();
                if (id != null && function1 is IFunctionDelegate1 && (java.lang.String.instancehelper_equals(id, (object) ((IFunctionDelegate1) (object) function1).getId())))
                    return function1;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IFunction2 entries that also implement IFunctionDelegate2.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;R:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IFunction2<TT1;TT2;TR;>;>;Ljava/lang/String;)Lfm/mitavik/IFunction2<TT1;TT2;TR;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 115, 162, 127, 2, 100, 124, 163, 99})]
        public static IFunction2 findIFunctionDelegate2WithId(java.util.List functions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) functions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IFunction2 function2 = (IFunction2) (object) iterator.next();
                if (id != null && function2 is IFunctionDelegate2 && (java.lang.String.instancehelper_equals(id, (object) ((IFunctionDelegate2) (object) function2).getId())))
                    return function2;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IFunction3 entries that also implement IFunctionDelegate3.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;R:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IFunction3<TT1;TT2;TT3;TR;>;>;Ljava/lang/String;)Lfm/mitavik/IFunction3<TT1;TT2;TT3;TR;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 112, 98, 127, 2, 100, 124, 163, 99})]
        public static IFunction3 findIFunctionDelegate3WithId(java.util.List functions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) functions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IFunction3 function3 = (IFunction3) (object) iterator.next();
                if (id != null && function3 is IFunctionDelegate3 && (java.lang.String.instancehelper_equals(id, (object) ((IFunctionDelegate3) (object) function3).getId())))
                    return function3;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IFunction4 entries that also implement IFunctionDelegate4.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;R:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IFunction4<TT1;TT2;TT3;TT4;TR;>;>;Ljava/lang/String;)Lfm/mitavik/IFunction4<TT1;TT2;TT3;TT4;TR;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 110, 162, 127, 2, 100, 124, 163, 99})]
        public static IFunction4 findIFunctionDelegate4WithId(java.util.List functions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) functions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IFunction4 function4 = (IFunction4) (object) iterator.next();
                if (id != null && function4 is IFunctionDelegate4 && (java.lang.String.instancehelper_equals(id, (object) ((IFunctionDelegate4) (object) function4).getId())))
                    return function4;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IFunction5 entries that also implement IFunctionDelegate5.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;T5:Ljava/lang/Object;R:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IFunction5<TT1;TT2;TT3;TT4;TT5;TR;>;>;Ljava/lang/String;)Lfm/mitavik/IFunction5<TT1;TT2;TT3;TT4;TT5;TR;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 107, 98, 127, 2, 100, 124, 163, 99})]
        public static IFunction5 findIFunctionDelegate5WithId(java.util.List functions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) functions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IFunction5 function5 = (IFunction5) (object) iterator.next();
                if (id != null && function5 is IFunctionDelegate5 && (java.lang.String.instancehelper_equals(id, (object) ((IFunctionDelegate5) (object) function5).getId())))
                    return function5;
            }

            return null;
        }

        /// <summary>
        /// Same snapshot search, for IFunction6 entries that also implement IFunctionDelegate6.
        /// </summary>
        [Signature(
            "<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;T5:Ljava/lang/Object;T6:Ljava/lang/Object;R:Ljava/lang/Object;>(Ljava/util/List<Lfm/mitavik/IFunction6<TT1;TT2;TT3;TT4;TT5;TT6;TR;>;>;Ljava/lang/String;)Lfm/mitavik/IFunction6<TT1;TT2;TT3;TT4;TT5;TT6;TR;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 105, 162, 127, 2, 100, 124, 163, 99})]
        public static IFunction6 findIFunctionDelegate6WithId(java.util.List functions, string id) {
            java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) functions).iterator();
            while (true) {
                if (!iterator.hasNext()) {
                    break;
                }

                IFunction6 function6 = (IFunction6) (object) iterator.next();
                if (id != null && function6 is IFunctionDelegate6 && (java.lang.String.instancehelper_equals(id, (object) ((IFunctionDelegate6) (object) function6).getId())))
                    return function6;
            }

            return null;
        }

        /// <summary>
        /// Decrements a byte treated as a signed Java byte and stores it through the setter.
        /// Example: value 0 gives result -1, stores Byte -1, and returns 255 with prefix, or 0
        /// without.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(TT;BLfm/mitavik/IAction2<TT;Ljava/lang/Byte;>;Z)B")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 102, 129, 70, 102, 110, 100, 131})]
        public static byte decrement(object target, byte value, IAction2 set, bool prefix) {
            // Reading the byte as sbyte gives it its signed value, so 200 becomes -56 before the
            // arithmetic.
            int extended = (sbyte) value;
            // The uint subtraction wraps, and the sbyte cast keeps only the low 8 bits. A value of
            // -128 therefore becomes 127, not -129.
            sbyte result = (sbyte) ((uint) extended - 1U);
            // The boxed Byte carries the same 8 bits as the signed result.
            set.invoke(target, java.lang.Byte.valueOf((byte) result));
            // Casting extended back to byte restores the caller's original bits for the postfix
            // return.
            return prefix ? (byte) result : (byte) extended;
        }

        /// <summary>
        /// Increment counterpart. Example: value 127 gives result -128, stores Byte -128, and
        /// returns 128 with prefix, or 127 without.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(TT;BLfm/mitavik/IAction2<TT;Ljava/lang/Byte;>;Z)B")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 99, 65, 70, 102, 110, 100, 131})]
        public static byte increment(object target, byte value, IAction2 set, bool prefix) {
            int extended = (sbyte) value;
            sbyte result = (sbyte) ((uint) extended + 1U);
            set.invoke(target, java.lang.Byte.valueOf((byte) result));
            return prefix ? (byte) result : (byte) extended;
        }

        /// <summary>
        /// Short decrement, wrapping through the same uint arithmetic. Example: -32768 becomes
        /// 0xFFFF8000 as uint, minus one is 0xFFFF7FFF, and the short cast keeps 0x7FFF, so 32767
        /// is stored.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(TT;SLfm/mitavik/IAction2<TT;Ljava/lang/Short;>;Z)S")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 97, 129, 69, 102, 110, 100, 131})]
        public static short decrement(object target, short value, IAction2 set, bool prefix) {
            int extended = value;
            short result = (short) ((uint) extended - 1U);
            set.invoke(target, java.lang.Short.valueOf(result));
            return prefix ? result : (short) extended;
        }

        /// <summary>
        /// Short increment. Example: 32767 becomes 32768 as uint, and the short cast keeps 0x8000,
        /// so -32768 is stored. Without prefix, 32767 is returned.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(TT;SLfm/mitavik/IAction2<TT;Ljava/lang/Short;>;Z)S")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 94, 65, 69, 102, 110, 100, 131})]
        public static short increment(object target, short value, IAction2 set, bool prefix) {
            int extended = value;
            short result = (short) ((uint) extended + 1U);
            set.invoke(target, java.lang.Short.valueOf(result));
            return prefix ? result : (short) extended;
        }

        /// <summary>
        /// Long decrement: stores value - 1 as a boxed Long. It returns the new value with prefix
        /// and the original value without.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(TT;JLfm/mitavik/IAction2<TT;Ljava/lang/Long;>;Z)J")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 87, 129, 67, 102, 110, 100, 131})]
        public static long decrement(object target, long value, IAction2 set, bool prefix) {
            long result = value - 1L;
            set.invoke(target, java.lang.Long.valueOf(result));
            return prefix ? result : value;
        }

        /// <summary>
        /// Long increment: stores value + 1 as a boxed Long and follows the same prefix rule as the
        /// other overloads.
        /// </summary>
        [Signature(
            "<T:Ljava/lang/Object;>(TT;JLfm/mitavik/IAction2<TT;Ljava/lang/Long;>;Z)J")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 84, 65, 67, 102, 110, 100, 131})]
        public static long increment(object target, long value, IAction2 set, bool prefix) {
            long result = value + 1L;
            set.invoke(target, java.lang.Long.valueOf(result));
            return prefix ? result : value;
        }

        /// <summary>
        /// Returns true only once a library has actually been loaded. Non-Android false results
        /// come from a failed delete, both resource names missing, an IOException during the copy,
        /// or an UnsatisfiedLinkError. A RuntimeException from getLibraryPath propagates instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            159, 81, 98, 213, 108, 157, 130, 127, 22, 227, 69, 104, 157, 141, 106, 114, 108, 146, 136, 205, 127, 15, 133,
            127, 15, 101, 127, 1, 169, 111, 141, 144, 143, 104, byte.MaxValue, 0, 70, 227, 60, 131, 104, 227, 70,
            byte.MaxValue, 12, 71, 227, 59, 131, 127, 45, 104, 131
        })]
        public static bool loadLibrary(string library) {
            // On OperatingSystem.Android the library is loaded by name through the normal search path,
            // with no extraction and no call to getLibraryPath. A link failure is logged and
            // reported as false.
            if (Platform.getInstance().getOperatingSystem() == OperatingSystem.Android) {
                try {
                    // The cached CallerID is passed along with the name, and the same one is used
                    // for the absolute-path load further down.
                    java.lang.System.loadLibrary(library, getCallerId());
                    return true;
                }
                catch (java.lang.UnsatisfiedLinkError ex) {
                    Log.error(
                        ("Unable to load " + library + ".  Message: " +
                         java.lang.Throwable.instancehelper_getMessage((System.Exception) ex)));
                    return false;
                }
            }

            // mapLibraryName turns the bare name into the platform file name; on Windows, for
            // example, "foo" becomes "foo.dll".
            string mappedName = java.lang.System.mapLibraryName(library);
            // The temp copy always gets a "lib" prefix, so that Windows example is written as
            // libfoo.dll.
            string fileName = "lib" + mappedName;
            string property = java.lang.System.getProperty("java.io.tmpdir");
            java.io.File tempFolder = new java.io.File(property);
            // The mkdirs result isn't checked. If the folder still can't be created, the
            // FileOutputStream below fails with an IOException, which the catch turns into false.
            if (!tempFolder.exists())
                tempFolder.mkdirs();
            java.io.File libraryFile = new java.io.File(tempFolder, fileName);
            // Removing any earlier copy forces a fresh extraction, so a library left over from an
            // earlier run or from a failed copy is never reused. If the delete fails (for example,
            // because the file is still held open), nothing is loaded and the method returns false.
            if (libraryFile.exists() && !libraryFile.delete()) {
                Log.error("Unable to replace " + libraryFile.getAbsolutePath() + " for " + library);
                return false;
            }
            // This call comes after the delete, so on an unsupported platform the earlier copy is
            // already gone when the exception leaves the method.
            string libraryPath = getLibraryPath();
            // Any earlier copy was deleted just above, so the file is normally absent here and
            // extraction runs.
            if (!libraryFile.exists()) {
                try {
                    // Two resource names are tried in order: the mapped name, then the mapped name
                    // with "lib" in front. On Linux x64 with "foo", these are
                    // /libs/linux_x64/libfoo.so and then /libs/linux_x64/liblibfoo.so.
                    java.io.InputStream inputStream =
                        ikvm.@internal.ClassLiteral<Global>.Value.getResourceAsStream(libraryPath + "/" + mappedName);
                    if (inputStream == null) {
                        inputStream = ikvm.@internal.ClassLiteral<Global>.Value.getResourceAsStream(libraryPath +
                            "/lib" + mappedName);
                        if (inputStream == null) {
                            // Missing resources are logged only at debug level, unlike the other
                            // failures, which use Log.error or a stack trace.
                            Log.debug("Unable to load " + library);
                            return false;
                        }
                    }

                    java.io.BufferedOutputStream bufferedOutputStream =
                        new java.io.BufferedOutputStream((java.io.OutputStream) new java.io.FileOutputStream(libraryFile));
                    // The copy loop moves up to 1024 bytes at a time and stops when read returns
                    // -1 at end of stream.
                    byte[] buffer = new byte[1024];
                    int count;
                    while ((count = inputStream.read(buffer)) > 0)
                        bufferedOutputStream.write(buffer, 0, count);
                    // Both streams are closed only after a full copy, so the buffered bytes reach
                    // the file before System.load reads it.
                    inputStream.close();
                    ((java.io.FilterOutputStream) bufferedOutputStream).close();
                }
                catch (java.io.IOException ex) {
                    // Any IOException from opening, reading, writing or closing ends the attempt
                    // with false.
                    java.lang.Throwable.instancehelper_printStackTrace((System.Exception) ex);
                    return false;
                }
            }

            try {
                // Loads by absolute path, so no library search path is involved. Errors other than
                // UnsatisfiedLinkError are not caught here.
                java.lang.System.load(libraryFile.getAbsolutePath(), getCallerId());
            }
            catch (java.lang.UnsatisfiedLinkError ex) {
                Log.error(("Error loading library " + library + " from " + libraryFile.getAbsolutePath() +
                           ".  Error message: " + java.lang.Throwable.instancehelper_getMessage((System.Exception) ex)));
                java.lang.Throwable.instancehelper_printStackTrace((System.Exception) ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the CallerIdImpl on first call and hands back that same instance afterwards.
        /// </summary>
        internal static ikvm.@internal.CallerID getCallerId() {
            if (callerId == null)
                callerId = new Global.CallerIdImpl();
            return callerId;
        }

        /// <summary>
        /// Empty subclass of IKVM's CallerID. Its one cached instance is what getCallerId supplies
        /// to the load calls.
        /// </summary>
        private sealed class CallerIdImpl : ikvm.@internal.CallerID {
            internal CallerIdImpl() {
            }
        }
    }
}
