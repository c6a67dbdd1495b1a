using System;
using System.Threading;

namespace ObdeNix.ALPR.WebServer.Playback.Util
{
    /// <summary>
    /// Lets at most a fixed number of jobs run at once; a caller that finds no free slot within
    /// its wait gets a TimeoutException("transcode_busy").
    /// </summary>
    public sealed class WorkGate
    {
        private readonly SemaphoreSlim _slots;

        public WorkGate(int capacity)
        {
            if (capacity < 1)
            {
                throw new ArgumentOutOfRangeException("capacity");
            }

            _slots = new SemaphoreSlim(capacity, capacity);
        }

        /// <summary>the positive whole number in the environment variable, else the default.</summary>
        public static int CapacityFromEnvironment(string variable, int defaultCapacity)
        {
            int value;
            if (int.TryParse(Environment.GetEnvironmentVariable(variable), out value) && value > 0)
            {
                return value;
            }

            return defaultCapacity;
        }

        public T Run<T>(TimeSpan wait, Func<T> work)
        {
            if (!_slots.Wait(wait))
            {
                throw new TimeoutException("transcode_busy");
            }

            try
            {
                return work();
            }
            finally
            {
                _slots.Release();
            }
        }
    }
}
