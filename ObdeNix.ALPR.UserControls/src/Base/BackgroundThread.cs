/*
 * Wraps a Thread marked as a background thread, so it does not keep the process running once the
 * foreground threads end; Start logs any exception thrown by Thread.Start, such as one from
 * starting the same thread twice, instead of passing it on.
 */
using System;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.Base
{
    public class BackgroundThread
    {
        private Thread _thread;

        public bool IsAlive
        {
            get
            {
                return _thread.IsAlive;
            }
        }

        public BackgroundThread(ThreadStart start)
        {
            _thread = new Thread(start);
            _thread.IsBackground = true;
        }

        public void Start()
        {
            try
            {
                _thread.Start();
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex, 26, "Start");
            }
        }

        public void Abort()
        {
            _thread.Abort();
        }
    }
}
