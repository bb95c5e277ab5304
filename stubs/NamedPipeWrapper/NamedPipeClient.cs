// Stand-in for the NamedPipeWrapper library: connects to a NamedPipeServer and passes typed messages both ways.
using System;
using System.IO.Pipes;
using System.Threading;
using NamedPipeWrapper.Threading;

namespace NamedPipeWrapper
{
    public class NamedPipeClient<TReadWrite> : NamedPipeClient<TReadWrite, TReadWrite> where TReadWrite : class
    {
        public NamedPipeClient(string pipeName, string serverName = ".") : base(pipeName, serverName)
        {
        }
    }

    public class NamedPipeClient<TRead, TWrite> where TRead : class where TWrite : class
    {
        public bool AutoReconnect { get; set; } = true;

        public event ConnectionMessageEventHandler<TRead, TWrite> ServerMessage;
        public event ConnectionEventHandler<TRead, TWrite> Disconnected;
        public event PipeExceptionEventHandler Error;

        private readonly string _pipeName;
        private readonly string _serverName;
        private NamedPipeConnection<TRead, TWrite> _connection;
        private readonly ManualResetEvent _connected = new ManualResetEvent(false);
        private readonly ManualResetEvent _disconnected = new ManualResetEvent(false);
        private volatile bool _closedExplicitly;

        public NamedPipeClient(string pipeName, string serverName = ".")
        {
            _pipeName = pipeName;
            _serverName = serverName;
        }

        public void Start()
        {
            _closedExplicitly = false;
            var worker = new Worker();
            worker.Error += e => Error?.Invoke(e);
            worker.DoWork(ListenSync);
        }

        public void PushMessage(TWrite message)
        {
            _connection?.PushMessage(message);
        }

        public void Stop()
        {
            _closedExplicitly = true;
            _connection?.Close();
        }

        public bool WaitForConnection(int millisecondsTimeout = Timeout.Infinite)
        {
            return _connected.WaitOne(millisecondsTimeout);
        }

        public bool WaitForDisconnection(int millisecondsTimeout = Timeout.Infinite)
        {
            return _disconnected.WaitOne(millisecondsTimeout);
        }

        private void ListenSync()
        {
            var stream = new NamedPipeClientStream(_serverName, _pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            stream.Connect();
            _connection = new NamedPipeConnection<TRead, TWrite>(0, _pipeName, stream);
            _connection.ReceiveMessage += (c, m) => ServerMessage?.Invoke(c, m);
            _connection.Disconnected += OnDisconnected;
            _connection.Error += (c, e) => Error?.Invoke(e);
            _disconnected.Reset();
            _connection.Open();
            _connected.Set();
        }

        private void OnDisconnected(NamedPipeConnection<TRead, TWrite> connection)
        {
            _connected.Reset();
            _disconnected.Set();
            Disconnected?.Invoke(connection);
            if (AutoReconnect && !_closedExplicitly)
            {
                Start();
            }
        }
    }
}
