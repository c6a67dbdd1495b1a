/*
 * An empty label placed as a colored block, sized and positioned in pixels from the constructor
 * arguments. It is red when the shape type is Rectrangle and blue for any other type.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class VAShapeLineLable : System.Windows.Forms.Label
    {
        public VAShapeLineLable(int width, int height, int x, int y, VA_SHAPE_TYPE_ENUM shapeType)
        {
            Text = string.Empty;
            Width = width;
            Height = height;
            Left = x;
            Top = y;
            BackColor = shapeType == VA_SHAPE_TYPE_ENUM.Rectrangle ? Color.Red : Color.Blue;
        }
    }
}
