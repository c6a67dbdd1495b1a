/*
 * adds re-encoded qualities on top of the remux adapter it wraps: OpenRun opens the run through
 * that adapter and keeps the run description beside the remux handle, and BuildInit and
 * BuildSegment pass "orig" straight to the remux adapter while any other quality is resolved to a
 * target size and bitrate and encoded. Every encode goes through one WorkGate shared by all
 * instances in the process, which limits how many run at once. Whether the encoder exists is
 * probed once per process and cached, a failed probe included.
 */
using System;
using System.Collections.Generic;
using ObdeNix.ALPR.WebServer.Playback.Contracts;
using ObdeNix.ALPR.WebServer.Playback.Domain;
using ObdeNix.ALPR.WebServer.Playback.Plugins;
using ObdeNix.ALPR.WebServer.Playback.Util;
using LanbeRio;

namespace ObdeNix.ALPR.UserControls.PlaybackWeb
{
    /// <summary>Adds the re-encoded quality ladder over the remux adapter it decorates.</summary>
    [PluginPriority(100)]
    public sealed class TranscodingMediaAdapter : IPlaybackMedia
    {
        private const string SlotsVariable = "NIT_PLAYBACK_TRANSCODE_SLOTS";
        private const int DefaultSlots = 2;

        /// <summary>how long a caller waits for a free encode slot.</summary>
        private static readonly TimeSpan SlotWait = TimeSpan.FromSeconds(4);

        /// <summary>
        /// the capacity comes from the NIT_PLAYBACK_TRANSCODE_SLOTS environment variable, with 2 as
        /// the fallback; being static, the limit covers all adapter instances together.
        /// </summary>
        private static readonly WorkGate Gate = new WorkGate(WorkGate.CapacityFromEnvironment(SlotsVariable, DefaultSlots));
        private static readonly object AvailabilityLock = new object();
        private static bool _availabilityKnown;
        /// <summary>
        /// both flags are read and written only inside AvailabilityLock, so the probe runs at most
        /// once even under concurrent calls.
        /// </summary>
        private static bool _available;

        private readonly PlaybackMediaAdapter _remux = new PlaybackMediaAdapter();

        public bool SupportsTranscode
        {
            get { return IsEncoderAvailable(); }
        }

        public MediaProbe Probe(string path)
        {
            return _remux.Probe(path);
        }

        public IMediaRunHandle OpenRun(IList<MediaRunFile> files, out MediaRun run)
        {
            MediaRun remuxRun;
            // the cast holds because _remux is always a PlaybackMediaAdapter, whose OpenRun
            // returns its own RunHandle.
            var inner = (PlaybackMediaAdapter.RunHandle)_remux.OpenRun(files, out remuxRun);
            // the adapter decorates the remux one: the run description is shared
            run = remuxRun;
            // the same MediaRun object goes to the caller and into the handle, so TargetFor later
            // resolves against the description the caller received.
            return new TranscodeRunHandle(inner, remuxRun);
        }

        public byte[] BuildInit(IMediaRunHandle handle, string quality)
        {
            var h = (TranscodeRunHandle)handle;
            var target = TargetFor(h, quality);
            if (target == null)
            {
                // the original quality never transcodes
                return _remux.BuildInit(h.Inner, quality);
            }

            // for example, with the default two slots and two encodes already running, a third
            // caller waits up to SlotWait, four seconds, for a slot.
            return Gate.Run(SlotWait, () => PlaybackTranscodeWrapper.BuildInit(
                h.Inner.Native, target.Width, target.Height, target.BitrateBps));
        }

        public byte[] BuildSegment(IMediaRunHandle handle, int segmentIndex, string quality)
        {
            var h = (TranscodeRunHandle)handle;
            var target = TargetFor(h, quality);
            if (target == null)
            {
                return _remux.BuildSegment(h.Inner, segmentIndex, quality);
            }

            return Gate.Run(SlotWait, () => PlaybackTranscodeWrapper.BuildSegment(
                h.Inner.Native, segmentIndex, target.Width, target.Height, target.BitrateBps));
        }

        /// <summary>null for the original quality; otherwise the ladder step, or “quality_unavailable”.</summary>
        private static TranscodeTarget TargetFor(TranscodeRunHandle handle, string quality)
        {
            if (quality == "orig")
            {
                return null;
            }
            if (!IsEncoderAvailable())
            {
                throw new InvalidOperationException("quality_unavailable");
            }

            var run = handle.Run;
            // the step depends on the requested quality and on the run's codec, frame size and
            // bitrate; a null result is reported as "quality_unavailable", like a missing encoder.
            var target = TranscodeTargets.Resolve(quality, run.Codec, run.Width, run.Height, run.BitrateBps);
            if (target == null)
            {
                throw new InvalidOperationException("quality_unavailable");
            }

            return target;
        }

        /// <summary>resolved once per process.</summary>
        private static bool IsEncoderAvailable()
        {
            lock (AvailabilityLock)
            {
                if (_availabilityKnown)
                {
                    return _available;
                }

                try
                {
                    _available = PlaybackTranscodeWrapper.IsAvailable();
                }
                catch (Exception ex)
                {
                    var log = PluginLocator.Resolve<IPlaybackLog>();
                    if (log != null)
                    {
                        log.Error(ex);
                    }

                    // a probe that throws is logged when a log plugin resolves and is then cached
                    // as unavailable, so transcoding stays off for the rest of the process.
                    _available = false;
                }
                _availabilityKnown = true;
                return _available;
            }
        }

        /// <summary>binds an open remux run to its run description: disposing it releases the remux handle.</summary>
        private sealed class TranscodeRunHandle : IMediaRunHandle
        {
            public readonly PlaybackMediaAdapter.RunHandle Inner;
            public readonly MediaRun Run;

            public TranscodeRunHandle(PlaybackMediaAdapter.RunHandle inner, MediaRun run)
            {
                Inner = inner;
                Run = run;
            }

            public void Dispose()
            {
                Inner.Dispose();
            }
        }
    }
}
