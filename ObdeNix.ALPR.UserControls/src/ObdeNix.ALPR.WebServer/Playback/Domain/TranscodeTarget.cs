namespace ObdeNix.ALPR.WebServer.Playback.Domain
{
    /// <summary>the picture size and bitrate one quality is encoded to.</summary>
    public sealed class TranscodeTarget
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public long BitrateBps { get; set; }
    }
}
