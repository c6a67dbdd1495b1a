/*
 * Plays 16-bit PCM audio through the Windows waveOut API by copying each written chunk into
 * unmanaged memory and queuing it on the default output device. The device is opened paused and
 * restarted only once about a quarter second of audio is queued, and Write blocks while roughly
 * three seconds are pending. The driver signals an auto-reset event whenever a buffer finishes;
 * Write and Complete wait on that event with a 100 ms timeout and reclaim finished buffers under a
 * single lock. Stop and Dispose reset the device, release queued buffers and wake waiters, and
 * Dispose also closes the handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.Services
{
    internal class PcmWaveOutException : Exception
    {
        public PcmWaveOutException(string message)
            : base(message)
        {
        }
    }

    internal class PcmWaveOutPlayer : IDisposable
    {
        /// <summary>
        /// WAVE_MAPPER lets the system choose the default output device, CALLBACK_EVENT makes the
        /// driver signal _bufferEvent, and WHDR_DONE is the header flag the driver sets once a
        /// buffer has played.
        /// </summary>
        const uint WAVE_MAPPER = 0xffffffff;
        const uint CALLBACK_EVENT = 0x00050000;
        const uint WHDR_DONE = 0x1;

        /// <summary>
        /// Guards the buffer list, the byte count and the state flags, which Write, Complete, Stop
        /// and Dispose may touch from different threads.
        /// </summary>
        readonly object _lockCS = new object();
        /// <summary>
        /// Signalled by the driver after each buffer completes and by Stop. Both wait loops
        /// re-check state after waking, so a timeout or an extra wake costs only one more pass.
        /// </summary>
        readonly AutoResetEvent _bufferEvent = new AutoResetEvent(false);
        /// <summary>
        /// Buffers handed to the driver and not yet released. Each entry owns two unmanaged
        /// allocations until CleanupCompletedBuffers frees them.
        /// </summary>
        readonly List<WaveBuffer> _buffers = new List<WaveBuffer>();
        readonly int _prebufferBytes;
        readonly int _maxBufferedBytes;

        IntPtr _waveOut = IntPtr.Zero;
        /// <summary>
        /// Sum of Length over _buffers, kept in step by AddBuffer and CleanupCompletedBuffers.
        /// </summary>
        int _bufferedBytes = 0;
        bool _isPaused = true;
        bool _isStarted = false;
        bool _isStopped = false;
        bool _isDisposed = false;

        [DllImport("winmm.dll")]
        static extern int waveOutOpen(out IntPtr waveOut, uint deviceId, ref WaveFormat format, IntPtr callback, IntPtr instance, uint flags);
        [DllImport("winmm.dll")]
        static extern int waveOutPrepareHeader(IntPtr waveOut, IntPtr header, uint headerSize);
        [DllImport("winmm.dll")]
        static extern int waveOutUnprepareHeader(IntPtr waveOut, IntPtr header, uint headerSize);
        [DllImport("winmm.dll")]
        static extern int waveOutWrite(IntPtr waveOut, IntPtr header, uint headerSize);
        [DllImport("winmm.dll")]
        static extern int waveOutPause(IntPtr waveOut);
        [DllImport("winmm.dll")]
        static extern int waveOutRestart(IntPtr waveOut);
        [DllImport("winmm.dll")]
        static extern int waveOutReset(IntPtr waveOut);
        [DllImport("winmm.dll")]
        static extern int waveOutClose(IntPtr waveOut);

        public bool IsStarted
        {
            get
            {
                lock (_lockCS)
                {
                    return _isStarted;
                }
            }
        }

        /// <summary>
        /// Builds a 16-bit PCM format and derives the two thresholds from it. For example, 44100 Hz
        /// stereo gives BlockAlign 4 and AvgBytesPerSec 176400, so playback starts after 44100
        /// queued bytes and Write waits while 529200 bytes or more are pending.
        /// </summary>
        public PcmWaveOutPlayer(int sampleRate, short channels)
        {
            if (sampleRate <= 0 || channels <= 0)
            {
                throw new PcmWaveOutException("PCM audio format invalid");
            }

            WaveFormat format = new WaveFormat() { FormatTag = 1 };
            format.Channels = (ushort)channels;
            format.SamplesPerSec = (uint)sampleRate;
            format.BitsPerSample = 16;
            format.BlockAlign = (ushort)((format.Channels * format.BitsPerSample) / 8);
            format.AvgBytesPerSec = format.SamplesPerSec * format.BlockAlign;
            format.ExtraSize = 0;

            // Max keeps the prebuffer at least one sample frame, even at very low sample rates.
            _prebufferBytes = Math.Max((int)format.BlockAlign, (int)(format.AvgBytesPerSec / 4));
            _maxBufferedBytes = Math.Max(_prebufferBytes, (int)format.AvgBytesPerSec * 3);

            // The event's handle is passed to the driver so the driver signals it directly when a
            // buffer finishes.
            int result = waveOutOpen(out _waveOut, WAVE_MAPPER, ref format, _bufferEvent.SafeWaitHandle.DangerousGetHandle(), IntPtr.Zero, CALLBACK_EVENT);
            CheckResult(result, "waveOutOpen");

            // Pausing right after opening lets buffers queue silently until the prebuffer
            // threshold is reached. If pausing fails, the handle is closed before throwing,
            // because a failed constructor leaves no object for the caller to dispose.
            result = waveOutPause(_waveOut);
            if (result != 0)
            {
                waveOutClose(_waveOut);
                _waveOut = IntPtr.Zero;
                CheckResult(result, "waveOutPause");
            }
        }

        /// <summary>
        /// Blocks until the chunk can be queued, then returns; null or empty data is ignored. It
        /// throws PcmWaveOutException once the player is stopped or disposed, including while it is
        /// waiting.
        /// </summary>
        public void Write(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return;
            }

            while (true)
            {
                lock (_lockCS)
                {
                    ThrowIfStopped();
                    CleanupCompletedBuffers(false, true);
                    // The empty-queue condition lets a single chunk larger than the limit still be
                    // queued instead of waiting forever.
                    if (_bufferedBytes < _maxBufferedBytes || _buffers.Count == 0)
                    {
                        AddBuffer(data);
                        // While still paused, playback resumes as soon as enough bytes are queued,
                        // so later writes go straight to a running device.
                        if (_isPaused && _bufferedBytes >= _prebufferBytes)
                        {
                            StartPlayback();
                        }
                        break;
                    }
                }

                // The wait happens outside the lock so Stop can proceed meanwhile. After waking,
                // the loop reclaims finished buffers and tries again.
                _bufferEvent.WaitOne(100);
            }
        }

        /// <summary>
        /// Blocks until every queued buffer has played or the player is stopped. Audio shorter than
        /// the prebuffer never started playback in Write, so it is started here first.
        /// </summary>
        public void Complete()
        {
            lock (_lockCS)
            {
                if (_isStopped)
                {
                    return;
                }

                if (_isPaused && _buffers.Count > 0)
                {
                    StartPlayback();
                }
            }

            while (true)
            {
                lock (_lockCS)
                {
                    if (_isStopped)
                    {
                        break;
                    }

                    CleanupCompletedBuffers(false, true);
                    if (_buffers.Count == 0)
                    {
                        break;
                    }
                }

                _bufferEvent.WaitOne(100);
            }
        }

        /// <summary>
        /// A second call does nothing. waveOutReset makes the driver return all pending buffers so
        /// they can be force-released. Setting the event wakes any waiting Write, which then throws
        /// in ThrowIfStopped, and any waiting Complete, which then exits.
        /// </summary>
        public void Stop()
        {
            lock (_lockCS)
            {
                if (_isStopped)
                {
                    return;
                }

                _isStopped = true;
                if (_waveOut != IntPtr.Zero)
                {
                    waveOutReset(_waveOut);
                }
                CleanupCompletedBuffers(true, false);
                _bufferEvent.Set();
            }
        }

        /// <summary>
        /// Unlike Stop, it also closes the device handle and then disposes the event, outside the
        /// lock. A second call returns without doing anything.
        /// </summary>
        public void Dispose()
        {
            lock (_lockCS)
            {
                if (_isDisposed)
                {
                    return;
                }

                _isStopped = true;
                if (_waveOut != IntPtr.Zero)
                {
                    waveOutReset(_waveOut);
                    CleanupCompletedBuffers(true, false);
                    waveOutClose(_waveOut);
                    _waveOut = IntPtr.Zero;
                }
                _isDisposed = true;
            }

            _bufferEvent.Dispose();
        }

        /// <summary>
        /// The samples and the header are copied into unmanaged memory because the driver reads the
        /// samples and writes the header flags after this call returns, so both need fixed
        /// addresses. The header is prepared first, then written. If either step fails, the
        /// allocations are freed before throwing, and the buffer is tracked only after the write
        /// succeeds.
        /// </summary>
        void AddBuffer(byte[] data)
        {
            WaveBuffer buffer = new WaveBuffer();
            buffer.Length = data.Length;
            buffer.Data = Marshal.AllocHGlobal(data.Length);
            buffer.Header = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WaveHeader)));

            Marshal.Copy(data, 0, buffer.Data, data.Length);

            WaveHeader header = new WaveHeader();
            header.Data = buffer.Data;
            header.BufferLength = (uint)data.Length;
            header.Flags = 0;
            Marshal.StructureToPtr(header, buffer.Header, false);

            int size = Marshal.SizeOf(typeof(WaveHeader));
            int result = waveOutPrepareHeader(_waveOut, buffer.Header, (uint)size);
            if (result != 0)
            {
                FreeBuffer(buffer);
                CheckResult(result, "waveOutPrepareHeader");
            }

            result = waveOutWrite(_waveOut, buffer.Header, (uint)size);
            if (result != 0)
            {
                // A prepared header is unprepared before its memory is released.
                waveOutUnprepareHeader(_waveOut, buffer.Header, (uint)size);
                FreeBuffer(buffer);
                CheckResult(result, "waveOutWrite");
            }

            _buffers.Add(buffer);
            _bufferedBytes += buffer.Length;
        }

        void StartPlayback()
        {
            CheckResult(waveOutRestart(_waveOut), "waveOutRestart");
            _isPaused = false;
            _isStarted = true;
        }

        /// <summary>
        /// Releases buffers whose done flag the driver has set, or every buffer when force is true,
        /// as used after waveOutReset. It iterates from the end so RemoveAt does not shift entries
        /// that have not been visited yet.
        /// </summary>
        void CleanupCompletedBuffers(bool force, bool throwOnError)
        {
            int size = Marshal.SizeOf(typeof(WaveHeader));
            for (int i = _buffers.Count - 1; i >= 0; i--)
            {
                WaveBuffer buffer = _buffers[i];
                // Flags is re-read from unmanaged memory on each pass because the driver updates
                // it there.
                WaveHeader header = (WaveHeader)Marshal.PtrToStructure(buffer.Header, typeof(WaveHeader));
                if (!force && (header.Flags & WHDR_DONE) == 0)
                {
                    continue;
                }

                int result = waveOutUnprepareHeader(_waveOut, buffer.Header, (uint)size);
                // If unprepare fails, the buffer stays in the list, still counted and allocated,
                // so a later pass can retry it. With throwOnError, the exception ends the loop
                // instead.
                if (result != 0)
                {
                    if (throwOnError)
                    {
                        CheckResult(result, "waveOutUnprepareHeader");
                    }
                    continue;
                }

                _bufferedBytes -= buffer.Length;
                _buffers.RemoveAt(i);
                FreeBuffer(buffer);
            }
        }

        /// <summary>
        /// Each pointer is zeroed after it is freed, so calling this again on the same buffer frees
        /// nothing twice.
        /// </summary>
        static void FreeBuffer(WaveBuffer buffer)
        {
            if (buffer.Header != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(buffer.Header);
                buffer.Header = IntPtr.Zero;
            }
            if (buffer.Data != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(buffer.Data);
                buffer.Data = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Also throws when construction left no device handle.
        /// </summary>
        void ThrowIfStopped()
        {
            if (_isStopped || _isDisposed || _waveOut == IntPtr.Zero)
            {
                throw new PcmWaveOutException("PCM player stopped");
            }
        }

        /// <summary>
        /// waveOut functions return 0 on success. Any other code becomes a PcmWaveOutException that
        /// names the call and the code.
        /// </summary>
        static void CheckResult(int result, string functionName)
        {
            if (result != 0)
            {
                throw new PcmWaveOutException(functionName + " error: " + result);
            }
        }

        class WaveBuffer
        {
            public IntPtr Data = IntPtr.Zero;
            public IntPtr Header = IntPtr.Zero;
            public int Length = 0;
        }

        /// <summary>
        /// Field order and sizes mirror the Win32 WAVEFORMATEX structure, and sequential layout
        /// keeps that order so waveOutOpen reads the fields correctly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct WaveFormat
        {
            public ushort FormatTag;
            public ushort Channels;
            public uint SamplesPerSec;
            public uint AvgBytesPerSec;
            public ushort BlockAlign;
            public ushort BitsPerSample;
            public ushort ExtraSize;
        }

        /// <summary>
        /// Mirrors the Win32 WAVEHDR structure; the driver sets the done bit in Flags once the
        /// buffer has played.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct WaveHeader
        {
            public IntPtr Data;
            public uint BufferLength;
            public uint BytesRecorded;
            public IntPtr User;
            public uint Flags;
            public uint Loops;
            public IntPtr Next;
            public IntPtr Reserved;
        }
    }
}
