/*
 * Sink for errors and info messages, found through the plugin locator.
 */
using System;

namespace ObdeNix.ALPR.WebServer.Playback.Contracts
{
    /// <summary>the desktop log.</summary>
    public interface IPlaybackLog
    {
        void Error(Exception ex);

        void Info(string message);
    }
}
