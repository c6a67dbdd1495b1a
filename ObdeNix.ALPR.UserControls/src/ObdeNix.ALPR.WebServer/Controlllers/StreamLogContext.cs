using System;
using System.Net;
using System.Text;

namespace ObdeNix.ALPR.WebServer.Controlllers
{
    /// <summary>
    /// One live log stream to an HTTP client, sent as server-sent events on a response that stays
    /// open. The first event carries the stream's Id, which /api/stop-stream-log takes.
    /// </summary>
    public class StreamLogContext
    {
        private readonly object _lock = new object();
        private readonly HttpListenerResponse _response;
        private bool _isOpen;

        public StreamLogContext(HttpListenerResponse response)
        {
            _response = response;
            Id = Guid.NewGuid().ToString("N");
        }

        public string Id { get; private set; }

        public bool IsClosed { get; private set; }

        /// <summary>starts the event stream and sends the id; false when the client is gone.</summary>
        public bool Open()
        {
            lock (_lock)
            {
                if (IsClosed)
                {
                    return false;
                }

                try
                {
                    _response.StatusCode = 200;
                    _response.ContentType = "text/event-stream; charset=utf-8";
                    _response.SendChunked = true;
                    _response.AddHeader("Cache-Control", "no-cache");
                    _isOpen = true;
                    return Write("event: id\ndata: " + Id + "\n\n");
                }
                catch (Exception)
                {
                    CloseLocked();
                    return false;
                }
            }
        }

        /// <summary>sends one log text; each of its lines becomes a data line of one event.</summary>
        public bool Push(string log)
        {
            lock (_lock)
            {
                var builder = new StringBuilder();
                foreach (var line in (log ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
                {
                    builder.Append("data: ").Append(line).Append('\n');
                }

                return Write(builder.Append('\n').ToString());
            }
        }

        /// <summary>a comment line, which browsers ignore; fails once the client has gone.</summary>
        public bool Ping()
        {
            lock (_lock)
            {
                return Write(": ping\n\n");
            }
        }

        public void Close()
        {
            lock (_lock)
            {
                CloseLocked();
            }
        }

        private bool Write(string text)
        {
            if (IsClosed || !_isOpen)
            {
                return false;
            }

            try
            {
                var data = Encoding.UTF8.GetBytes(text);
                _response.OutputStream.Write(data, 0, data.Length);
                _response.OutputStream.Flush();
                return true;
            }
            catch (Exception)
            {
                CloseLocked();
                return false;
            }
        }

        private void CloseLocked()
        {
            if (IsClosed)
            {
                return;
            }

            IsClosed = true;
            try
            {
                _response.Close();
            }
            catch (Exception)
            {
                // the client is already gone
            }
        }
    }
}
