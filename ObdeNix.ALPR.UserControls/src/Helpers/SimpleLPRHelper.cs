/*
 * Empty class that holds no state and has only a parameterless constructor.
 */
namespace ObdeNix.ALPR.UserControls.Helpers
{
    public class SimpleLPRHelper
    {
        public SimpleLPRHelper()
        {
        }
    }
}
