/*
 * Supplies do-nothing JSON and logging providers. deserialize and serialize return null whatever
 * they are given. Each log and writeLine override discards its input with no side effect. Code
 * that installs these providers must handle null from serialization and should expect no log
 * output.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;
using Object = System.Object;
using Throwable = System.Exception;

namespace valmebex
{
	
	
	public class NullJsonProvider:valmebex.JsonProvider
	{
		[LineNumberTable(10)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullJsonProvider()
		{
		}

		[Signature("<T:Ljava/lang/Object;>(Ljava/lang/String;)TT;")]
		[LineNumberTable(16)]
		public override System.Object deserialize(System.String valueJson)
		{
			// Null comes back for every input, including well-formed JSON, so a caller cannot tell
			// a parsed null from any other case.
			return null;
		}

		[Signature("<T:Ljava/lang/Object;>(TT;)Ljava/lang/String;")]
		[LineNumberTable(32)]
		public override System.String serialize(System.Object value)
		{
			return null;
		}

	}

    public class NullLogProvider : LogProvider
    {

        [LineNumberTable(10)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullLogProvider() : base()
        {

        }

		[LineNumberTable(14)]
        protected internal override void log(LogLevel level, string message, java.lang.Exception ex)
        {
            
        }

        [LineNumberTable(22)]
        protected internal override void log(LogLevel level, string message)
        {
            
        }

		[LineNumberTable(33)]
        public override void writeLine(string text)
        {
            
        }

    }
}
