/*
 * Shuts down a communication object by trying a graceful Close, printing any exception message to
 * the console, and then always calling Abort.
 */
using System;
using System.ServiceModel;

namespace WcfIpcLib.Extensions
{
    public static class ICommunicationObjectExtension
    {
        public static void CloseChannel(this ICommunicationObject channel)
        {
            try
            {

                channel.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                channel.Abort();
            }
        }
    }
}
