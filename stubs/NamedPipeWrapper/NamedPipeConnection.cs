// Stand-in for the NamedPipeWrapper library: one connected pipe end; reads on a background thread and raises
// ReceiveMessage for every object that arrives.
using System;
using System.IO.Pipes;
using NamedPipeWrapper.IO;
using NamedPipeWrapper.Threading;

namespace NamedPipeWrapper
{
    public delegate void ConnectionEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection)
        where TRead : class where TWrite : class;

    public delegate void ConnectionMessageEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection, TRead message)
        where TRead : class where TWrite : class;

    public delegate void ConnectionExceptionEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection, Exception exception)
        where TRead : class where TWrite : class;

    public delegate void PipeExceptionEventHandler(Exception exception);

    public class NamedPipeConnection<TRead, TWrite> where TRead : class where TWrite : class
    {
        public readonly int Id;

        public string Name { get; }

        public bool IsConnected => !_closed && _streamWrapper.IsConnected;

        public event ConnectionEventHandler<TRead, TWrite> Disconnected;
        public event ConnectionMessageEventHandler<TRead, TWrite> ReceiveMessage;
        public event ConnectionExceptionEventHandler<TRead, TWrite> Error;

        private readonly PipeStreamWrapper<TRead, TWrite> _streamWrapper;
        private volatile bool _closed;

        internal NamedPipeConnection(int id, string name, PipeStream stream)
        {
            Id = id;
            Name = name;
            _streamWrapper = new PipeStreamWrapper<TRead, TWrite>(stream);
        }

        internal void Open()
        {
            var worker = new Worker();
            worker.Error += e =>
            {
                if (!_closed) Error?.Invoke(this, e);
                OnDisconnected();
            };
            worker.DoWork(ReadLoop);
        }

        public void PushMessage(TWrite message)
        {
            try
            {
                _streamWrapper.WriteObject(message);
            }
            catch (Exception e)
            {
                Error?.Invoke(this, e);
                Close();
            }
        }

        public void Close()
        {
            if (_closed) return;
            _closed = true;
            try { _streamWrapper.Close(); } catch (Exception) { }
        }

        private void ReadLoop()
        {
            while (!_closed)
            {
                var message = _streamWrapper.ReadObject();
                if (message == null) break;
                ReceiveMessage?.Invoke(this, message);
            }
            OnDisconnected();
        }

        private int _disconnectedRaised;

        private void OnDisconnected()
        {
            if (System.Threading.Interlocked.Exchange(ref _disconnectedRaised, 1) != 0) return;
            Close();
            Disconnected?.Invoke(this);
        }
    }
}
