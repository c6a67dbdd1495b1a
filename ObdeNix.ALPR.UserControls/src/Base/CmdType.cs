namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// The --type codes passed to ObdeNix.Command.exe.
    /// </summary>
    public enum CmdType
    {
        SetStartup = 1,
    }
}
