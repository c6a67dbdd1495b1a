/*
 * Owns a native run index pointer and releases it at most once. Release happens through Dispose,
 * or through the finalizer if Dispose is never called.
 */
using System;

namespace LanbeRio
{
    public class PlaybackRunHandle : IDisposable
    {
        private unsafe NitRunIndex* _index;

        internal unsafe PlaybackRunHandle(NitRunIndex* index)
        {
            _index = index;
        }

        /// <summary>
        /// The pointer becomes null after disposal, so callers must not keep using an earlier copy
        /// of it.
        /// </summary>
        internal unsafe NitRunIndex* Index()
        {
            return _index;
        }

        private unsafe void ReleaseIndex()
        {
            NitRunIndex* index = _index;
            if (index != null)
            {
                NativeModule.RunIndexRelease(index);
                NativeModule.Delete(index, 232UL);
            }
            // Setting the field to null makes any later release call a no-op.
            _index = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            ReleaseIndex();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~PlaybackRunHandle()
        {
            Dispose(false);
        }
    }
}
