/*
 * Bundles a run's description with the handle that owns its native index.
 */
namespace LanbeRio
{
    public class PlaybackOpenedRun
    {
        public PlaybackRunInfo Info;
        public PlaybackRunHandle Handle;
    }
}
