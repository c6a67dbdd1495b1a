/*
 * Smart control models, NONE at 0 then two device models.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum SMART_CONTROL_MODEL_ENUM
    {
        NONE,
        SONOF_DUALR2,
        SMART_CONTROL_R8
    }
}
