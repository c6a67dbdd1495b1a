/*
 * Sizes one grid row or column by its index, a Windows Forms SizeType and a numeric value.
 */
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    public class ParkingInfoContentGridCellModel
    {
        public int Index { get; set; }
        public SizeType SType { get; set; }
        public int Value { get; set; }
    }
}
