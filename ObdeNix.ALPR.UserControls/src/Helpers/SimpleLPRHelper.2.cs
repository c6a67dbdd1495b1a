/*
 * Declares a helper class that currently has no fields or methods.
 */
namespace ObdeNix.ALPR.UserControls.Helpers
{
    public class SimpleLPRHelper
    {
    }
}
