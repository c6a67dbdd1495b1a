/*
 * Basic stream facts for one file: codec, frame size, audio presence.
 */
namespace LanbeRio
{
    public class PlaybackFileProbe
    {
        public string Codec;
        public int Width;
        public int Height;
        public bool HasAudio;
    }
}
