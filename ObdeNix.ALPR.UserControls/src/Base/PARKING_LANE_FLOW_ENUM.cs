/*
 * Lane flow directions; IN is 0 and therefore the default.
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
