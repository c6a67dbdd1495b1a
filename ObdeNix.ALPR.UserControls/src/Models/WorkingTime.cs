/*
 * Holds one day's start and end time as plain strings, with no parsing or range check; AppSetting
 * sets each day to 00:00 to 24:00 by default.
 */
namespace ObdeNix.ALPR.UserControls.Models
{
    public class WorkingTime
    {
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public WorkingTime(string fromTime, string toTime)
        {
            this.FromTime = fromTime;
            this.ToTime = toTime;
        }
    }
}
