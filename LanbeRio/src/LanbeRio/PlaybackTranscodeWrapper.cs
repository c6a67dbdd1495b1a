using System;

namespace LanbeRio
{
    /// <summary>
    /// Re-encoded playback for the web: only when the engine has an encoder. Without one, the
    /// builds refuse with "quality_unavailable", the answer the playback host gives for a quality
    /// it cannot serve.
    /// </summary>
    public class PlaybackTranscodeWrapper
    {
        public static bool IsAvailable()
        {
            return NativeModule.TranscodeIsAvailable();
        }

        public static byte[] BuildInit(PlaybackRunHandle handle, int width, int height, long bitrateBps)
        {
            RequireEncoder();
            return PlaybackWrapper.BuildInit(handle);
        }

        public static byte[] BuildSegment(PlaybackRunHandle handle, int segmentIndex, int width, int height, long bitrateBps)
        {
            RequireEncoder();
            return PlaybackWrapper.BuildSegment(handle, segmentIndex);
        }

        private static void RequireEncoder()
        {
            if (!IsAvailable())
            {
                throw new InvalidOperationException("quality_unavailable");
            }
        }
    }
}
