namespace ObdeNix.ALPR.FtpServer
{
    /// <summary>
    /// The virtual FTP server of the API and server settings. The settings never start it (their
    /// start step does nothing), so stopping has nothing to end.
    /// </summary>
    public class VirtualFTPServer
    {
        private static readonly VirtualFTPServer _instance = new VirtualFTPServer();

        public static VirtualFTPServer Instance
        {
            get { return _instance; }
        }

        public void Stop()
        {
        }
    }
}
