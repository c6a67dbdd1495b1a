/*
 * Holds the settings for sending plate detection to another server, including a comma-separated
 * server address. CopyFrom copies the public fields and clears the cached address list, IsChanged
 * compares those same fields, and GetServerAddressList splits the address once and reuses the
 * result until the next CopyFrom.
 */
using System;

// ReSharper disable InconsistentNaming

public class AnotherServerVASetting
{
    /// <summary>
    /// Cached result of splitting ServerAddress; stays null until GetServerAddressList runs with a
    /// non-empty address.
    /// </summary>
    private string[] _serverAddressList = null;

    public bool DetectPlateByAnotherServer;

    public bool EnableAdvancedDetectPlate;

    public string ServerAddress = "";

    public string Username = "";

    public string Password = "";

    public int HttpContentEncoding;

    //Gui anh Full size len server nhan dang bien
    public bool SendOriginalImageSize;

    public void CopyFrom(AnotherServerVASetting src)
    {
        DetectPlateByAnotherServer = src.DetectPlateByAnotherServer;
        ServerAddress = src.ServerAddress;
        Username = src.Username;
        Password = src.Password;
        HttpContentEncoding = src.HttpContentEncoding;
        SendOriginalImageSize = src.SendOriginalImageSize;
        EnableAdvancedDetectPlate = src.EnableAdvancedDetectPlate;

        // Clearing the cache makes the next GetServerAddressList split the newly copied
        // ServerAddress instead of returning the old list.
        _serverAddressList = null;
    }

    public bool IsChanged(AnotherServerVASetting src)
    {
        return DetectPlateByAnotherServer != src.DetectPlateByAnotherServer
                || ServerAddress != src.ServerAddress
                || Username != src.Username
                || Password != src.Password
                || HttpContentEncoding != src.HttpContentEncoding
                || SendOriginalImageSize != src.SendOriginalImageSize
                || EnableAdvancedDetectPlate != src.EnableAdvancedDetectPlate;
    }

    public string[] GetServerAddressList()
    {
        if (_serverAddressList == null)
        {
            if (String.IsNullOrEmpty(ServerAddress))
            {
                // The null result is not cached, so every call checks ServerAddress again.
                return null;
            }

            // Splits on commas only, with no trimming: "a,b" gives ["a","b"], "a, b" gives ["a","
            // b"], and "a,,b" keeps an empty middle entry.
            _serverAddressList = ServerAddress.Split(',');
        }

        return _serverAddressList;
    }
}
