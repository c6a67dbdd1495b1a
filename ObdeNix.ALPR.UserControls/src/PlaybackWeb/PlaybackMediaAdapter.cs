/*
 * serves playback video by remuxing stored files without re-encoding: Probe reads one file's
 * stream facts, OpenRun joins a list of files into one native run and returns its description plus
 * a RunHandle that owns the native handle, and BuildInit and BuildSegment then cut the init data
 * and numbered segments from that open handle. Only the "orig" quality is accepted, and the caller
 * must dispose the returned handle to release the native run.
 */
using System;
using System.Collections.Generic;
using LanbeRio;
using ObdeNix.ALPR.WebServer.Playback.Contracts;

namespace ObdeNix.ALPR.UserControls.PlaybackWeb
{
    /// <summary>remux-only video adapter over LanbeRio.PlaybackWrapper.</summary>
    public sealed class PlaybackMediaAdapter : IPlaybackMedia
    {
        /// <summary>
        /// the only quality string this adapter serves; any other value makes BuildInit and
        /// BuildSegment throw "quality_unavailable".
        /// </summary>
        private const string OriginalQuality = "orig";

        public bool SupportsTranscode
        {
            // remux never encodes
            get { return false; }
        }

        public MediaProbe Probe(string path)
        {
            var native = PlaybackWrapper.ProbeFile(path);
            // a file the native probe cannot read yields null rather than an empty probe.
            if (native == null)
            {
                return null;
            }

            return new MediaProbe
            {
                Codec = native.Codec,
                Width = native.Width,
                Height = native.Height,
                HasAudio = native.HasAudio,
            };
        }

        public IMediaRunHandle OpenRun(IList<MediaRunFile> files, out MediaRun run)
        {
            // each input file becomes one native spec in the same order, carrying its path and its
            // wall-clock start in seconds.
            var specs = new PlaybackFileSpec[files.Count];
            for (int i = 0; i < files.Count; i++)
            {
                var spec = new PlaybackFileSpec();
                spec.Path = files[i].Path;
                spec.WallStartSec = files[i].WallStartSec;
                specs[i] = spec;
            }

            var opened = PlaybackWrapper.OpenRun(specs);
            // the native run is already open here, so if mapping its description fails the handle
            // is disposed before the exception is rethrown.
            try
            {
                run = MapRun(opened.Info);
            }
            catch
            {
                // never leave a live handle for the garbage collector to finalize
                opened.Handle.Dispose();
                throw;
            }

            return new RunHandle(opened.Handle);
        }

        private static MediaRun MapRun(PlaybackRunInfo info)
        {
            var run = new MediaRun();
            run.Codec = info.Codec;
            run.Width = info.Width;
            run.Height = info.Height;
            run.Profile = info.Profile;
            run.Level = info.Level;
            run.TickRate = info.TickRate;
            run.TotalTicks = info.TotalTicks;
            run.BitrateBps = info.BitrateBps;
            run.FirstWallSec = info.FirstWallSec;
            run.Truncated = info.Truncated;
            run.TruncateReason = info.TruncateReason;
            run.Extradata = info.Extradata;
            // native segments are mapped one to one in their native order, keeping each index so
            // BuildSegment can later be called with it.
            run.Segments = new List<MediaSegment>();
            foreach (var native in info.Segments)
            {
                var segment = new MediaSegment();
                segment.Index = native.Index;
                segment.StartTicks = native.StartTicks;
                segment.DurationTicks = native.DurationTicks;
                run.Segments.Add(segment);
            }

            return run;
        }

        public byte[] BuildInit(IMediaRunHandle handle, string quality)
        {
            RequireOriginal(quality);
            // the cast throws InvalidCastException for any handle not created by this adapter's
            // OpenRun.
            return PlaybackWrapper.BuildInit(((RunHandle)handle).Native);
        }

        public byte[] BuildSegment(IMediaRunHandle handle, int segmentIndex, string quality)
        {
            RequireOriginal(quality);
            return PlaybackWrapper.BuildSegment(((RunHandle)handle).Native, segmentIndex);
        }

        private static void RequireOriginal(string quality)
        {
            if (quality != OriginalQuality)
            {
                throw new InvalidOperationException("quality_unavailable");
            }
        }

        public sealed class RunHandle : IMediaRunHandle
        {
            public readonly PlaybackRunHandle Native;

            public RunHandle(PlaybackRunHandle native)
            {
                Native = native;
            }

            public void Dispose()
            {
                Native.Dispose();
            }
        }
    }
}
