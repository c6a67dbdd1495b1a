/*
 * Runs one process-wide HTTP server, plus an optional HTTPS one, and hands each incoming request
 * to the controller whose path prefix it matches. Start replaces any running listeners, records
 * the port and start time, and spawns one background accept thread per listener. Each accepted
 * context is dispatched on the thread pool, so handlers run concurrently. Stop closes the
 * listeners, which ends the accept loops, and then closes every playback session. Changes to
 * listener state go through one lock; Dispatch only reads the callback and start time that Start
 * stored.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.ALPR.WebServer.Controlllers;
using ObdeNix.ALPR.WebServer.Playback;
using ObdeNix.ALPR.WebServer.Playback.Contracts;
using ObdeNix.ALPR.WebServer.Playback.Plugins;
using ObdeNix.Common.Base;

namespace ObdeNix.ALPR.WebServer
{
    /// <summary>
    /// The program's own web server on HttpListener: the /api/ routes for other instances, the
    /// export downloads, the image and video routes, /dashboard and the browser playback under
    /// /playback. Requests for the desktop go to the callback given to Start.
    /// </summary>
    public class MyHttpServer
    {
        /// <summary>
        /// The one server that Instance hands out, created when the type is first used.
        /// </summary>
        private static readonly MyHttpServer _instance = new MyHttpServer();

        /// <summary>
        /// Guards the two listener fields and the port, so Start, Stop and GetWebServerAddress
        /// never see a half-replaced pair.
        /// </summary>
        private readonly object _lock = new object();
        private HttpListener _httpListener;
        private HttpListener _httpsListener;
        private int _httpPort;
        /// <summary>
        /// Set by Start and read by Dispatch without the lock; Dispatch copies it once per request,
        /// so a single request always uses the same callback.
        /// </summary>
        private Func<WRAPPER_MESSAGE_ENUM, object, APIResponse> _callback;
        /// <summary>
        /// Local time of the last successful HTTP start, which is handed to the dashboard.
        /// </summary>
        private DateTime _startedAt;

        public static MyHttpServer Instance
        {
            get { return _instance; }
        }

        /// <summary>why HTTPS did not start at the last Start; null when it started or was off.</summary>
        public string HttpsError { get; private set; }

        /// <summary>
        /// Listens on httpPort, and on httpsPort when it is not 0; a running server is stopped
        /// first. A taken HTTP port throws an exception whose message says it is already in use;
        /// an HTTPS failure only sets HttpsError.
        /// </summary>
        public void Start(int httpPort, int httpsPort, Func<WRAPPER_MESSAGE_ENUM, object, APIResponse> callback)
        {
            // Start calls Stop while already holding _lock; this works because a C# lock can be
            // re-entered by the thread that holds it.
            lock (_lock)
            {
                // Stop also closes all playback sessions, so a restart signs out every browser.
                Stop();
                HttpsError = null;
                _callback = callback;

                var listener = new HttpListener();
                // The + wildcard accepts every host name on the port. Start failures other than a
                // taken port are rethrown as they are.
                listener.Prefixes.Add(string.Format("http://+:{0}/", httpPort));
                try
                {
                    listener.Start();
                }
                catch (Exception ex)
                {
                    // Closing the failed listener releases its prefix, so a later Start can try
                    // again.
                    listener.Close();
                    if (IsAddressInUse(ex))
                    {
                        throw new Exception(string.Format("Port {0} is already in use by another program", httpPort), ex);
                    }

                    // Only the port-in-use case gets the friendly message; any other failure keeps
                    // its original exception and stack.
                    throw;
                }

                // The fields are assigned only after a successful start, so a failed start leaves
                // _httpListener null and GetWebServerAddress returns empty.
                _httpListener = listener;
                _httpPort = httpPort;
                _startedAt = DateTime.Now;
                StartAccepting(listener);

                // HTTPS is best effort: a failure closes only the secure listener, leaves HTTP
                // serving and stores the reason in HttpsError.
                if (httpsPort > 0)
                {
                    var secure = new HttpListener();
                    secure.Prefixes.Add(string.Format("https://+:{0}/", httpsPort));
                    try
                    {
                        secure.Start();
                        _httpsListener = secure;
                        StartAccepting(secure);
                    }
                    catch (Exception ex)
                    {
                        secure.Close();
                        HttpsError = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Listeners that are already null are skipped, so Stop may be called before Start or
        /// twice; the playback sessions are closed either way.
        /// </summary>
        public void Stop()
        {
            lock (_lock)
            {
                if (_httpListener != null)
                {
                    _httpListener.Close();
                    _httpListener = null;
                }

                if (_httpsListener != null)
                {
                    _httpsListener.Close();
                    _httpsListener = null;
                }

                PlaybackController.Instance.CloseAll();
            }
        }

        /// <summary>http://&lt;this machine's address&gt;:&lt;port&gt;; empty when the server is not running.</summary>
        public string GetWebServerAddress()
        {
            // Reports the HTTP address only, never the HTTPS one.
            lock (_lock)
            {
                if (_httpListener == null)
                {
                    return string.Empty;
                }

                return string.Format("http://{0}:{1}", LocalAddress(), _httpPort);
            }
        }

        private void StartAccepting(HttpListener listener)
        {
            // One dedicated thread per listener. It is a background thread, so it never keeps the
            // process alive on its own.
            var thread = new Thread(() => AcceptLoop(listener));
            thread.IsBackground = true;
            thread.Name = "MyHttpServer";
            thread.Start();
        }

        private void AcceptLoop(HttpListener listener)
        {
            // GetContext blocks until a request arrives; closing the listener makes it throw, and
            // that is how the loop normally ends.
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // Stop closed the listener
                    return;
                }

                // context is declared inside the loop, so each work item captures its own request.
                // Handing the request off keeps a slow handler from holding up accepts.
                ThreadPool.QueueUserWorkItem(_ => Dispatch(context));
            }
        }

        private void Dispatch(HttpListenerContext context)
        {
            try
            {
                // The prefixes are tested in this order and the first match wins; playback calls
                // start with /playback, so the /api/ branch does not catch them.
                var path = context.Request.Url.AbsolutePath;
                var callback = _callback;
                if (path.StartsWith("/api/", StringComparison.OrdinalIgnoreCase))
                {
                    ApiController.Handle(context, callback);
                }
                else if (path.StartsWith("/download-video/", StringComparison.OrdinalIgnoreCase))
                {
                    ExportPBVideoController.Instance.Download(context);
                }
                else if (path.StartsWith(FileController.ImagePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    FileController.Handle(context, FileController.ImagePrefix);
                }
                else if (path.StartsWith(FileController.VideoPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    FileController.Handle(context, FileController.VideoPrefix);
                }
                else if (path.TrimEnd('/').Equals("/dashboard", StringComparison.OrdinalIgnoreCase))
                {
                    DashboardController.Handle(context, callback, _startedAt);
                }
                else if (path.StartsWith(PlaybackController.Prefix, StringComparison.OrdinalIgnoreCase))
                {
                    PlaybackController.Instance.Handle(context);
                }
                else
                {
                    ResponseWriter.Text(context, 404, "text/plain; charset=utf-8", "Not found");
                }
            }
            catch (Exception ex)
            {
                // The log comes from the plugin locator and may be absent; in that case the error
                // is only answered, not logged.
                var log = PluginLocator.Resolve<IPlaybackLog>();
                if (log != null)
                {
                    log.Error(ex);
                }

                try
                {
                    // Turns any unhandled handler error into a 500 JSON reply carrying the
                    // exception message.
                    ResponseWriter.Json(context, 500, new APIResponse(false, ex.Message));
                }
                catch (Exception)
                {
                    // the answer had already begun or the client is gone
                }
            }
        }

        private static bool IsAddressInUse(Exception ex)
        {
            // Walks the whole InnerException chain, because the port clash may arrive wrapped in
            // another exception.
            for (var e = ex; e != null; e = e.InnerException)
            {
                var socket = e as SocketException;
                if (socket != null && socket.SocketErrorCode == SocketError.AddressAlreadyInUse)
                {
                    return true;
                }

                // http.sys: ERROR_SHARING_VIOLATION (32) and ERROR_ALREADY_EXISTS (183); Mono:
                // "Prefix already in use." for a prefix another listener of this process holds
                var listener = e as HttpListenerException;
                if (listener != null && (listener.ErrorCode == 32 || listener.ErrorCode == 183 || listener.Message.Contains("already in use")))
                {
                    return true;
                }
            }

            return false;
        }

        private static string LocalAddress()
        {
            try
            {
                // Returns the first IPv4 non-loopback address in resolver order; on a machine with
                // several adapters, that is whichever one the resolver lists first.
                foreach (var address in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address))
                    {
                        return address.ToString();
                    }
                }
            }
            catch (SocketException)
            {
                // no name resolution: the loopback name still reaches this machine
            }

            return "localhost";
        }
    }
}
