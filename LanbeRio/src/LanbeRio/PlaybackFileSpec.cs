/*
 * Pairs a file path with the wall second at which it starts.
 */
namespace LanbeRio
{
    public class PlaybackFileSpec
    {
        public string Path;
        public int WallStartSec;
    }
}
