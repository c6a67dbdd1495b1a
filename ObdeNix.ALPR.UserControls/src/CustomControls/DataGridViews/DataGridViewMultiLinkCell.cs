/*
 * A DataGridView text cell that paints a row index followed by a strip of clickable text links
 * (edit, delete, register, select, save), chosen by the bit mask in its ActionColumnValue, and
 * hit-tests the pointer against them. Paint measures each link text once into sizes shared by all
 * cells, lays the visible links out left to right, and stores each row's link positions in
 * mouseOverInfoDict. GetMouseOverType reads those positions, works out which link is under the
 * pointer and records it in mouseOverControlType. The owning grid then sets IsMouseEnter and
 * repaints, and Paint draws a box around the recorded link. Because positions come only from
 * Paint, hit-testing finds nothing for a row until that row has been painted once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.DataGridViews
{
    public class DataGridViewMultiLinkCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Values are single bits, so masks combine with OR. For example, EDIT_REMOVE = 2|4 = 6,
        /// EDIT_REMOVE_LOCK = 2|4|8 = 14 and EDIT_REMOVE_SELECT = 2|4|32 = 38. Paint tests only the
        /// EDIT, REMOVE, REGISTER, SELECT and SAVE bits, so a mask of NONE (1024) shows no links.
        /// </summary>
        public enum DG_ACTION_TYPE_ENUM
        {
            EDIT = 2,
            REMOVE = 4,
            REGISTER = 8,
            SELECT = 32,
            SAVE = 512,
            NONE = 1024,
            EDIT_REMOVE = EDIT | REMOVE,
            EDIT_REMOVE_LOCK = EDIT | REMOVE | REGISTER,
            EDIT_REMOVE_SELECT = EDIT | REMOVE | SELECT
        }
        /// <summary>
        /// The DG_ACTION_TYPE_ENUM flags as int values for ActionColumnValue.ActionButton.
        /// </summary>
        public static class ACTION_FLAG
        {
            public const int EDIT = (int)DG_ACTION_TYPE_ENUM.EDIT;
            public const int DELETE = (int)DG_ACTION_TYPE_ENUM.REMOVE;
            public const int REGISTER = (int)DG_ACTION_TYPE_ENUM.REGISTER;
        }
        /// <summary>
        /// Named ActionButton values; adding a found camera uses the save link.
        /// </summary>
        public static class ActionButton
        {
            public const int BtnAddAllNewCamera = (int)DG_ACTION_TYPE_ENUM.SAVE;
        }
        /// <summary>
        /// The Value that Paint and the grid expect in the link cell. Index is drawn as text, and
        /// ActionButton decides which links appear.
        /// </summary>
        public class ActionColumnValue
        {
            public int Index { get; set; }
            /// <summary>
            /// edit, remove
            /// </summary>
            public int ActionButton { get; set; } = -1;
            public string RowId { get; set; }
            public string Text { get; set; }
            public bool IsShowSuccessIcon { get; set; }
            public ActionColumnValue(int index, int actionButton, string rowId, string text)
            {
                Index = index;
                ActionButton = actionButton;
                RowId = rowId;
                Text = text;
            }
            /// <summary>
            /// Defaults the mask to EDIT_REMOVE (6), so only the edit and delete links show.
            /// </summary>
            public ActionColumnValue(int index, string rowId)
            {
                Index = index;
                ActionButton = (int)DG_ACTION_TYPE_ENUM.EDIT_REMOVE;
                RowId = rowId;
            }
            public ActionColumnValue(int index)
            {
                Index = index;
                ActionButton = (int)DG_ACTION_TYPE_ENUM.EDIT_REMOVE;
                RowId = null;
            }
            /// <summary>
            /// Index stays 0 and ActionButton stays at its initializer -1.
            /// </summary>
            public ActionColumnValue(string text, string rowId)
            {
                Text = text;
                RowId = rowId;
            }
            public ActionColumnValue()
            {
                ActionButton = (int)DG_ACTION_TYPE_ENUM.EDIT_REMOVE;
            }

            /// <summary>
            /// Prefers RowId, falls back to Text, and gives an empty string when both are null.
            /// </summary>
            public override string ToString()
            {
                if (RowId != null)
                    return RowId;
                if (Text != null)
                    return Text;
                return string.Empty;
            }
        }

        /// <summary>
        /// ENTER means the pointer has just moved onto a link different from the one recorded. DID
        /// means it is still on the recorded link. NONE means it is on no link.
        /// </summary>
        public enum MOUSE_OVER_TYPE
        {
            ENTER,
            NONE,
            /// <summary>
            /// The aliases below share ENTER's value 0, so a comparison against any of them behaves
            /// exactly like a comparison against ENTER.
            /// </summary>
            DID,
            /// <summary>
            /// Other names of ENTER that some grids use.
            /// </summary>
            CELL = ENTER,
            SELECT = ENTER,
            IMAGE_ENTER = ENTER
        }
        /// <summary>
        /// The link the pointer last entered in this cell instance. It is cleared only by
        /// ResetMouseOver and not when GetMouseOverType returns NONE.
        /// </summary>
        private DG_ACTION_TYPE_ENUM mouseOverControlType = DG_ACTION_TYPE_ENUM.NONE;

        /// <summary>
        /// The point must be in grid client coordinates, the same space as cellBounds in Paint. All
        /// links share one vertical band, from startY to startY plus the edit text height plus 2.
        /// Links are then tested in the order edit, remove, register, select, save, and the first
        /// horizontal match wins. For example, with editX 40 and an edit width of 30.6, x values
        /// from 40 to 70.6 hit edit. Returning DID for the recorded link lets the caller skip a
        /// repaint when nothing changed.
        /// </summary>
        public MOUSE_OVER_TYPE GetMouseOverType(Point point, int rowIndex)
        {
            if (!mouseOverInfoDict.ContainsKey(rowIndex))
                return MOUSE_OVER_TYPE.NONE;
            var info = mouseOverInfoDict[rowIndex];
            // Uses editSize.Height for every link, which assumes all link texts measure the same
            // height in one font.
            if (point.Y >= info.startY && point.Y <= info.startY + editSize.Height + 2)
            {
                if (info.isShowEditButton && point.X >= info.editX && point.X <= info.editX + editSize.Width)
                {
                    if (mouseOverControlType == DG_ACTION_TYPE_ENUM.EDIT)
                        return MOUSE_OVER_TYPE.DID;
                    mouseOverControlType = DG_ACTION_TYPE_ENUM.EDIT;
                    return MOUSE_OVER_TYPE.ENTER;
                }
                else if (info.isShowRemoveButton && point.X >= info.removeX && point.X <= info.removeX + removeSize.Width)
                {
                    if (mouseOverControlType == DG_ACTION_TYPE_ENUM.REMOVE)
                        return MOUSE_OVER_TYPE.DID;
                    mouseOverControlType = DG_ACTION_TYPE_ENUM.REMOVE;
                    return MOUSE_OVER_TYPE.ENTER;
                }
                else if (info.isShowLockButton && point.X >= info.lockX && point.X <= info.lockX + lockSize.Width)
                {
                    if (mouseOverControlType == DG_ACTION_TYPE_ENUM.REGISTER)
                        return MOUSE_OVER_TYPE.DID;
                    mouseOverControlType = DG_ACTION_TYPE_ENUM.REGISTER;
                    return MOUSE_OVER_TYPE.ENTER;
                }
                else if (info.isShowUnLockButton && point.X >= info.unlockX && point.X <= info.unlockX + unlockSize.Width)
                {
                    if (mouseOverControlType == DG_ACTION_TYPE_ENUM.SELECT)
                        return MOUSE_OVER_TYPE.DID;
                    mouseOverControlType = DG_ACTION_TYPE_ENUM.SELECT;
                    return MOUSE_OVER_TYPE.ENTER;
                }
                else if (info.isShowSaveButton && point.X >= info.saveX && point.X <= info.saveX + saveSize.Width)
                {
                    if (mouseOverControlType == DG_ACTION_TYPE_ENUM.SAVE)
                        return MOUSE_OVER_TYPE.DID;
                    mouseOverControlType = DG_ACTION_TYPE_ENUM.SAVE;
                    return MOUSE_OVER_TYPE.ENTER;
                }
            }
            return MOUSE_OVER_TYPE.NONE;
        }
        /// <summary>
        /// Read by the grid on click to decide which action to report.
        /// </summary>
        public DG_ACTION_TYPE_ENUM GetMouseEnterControl()
        {
            return mouseOverControlType;
        }

        /// <summary>
        /// Clears both hover flags so the next Paint draws the links without a highlight box.
        /// </summary>
        public void ResetMouseOver()
        {
            IsMouseEnter = false;
            mouseOverControlType = DG_ACTION_TYPE_ENUM.NONE;
        }

        #region Paint
        /// <summary>
        /// Static, so measuring happens once for every cell of this type, using the font of the
        /// first cell painted with a value. Cells painted later in another font reuse those sizes.
        /// </summary>
        private static bool isGetSize = false;

        /// <summary>
        /// The link captions are looked up once, when the type is first used, and are shared by all
        /// cells.
        /// </summary>
        private static string editText = Common.Internationalization.StringResources.Find("EDIT");
        private static SizeF editSize;
        private static string deleteText = Common.Internationalization.StringResources.Find("DELETE");
        private static SizeF removeSize;
        private static string lockText = Common.Internationalization.StringResources.Find("REGISTER");
        private static SizeF lockSize;
        private static string unlockText = Common.Internationalization.StringResources.Find("SELECT");
        private static SizeF unlockSize;
        private static string saveText = Common.Internationalization.StringResources.Find("SAVE");
        private static SizeF saveSize;
        /// <summary>
        /// Offset from the cell's left edge to the first link, set to 40 on the first measure. The
        /// index text sits at offset 10, before it.
        /// </summary>
        private static int startX = 0;
        /// <summary>
        /// Per-row layout written by Paint and read by GetMouseOverType. The X fields are absolute
        /// left edges, startY is the text top, and the flags record which links the current mask
        /// shows.
        /// </summary>
        private class MouseOverInfo
        {
            public int editX;
            public int removeX;
            public int lockX;
            public int unlockX;
            public int saveX;
            public int startY;
            public bool isShowRemoveButton = false;
            public bool isShowEditButton = true;
            public bool isShowLockButton = false;
            public bool isShowUnLockButton = false;
            public bool isShowSaveButton = false;
        }

        /// <summary>
        /// Kept per cell instance and keyed by row index. Paint creates an entry and
        /// overwrites it on every paint.
        /// </summary>
        private Dictionary<int, MouseOverInfo> mouseOverInfoDict = new Dictionary<int, MouseOverInfo>();
        /// <summary>
        /// Set by the owning grid when the pointer enters a link. While it is true, Paint draws the
        /// box around mouseOverControlType.
        /// </summary>
        public bool IsMouseEnter = false;

        /// <summary>
        /// Empty strings go to base.Paint in place of the value and formatted value, so the base
        /// draws background, selection and borders but no text. The links are then drawn on top.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, "", "", errorText, cellStyle, advancedBorderStyle, paintParts);
            // If reading Value throws, the cell is left with only the base painting.
            try
            {
                if (Value == null)
                    return;
            } catch
            {
                return;
            }
            // Puts the text top 7 pixels above the vertical centre. For example, Top 100 and
            // Height 40 give 100 + 20 - 7 = 113.
            int textY = cellBounds.Top + cellBounds.Height / 2 - 7;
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
            // Any other kind of Value leaves the cell with only the base painting.
            var celValue = Value as ActionColumnValue;
            if (celValue == null)
                return;
            if (celValue.IsShowSuccessIcon)
                graphics.DrawImageUnscaled(Properties.Resources.checkmark, 30, textY);

            // Both objects are created per paint and disposed at the end of the method. No return
            // sits between here and the disposal.
            SolidBrush fromeColor = new SolidBrush(cellStyle.ForeColor);
            var borderPen = new Pen(cellStyle.ForeColor);
            graphics.DrawString($"{celValue.Index}", cellStyle.Font, fromeColor, cellBounds.X + 10, textY);
            // The first paint of a row creates its layout entry, and later paints overwrite the
            // same entry.
            if (!mouseOverInfoDict.ContainsKey(rowIndex))
                mouseOverInfoDict.Add(rowIndex, new MouseOverInfo());
            var info = mouseOverInfoDict[rowIndex];
            // Each flag is on when its bit is set in the mask. For example, a mask of 6 turns on
            // remove (4) and edit (2) and leaves the others off.
            info.isShowRemoveButton = (celValue.ActionButton & (int)DG_ACTION_TYPE_ENUM.REMOVE) == (int)DG_ACTION_TYPE_ENUM.REMOVE;
            info.isShowEditButton = (celValue.ActionButton & (int)DG_ACTION_TYPE_ENUM.EDIT) == (int)DG_ACTION_TYPE_ENUM.EDIT;
            info.isShowLockButton = (celValue.ActionButton & (int)DG_ACTION_TYPE_ENUM.REGISTER) == (int)DG_ACTION_TYPE_ENUM.REGISTER;
            info.isShowUnLockButton = (celValue.ActionButton & (int)DG_ACTION_TYPE_ENUM.SELECT) == (int)DG_ACTION_TYPE_ENUM.SELECT;
            info.isShowSaveButton = (celValue.ActionButton & (int)DG_ACTION_TYPE_ENUM.SAVE) == (int)DG_ACTION_TYPE_ENUM.SAVE;
            // Layout runs in the order edit, register, remove, select, save. A lastX of 0 means no
            // link is placed yet, so the first visible link starts at Left + startX, and each
            // later one starts 15 pixels after the previous one ends. For example, with Left 0 and
            // an edit width of 30, edit starts at 40 and lastX becomes 70. A remove link of width
            // 45 then starts at 85, and lastX becomes 130. Positions of hidden links keep old
            // values, but the hit-test checks the show flags first.
            var lastX = 0;
            if (info.isShowEditButton)
            {
                info.editX = cellBounds.Left + startX;
                lastX = info.editX + (int)editSize.Width;
            }
            if (info.isShowLockButton)
            {
                if (lastX == 0)
                    info.lockX = cellBounds.Left + startX;
                else
                    info.lockX = lastX + 15;
                lastX = info.lockX + (int)lockSize.Width;
            }
            if (info.isShowRemoveButton)
            {
                if (lastX == 0)
                    info.removeX = cellBounds.Left + startX;
                else
                    info.removeX = lastX + 15;
                lastX = info.removeX + (int)removeSize.Width;
            }
            if (info.isShowUnLockButton)
            {
                if (lastX == 0)
                    info.unlockX = cellBounds.Left + startX;
                else
                    info.unlockX = lastX + 15;
                lastX = info.unlockX + (int)unlockSize.Width;
            }
            if (info.isShowSaveButton)
            {
                if (lastX == 0)
                    info.saveX = cellBounds.Left + startX;
                else
                    info.saveX = lastX + 15;
                lastX = info.saveX + (int)saveSize.Width;
            }

            // Stored so the hit-test uses the same text top that was just painted.
            info.startY = textY;
            // When the pointer is on a link, the recorded link is drawn with a box (light green
            // for register, red for the others). The remaining visible links get the same
            // underlined look they have when nothing is hovered.
            if (IsMouseEnter)
            {
                switch (mouseOverControlType)
                {
                    // No show-flag check is made for the boxed link, because GetMouseOverType
                    // records EDIT only when edit is shown. The same holds for each case below.
                    case DG_ACTION_TYPE_ENUM.EDIT:
                        graphics.DrawString(editText, cellStyle.Font, Brushes.Red, info.editX, textY);
                        graphics.DrawRectangle(Pens.Red, info.editX - 2, textY - 2, editSize.Width + 4, editSize.Height + 3);
                        if (info.isShowRemoveButton)
                        {
                            graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, textY);
                            graphics.DrawLine(Pens.Red, info.removeX + 1, textY + removeSize.Height + 1, info.removeX + removeSize.Width - 1, textY + removeSize.Height + 1);
                        }
                        if (info.isShowLockButton)
                        {
                            graphics.DrawString(lockText, cellStyle.Font, Brushes.LightGreen, info.lockX, textY);
                            graphics.DrawLine(Pens.LightGreen, info.lockX + 1, textY + lockSize.Height + 1, info.lockX + lockSize.Width - 1, textY + lockSize.Height + 1);
                        }
                        if (info.isShowUnLockButton)
                        {
                            graphics.DrawString(unlockText, cellStyle.Font, fromeColor, info.unlockX, textY);
                            graphics.DrawLine(borderPen, info.unlockX + 1, textY + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, textY + unlockSize.Height + 1);
                        }
                        if (info.isShowSaveButton)
                        {
                            graphics.DrawString(saveText, cellStyle.Font, fromeColor, info.saveX, textY);
                            graphics.DrawLine(borderPen, info.saveX + 1, textY + saveSize.Height + 1, info.saveX + saveSize.Width - 2, textY + saveSize.Height + 1);
                        }
                        break;
                    case DG_ACTION_TYPE_ENUM.REMOVE:
                        graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, textY);
                        graphics.DrawRectangle(Pens.Red, info.removeX - 2, textY - 2, removeSize.Width + 4, removeSize.Height + 3);
                        if (info.isShowEditButton)
                        {
                            graphics.DrawString(editText, cellStyle.Font, fromeColor, info.editX, textY);
                            graphics.DrawLine(borderPen, info.editX + 2, textY + editSize.Height + 1, info.editX + editSize.Width, textY + editSize.Height + 1);
                        }
                        if (info.isShowLockButton)
                        {
                            graphics.DrawString(lockText, cellStyle.Font, Brushes.LightGreen, info.lockX, textY);
                            graphics.DrawLine(Pens.LightGreen, info.lockX + 1, textY + lockSize.Height + 1, info.lockX + lockSize.Width - 1, textY + lockSize.Height + 1);
                        }
                        if (info.isShowUnLockButton)
                        {
                            graphics.DrawString(unlockText, cellStyle.Font, fromeColor, info.unlockX, textY);
                            graphics.DrawLine(borderPen, info.unlockX + 1, textY + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, textY + unlockSize.Height + 1);
                        }
                        if (info.isShowSaveButton)
                        {
                            graphics.DrawString(saveText, cellStyle.Font, fromeColor, info.saveX, textY);
                            graphics.DrawLine(borderPen, info.saveX + 1, textY + saveSize.Height + 1, info.saveX + saveSize.Width - 2, textY + saveSize.Height + 1);
                        }
                        break;
                    case DG_ACTION_TYPE_ENUM.REGISTER:
                        graphics.DrawString(lockText, cellStyle.Font, Brushes.LightGreen, info.lockX, textY);
                        graphics.DrawRectangle(Pens.LightGreen, info.lockX - 2, textY - 2, lockSize.Width + 4, lockSize.Height + 3);
                        if (info.isShowEditButton)
                        {
                            graphics.DrawString(editText, cellStyle.Font, fromeColor, info.editX, textY);
                            graphics.DrawLine(borderPen, info.editX + 2, textY + editSize.Height + 1, info.editX + editSize.Width, textY + editSize.Height + 1);
                        }
                        if (info.isShowRemoveButton)
                        {
                            graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, textY);
                            graphics.DrawLine(Pens.Red, info.removeX + 1, textY + removeSize.Height + 1, info.removeX + removeSize.Width - 1, textY + removeSize.Height + 1);
                        }
                        if (info.isShowUnLockButton)
                        {
                            graphics.DrawString(unlockText, cellStyle.Font, fromeColor, info.unlockX, textY);
                            graphics.DrawLine(borderPen, info.unlockX + 1, textY + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, textY + unlockSize.Height + 1);
                        }
                        if (info.isShowSaveButton)
                        {
                            graphics.DrawString(saveText, cellStyle.Font, fromeColor, info.saveX, textY);
                            graphics.DrawLine(borderPen, info.saveX + 1, textY + saveSize.Height + 1, info.saveX + saveSize.Width - 2, textY + saveSize.Height + 1);
                        }
                        break;
                    case DG_ACTION_TYPE_ENUM.SELECT:
                        graphics.DrawString(unlockText, cellStyle.Font, Brushes.Red, info.unlockX, textY);
                        graphics.DrawRectangle(Pens.Red, info.unlockX - 2, textY - 2, unlockSize.Width + 3, unlockSize.Height + 3);
                        if (info.isShowEditButton)
                        {
                            graphics.DrawString(editText, cellStyle.Font, fromeColor, info.editX, textY);
                            graphics.DrawLine(borderPen, info.editX + 2, textY + editSize.Height + 1, info.editX + editSize.Width, textY + editSize.Height + 1);
                        }
                        if (info.isShowLockButton)
                        {
                            graphics.DrawString(lockText, cellStyle.Font, Brushes.LightGreen, info.lockX, textY);
                            graphics.DrawLine(Pens.LightGreen, info.lockX + 1, textY + lockSize.Height + 1, info.lockX + lockSize.Width - 1, textY + lockSize.Height + 1);
                        }
                        if (info.isShowRemoveButton)
                        {
                            graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, textY);
                            graphics.DrawLine(Pens.Red, info.removeX + 1, textY + removeSize.Height + 1, info.removeX + removeSize.Width - 1, textY + removeSize.Height + 1);
                        }
                        if (info.isShowSaveButton)
                        {
                            graphics.DrawString(saveText, cellStyle.Font, fromeColor, info.saveX, textY);
                            graphics.DrawLine(borderPen, info.saveX + 1, textY + saveSize.Height + 1, info.saveX + saveSize.Width - 2, textY + saveSize.Height + 1);
                        }
                        break;
                    case DG_ACTION_TYPE_ENUM.SAVE:
                        graphics.DrawString(saveText, cellStyle.Font, Brushes.Red, info.saveX, textY);
                        graphics.DrawRectangle(Pens.Red, info.saveX - 2, textY - 2, saveSize.Width + 3, saveSize.Height + 3);
                        if (info.isShowEditButton)
                        {
                            graphics.DrawString(editText, cellStyle.Font, fromeColor, info.editX, textY);
                            graphics.DrawLine(borderPen, info.editX + 2, textY + editSize.Height + 1, info.editX + editSize.Width, textY + editSize.Height + 1);
                        }
                        if (info.isShowLockButton)
                        {
                            graphics.DrawString(lockText, cellStyle.Font, Brushes.LightGreen, info.lockX, textY);
                            graphics.DrawLine(Pens.LightGreen, info.lockX + 1, textY + lockSize.Height + 1, info.lockX + lockSize.Width - 1, textY + lockSize.Height + 1);
                        }
                        if (info.isShowRemoveButton)
                        {
                            graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, textY);
                            graphics.DrawLine(Pens.Red, info.removeX + 1, textY + removeSize.Height + 1, info.removeX + removeSize.Width - 1, textY + removeSize.Height + 1);
                        }
                        if (info.isShowUnLockButton)
                        {
                            graphics.DrawString(unlockText, cellStyle.Font, fromeColor, info.unlockX, textY);
                            graphics.DrawLine(borderPen, info.unlockX + 1, textY + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, textY + unlockSize.Height + 1);
                        }
                        break;
                }
            }
            else
            {
                if (info.isShowEditButton)
                {
                    graphics.DrawString(editText, cellStyle.Font, fromeColor, info.editX, textY);
                    graphics.DrawLine(borderPen, info.editX + 2, textY + editSize.Height + 1, info.editX + editSize.Width, textY + editSize.Height + 1);
                }
                if (info.isShowRemoveButton)
                {
                    graphics.DrawString(deleteText, cellStyle.Font, Brushes.Red, info.removeX, textY);
                    graphics.DrawLine(Pens.Red, info.removeX + 1, textY + removeSize.Height + 1, info.removeX + removeSize.Width - 1, textY + removeSize.Height + 1);
                }
                if (info.isShowLockButton)
                {
                    graphics.DrawString(lockText, cellStyle.Font, Brushes.LightGreen, info.lockX, textY);
                    graphics.DrawLine(Pens.LightGreen, info.lockX + 1, textY + lockSize.Height + 1, info.lockX + lockSize.Width - 1, textY + lockSize.Height + 1);
                }
                if (info.isShowUnLockButton)
                {
                    graphics.DrawString(unlockText, cellStyle.Font, fromeColor, info.unlockX, textY);
                    graphics.DrawLine(borderPen, info.unlockX + 1, textY + unlockSize.Height + 1, info.unlockX + unlockSize.Width - 2, textY + unlockSize.Height + 1);
                }
                if (info.isShowSaveButton)
                {
                    graphics.DrawString(saveText, cellStyle.Font, fromeColor, info.saveX, textY);
                    graphics.DrawLine(borderPen, info.saveX + 1, textY + saveSize.Height + 1, info.saveX + saveSize.Width - 2, textY + saveSize.Height + 1);
                }
            }
            fromeColor.Dispose();
            borderPen.Dispose();
        }
        #endregion         
    }
}
