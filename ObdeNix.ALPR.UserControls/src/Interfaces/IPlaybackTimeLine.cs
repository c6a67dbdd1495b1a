namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// The playback time line as its rows see it.
    /// </summary>
    public interface IPlaybackTimeLine
    {
        int TimeLineScrollOffsetX { get; }

        float WidthSecond { get; }

        void PaintTimeLines();

        bool HasHightlight { get; }

        int HightlightFromTimeSeconds { get; }

        int HightlightToTimeSeconds { get; }

        void UpdateChannelNoRecordImage(int cameraId);
    }
}
