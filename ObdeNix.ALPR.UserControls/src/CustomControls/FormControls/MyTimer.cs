/*
 * Raises Elapsed once after a delay, using a background thread rather than a repeating timer.
 * Start launches the thread, which sleeps in 10 ms steps until Interval is used up. Elapsed is
 * then raised either through Global.mainForm.BeginMainFormInvoke when RunOnUI is true, or directly
 * on the worker thread. Stop sets a flag that the thread checks after each step and before raising
 * the event. Calling Start again aborts a thread that is still running.
 */
using ObdeNix.ALPR.UserControls.Base;
using System;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class MyTimer
    {
        public event EventHandler Elapsed;
        public int Interval { get; set; } = 100;
        private Thread _thread;
        /// <summary>
        /// Reset by Start and set by Stop. It is checked after every 10 ms sleep and once more
        /// before raising the event.
        /// </summary>
        private bool _isStoped;
        private object _lockCS = new object();
        public bool RunOnUI { get; set; } = true;
        public MyTimer()
        { }
        public MyTimer(int interval)
        {
            Interval = interval;
        }
        public void Start()
        {
            _isStoped = false;
            if (_thread != null && _thread.IsAlive == true)
                _thread.Abort();
            try
            {
                _thread = new Thread(() =>
                 {
                     int i = Interval;
                     // The loop runs while i ≥ 0, so Interval 100 gives 11 sleeps (about 110 ms).
                     // Interval 0 still sleeps once.
                     while (i >= 0)
                     {
                         i -= 10;
                         Thread.Sleep(10);
                         if (_isStoped == true)
                             return;
                     }
                     if (_isStoped == true)
                         return;

                     // The handler is copied first, so a later unsubscribe cannot null it between
                     // the check and the call.
                     var handler = this.Elapsed;
                     if (handler != null)
                     {
                         if (this.RunOnUI == true)
                         {
                             Global.mainForm.BeginMainFormInvoke(() =>
                             {
                                 handler(this, EventArgs.Empty);

                             });
                         }
                         else
                         {
                             handler(this, EventArgs.Empty);
                         }
                     }
                 });
                _thread.IsBackground = true;
                _thread.Start();
            }
            catch
            {
            }
        }
        public void Stop()
        {
            lock (this._lockCS)
            {
                _isStoped = true;

            }
        }
    }
}
