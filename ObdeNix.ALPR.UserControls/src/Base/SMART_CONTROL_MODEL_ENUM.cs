/*
 * Smart control models; NONE is 0 and the default value.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum SMART_CONTROL_MODEL_ENUM
    {
        NONE,
        SONOF_DUALR2,
        SMART_CONTROL_R8,
    }
}
