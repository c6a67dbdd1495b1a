namespace ObdeNix.ALPR.WebServer.Playback.Contracts
{
    /// <summary>the desktop user store as the playback host sees it.</summary>
    public interface IPlaybackAccounts
    {
        /// <summary>null when the user name or password is refused.</summary>
        PlaybackAccount Authenticate(string username, string password);

        /// <summary>asked again on every request of a session; false ends the session.</summary>
        bool StillAllowed(PlaybackAccount account);
    }

    /// <summary>a signed-in user, captured at sign-in.</summary>
    public class PlaybackAccount
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
        public bool IsAdmin { get; set; }
        public int Permission { get; set; }
        public bool UsesDefaultPassword { get; set; }
        public string CredentialStamp { get; set; }
    }
}
