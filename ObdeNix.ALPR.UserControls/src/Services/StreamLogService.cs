/*
 * Keeps a process-wide list of open log stream contexts, sends each pushed log line to all of
 * them, and drops any context whose push or periodic ping fails. Add opens a context before
 * registering it and starts a background heartbeat thread. That thread pings every context every
 * 10 seconds and exits once the list is empty. Each operation copies the list under the lock and
 * then calls the contexts outside it. Whenever the list becomes empty, camera debugging in
 * GlobalProvider is switched off.
 */
using ObdeNix.ALPR.WebServer.Controlllers;
using System.Collections.Generic;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.Services
{
    internal class StreamLogService
    {
        const int HeartbeatIntervalMs = 10000;

        readonly object _lockObj = new object();
        readonly List<StreamLogContext> _streamLogContexts = new List<StreamLogContext>();
        Thread _heartbeatThread;
        bool _isHeartbeatRunning = false;

        static StreamLogService _instance;

        public bool HasContext
        {
            get
            {
                lock (_lockObj)
                {
                    return _streamLogContexts.Count > 0;
                }
            }
        }

        /// <summary>
        /// Returns false without registering anything when the context is null or Open fails. The
        /// heartbeat is started inside the lock, so it cannot race with the heartbeat thread
        /// clearing _isHeartbeatRunning as it exits.
        /// </summary>
        public bool Add(StreamLogContext context)
        {
            if (context == null || !context.Open())
            {
                return false;
            }

            lock (_lockObj)
            {
                _streamLogContexts.Add(context);
                EnsureHeartbeatRunning();
            }

            return true;
        }

        /// <summary>
        /// Removes only the first match, searching from the end, and calls Close after the lock is
        /// released. An id that matches nothing still triggers the empty check.
        /// </summary>
        public void Remove(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                return;
            }

            StreamLogContext removeContext = null;
            lock (_lockObj)
            {
                for (int i = _streamLogContexts.Count - 1; i >= 0; i--)
                {
                    if (_streamLogContexts[i].Id == id)
                    {
                        removeContext = _streamLogContexts[i];
                        _streamLogContexts.RemoveAt(i);
                        break;
                    }
                }

                DisableDebugIfEmpty();
            }

            removeContext?.Close();
        }

        public void RemoveAll()
        {
            List<StreamLogContext> contexts;
            lock (_lockObj)
            {
                contexts = new List<StreamLogContext>(_streamLogContexts);
                _streamLogContexts.Clear();
                DisableDebugIfEmpty();
            }

            foreach (StreamLogContext context in contexts)
            {
                context.Close();
            }
        }

        /// <summary>
        /// A context whose Push returns false is removed by Id. Remove takes the lock itself, which
        /// is why the loop runs over a snapshot without holding the lock.
        /// </summary>
        public void Push(string log)
        {
            List<StreamLogContext> contexts;
            lock (_lockObj)
            {
                contexts = new List<StreamLogContext>(_streamLogContexts);
            }

            foreach (StreamLogContext context in contexts)
            {
                bool ok = context.Push(log);
                if (!ok)
                {
                    Remove(context.Id);
                }
            }
        }

        /// <summary>
        /// Sleeps before the first check, so a newly added context is first pinged about 10 seconds
        /// later. When the list is empty, the running flag is cleared under the lock before the
        /// thread exits, so the next Add starts a fresh thread.
        /// </summary>
        void HeartbeatProc()
        {
            while (true)
            {
                Thread.Sleep(HeartbeatIntervalMs);

                List<StreamLogContext> contexts;
                lock (_lockObj)
                {
                    contexts = new List<StreamLogContext>(_streamLogContexts);
                    if (contexts.Count == 0)
                    {
                        _isHeartbeatRunning = false;
                        DisableDebugIfEmpty();
                        break;
                    }
                }

                foreach (StreamLogContext context in contexts)
                {
                    if (context.IsClosed || !context.Ping())
                    {
                        Remove(context.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Must be called with _lockObj held. IsBackground keeps this thread from holding the
        /// process open at exit.
        /// </summary>
        void EnsureHeartbeatRunning()
        {
            if (_isHeartbeatRunning)
            {
                return;
            }

            _isHeartbeatRunning = true;
            _heartbeatThread = new Thread(HeartbeatProc);
            _heartbeatThread.IsBackground = true;
            _heartbeatThread.Start();
        }

        /// <summary>
        /// Must be called with _lockObj held, because it reads the list.
        /// </summary>
        void DisableDebugIfEmpty()
        {
            if (_streamLogContexts.Count > 0)
            {
                return;
            }

            GlobalProvider.DebugCameraIds = "";
            GlobalProvider.DebugCamera = false;
        }

        /// <summary>
        /// Created on first access.
        /// </summary>
        public static StreamLogService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new StreamLogService();
                }
                return _instance;
            }
        }
    }
}
