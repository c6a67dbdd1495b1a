/*
 * Paints a grid cell showing a row index, an optional checkmark and a row of underlined action
 * labels (edit, delete, lock, unlock, save), and hit-tests the mouse against those labels.
 * ActionColumnValue.ActionButton is a bit mask that picks which labels appear. Paint lays the
 * labels out left to right and stores their positions per row in mouseOverInfoDict.
 * GetMouseOverType later checks a point against those stored positions and records which label is
 * under the pointer. The owning grid sets IsMouseEnter and repaints, and Paint then draws that
 * label in red inside a box. Label texts and their measured sizes are static and shared by every
 * cell.
 */
using ObdeNix.ALPR.UserControls.Properties;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.DataGridViews
{
    /// <summary>
    /// Must be painted at least once for a row before hit-testing can find anything there, because
    /// the label positions come only from Paint.
    /// </summary>
    public class DataGridViewMultiLinkCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Set on the first Paint so the five label sizes are measured once, with the font of the
        /// first cell painted, and then reused by every cell.
        /// </summary>
        private static bool isGetSize = false;

        /// <summary>
        /// Looked up once, when the type is first used, and shared by all cells; the same strings
        /// are both measured and drawn.
        /// </summary>
        private static string editText = Common.Internationalization.StringResources.Find("EDIT");
        private static string deleteText = Common.Internationalization.StringResources.Find("DELETE");
        private static string lockText = Common.Internationalization.StringResources.Find("LOCK");
        private static string unlockText = Common.Internationalization.StringResources.Find("UNLOCK");
        private static string saveText = Common.Internationalization.StringResources.Find("SAVE");

        /// <summary>
        /// Label the pointer was last found over; GetMouseOverType changes it and only
        /// ResetMouseOver puts it back to NONE.
        /// </summary>
        private DG_ACTION_TYPE_ENUM mouseOverControlType = DG_ACTION_TYPE_ENUM.NONE;

        /// <summary>
        /// Pixel sizes from Graphics.MeasureString, used for label spacing, hit-test widths,
        /// underline lengths and the hover box.
        /// </summary>
        private static SizeF editSize;
        private static SizeF removeSize;
        private static SizeF lockSize;
        private static SizeF unlockSize;
        private static SizeF saveSize;

        /// <summary>
        /// Offset from the cell's left edge to the first visible label, set to 40 on the first
        /// paint.
        /// </summary>
        private static int startX = 0;

        /// <summary>
        /// Set by the grid when the pointer first reaches a label; while true, Paint draws the
        /// label held in mouseOverControlType in red with a box around it.
        /// </summary>
        public bool IsMouseEnter = false;

        /// <summary>
        /// Kept per cell instance and keyed by row index.
        /// </summary>
        private Dictionary<int, MouseOverInfo> mouseOverInfoDict = new Dictionary<int, MouseOverInfo>();

        /// <summary>
        /// Single-bit flags that are ORed into ActionColumnValue.ActionButton; the combined members
        /// are those ORs, for example EDIT_REMOVE_LOCK is 2 | 4 | 8 = 14.
        /// </summary>
        public enum DG_ACTION_TYPE_ENUM
        {
            EDIT = 2,                 //0000 0010
            REMOVE = 4,               //0000 0100
            LOCK = 8,                 //0000 1000
            UNLOCK = 32,              //0010 0000
            SAVE = 512,

            /// <summary>
            /// Its bit is never tested when choosing labels; it marks that no label is under the
            /// pointer.
            /// </summary>
            NONE = 1024,
            EDIT_REMOVE = 6,          //0000 0110
            EDIT_REMOVE_LOCK = 14,    //0000 1110
            EDIT_REMOVE_UNLOCK = 38,  //0010 0110
        }

        /// <summary>
        /// ENTER means the pointer has just reached a different label, DID means it is still on the
        /// label already recorded, and NONE means it is on no label.
        /// </summary>
        public enum MOUSE_OVER_TYPE
        {
            ENTER = 0,
            NONE = 1,
            DID = 2,
        }

        /// <summary>
        /// Tests labels in the order edit, remove, lock, unlock, save and returns at the first one
        /// whose span contains the point, updating mouseOverControlType when that label changes.
        /// Point is expected in the same coordinates as the cellBounds passed to Paint.
        /// </summary>
        public MOUSE_OVER_TYPE GetMouseOverType(Point point, int rowIndex)
        {
            // No entry exists until Paint has run for this row, so an unpainted row never reports
            // a hit.
            if (!mouseOverInfoDict.ContainsKey(rowIndex))
            {
                return MOUSE_OVER_TYPE.NONE;
            }
            MouseOverInfo info = mouseOverInfoDict[rowIndex];


            // One vertical band is used for every label, from startY down to startY plus the edit
            // label's height plus 2 pixels.
            if (point.Y >= info.startY && point.Y <= info.startY + editSize.Height + 2)
            {
                if (info.isShowEditButton)
                {
                    if (point.X >= info.editX && point.X <= info.editX + editSize.Width)
                    {
                        // A repeat hit on the recorded label returns DID, so the caller can skip a
                        // repaint.
                        if (this.mouseOverControlType == DG_ACTION_TYPE_ENUM.EDIT)
                        {
                            return MOUSE_OVER_TYPE.DID;
                        }
                        this.mouseOverControlType = DG_ACTION_TYPE_ENUM.EDIT;
                        return MOUSE_OVER_TYPE.ENTER;
                    }
                }
                if (info.isShowRemoveButton)
                {
                    if (point.X >= info.removeX && point.X <= info.removeX + removeSize.Width)
                    {
                        if (this.mouseOverControlType == DG_ACTION_TYPE_ENUM.REMOVE)
                        {
                            return MOUSE_OVER_TYPE.DID;
                        }
                        this.mouseOverControlType = DG_ACTION_TYPE_ENUM.REMOVE;
                        return MOUSE_OVER_TYPE.ENTER;
                    }
                }

                if (info.isShowLockButton)
                {
                    if (point.X >= info.lockX && point.X <= info.lockX + lockSize.Width)
                    {
                        if (this.mouseOverControlType == DG_ACTION_TYPE_ENUM.LOCK)
                        {
                            return MOUSE_OVER_TYPE.DID;
                        }
                        this.mouseOverControlType = DG_ACTION_TYPE_ENUM.LOCK;
                        return MOUSE_OVER_TYPE.ENTER;
                    }
                }
                if (info.isShowUnLockButton)
                {
                    if (point.X >= info.unlockX && point.X <= info.unlockX + unlockSize.Width)
                    {
                        if (this.mouseOverControlType == DG_ACTION_TYPE_ENUM.UNLOCK)
                        {
                            return MOUSE_OVER_TYPE.DID;
                        }
                        this.mouseOverControlType = DG_ACTION_TYPE_ENUM.UNLOCK;
                        return MOUSE_OVER_TYPE.ENTER;
                    }
                }
                if (info.isShowSaveButton)
                {
                    if (point.X >= info.saveX && point.X <= info.saveX + saveSize.Width)
                    {
                        if (this.mouseOverControlType == DG_ACTION_TYPE_ENUM.SAVE)
                        {
                            return MOUSE_OVER_TYPE.DID;
                        }
                        this.mouseOverControlType = DG_ACTION_TYPE_ENUM.SAVE;
                        return MOUSE_OVER_TYPE.ENTER;
                    }
                }
            }

            // mouseOverControlType is left unchanged here; the caller clears it through
            // ResetMouseOver.
            return MOUSE_OVER_TYPE.NONE;
        }

        /// <summary>
        /// Returns the label recorded by the last GetMouseOverType hit, or NONE after a reset.
        /// </summary>
        public DG_ACTION_TYPE_ENUM GetMouseEnterControl()
        {
            return this.mouseOverControlType;
        }

        /// <summary>
        /// Clears both hover flags so the next Paint draws every label in its normal style.
        /// </summary>
        public void ResetMouseOver()
        {
            this.IsMouseEnter = false;
            this.mouseOverControlType = DG_ACTION_TYPE_ENUM.NONE;
        }

        /// <summary>
        /// Draws the cell background through the base class and then paints the index, checkmark
        /// and labels itself. As a side effect it refreshes this row's MouseOverInfo, which
        /// GetMouseOverType depends on.
        /// </summary>
        protected override void Paint
            (Graphics graphics,Rectangle clipBounds,Rectangle cellBounds,int rowIndex,
            DataGridViewElementStates cellState,object value,object formattedValue,
             string errorText,DataGridViewCellStyle cellStyle,
             DataGridViewAdvancedBorderStyle advancedBorderStyle,DataGridViewPaintParts paintParts)
        {
            // Empty value and formatted value let the base draw background, borders and selection
            // without writing any text under the custom drawing.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, "", "", errorText, cellStyle, advancedBorderStyle, paintParts);

           
            // If reading Value throws or returns null, the cell keeps only its background.
            try
            {
                if (this.Value == null)
                {
                    return;
                }
            }
            catch
            {
                return;
            }
            // Top row for all text, 7 pixels above the vertical middle; for example, Top 100 and
            // Height 40 give 100 + 20 - 7 = 113.
            int y = cellBounds.Top + cellBounds.Height / 2 - 7;

            if (!isGetSize)
            {
                isGetSize = true;
                editSize = graphics.MeasureString(editText, cellStyle.Font);
                removeSize = graphics.MeasureString(deleteText, cellStyle.Font);
                lockSize = graphics.MeasureString(lockText, cellStyle.Font);
                unlockSize = graphics.MeasureString(unlockText, cellStyle.Font);
                saveSize = graphics.MeasureString(saveText, cellStyle.Font);

                startX = 40;
            }

            // Any other value type leaves the cell blank apart from the background.
            ActionColumnValue value1 = this.Value as ActionColumnValue;

            if (value1 == null)
            {
                return;
            }

            // Drawn at a fixed x of 30, not offset by cellBounds.
            if(value1.IsShowSuccessIcon)
            {
                graphics.DrawImageUnscaled(Resources.checkmark, 30, y);
            }


            // Created for this paint in the cell's fore color and disposed at the end; no return
            // statement comes between the two.
            SolidBrush solidBrush = new SolidBrush(cellStyle.ForeColor);
            Pen pen = new Pen(cellStyle.ForeColor);


            //draw Index
            graphics.DrawString(value1.Index.ToString(), cellStyle.Font, solidBrush, cellBounds.X + 10, y);
            


            // Entries are added on first paint and reused afterwards, so later paints overwrite
            // the same row's positions.
            if (!mouseOverInfoDict.ContainsKey(rowIndex))
            {
                mouseOverInfoDict.Add(rowIndex,new MouseOverInfo());
            }
            MouseOverInfo info = mouseOverInfoDict[rowIndex];
            // Each flag is shown when its bit is set in the mask. For example, 38 sets edit,
            // remove and unlock, and the default -1 has every bit set, so all five labels show.
            info.isShowRemoveButton = (value1.ActionButton & (int)DG_ACTION_TYPE_ENUM.REMOVE) == (int)DG_ACTION_TYPE_ENUM.REMOVE;
            info.isShowEditButton = (value1.ActionButton & (int)DG_ACTION_TYPE_ENUM.EDIT) == (int)DG_ACTION_TYPE_ENUM.EDIT;
            info.isShowLockButton = (value1.ActionButton & (int)DG_ACTION_TYPE_ENUM.LOCK) == (int)DG_ACTION_TYPE_ENUM.LOCK;
            info.isShowUnLockButton = (value1.ActionButton & (int)DG_ACTION_TYPE_ENUM.UNLOCK) == (int)DG_ACTION_TYPE_ENUM.UNLOCK;
            info.isShowSaveButton = (value1.ActionButton & (int)DG_ACTION_TYPE_ENUM.SAVE) == (int)DG_ACTION_TYPE_ENUM.SAVE;

            // Right edge of the last label placed; 0 means no label has been placed yet.
            int rightX = 0;

            // Example: with edit and remove shown, an edit width of 30.6 and Left 0, edit sits at
            // 40, rightX becomes 70 after the int cast, and remove starts at 85.
            if (info.isShowEditButton)
            {
                info.editX = cellBounds.Left + startX;
                rightX = info.editX + (int)editSize.Width;
            }

            if (info.isShowRemoveButton)
            {
                // The first visible label starts at startX; each later one starts 15 pixels after
                // the previous label's truncated right edge.
                if (rightX == 0)
                    info.removeX = cellBounds.Left + startX;
                else
                    info.removeX = rightX + 15;
                rightX = info.removeX + (int)removeSize.Width;
            }

            if (info.isShowLockButton)
            {
                if (rightX == 0)
                    info.lockX = cellBounds.Left + startX;
                else
                    info.lockX = rightX + 15;
                rightX = info.lockX + (int)lockSize.Width;
            }

            if (info.isShowUnLockButton)
            {
                if (rightX == 0)
                    info.unlockX = cellBounds.Left + startX;
                else
                    info.unlockX = rightX + 15;
                rightX = info.unlockX + (int)unlockSize.Width;
            }

            if (info.isShowSaveButton)
            {
                if (rightX == 0)
                    info.saveX = cellBounds.Left + startX;
                else
                    info.saveX = rightX + 15;
                rightX = info.saveX + (int)saveSize.Width;
            }

            // Saved so the hit test uses the same top as the drawn text.
            info.startY = y;

            // In hover mode the recorded label is drawn in red inside a rectangle and the other
            // visible labels are drawn underlined as usual; delete and lock labels are always red,
            // while the others use the cell's fore color.
            if (this.IsMouseEnter)
            {
                switch (this.mouseOverControlType)
                {
                    // The rectangle is 2 pixels larger than the text on the left and top, and its
                    // width is widened by 4.
                    case DG_ACTION_TYPE_ENUM.EDIT:
                        graphics.DrawString(editText, cellStyle.Font, Brushes.Red, info.editX, y);
                        graphics.DrawRectangle(Pens.Red, info.editX - 2, y - 2, editSize.Width + 4, editSize.Height + 3);

                        // Underlines sit one pixel below the text height and stop one pixel short
                        // at each end.
                        if (info.isShowRemoveButton)
                        {
                            graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, y);
                            graphics.DrawLine(Pens.Red, info.removeX + 1, y + removeSize.Height + 1, info.removeX + removeSize.Width - 1, y + removeSize.Height + 1);
                        }
                        if (info.isShowLockButton)
                        {
                            graphics.DrawString(lockText, cellStyle.Font, Brushes.Red, info.lockX, y);
                            graphics.DrawLine(Pens.Red, info.lockX + 1, y + lockSize.Height + 1, info.lockX + lockSize.Width - 1, y + lockSize.Height + 1);
                        }
                        if (info.isShowUnLockButton)
                        {
                            graphics.DrawString(unlockText, cellStyle.Font, solidBrush, info.unlockX, y);
                            graphics.DrawLine(pen, info.unlockX + 1, y + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, y + unlockSize.Height + 1);
                        }
                        if (info.isShowSaveButton)
                        {
                            graphics.DrawString(saveText, cellStyle.Font, solidBrush, info.saveX, y);
                            graphics.DrawLine(pen, info.saveX + 1, y + saveSize.Height + 1, info.saveX + saveSize.Width - 2, y + saveSize.Height + 1);
                        }

                        break;
                    case DG_ACTION_TYPE_ENUM.REMOVE:
                        graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, y);
                        graphics.DrawRectangle(Pens.Red, info.removeX - 2, y - 2, removeSize.Width + 4, removeSize.Height + 3);

                        if (info.isShowEditButton)
                        {
                            graphics.DrawString(editText, cellStyle.Font, solidBrush, info.editX, y);
                            graphics.DrawLine(pen, info.editX + 2, y + editSize.Height + 1, info.editX + editSize.Width, y + editSize.Height + 1);
                        }
                        if (info.isShowLockButton)
                        {
                            graphics.DrawString(lockText, cellStyle.Font, Brushes.Red, info.lockX, y);
                            graphics.DrawLine(Pens.Red, info.lockX + 1, y + lockSize.Height + 1, info.lockX + lockSize.Width - 1, y + lockSize.Height + 1);
                        }
                        if (info.isShowUnLockButton)
                        {
                            graphics.DrawString(unlockText, cellStyle.Font, solidBrush, info.unlockX, y);
                            graphics.DrawLine(pen, info.unlockX + 1, y + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, y + unlockSize.Height + 1);
                        }
                        if (info.isShowSaveButton)
                        {
                            graphics.DrawString(saveText, cellStyle.Font, solidBrush, info.saveX, y);
                            graphics.DrawLine(pen, info.saveX + 1, y + saveSize.Height + 1, info.saveX + saveSize.Width - 2, y + saveSize.Height + 1);
                        }

                        break;
                    case DG_ACTION_TYPE_ENUM.LOCK:

                        graphics.DrawString(lockText, cellStyle.Font, Brushes.Red, info.lockX, y);
                        graphics.DrawRectangle(Pens.Red, info.lockX - 2, y - 2, lockSize.Width + 4, lockSize.Height + 3);

                        if (info.isShowEditButton)
                        {
                            graphics.DrawString(editText, cellStyle.Font, solidBrush, info.editX, y);
                            graphics.DrawLine(pen, info.editX + 2, y + editSize.Height + 1, info.editX + editSize.Width, y + editSize.Height + 1);
                        }
                        if (info.isShowRemoveButton)
                        {
                            graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, y);
                            graphics.DrawLine(Pens.Red, info.removeX + 1, y + removeSize.Height + 1, info.removeX + removeSize.Width - 1, y + removeSize.Height + 1);
                        }
                        if (info.isShowUnLockButton)
                        {
                            graphics.DrawString(unlockText, cellStyle.Font, solidBrush, info.unlockX, y);
                            graphics.DrawLine(pen, info.unlockX + 1, y + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, y + unlockSize.Height + 1);
                        }
                        if (info.isShowSaveButton)
                        {
                            graphics.DrawString(saveText, cellStyle.Font, solidBrush, info.saveX, y);
                            graphics.DrawLine(pen, info.saveX + 1, y + saveSize.Height + 1, info.saveX + saveSize.Width - 2, y + saveSize.Height + 1);
                        }

                        break;
                    case DG_ACTION_TYPE_ENUM.UNLOCK:

                        graphics.DrawString(unlockText, cellStyle.Font, Brushes.Red, info.unlockX, y);
                        graphics.DrawRectangle(Pens.Red, info.unlockX - 2, y - 2, unlockSize.Width + 3, unlockSize.Height + 3);

                        if (info.isShowEditButton)
                        {
                            graphics.DrawString(editText, cellStyle.Font, solidBrush, info.editX, y);
                            graphics.DrawLine(pen, info.editX + 2, y + editSize.Height + 1, info.editX + editSize.Width, y + editSize.Height + 1);
                        }
                        if (info.isShowLockButton)
                        {
                            graphics.DrawString(lockText, cellStyle.Font, Brushes.Red, info.lockX, y);
                            graphics.DrawLine(Pens.Red, info.lockX + 1, y + lockSize.Height + 1, info.lockX + lockSize.Width - 1, y + lockSize.Height + 1);
                        }
                        if (info.isShowRemoveButton)
                        {
                            graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, y);
                            graphics.DrawLine(Pens.Red, info.removeX + 1, y + removeSize.Height + 1, info.removeX + removeSize.Width - 1, y + removeSize.Height + 1);
                        }
                        if (info.isShowSaveButton)
                        {
                            graphics.DrawString(saveText, cellStyle.Font, solidBrush, info.saveX, y);
                            graphics.DrawLine(pen, info.saveX + 1, y + saveSize.Height + 1, info.saveX + saveSize.Width - 2, y + saveSize.Height + 1);
                        }
                        break;

                    case DG_ACTION_TYPE_ENUM.SAVE:

                        graphics.DrawString(saveText, cellStyle.Font, Brushes.Red, info.saveX, y);
                        graphics.DrawRectangle(Pens.Red, info.saveX - 2, y - 2, saveSize.Width + 3, saveSize.Height + 3);

                        if (info.isShowEditButton)
                        {
                            graphics.DrawString(editText, cellStyle.Font, solidBrush, info.editX, y);
                            graphics.DrawLine(pen, info.editX + 2, y + editSize.Height + 1, info.editX + editSize.Width, y + editSize.Height + 1);
                        }
                        if (info.isShowLockButton)
                        {
                            graphics.DrawString(lockText, cellStyle.Font, Brushes.Red, info.lockX, y);
                            graphics.DrawLine(Pens.Red, info.lockX + 1, y + lockSize.Height + 1, info.lockX + lockSize.Width - 1, y + lockSize.Height + 1);
                        }
                        if (info.isShowRemoveButton)
                        {
                            graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, y);
                            graphics.DrawLine(Pens.Red, info.removeX + 1, y + removeSize.Height + 1, info.removeX + removeSize.Width - 1, y + removeSize.Height + 1);
                        }
                        if (info.isShowUnLockButton)
                        {
                            graphics.DrawString(unlockText, cellStyle.Font, solidBrush, info.unlockX, y);
                            graphics.DrawLine(pen, info.unlockX + 1, y + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, y + unlockSize.Height + 1);
                        }
                        break;
                    // NONE or a combined value while IsMouseEnter is true leaves the labels
                    // undrawn on this paint.
                    default:
                        break;
                }
            }
            else
            {
                // Normal mode: every visible label is drawn with an underline, with no hover box.
                if (info.isShowEditButton)
                {
                    graphics.DrawString(editText, cellStyle.Font, solidBrush, info.editX, y);
                    graphics.DrawLine(pen, info.editX + 2, y + editSize.Height + 1, info.editX + editSize.Width, y + editSize.Height + 1);
                }
                if (info.isShowRemoveButton)
                {
                    graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, y);
                    graphics.DrawLine(Pens.Red, info.removeX + 1, y + removeSize.Height + 1, info.removeX + removeSize.Width - 1, y + removeSize.Height + 1);
                }
                if (info.isShowLockButton)
                {
                    graphics.DrawString(lockText, cellStyle.Font, Brushes.Red, info.lockX, y);
                    graphics.DrawLine(Pens.Red, info.lockX + 1, y + lockSize.Height + 1, info.lockX + lockSize.Width - 1, y + lockSize.Height + 1);
                }
                if (info.isShowUnLockButton)
                {
                    graphics.DrawString(unlockText, cellStyle.Font, solidBrush, info.unlockX, y);
                    graphics.DrawLine(pen, info.unlockX + 1, y + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, y + unlockSize.Height + 1);
                } 
                if (info.isShowSaveButton)
                {
                    graphics.DrawString(saveText, cellStyle.Font, solidBrush, info.saveX, y);
                    graphics.DrawLine(pen, info.saveX + 1, y + saveSize.Height + 1, info.saveX + saveSize.Width - 2, y + saveSize.Height + 1);
                }
            }

            // Frees the GDI+ objects created for this paint; the static Brushes and Pens objects
            // are shared and are not disposed.
            solidBrush.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Per-row layout taken from the last paint: each label's left x, the shared top y and
        /// which labels are visible.
        /// </summary>
        private class MouseOverInfo
        {

            public int editX;
            public int removeX;
            public int lockX;
            public int unlockX;
            public int saveX;

            public int startY;
            public bool isShowRemoveButton;
            /// <summary>
            /// Its initial values are replaced on every paint before any hit test reads them.
            /// </summary>
            public bool isShowEditButton = true;
            public bool isShowLockButton;
            public bool isShowUnLockButton;
            public bool isShowSaveButton;
        }

        /// <summary>
        /// Value stored in the cell: the index to draw, the label mask, an optional row id and
        /// text, and whether to draw the checkmark.
        /// </summary>
        public class ActionColumnValue
        {
            public int Index { get; set; }
            /// <summary>
            /// -1 has every bit set, so a value built by the (text, rowId) constructor shows all
            /// five labels.
            /// </summary>
            public int ActionButton { get; set; } = -1;
            public string RowId { get; set; }
            public string Text { get; set; }
            public bool IsShowSuccessIcon { get; set; }

            /// <summary>
            /// Uses the given mask as passed; any combination of the flag bits is accepted.
            /// </summary>
            public ActionColumnValue(int index, int actionButton, string rowId, string text)
            {
                this.Index = index;
                this.ActionButton = actionButton;
                this.RowId = rowId;
                this.Text = text;
            }

            /// <summary>
            /// Constructors that take an index default the mask to EDIT_REMOVE (6), showing edit
            /// and delete.
            /// </summary>
            public ActionColumnValue(int index, string rowId)
            {
                this.Index = index;
                this.ActionButton = (int)DG_ACTION_TYPE_ENUM.EDIT_REMOVE;
                this.RowId = rowId;
            }

            public ActionColumnValue(int index)
            {
                this.Index = index;
                this.ActionButton = (int)DG_ACTION_TYPE_ENUM.EDIT_REMOVE;
                this.RowId = null;
            }

            /// <summary>
            /// Index stays 0 and the mask keeps its -1 initializer.
            /// </summary>
            public ActionColumnValue(string text, string rowId)
            {
                this.Text = text;
                this.RowId = rowId;
            }

            public ActionColumnValue()
            {
                this.ActionButton = (int)DG_ACTION_TYPE_ENUM.EDIT_REMOVE;
            }

            /// <summary>
            /// Prefers RowId, then Text, and returns an empty string when both are null.
            /// </summary>
            public override string ToString()
            {
                if (this.RowId != null)
                {
                    return this.RowId;
                }
                else if (this.Text != null)
                {
                    return this.Text;
                }
                return string.Empty;
            }
        }
    }
}
