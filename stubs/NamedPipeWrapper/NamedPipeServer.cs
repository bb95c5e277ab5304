// Stand-in for the NamedPipeWrapper library: accepts any number of clients on one pipe name and passes typed
// messages both ways.
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using NamedPipeWrapper.Threading;

namespace NamedPipeWrapper
{
    public class NamedPipeServer<TReadWrite> : NamedPipeServer<TReadWrite, TReadWrite> where TReadWrite : class
    {
        public NamedPipeServer(string pipeName) : base(pipeName)
        {
        }
    }

    public class NamedPipeServer<TRead, TWrite> where TRead : class where TWrite : class
    {
        public event ConnectionEventHandler<TRead, TWrite> ClientConnected;
        public event ConnectionEventHandler<TRead, TWrite> ClientDisconnected;
        public event ConnectionMessageEventHandler<TRead, TWrite> ClientMessage;
        public event PipeExceptionEventHandler Error;

        private readonly string _pipeName;
        private readonly List<NamedPipeConnection<TRead, TWrite>> _connections = new List<NamedPipeConnection<TRead, TWrite>>();
        private volatile bool _shouldKeepRunning;
        private int _nextPipeId;

        public NamedPipeServer(string pipeName)
        {
            _pipeName = pipeName;
        }

        public string PipeName => _pipeName;

        public void Start()
        {
            _shouldKeepRunning = true;
            var worker = new Worker();
            worker.Error += OnError;
            worker.DoWork(ListenSync);
        }

        public void PushMessage(TWrite message)
        {
            foreach (var client in Connections())
            {
                client.PushMessage(message);
            }
        }

        public void PushMessage(TWrite message, string clientName)
        {
            foreach (var client in Connections().Where(c => c.Name == clientName))
            {
                client.PushMessage(message);
            }
        }

        /// <summary>Closes every client and ends the listener (a dummy client wakes the waiting accept).</summary>
        public void Stop()
        {
            _shouldKeepRunning = false;
            foreach (var client in Connections())
            {
                client.Close();
            }
            try
            {
                using (var dummy = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut))
                {
                    dummy.Connect(500);
                }
            }
            catch (Exception)
            {
            }
        }

        private List<NamedPipeConnection<TRead, TWrite>> Connections()
        {
            lock (_connections)
            {
                return _connections.ToList();
            }
        }

        private void ListenSync()
        {
            while (_shouldKeepRunning)
            {
                var stream = new NamedPipeServerStream(_pipeName, PipeDirection.InOut,
                    NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                stream.WaitForConnection();
                if (!_shouldKeepRunning)
                {
                    stream.Dispose();
                    break;
                }
                int id = ++_nextPipeId;
                var connection = new NamedPipeConnection<TRead, TWrite>(id, "Client " + id, stream);
                connection.ReceiveMessage += (c, m) => ClientMessage?.Invoke(c, m);
                connection.Disconnected += OnClientDisconnected;
                connection.Error += (c, e) => OnError(e);
                lock (_connections)
                {
                    _connections.Add(connection);
                }
                connection.Open();
                ClientConnected?.Invoke(connection);
            }
        }

        private void OnClientDisconnected(NamedPipeConnection<TRead, TWrite> connection)
        {
            lock (_connections)
            {
                _connections.Remove(connection);
            }
            ClientDisconnected?.Invoke(connection);
        }

        private void OnError(Exception exception)
        {
            Error?.Invoke(exception);
        }
    }
}
