/*
 * Creates WebSocketTransfer instances through a replaceable static IFunction1, installing a
 * default that builds a WebSocketWebRequestTransfer when none is set. getWebSocketTransfer also
 * falls back to that default whenever the installed function returns null.
 */
using System;
using ikvm.runtime;
using java.lang;

namespace valmebex.mitavik
{
    public class WebSocketTransferFactory
        : java.lang.Object
    {
        /// <summary>
        /// Static and shared by every caller; a null value means the default function is installed
        /// on the next getWebSocketTransfer call.
        /// </summary>
        private static IFunction1 _createWebSocketTransfer;

        internal static WebSocketTransfer defaultCreateWebSocketTransfer(string url)
        {
            return new WebSocketWebRequestTransfer(url);
        }

        public static IFunction1 getCreateWebSocketTransfer()
        {
            return _createWebSocketTransfer;
        }

        public static WebSocketTransfer getWebSocketTransfer(string url)
        {
            if (getCreateWebSocketTransfer() == null)
            {
                setCreateWebSocketTransfer(new DefaultCreateWebSocketTransferFunction());
            }
            // The cast throws InvalidCastException if a custom function returns an object that is
            // not a WebSocketTransfer; a null result instead falls through to the default below.
            WebSocketTransfer webSocketTransfer = (WebSocketTransfer)getCreateWebSocketTransfer().invoke(url);
            if (webSocketTransfer == null)
            {
                webSocketTransfer = defaultCreateWebSocketTransfer(url);
            }
            return webSocketTransfer;
        }

        public static void setCreateWebSocketTransfer(IFunction1 value)
        {
            global::valmebex.mitavik.WebSocketTransferFactory._createWebSocketTransfer = value;
        }

        internal sealed class DefaultCreateWebSocketTransferFunction
            : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            public WebSocketTransfer invoke(string url)
            {
                return WebSocketTransferFactory.defaultCreateWebSocketTransfer(url);
            }

            internal DefaultCreateWebSocketTransferFunction()
            {
            }

            /// <summary>
            /// Identifier string for this function, naming the default factory method it forwards
            /// to.
            /// </summary>
            public string getId()
            {
                return "fm.mitavik.WebSocketTransferFactory.defaultCreateWebSocketTransfer";
            }

            /// <summary>
            /// Untyped IFunction1 entry point; casts the argument to string and forwards to the
            /// typed overload, so an argument that is not a string throws on the cast.
            /// </summary>
            public object invoke(object @object)
            {
                return invoke((string)@object);
            }
        }
    }
}
