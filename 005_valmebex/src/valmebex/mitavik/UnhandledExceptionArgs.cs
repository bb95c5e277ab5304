namespace valmebex.mitavik
{
 /// <summary>Unhandled exception arguments.</summary>
 public class UnhandledExceptionArgs : java.lang.Object
 {
   /// <summary>Gets the exception.</summary>
   /// <returns>The unhandled exception.</returns>
   public virtual java.lang.Exception getException()
   {
     return this.__exception;
   }
   private java.lang.Exception __exception;

   /// <summary>Gets whether the exception has been handled.</summary>
   /// <returns>Whether the exception has been handled.</returns>
   public virtual bool getHandled()
   {
     return this._handled;
   }
   /// <summary>Sets whether the exception has been handled.</summary>
   /// <param name="value">Whether the exception has been handled.</param>
   public virtual void setHandled(bool value)
   {
     this._handled = value;
   }
   /// <summary>
   /// False until setHandled is called.
   /// </summary>
   private bool _handled;

   /// <summary>Initializes an instance of the event arguments.</summary>
   /// <param name="exception">The exception.</param>
   public UnhandledExceptionArgs(java.lang.Exception exception)
   {
     // The exception is fixed here; there is no setter for it.
     this.__exception = exception;
   }
 }
}
