/*
 * Creates a channel and tests it by reflection, invoking a named parameterless contract method
 * until a call succeeds, then returns that channel. Each failed call replaces the channel and
 * waits one second before retrying.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using log4net;

namespace WcfIpcLib.Extensions
{
    public static class ChannelFactoryExtension<T>
    {
        private readonly static ILog log = LogManager.GetLogger(typeof(ChannelFactoryExtension<T>));

        public static T CreateChannelAndWaitForConnectionEstablished(ChannelFactory<T> factory, string func, int timeout)
        {
            T channel = factory.CreateChannel();

            var type = typeof(T);

            var method = type.GetMethod(func);

            if (method == null)
            {
                throw new MissingMethodException(String.Format("\"{0}\" not found in \"{1}\"", func, type.FullName));
            }

            int accumulatedTimeout = 0;
            // The timeout is in milliseconds, and -1 waits forever. For example, with a timeout of
            // 2500, attempts run at 0, 1000 and 2000 accumulated ms; the count then reaches 3000,
            // which exceeds the timeout, so TimeoutException is thrown.
            while (accumulatedTimeout <= timeout || timeout == -1)
            {
                try
                {
                    method.Invoke(channel, null);
                    return channel;
                }
                catch (TargetInvocationException)
                {
                    channel = factory.CreateChannel();
                    Thread.Sleep(1000);
                    accumulatedTimeout += 1000;
                }
            }

            throw new TimeoutException();
        }
    }
}
