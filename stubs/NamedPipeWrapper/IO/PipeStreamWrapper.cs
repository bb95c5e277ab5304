// Stand-in for the NamedPipeWrapper library: reads and writes typed objects on a pipe stream, each as a
// 4-byte big-endian length followed by its UTF-8 JSON.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using NamedPipeWrapper.Json;
using Newtonsoft.Json;

namespace NamedPipeWrapper.IO
{
    public class PipeStreamWrapper<TRead, TWrite> where TRead : class where TWrite : class
    {
        private readonly PipeStream _stream;
        private readonly object _writeLock = new object();

        public PipeStreamWrapper(PipeStream stream)
        {
            _stream = stream;
        }

        public bool IsConnected => _stream.IsConnected;

        /// <summary>Returns null once the other side has closed the pipe.</summary>
        public TRead ReadObject()
        {
            var header = ReadExactly(4);
            if (header == null) return null;
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            var body = ReadExactly(length);
            if (body == null) return null;
            return JsonConvert.DeserializeObject<TRead>(Encoding.UTF8.GetString(body), PipeJson.Settings);
        }

        public void WriteObject(TWrite obj)
        {
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, typeof(TWrite), PipeJson.Settings));
            var frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            lock (_writeLock)
            {
                _stream.Write(frame, 0, frame.Length);
                _stream.Flush();
            }
        }

        public void Close()
        {
            _stream.Dispose();
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = _stream.Read(buffer, offset, count - offset);
                if (read <= 0) return null;
                offset += read;
            }
            return buffer;
        }
    }
}
