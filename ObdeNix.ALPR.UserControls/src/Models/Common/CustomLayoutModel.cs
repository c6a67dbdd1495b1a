using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class CustomLayoutModel
    {
        public string Name { get; set; }
        public int TotalRow { get; set; } = 2;

        public int TotalColumn { get; set; } = 2;

        public List<LayoutInfo> LayoutItems { get; set; } = new List<LayoutInfo>();

        public CustomLayoutModel()
        {

        }

        /// <summary>
        /// Rebuilds the grid with one unmerged cell per row and column, row by row; for example 2 x
        /// 3 gives 6 cells, the first at (0,0) and the last at (1,2). Every cell gets parkingId.
        /// </summary>
        public void Reset(int row, int column, ushort parkingId = 0)
        {
            TotalRow = row;
            TotalColumn = column;
            LayoutItems.Clear();
            for(var i = 0; i < TotalRow;i ++)
            {
                for(var j = 0; j < TotalColumn;j ++)
                {
                    LayoutItems.Add(new LayoutInfo(i, j, -1, -1, parkingId));
                }
            }
        }

        /// <summary>
        /// Each cell is copied, so editing the clone leaves this layout unchanged.
        /// </summary>
        public CustomLayoutModel Clone()
        {
            CustomLayoutModel clonedModel = new CustomLayoutModel();
            clonedModel.Name = Name;
            clonedModel.TotalRow = TotalRow;
            clonedModel.TotalColumn = TotalColumn;
            foreach(var item in LayoutItems){
                clonedModel.LayoutItems.Add(new LayoutInfo()
                {
                    Column = item.Column,
                    Row = item.Row,
                    MergeColumn = item.MergeColumn,
                    MergeRow = item.MergeRow,
                    ParkingId = item.ParkingId
                });
            }
            return clonedModel;
        }
    }

    public class LayoutInfo
    {
        public int Row { get; set; }
        public int Column { get; set; }

        /// <summary>
        /// -1 means the cell is not merged in that direction.
        /// </summary>
        public int MergeColumn { get; set; } = -1;

        public int MergeRow { get;  set; } = -1;

        /// <summary>
        /// The parking channel shown in the cell of a parking lane layout.
        /// </summary>
        public ushort ParkingId { get; set; }
        public LayoutInfo()
        {

        }

        public LayoutInfo(int row, int column, int mergeColumn = -1, int mergeRow = -1, ushort parkingId = 0)
        {
            this.Row = row;
            this.Column = column;
            this.MergeColumn = mergeColumn;
            this.MergeRow = mergeRow;
            this.ParkingId = parkingId;
        }
    }
}
