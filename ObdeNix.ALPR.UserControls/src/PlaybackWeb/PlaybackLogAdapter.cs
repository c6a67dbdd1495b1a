/*
 * forwards exceptions and plain messages unchanged to the desktop's Global.WriteLog, keeping no
 * state of its own between calls.
 */
using System;
using ObdeNix.ALPR.WebServer.Playback.Contracts;
using Global=ObdeNix.ALPR.UserControls.Base.Global;

namespace ObdeNix.ALPR.UserControls.PlaybackWeb
{
    /// <summary>stateless: forwards to the desktop log.</summary>
    public sealed class PlaybackLogAdapter : IPlaybackLog
    {
        public void Error(Exception ex)
        {
            Global.WriteLog(ex);
        }

        public void Info(string message)
        {
            Global.WriteLog(message);
        }
    }
}
