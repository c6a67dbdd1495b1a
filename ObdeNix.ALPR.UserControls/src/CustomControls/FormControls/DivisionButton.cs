/*
 * A flat button that paints its own face, either as a preview of a screen-split layout or as a
 * short label. The Paint handler picks one mode in a fixed priority: a non-null DivisionText, then
 * MOTO_STREAM, then IsShowText, then DIVISION_25 or DIVISION_36, and only otherwise the framed
 * grid drawn by the switch on Division. Grid line positions come from the column and row centres
 * and from GetColumnSize and GetRowSize. All of these scale with the current Width, Height and
 * BorderPadding. The setters for the border pen, padding, division and text invalidate the
 * control, and so does a resize, so the face is recomputed on the next paint.
 */
using ObdeNix.ALPR.UserControls.Base;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class DivisionButton : Button
    {
        public Color? TextBackColor;
        private string _divisionText;
        /// <summary>
        /// Font for the "+" of the MOTO_STREAM face. It is built once, on that face's first paint,
        /// from the family of Font at size 16, so later changes to Font don't reach it.
        /// </summary>
        private Font _font;
        public Pen BorderColor
        {
            get => _borderColor;
            set
            {
                // Pens.WhiteSmoke is a stock pen shared by the whole process, so it is left
                // undisposed. Any other pen assigned here belongs to the control from then on and
                // is disposed when a different pen replaces it, so callers shouldn't keep drawing
                // with it afterwards.
                if (_borderColor != null && _borderColor != Pens.WhiteSmoke && _borderColor != value)
                {
                    _borderColor.Dispose();
                }
             
                // The old pen is disposed before the new one is stored, unless the same pen is
                // assigned again.
                _borderColor = value;
                Invalidate();                
            }
        }

        /// <summary>
        /// Inset in pixels between the control edge and the frame. The grid lines also start and
        /// end at this inset, so raising it shrinks the whole grid.
        /// </summary>
        public int BorderPadding
        {
            get => _borderPadding;
            set
            {
                _borderPadding = value;
                Invalidate();
            }
        }

        public DIVISION_ENUM Division
        {
            get => _division;
            set
            {
                _division = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Its setter doesn't invalidate the control, so a change shows only when something else
        /// triggers a repaint.
        /// </summary>
        public bool IsShowText { get; set; }

        /// <summary>
        /// Any non-null value here takes priority over both Division and IsShowText when the face
        /// is painted.
        /// </summary>
        public string DivisionText
        {
            get => _divisionText;
            set
            {
                _divisionText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Defaults are the stock WhiteSmoke pen, a 4 px inset and DIVISION_4, which draws one
        /// centre column and one centre row.
        /// </summary>
        private Pen _borderColor = Pens.WhiteSmoke;
        private int _borderPadding = 4;
        private DIVISION_ENUM _division = DIVISION_ENUM.DIVISION_4;

        public DivisionButton()
        {            
            // With both alignments centred, every DrawString into the full client rectangle lands
            // in the middle of the button.
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;

            //set style
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false); //Do not need focus
            // A flat style with a zero-width border keeps the base Button from adding its own
            // border around the frame drawn here.
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;

            Paint += DivisionButton_Paint; //Draw all

            
        }

        /// <summary>
        /// No dotted focus rectangle is drawn over the custom face.
        /// </summary>
        protected override bool ShowFocusCues => false;

        /// <summary>
        /// Field initializers run before the constructor body, so this instance already exists when
        /// the constructor sets its alignment.
        /// </summary>
        private StringFormat stringFormat = new StringFormat();

        /// <summary>
        /// Each early branch draws and returns, so only one mode ever shows. The label branches
        /// draw over whatever the base Button painted, while the grid path first clears to
        /// BackColor. The frame and labels use only the colour of BorderColor with a 2 px pen,
        /// whereas grid lines use the BorderColor pen itself at its own width.
        /// </summary>
        private void DivisionButton_Paint(object sender, PaintEventArgs e)
        {
            if (DivisionText != null)
            {
                // The frame is inset by BorderPadding on every side: a 100×60 button with padding
                // 4 gets a 92×52 rectangle starting at (4,4).
                using (Pen penBorder = new Pen(BorderColor.Color, 2))
                {
                    e.Graphics.DrawRectangle(penBorder, BorderPadding, BorderPadding, Width - BorderPadding * 2, Height - BorderPadding * 2);
                }

                using (SolidBrush brushChar = new SolidBrush(BorderColor.Color))
                {
                    e.Graphics.DrawString(DivisionText, Font, brushChar, new Rectangle(0, 0, Width, Height), stringFormat);
                }

                return;
            }

            if (Division == DIVISION_ENUM.MOTO_STREAM) {
                using (Pen penBorder = new Pen(BorderColor.Color, 2))
                {
                    e.Graphics.DrawRectangle(penBorder, BorderPadding, BorderPadding, Width - BorderPadding * 2, Height - BorderPadding * 2);
                }

                using (SolidBrush brushChar = new SolidBrush(BorderColor.Color))
                {
                    if (_font == null) {
                        _font = new Font(Font.FontFamily, 16);
                    }
                    e.Graphics.DrawString("+", _font, brushChar, new Rectangle(0, 0, Width, Height), stringFormat);
                }

                return;
            }

            if (IsShowText) {
                using (Pen penBorder = new Pen(BorderColor.Color, 2))
                {
                    e.Graphics.DrawRectangle(penBorder, BorderPadding, BorderPadding, Width - BorderPadding * 2, Height - BorderPadding * 2);
                }

                using (SolidBrush brushChar = new SolidBrush(BorderColor.Color))
                {
                    // A value above 1000 is shown with 1000 taken off, so an enum value of 1009
                    // would read "9"; smaller values print unchanged.
                    e.Graphics.DrawString(((int)Division > 1000 ? (int)Division - 1000 : (int)Division).ToString(), Font, brushChar, new Rectangle(0, 0, Width, Height), stringFormat);
                }

                return;
            }

            // These two layouts are labelled with their number instead of a grid, and their frame
            // covers the full client area with no padding.
            if (Division == DIVISION_ENUM.DIVISION_25 || Division == DIVISION_ENUM.DIVISION_36) {
                using (Pen penBorder = new Pen(BorderColor.Color, 2))
                {
                    e.Graphics.DrawRectangle(penBorder, 0, 0, Width, Height);
                }

                using (SolidBrush brushChar = new SolidBrush(BorderColor.Color))
                {
                    e.Graphics.DrawString(((int)Division > 1000 ? (int)Division - 1000 : (int)Division).ToString(), Font, brushChar, new Rectangle(0, 0, Width, Height), stringFormat);
                }

                return;

            }

            //draw default
            e.Graphics.Clear(BackColor);

            // The frame is measured from the whole client area, so it matches the control for any
            // repainted area; the -1 keeps the right and bottom edges inside the bitmap.
            e.Graphics.DrawRectangle(BorderColor, ClientRectangle.Left + BorderPadding, ClientRectangle.Top + BorderPadding, ClientRectangle.Width - BorderPadding * 2 - 1, ClientRectangle.Height - BorderPadding * 2 - 1);

            // Centres use the last pixel index, so a width of 100 puts the centre column at 49.5.
            // Right and bottom are the last pixels inside the padding: 95 for a width of 100 and
            // padding 4.
            float columnCenter = (Width - 1) / 2f;
            float rowCenter = (Height - 1) / 2f;
            int bottom = ClientRectangle.Height - BorderPadding - 1;
            int right = ClientRectangle.Width - BorderPadding - 1;

            // Each case draws only the inner divider lines over the frame above. A Division with
            // no case here shows an empty frame.
            switch (Division)
            {
                //Row draw
                case DIVISION_ENUM.DIVISION_2:

                    //Draw row
                    e.Graphics.DrawLine(BorderColor, BorderPadding, rowCenter, right, rowCenter);
                    break;
                case DIVISION_ENUM.DIVISION_2_2:

                    //Draw column
                    e.Graphics.DrawLine(BorderColor, columnCenter, BorderPadding, columnCenter, bottom);
                    break;
                case DIVISION_ENUM.DIVISION_4:

                    //Draw row
                    e.Graphics.DrawLine(BorderColor, columnCenter, BorderPadding, columnCenter, bottom);
                    e.Graphics.DrawLine(BorderColor, BorderPadding, rowCenter, right, rowCenter);

                    break;
                case DIVISION_ENUM.DIVISION_5:

                    // Five cells: the first third-line runs the full height, but the second starts
                    // at the centre row. The top half is therefore split in two and the bottom
                    // half in three.
                    e.Graphics.DrawLine(BorderColor,
                        GetColumnSize(3, 1) + 3,
                      BorderPadding,
                        GetColumnSize(3, 1) + 3,
                       bottom);

                    e.Graphics.DrawLine(BorderColor,
                  GetColumnSize(3, 2) + 2,
                   rowCenter,
                    GetColumnSize(3, 2) + 2,
                       bottom);


                    //Draw row
                    e.Graphics.DrawLine(BorderColor, BorderPadding, rowCenter, right, rowCenter);

                    break;
                case DIVISION_ENUM.DIVISION_5_2:

                    //Draw column
                    e.Graphics.DrawLine(BorderColor, columnCenter, BorderPadding, columnCenter, bottom);

                    // Five cells the other way: the centre column splits the button, this first
                    // third-row crosses only the right half, and the second crosses the full
                    // width. That leaves two cells on the left and three on the right.
                    e.Graphics.DrawLine(BorderColor,
                            columnCenter,
                        GetRowSize(3, 1) + 3,
                        right,
                        GetRowSize(3, 1) + 3);

                    e.Graphics.DrawLine(BorderColor,
                            BorderPadding,
                        GetRowSize(3, 2) + 2,
                        right,
                        GetRowSize(3, 2) + 2);




                    break;
                case DIVISION_ENUM.DIVISION_6:

                    // Two full-height third-columns and the centre row give a 3 by 2 grid.
                    e.Graphics.DrawLine(BorderColor,
                    GetColumnSize(3, 1) + 3,
                  BorderPadding,
                    GetColumnSize(3, 1) + 3,
                   bottom);

                    e.Graphics.DrawLine(BorderColor,
              GetColumnSize(3, 2) + 2,
                 BorderPadding,
                  GetColumnSize(3, 2) + 2,
                     bottom);








                    //Draw row
                    e.Graphics.DrawLine(BorderColor, BorderPadding, rowCenter, right, rowCenter);

                    break;
                case DIVISION_ENUM.DIVISION_6_2:

                    //Draw column
                    e.Graphics.DrawLine(BorderColor, columnCenter, BorderPadding, columnCenter, bottom);

                    // The centre column and two third-rows give a 2 by 3 grid.
                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(3, 1) + 3, right, GetRowSize(3, 1) + 3);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(3, 2) + 2, right, GetRowSize(3, 2) + 2);

                  



                    break;
                //8 column
                case DIVISION_ENUM.DIVISION_8:

                    // Quarter positions come from GetColumnSize plus a small fixed offset. With
                    // width 100 and padding 4 the three columns fall at 23+4=27, 46+4=50 and
                    // 69+3=72, and with the centre row this makes 4 by 2.
                    e.Graphics.DrawLine(BorderColor,
                        GetColumnSize(4, 1) + 4,
                        BorderPadding,
                        GetColumnSize(4, 1) + 4,
                        bottom);

                    e.Graphics.DrawLine(BorderColor,
                        GetColumnSize(4, 2) + 4,
                        BorderPadding,
                        GetColumnSize(4, 2) + 4,
                        bottom);

                    e.Graphics.DrawLine(BorderColor,
                        GetColumnSize(4, 3) + 3,
                        BorderPadding,
                        GetColumnSize(4, 3) + 3,
                       bottom);

                    //Draw row
                    e.Graphics.DrawLine(BorderColor, BorderPadding, rowCenter, right, rowCenter);

                    break;
                case DIVISION_ENUM.DIVISION_8_2:
                    //Draw column
                    e.Graphics.DrawLine(BorderColor, columnCenter, BorderPadding, columnCenter, bottom);

                    // The centre column and three quarter-rows give a 2 by 4 grid.
                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 1) + 4, right, GetRowSize(4, 1) + 4);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 2) + 4, right, GetRowSize(4, 2) + 4);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 3) + 3, right, GetRowSize(4, 3) + 3);
                    break;
                //9 column

                case DIVISION_ENUM.DIVISION_9:
                    // Two third-columns and two third-rows give a 3 by 3 grid.
                    e.Graphics.DrawLine(BorderColor,
                       GetColumnSize(3, 1) + 3,
                       BorderPadding,
                       GetColumnSize(3, 1) + 3,
                      bottom);

                    e.Graphics.DrawLine(BorderColor,
              GetColumnSize(3, 2) + 2,
                 BorderPadding,
                  GetColumnSize(3, 2) + 2,
                     bottom);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(3, 1) + 3, right, GetRowSize(3, 1) + 3);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(3, 2) + 2, right, GetRowSize(3, 2) + 2);

                    break;

                //12 column
                case DIVISION_ENUM.DIVISION_12: {
                        // Quarter columns with third rows give 4 columns by 3 rows.
                        e.Graphics.DrawLine(BorderColor,
                        GetColumnSize(4, 1) + 4,
                        BorderPadding,
                        GetColumnSize(4, 1) + 4,
                        bottom);


                        e.Graphics.DrawLine(BorderColor,
                            GetColumnSize(4, 2) + 4,
                            BorderPadding,
                            GetColumnSize(4, 2) + 4,
                            bottom);

                        e.Graphics.DrawLine(BorderColor,
                            GetColumnSize(4, 3) + 3,
                            BorderPadding,
                            GetColumnSize(4, 3) + 3,
                           bottom);


                        e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(3, 1) + 3, right, GetRowSize(3, 1) + 3);

                        e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(3, 2) + 2, right, GetRowSize(3, 2) + 2);
                        break;
                    }
                case DIVISION_ENUM.DIVISION_12_2:
                    // Third columns with quarter rows give 3 columns by 4 rows.
                    e.Graphics.DrawLine(BorderColor,
                       GetColumnSize(3, 1) + 3,
                       BorderPadding,
                       GetColumnSize(3, 1) + 3,
                      bottom);

                    e.Graphics.DrawLine(BorderColor,
              GetColumnSize(3, 2) + 2,
                 BorderPadding,
                  GetColumnSize(3, 2) + 2,
                     bottom);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 1) + 4, right, GetRowSize(4, 1) + 4);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 2) + 4, right, GetRowSize(4, 2) + 4);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 3) + 3, right, GetRowSize(4, 3) + 3);


                    break;
                //13 column
                case DIVISION_ENUM.DIVISION_13:
                    // Thirteen cells: a 4 by 4 grid whose middle 2 by 2 block is one large cell.
                    // The middle column and middle row are each drawn in two pieces that stop one
                    // quarter short of the centre on either side, which leaves the gap.
                    e.Graphics.DrawLine(BorderColor,
                      GetColumnSize(4, 1) + 4,
                      BorderPadding,
                      GetColumnSize(4, 1) + 4,
                     bottom);

                    e.Graphics.DrawLine(BorderColor,
                 GetColumnSize(4, 2) + 4,
                 BorderPadding,
                 GetColumnSize(4, 2) + 4,
                 rowCenter - GetRowSize(4, 1));

                    e.Graphics.DrawLine(BorderColor,
                 GetColumnSize(4, 2) + 4,
                 rowCenter + GetRowSize(4, 1),
                 GetColumnSize(4, 2) + 4,
                 bottom);

                    e.Graphics.DrawLine(BorderColor,
               GetColumnSize(4, 3) + 3,
               BorderPadding,
               GetColumnSize(4, 3) + 3,
              bottom);


                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 1) + 4, right, GetRowSize(4, 1) + 4);

                    // The middle row is split the same way, stopping one quarter column on either
                    // side of the centre column.
                    e.Graphics.DrawLine(BorderColor,
                        BorderPadding,
                        GetRowSize(4, 2) + 4,
                        columnCenter - GetColumnSize(4, 1),
                        GetRowSize(4, 2) + 4);

                    e.Graphics.DrawLine(BorderColor,
                        columnCenter + GetColumnSize(4, 1),
                        GetRowSize(4, 2) + 4,
                        right,
                        GetRowSize(4, 2) + 4);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 3) + 3, right, GetRowSize(4, 3) + 3);


                    break;
                    //16 column
                case DIVISION_ENUM.DIVISION_16:
                    // Three quarter-columns and three quarter-rows give the full 4 by 4 grid.
                    e.Graphics.DrawLine(BorderColor,
                       GetColumnSize(4, 1) + 4,
                       BorderPadding,
                       GetColumnSize(4, 1) + 4,
                      bottom);


                    e.Graphics.DrawLine(BorderColor,
                        GetColumnSize(4, 2) + 4,
                        BorderPadding,
                        GetColumnSize(4, 2) + 4,
                        bottom);

                    e.Graphics.DrawLine(BorderColor,
                        GetColumnSize(4, 3) + 3,
                        BorderPadding,
                        GetColumnSize(4, 3) + 3,
                       bottom);


                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 1) + 4, right, GetRowSize(4, 1) + 4);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 2) + 4, right, GetRowSize(4, 2) + 4);

                    e.Graphics.DrawLine(BorderColor, BorderPadding, GetRowSize(4, 3) + 3, right, GetRowSize(4, 3) + 3);


                    break;





            }
        }

        /// <summary>
        /// Returns the offset of the index-th of column equal parts of the width left after one
        /// padding. Width, BorderPadding and column are ints, so the division truncates before the
        /// multiply. For width 100, padding 4 and three columns, 95/3=31, so index 1 gives 31 and
        /// index 2 gives 62, and callers add 3 or 2 on top.
        /// </summary>
        private float GetColumnSize(int column, float index)
        {
            return ((Width - 1 - BorderPadding) / column) * index;
        }

        /// <summary>
        /// Works like GetColumnSize but on the height, with the same truncation: height 60, padding
        /// 4 and four rows give 55/4=13, so the offsets are 13, 26 and 39.
        /// </summary>
        private float GetRowSize(int row, float index)
        {
            return ((Height - 1 - BorderPadding) / row) * index;
        }

        /// <summary>
        /// Every line position depends on Width and Height, so a resize repaints the whole face,
        /// not only the newly exposed parts.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

    }
}
