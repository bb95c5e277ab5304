/*
 * Logger that appends lines to an Android TextView. Android members are reached only through
 * dynamic member lookups by class name, method name and descriptor. writeLine hands a
 * WriteLineRunnable to the activity's runOnUiThread. That runnable reads the view's current text,
 * appends the line and a newline, writes the result back, and posts a ScrollToBottomRunnable to
 * the view. The scroll runnable works out how far past the visible height the text extends and
 * scrolls there, or back to the top. Each handle is resolved on first use and cached in a static
 * field. Each nested class has its own CallerID for its lookups.
 */
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex
{
    public class TextViewLogProvider : LogProvider
    {
        /// <summary>
        /// Held as plain objects; the constructor checks their runtime types.
        /// </summary>
        private object _activity;
        private object _textView;
        /// <summary>
        /// Static caches stay null until the first call that needs them.
        /// </summary>
        internal static java.lang.Class activityClassLiteral;
        private static CallerID callerIdentifier;
        internal static java.lang.Class textViewClassLiteral;
        internal static MHV<object, java.lang.Runnable> runOnUiThreadHandle;

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable((ushort)9)]
        internal static object accessTextView(TextViewLogProvider x0)
        {
            // Lets the nested runnables read the private view field.
            return x0._textView;
        }

        [LineNumberTable(new byte[] {
            159,
            137,
            65,
            95,
            0,
            105,
            104,
            104,
            106
        })]
        public TextViewLogProvider(object activity, object textView, LogLevel level)
        {
            // The cast result is discarded; the call only checks the argument against
            // android.app.Activity, so a wrong type fails here rather than on the first write. A
            // null argument skips the check.
            if (activity != null)
                ByteCodeHelper.DynamicCast(activity, activityClass());
            // Same check for the view, against android.widget.TextView.
            if (textView != null)
                ByteCodeHelper.DynamicCast(textView, textViewClass());
            this._activity = activity;
            this._textView = textView;
            this.setLevel(level);
        }

        [LineNumberTable(new byte[] {
            159,
            135,
            66,
            245,
            90
        })]
        public override void writeLine(string text)
        {
            object activity = this._activity;
            // The view must be changed on the UI thread, so the update is wrapped in a runnable.
            // writeLine returns without waiting for it.
            java.lang.Runnable runnable = new WriteLineRunnable(this, text);
            runOnUiThread(activity, runnable);
        }

        [LineNumberTable(new byte[] {
            159,
            128,
            130,
            127,
            8
        })]
        protected internal override void log(LogLevel level, string message)
        {
            // Uses Java formatting with %s placeholders to put the level prefix before the
            // message.
            this.writeLine(java.lang.String.format("%s %s", new object[2]
            {
                (object) LogProvider.getPrefix(level, true),
                (object) message
            }));
        }

        [LineNumberTable(new byte[] {
            159,
            127,
            162,
            103,
            109,
            127,
            8
        })]
        protected internal override void log(LogLevel level, string message, java.lang.Exception ex)
        {
            // The full stack trace is printed into a string through a PrintWriter over a
            // StringWriter, so the view shows every frame.
            java.io.StringWriter @object = new java.io.StringWriter();
            java.lang.Throwable.instancehelper_printStackTrace(ex, new java.io.PrintWriter(@object));
            // Re-enters the two-argument log, which adds the level prefix.
            this.log(level, java.lang.String.format("%s\n%s", new object[2]
            {
                (object) message,
                (object) @object.toString()
            }));
        }

        internal static java.lang.Class activityClass()
        {
            // Resolves the class by name at run time and caches it; later calls reuse the cached
            // value.
            if (activityClassLiteral == null)
                activityClassLiteral = ByteCodeHelper.DynamicClassLiteral("android.app.Activity", callerID());
            return activityClassLiteral;
        }

        internal static CallerID callerID()
        {
            // One CallerID instance is created lazily and shared by all lookups made from this
            // class.
            if (callerIdentifier == null)
                callerIdentifier = new TextViewLogProviderCallerID();
            return callerIdentifier;
        }

        internal static java.lang.Class textViewClass()
        {
            if (textViewClassLiteral == null)
                textViewClassLiteral = ByteCodeHelper.DynamicClassLiteral("android.widget.TextView", callerID());
            return textViewClassLiteral;
        }

        internal static void runOnUiThread(object a, java.lang.Runnable b)
        {
            // Looks up Activity.runOnUiThread by name and descriptor on first use, then reuses the
            // cached handle.
            if (runOnUiThreadHandle == null)
                runOnUiThreadHandle = ByteCodeHelper.DynamicBinderMemberLookup<MHV<object, java.lang.Runnable>>(5, "android.app.Activity", "runOnUiThread", "(Ljava.lang.Runnable;)V", callerID());
            runOnUiThreadHandle.Invoke(a, b);
        }

        [EnclosingMethod(null, "writeLine", "(Ljava.lang.String;)V")]
        internal class WriteLineRunnable : java.lang.Object, java.lang.Runnable
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal string text;
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal TextViewLogProvider owner;
            /// <summary>
            /// Handles for the TextView members this runnable calls, each bound on first use.
            /// </summary>
            internal static MH<object, java.lang.CharSequence> getTextHandle;
            private static CallerID callerIdentifier;
            internal static MHV<object, java.lang.CharSequence> setTextHandle;
            internal static MH<object, java.lang.Runnable, bool> postHandle;

            [LineNumberTable((ushort)29)]
            internal WriteLineRunnable(TextViewLogProvider owner, string text)
            {
                this.owner = owner;
                this.text = text;
            }

            [LineNumberTable(new byte[] {
                159,
                134,
                66,
                127,
                64,
                252,
                83
            })]
            public virtual void run()
            {
                // Read, append and write back: a view showing "x\n" with text "y" ends up showing
                // "x\ny\n".
                object textView = TextViewLogProvider.accessTextView(this.owner);
                java.lang.StringBuilder builder = new java.lang.StringBuilder();
                java.lang.CharSequence current = getText(TextViewLogProvider.accessTextView(this.owner));
                string combined = builder.append(current.ToObject()).append(this.text).append("\n").toString();
                setText(textView, java.lang.CharSequence.Cast(combined));
                // The scroll is queued with post so it runs in a later pass of the UI thread,
                // after setText has returned, rather than inline here.
                post(TextViewLogProvider.accessTextView(this.owner), new ScrollToBottomRunnable(this));
            }

            internal static java.lang.CharSequence getText(object a)
            {
                if (getTextHandle == null)
                    getTextHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<object, java.lang.CharSequence>>(5, "android.widget.TextView", "getText", "()Ljava.lang.CharSequence;", callerID());
                return getTextHandle.Invoke(a);
            }

            internal static CallerID callerID()
            {
                if (callerIdentifier == null)
                    callerIdentifier = new WriteLineCallerID();
                return callerIdentifier;
            }

            internal static void setText(object a, java.lang.CharSequence b)
            {
                if (setTextHandle == null)
                    setTextHandle = ByteCodeHelper.DynamicBinderMemberLookup<MHV<object, java.lang.CharSequence>>(5, "android.widget.TextView", "setText", "(Ljava.lang.CharSequence;)V", callerID());
                setTextHandle.Invoke(a, b);
            }

            internal static bool post(object a, java.lang.Runnable b)
            {
                if (postHandle == null)
                    postHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<object, java.lang.Runnable, bool>>(5, "android.widget.TextView", "post", "(Ljava.lang.Runnable;)Z", callerID());
                return postHandle.Invoke(a, b);
            }

            [EnclosingMethod(null, "run", "()V")]
            internal class ScrollToBottomRunnable : java.lang.Object, java.lang.Runnable
            {
                [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
                internal WriteLineRunnable writer;
                internal static MH<object, object> getLayoutHandle;
                private static CallerID callerIdentifier;
                internal static MH<object, int> getLineCountHandle;
                internal static MH<object, int, int> getLineTopHandle;
                internal static MH<object, int> getHeightHandle;
                internal static MHV<object, int, int> scrollToHandle;

                [LineNumberTable((ushort)34)]
                internal ScrollToBottomRunnable(WriteLineRunnable writer)
                {
                    this.writer = writer;
                }

                [LineNumberTable(new byte[] {
                    159,
                    133,
                    98,
                    119,
                    135,
                    127,
                    22,
                    133,
                    222,
                    188
                })]
                public virtual void run()
                {
                    // A null layout means there is nothing to measure yet, so no scroll is
                    // attempted.
                    object layout = getLayout(TextViewLogProvider.accessTextView(this.writer.owner));
                    if (layout == null)
                        return;
                    int lineCount = getLineCount(TextViewLogProvider.accessTextView(this.writer.owner));
                    // The top of line index lineCount, minus the view height, is how far the text
                    // runs past the visible area. For example, a line top of 200 and a height of
                    // 150 give y = 50.
                    int y = getLineTop(layout, lineCount) - getHeight(TextViewLogProvider.accessTextView(this.writer.owner));
                    // Only a positive overflow scrolls down; when the text fits (y is zero or
                    // less) the view is reset to the top.
                    if (y > 0)
                    {
                        scrollTo(TextViewLogProvider.accessTextView(this.writer.owner), 0, y);
                    }
                    else
                    {
                        scrollTo(TextViewLogProvider.accessTextView(this.writer.owner), 0, 0);
                    }
                }

                internal static object getLayout(object a)
                {
                    if (getLayoutHandle == null)
                        getLayoutHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<object, object>>(5, "android.widget.TextView", "getLayout", "()Landroid.text.Layout;", callerID());
                    return getLayoutHandle.Invoke(a);
                }

                internal static CallerID callerID()
                {
                    if (callerIdentifier == null)
                        callerIdentifier = new ScrollCallerID();
                    return callerIdentifier;
                }

                internal static int getLineCount(object a)
                {
                    if (getLineCountHandle == null)
                        getLineCountHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<object, int>>(5, "android.widget.TextView", "getLineCount", "()I", callerID());
                    return getLineCountHandle.Invoke(a);
                }

                internal static int getLineTop(object a, int b)
                {
                    // Unlike the other lookups, this binds to android.text.Layout, so its receiver
                    // is the layout object, not the view.
                    if (getLineTopHandle == null)
                        getLineTopHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<object, int, int>>(5, "android.text.Layout", "getLineTop", "(I)I", callerID());
                    return getLineTopHandle.Invoke(a, b);
                }

                internal static int getHeight(object a)
                {
                    if (getHeightHandle == null)
                        getHeightHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<object, int>>(5, "android.widget.TextView", "getHeight", "()I", callerID());
                    return getHeightHandle.Invoke(a);
                }

                internal static void scrollTo(object a, int b, int c)
                {
                    if (scrollToHandle == null)
                        scrollToHandle = ByteCodeHelper.DynamicBinderMemberLookup<MHV<object, int, int>>(5, "android.widget.TextView", "scrollTo", "(II)V", callerID());
                    scrollToHandle.Invoke(a, b, c);
                }

                /// <summary>
                /// Empty marker type whose instance is passed to this runnable's dynamic lookups.
                /// </summary>
                internal sealed class ScrollCallerID : CallerID
                {
                    internal ScrollCallerID()
                    {
                    }
                }
            }

            /// <summary>
            /// Empty marker type used as the caller for the write runnable's lookups.
            /// </summary>
            internal sealed class WriteLineCallerID : CallerID
            {
                internal WriteLineCallerID()
                {
                }
            }
        }

        /// <summary>
        /// Empty marker type used as the caller for the outer class's lookups.
        /// </summary>
        private sealed class TextViewLogProviderCallerID : CallerID
        {
            internal TextViewLogProviderCallerID()
            {
            }
        }
    }
}
