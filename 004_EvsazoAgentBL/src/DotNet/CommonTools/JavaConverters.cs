using System;

namespace Evsazo.Agent.BL.DotNet.CommonTools
{
    /// <summary>
    /// Provides methods for converting between .NET primitive types and their corresponding Java object types.
    /// </summary>
    /// <remarks>
    /// This class bridges the gap between .NET's value types (like int, bool) and Java's object wrapper classes
    /// (like java.lang.Integer, java.lang.Boolean) to facilitate interoperability between the two platforms.
    /// </remarks>
    internal static class JavaConverters
    {
        /// <summary>
        /// Converts a .NET <see cref="int"/> to a Java <see cref="java.lang.Integer"/>.
        /// </summary>
        /// <param name="val">The .NET integer value to convert.</param>
        /// <returns>A Java Integer object containing the specified value.</returns>
        /// <example>
        /// <code>
        /// int netInt = 42;
        /// java.lang.Integer javaInt = netInt.ToJavaInteger();
        /// </code>
        /// </example>
        public static java.lang.Integer ToJavaInteger(this int val)
        {
            // Each call allocates a new wrapper object, so compare results with equals, not
            // reference identity.
            return new java.lang.Integer(val);
        }
        
        /// <summary>
        /// Converts a .NET <see cref="long"/> to a Java <see cref="java.lang.Long"/>.
        /// </summary>
        /// <param name="val">The .NET long value to convert.</param>
        /// <returns>A Java Long object containing the specified value.</returns>
        /// <example>
        /// <code>
        /// long netLong = 9223372036854775807L;
        /// java.lang.Long javaLong = netLong.ToJavaLong();
        /// </code>
        /// </example>
        public static java.lang.Long ToJavaLong(this long val)
        {
            return new java.lang.Long(val);
        }
        
        /// <summary>
        /// Converts a .NET <see cref="float"/> to a Java <see cref="java.lang.Float"/>.
        /// </summary>
        /// <param name="val">The .NET float value to convert.</param>
        /// <returns>A Java Float object containing the specified value.</returns>
        /// <example>
        /// <code>
        /// float netFloat = 3.14f;
        /// java.lang.Float javaFloat = netFloat.ToJavaFloat();
        /// </code>
        /// </example>
        public static java.lang.Float ToJavaFloat(this float val)
        {
            return new java.lang.Float(val);
        }
        
        /// <summary>
        /// Converts a .NET <see cref="double"/> to a Java <see cref="java.lang.Double"/>.
        /// </summary>
        /// <param name="val">The .NET double value to convert.</param>
        /// <returns>A Java Double object containing the specified value.</returns>
        /// <example>
        /// <code>
        /// double netDouble = 3.14159265359;
        /// java.lang.Double javaDouble = netDouble.ToJavaDouble();
        /// </code>
        /// </example>
        public static java.lang.Double ToJavaDouble(this double val)
        {
            return new java.lang.Double(val);
        }
        
        /// <summary>
        /// Converts a .NET <see cref="bool"/> to a Java <see cref="java.lang.Boolean"/>.
        /// </summary>
        /// <param name="val">The .NET boolean value to convert.</param>
        /// <returns>A Java Boolean object containing the specified value.</returns>
        /// <example>
        /// <code>
        /// bool netBool = true;
        /// java.lang.Boolean javaBool = netBool.ToJavaBoolean();
        /// </code>
        /// </example>
        public static java.lang.Boolean ToJavaBoolean(this bool val)
        {
            return new java.lang.Boolean(val);
        }
        
        /// <summary>
        /// Converts a Java <see cref="java.lang.Boolean"/> to a .NET <see cref="bool"/>.
        /// </summary>
        /// <param name="val">The Java Boolean value to convert.</param>
        /// <returns>The corresponding .NET boolean value.</returns>
        /// <remarks>
        /// If the input Java Boolean is null, this method returns false.
        /// </remarks>
        /// <example>
        /// <code>
        /// java.lang.Boolean javaBool = new java.lang.Boolean(true);
        /// bool netBool = JavaConverters.ToNetBoolean(javaBool);
        /// 
        /// // Handles null inputs
        /// java.lang.Boolean nullJavaBool = null;
        /// bool result = JavaConverters.ToNetBoolean(nullJavaBool); // Returns false
        /// </code>
        /// </example>
        public static bool ToNetBoolean(java.lang.Boolean val)
        {
            // A null input maps to false, so null and a real false cannot be told apart.
            return val != null && val.booleanValue();
        }
        
        /// <summary>
        /// Converts a Java <see cref="java.lang.Integer"/> to a .NET <see cref="int"/>.
        /// </summary>
        /// <param name="val">The Java Integer value to convert.</param>
        /// <returns>The corresponding .NET integer value.</returns>
        /// <remarks>
        /// If the input Java Integer is null, this method returns 0.
        /// </remarks>
        /// <example>
        /// <code>
        /// java.lang.Integer javaInt = new java.lang.Integer(42);
        /// int netInt = JavaConverters.ToNetInt(javaInt);
        /// 
        /// // Handles null inputs
        /// java.lang.Integer nullJavaInt = null;
        /// int result = JavaConverters.ToNetInt(nullJavaInt); // Returns 0
        /// </code>
        /// </example>
        public static int ToNetInt(java.lang.Integer val)
        {
            // A null input maps to 0, so null and a real zero cannot be told apart.
            return val == null ? 0 : val.intValue();
        }
    }
}
