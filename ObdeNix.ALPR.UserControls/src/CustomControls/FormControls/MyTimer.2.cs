/*
 * Runs a one-shot delay on a background thread, sleeping in 10 ms steps until Interval runs out,
 * then raising Elapsed once. With RunOnUI set, the event is posted through
 * Global.mainForm.BeginMainFormInvoke; otherwise it runs on the worker thread. Stop sets a flag
 * under the lock, which the thread checks after each step and before raising.
 */
using ObdeNix.ALPR.UserControls.Base;
using System;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
	public class MyTimer
	{
		private Thread _thread;
		private bool _isStoped = false;

		public int Interval { get; set; } = 100;

		public bool RunOnUI { get; set; } = true;

		public event EventHandler Elapsed;

		public MyTimer()
		{
		}
		public MyTimer(int interval)
		{
			Interval = interval;
		}

		private object _lockCS = new object();

		public void Start()
		{
			// The flag is reset before the new thread starts, so an earlier Stop does not cancel
			// this run.
			_isStoped = false;
			if (_thread != null && _thread.IsAlive)
			{
				_thread.Abort();
			}
			try
			{
				_thread = new Thread(() =>
				{
					var X = Interval;

					// Loops while X >= 0, so Interval 100 sleeps 11 times, about 110 ms.
					while (X >= 0)
					{
						X -= 10;
						Thread.Sleep(10);
						lock (_lockCS)
						{
							if (_isStoped)
							{
								return;
							}
						}
					}


					// Checking the flag and raising the event share the lock, so a Stop call waits
					// until the event is posted or, off the UI, until the handler returns.
					lock (_lockCS)
					{
						if (_isStoped)
						{
							return;
						}
						var h = Elapsed;
						if (h != null)
						{
							if (RunOnUI)
							{
								Global.mainForm.BeginMainFormInvoke(() => {
									h(this, EventArgs.Empty);
								});
							}
							else
							{
								h(this, EventArgs.Empty);
							}
						}
					}
				});

				_thread.IsBackground = true;
				_thread.Start();
			}
			catch { }
		}

		public void Stop()
		{
			lock (_lockCS)
			{
				_isStoped = true;
			}
		}


	}
}
