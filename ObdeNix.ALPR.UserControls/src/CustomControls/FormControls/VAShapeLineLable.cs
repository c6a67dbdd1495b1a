/*
 * Creates an empty label of the given size and position that shows as a solid bar for a shape.
 * Line shapes are red and every other shape type is blue.
 */
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class VAShapeLineLable : Label
    {
        public VAShapeLineLable(int width, int height, int x, int y, VA_SHAPE_TYPE_ENUM shapeType, bool isActive)
        {
            Text = string.Empty;
            Width = width;
            Height = height;
            Left = x;
            Top = y;

            // isActive only matters when GlobalProvider reports image processing support, and then
            // only for Line shapes; other shape types are blue in both branches.
            if (!GlobalProvider.IsSupportImageProcessing)
            {
                BackColor = shapeType == VA_SHAPE_TYPE_ENUM.Line ? System.Drawing.Color.Red : System.Drawing.Color.Blue;
            }
            else
            {
                //Lighter red, actived show darker red
                if (shapeType == VA_SHAPE_TYPE_ENUM.Line)
                    BackColor = isActive ? System.Drawing.Color.Red : System.Drawing.Color.FromArgb(255, 255, 180, 180);
                else
                    BackColor = System.Drawing.Color.Blue;
            }
        }
    }
}
