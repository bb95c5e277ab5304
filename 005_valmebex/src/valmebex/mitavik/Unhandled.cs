namespace valmebex.mitavik
{
 /// <summary>An unhandled exception.</summary>
 public class Unhandled : java.lang.Object
 {
   /// <summary>Logs an unhandled exception.</summary>
   /// <param name="ex">The unhandled exception.</param>
   /// <param name="source">The source of the unhandled exception.</param>
   public static void logException(java.lang.Exception ex, string source)
   {
     // Only logs; the exception is not rethrown, so the caller carries on.
     Log.error("An exception in user code (" + source + ") was unhandled.", ex);
   }
 }
}
