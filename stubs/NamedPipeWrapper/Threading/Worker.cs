// Stand-in for the NamedPipeWrapper library: runs one job on a background thread and reports its failure.
using System;
using System.Threading;

namespace NamedPipeWrapper.Threading
{
    public class Worker
    {
        public event Action<Exception> Error;

        public void DoWork(Action action)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Error?.Invoke(e);
                }
            }) { IsBackground = true };
            thread.Start();
        }
    }
}
