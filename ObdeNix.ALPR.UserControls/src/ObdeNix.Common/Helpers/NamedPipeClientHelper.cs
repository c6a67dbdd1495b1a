using System;
using System.IO;
using System.IO.Pipes;

namespace ObdeNix.Common.Helpers
{
    /// <summary>
    /// A client of a local named pipe that sends one line and reads the one-line reply.
    /// </summary>
    public class NamedPipeClientHelper : IDisposable
    {
        private readonly NamedPipeClientStream _pipeClient;
        private readonly StreamReader _reader;
        private readonly StreamWriter _writer;

        /// <summary>
        /// Connects to the pipe, waiting at most timeoutMS; a timeout throws.
        /// </summary>
        public NamedPipeClientHelper(string pipeName, int timeoutMS)
        {
            _pipeClient = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
            _pipeClient.Connect(timeoutMS);
            _reader = new StreamReader(_pipeClient);
            _writer = new StreamWriter(_pipeClient);
        }

        public string SendRequest(string request)
        {
            _writer.WriteLine(request);
            _writer.Flush();
            return _reader.ReadLine();
        }

        public void Dispose()
        {
            _writer.Dispose();
            _reader.Dispose();
            _pipeClient.Dispose();
        }
    }
}
