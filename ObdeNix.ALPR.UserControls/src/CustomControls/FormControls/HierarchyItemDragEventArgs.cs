/*
 * Extends ItemDragEventArgs with the screen cursor position and the mouse-move event that
 * HierarchyControl fills in when a drag starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
	public class HierarchyItemDragEventArgs : ItemDragEventArgs
	{
		public Point Location { get; set; }

		public MouseEventArgs MouseEvent { get; set; }

		public HierarchyItemDragEventArgs(MouseButtons button, Object item) : base(button, item)
		{
		}
		
	}
}
