/*
 * Pairs an HTTP request's arguments with a callback so both can be passed around as one object;
 * both stay null until their setters run.
 */
using System;
using ikvm.runtime;
using java.lang;

namespace valmebex.mitavik
{
    internal class WebSocketRequest
        : java.lang.Object
    {
        private HttpRequestArgs _args;
        /// <summary>
        /// Only stored and returned here; nothing in this class invokes it.
        /// </summary>
        private valmebex.mitavik.IAction1 _callback;

        public virtual HttpRequestArgs getArgs()
        {
            return _args;
        }

        public virtual valmebex.mitavik.IAction1 getCallback()
        {
            return _callback;
        }

        public virtual void setArgs(HttpRequestArgs value)
        {
            _args = value;
        }

        public virtual void setCallback(valmebex.mitavik.IAction1 value)
        {
            _callback = value;
        }
    }
}
