/*
 * Lane flow directions: IN is 0, OUT is 1 and IN_OUT is 2.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum PARKING_LANE_FLOW_ENUM
    {
        IN,
        OUT,
        IN_OUT
    }
}
