using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.WebServer.Playback.Domain
{
    /// <summary>
    /// The quality ladder below the original ("orig"). A step exists for a run only when it is
    /// smaller than the source picture; its width keeps the source's aspect ratio and its bitrate
    /// never exceeds the source's.
    /// </summary>
    public static class TranscodeTargets
    {
        private static readonly Dictionary<string, KeyValuePair<int, long>> Ladder = new Dictionary<string, KeyValuePair<int, long>>
        {
            { "1080p", new KeyValuePair<int, long>(1080, 4000000) },
            { "720p", new KeyValuePair<int, long>(720, 2000000) },
            { "480p", new KeyValuePair<int, long>(480, 1000000) },
            { "360p", new KeyValuePair<int, long>(360, 600000) },
        };

        /// <summary>the step names, largest first.</summary>
        public static IEnumerable<string> Names
        {
            get { return Ladder.Keys; }
        }

        /// <summary>null when the name is no step or the step is not below the source.</summary>
        public static TranscodeTarget Resolve(string quality, string codec, int width, int height, long bitrateBps)
        {
            KeyValuePair<int, long> step;
            if (quality == null || string.IsNullOrEmpty(codec) || width <= 0 || height <= 0
                || !Ladder.TryGetValue(quality, out step) || step.Key >= height)
            {
                return null;
            }

            // even sizes: encoders of 4:2:0 pictures need them
            int targetWidth = (int)Math.Round((double)width * step.Key / height / 2) * 2;
            long targetBitrate = bitrateBps > 0 ? Math.Min(step.Value, bitrateBps) : step.Value;
            return new TranscodeTarget
            {
                Width = targetWidth,
                Height = step.Key,
                BitrateBps = targetBitrate,
            };
        }
    }
}
