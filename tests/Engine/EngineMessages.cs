/*
 * Records the native engine's callback messages for the tests. The constructor wraps a lambda in
 * the Callback delegate, turns it into a function pointer and stores it in
 * UltiFunctions.CSWrapperFuntion. Each call appends a Message under a lock on the list and wakes
 * any waiters. For, All and WaitFor read the same list under the same lock, and WaitFor blocks on
 * that monitor until a match arrives or ten seconds pass. Constructing a second instance
 * overwrites the stored pointer, and Dispose sets it to 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using GlobalUlti;

namespace Tests.Engine
{
    /// <summary>
    /// Takes the engine's messages the way the program does: a callback turned into a function
    /// pointer, kept where the engine looks for it.
    /// </summary>
    public sealed class EngineMessages : IDisposable
    {
        /// <summary>
        /// The tests in this document filter on P3 as the camera id and read P4 as a mode or
        /// position value.
        /// </summary>
        public delegate void Callback(CS_MSG_ENUM msg, object p1, object p2, int p3, int p4);

        public class Message
        {
            public CS_MSG_ENUM Msg;
            public object P1;
            public object P2;
            public int P3;
            public int P4;
        }

        /// <summary>
        /// Kept in a field so the delegate stays reachable while native code holds the pointer made
        /// from it.
        /// </summary>
        private readonly Callback _callback;
        private readonly List<Message> _messages = new List<Message>();

        public EngineMessages()
        {
            _callback = (msg, p1, p2, p3, p4) =>
            {
                lock (_messages)
                {
                    _messages.Add(new Message { Msg = msg, P1 = p1, P2 = p2, P3 = p3, P4 = p4 });
                    // Wakes every WaitFor blocked on the list so it searches again at once.
                    Monitor.PulseAll(_messages);
                }
            };
            UltiFunctions.CSWrapperFuntion = Marshal.GetFunctionPointerForDelegate(_callback).ToInt64();
        }

        public List<Message> For(int cameraId)
        {
            lock (_messages)
            {
                // Returns a new list, so callers can iterate it while messages keep arriving.
                return _messages.FindAll(m => m.P3 == cameraId);
            }
        }

        public List<Message> All()
        {
            lock (_messages)
            {
                return new List<Message>(_messages);
            }
        }

        /// <summary>
        /// The first message matching, waiting up to 10 s for it; null if none came.
        /// </summary>
        public Message WaitFor(Predicate<Message> match)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            lock (_messages)
            {
                while (true)
                {
                    Message found = _messages.Find(match);
                    // Recomputed on each pass, because every pulse makes Monitor.Wait return
                    // before the deadline.
                    TimeSpan left = end - DateTime.Now;
                    if (found != null || left <= TimeSpan.Zero)
                    {
                        return found;
                    }
                    // Waiting releases the lock so the callback can add messages, then takes it
                    // back before the next Find.
                    Monitor.Wait(_messages, left);
                }
            }
        }

        public void Dispose()
        {
            UltiFunctions.CSWrapperFuntion = 0;
            // Keeps the delegate reachable up to this point, after the pointer has been set to 0.
            GC.KeepAlive(_callback);
        }
    }
}
