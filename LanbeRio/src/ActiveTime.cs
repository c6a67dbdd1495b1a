/*
 * Plain value holders for a camera resolution, a daily from–to time window and a smart-control
 * link. Each has a small comparison helper used to detect edits. ActiveSmartControl can also read
 * a per-contact number out of its comma-separated contact string.
 */
using System;

public class CameraResolution
{
    public int Width;
    public int Height;

    public CameraResolution()
    {
        Width = 0;
        Height = 0;
    }
}

public class ActiveTime
{
    public int FromHour;
    public int FromMinute;
    public int ToHour;
    public int ToMinute;
    public bool IsActive;
    public string ToTimeString()
    {
        return String.Format("{0:D2}:{1:D2}  -  {2:D2}:{3:D2}", FromHour, FromMinute, ToHour, ToMinute);
    }

    public bool IsEqual(ActiveTime src)
    {
        // IsActive is not compared, so two windows that differ only in IsActive count as equal.
        if(src.FromHour == FromHour && src.FromMinute == FromMinute && src.ToHour == ToHour && src.ToMinute == ToMinute)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public ActiveTime()
    {
        FromHour = 0;
        FromMinute = 0;
        ToHour = 0;
        ToMinute = 0;
        IsActive = true;
    }
}

public class ActiveSmartControl
{
    public string SmartControlId;
    public string SmartControlContacts;// contact format:  contact_1,contact_2,contact_3

    public bool IsChanged(ActiveSmartControl src)
    {
        if(src.SmartControlId != this.SmartControlId || src.SmartControlContacts != this.SmartControlContacts)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finds the first comma-separated entry that starts with contactId followed by "_" and parses
    /// its third "_" part. For example, with contacts "7_a_10,8_b_3" and contactId "8", the entry
    /// "8_b_3" matches and 3 is returned; "18_b_3" would not match. Returns 5 when contacts are
    /// null, empty or have no match. A matching entry with fewer than three parts, or a non-integer
    /// third part, throws.
    /// </summary>
    public int GetAutoOffContactTime(string contactId)
    {
        if (SmartControlContacts != null && SmartControlContacts.Length>0)
        {
           string[] contacts =  SmartControlContacts.Split(',');
            for (int i = 0; i < contacts.Length; i++)
            {
                String contact = contacts[i];
                if (contact.StartsWith(contactId + "_")) 
                {
                    return int.Parse(contact.Split('_')[2]);
                }
            }
        }
        return 5;
    }

}
