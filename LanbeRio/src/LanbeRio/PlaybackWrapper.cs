namespace LanbeRio
{
    /// <summary>
    /// Reads recorded minute files for web playback: probes a file, opens a run over several files
    /// and builds the run's init block and its segments.
    /// </summary>
    public class PlaybackWrapper
    {
        /// <summary>
        /// Null when the file cannot be read.
        /// </summary>
        public static PlaybackFileProbe ProbeFile(string path)
        {
            return NativeModule.ProbeFile(path);
        }

        /// <summary>
        /// The files keep their order; the run stops at the first file that cannot be read and is
        /// then marked truncated. The caller owns the returned handle.
        /// </summary>
        public static unsafe PlaybackOpenedRun OpenRun(PlaybackFileSpec[] specs)
        {
            PlaybackRunInfo info;
            NitRunIndex* index = NativeModule.RunIndexOpen(specs, out info);
            PlaybackOpenedRun opened = new PlaybackOpenedRun();
            opened.Info = info;
            opened.Handle = new PlaybackRunHandle(index);
            return opened;
        }

        public static unsafe byte[] BuildInit(PlaybackRunHandle handle)
        {
            return NativeModule.RunIndexBuildInit(handle.Index());
        }

        public static unsafe byte[] BuildSegment(PlaybackRunHandle handle, int segmentIndex)
        {
            return NativeModule.RunIndexBuildSegment(handle.Index(), segmentIndex);
        }
    }
}
