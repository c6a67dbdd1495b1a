/*
 * Carries a customer record's code, name and phone fields; a record counts as identified only when
 * its code is non-empty.
 */
using Newtonsoft.Json;

namespace ObdeNix.ALPR.UserControls.Models.ImageProcessing
{
    public class BranozaCustomerInfoModel
    {
        public string T310_F001_CODE { get; set; }
        public string T310_F002_NAME { get; set; }
        public string T310_F008_PHONE { get; set; }
        public bool IsIndentity()
        {
            return !string.IsNullOrEmpty(T310_F001_CODE);
        }
    }
}
