/*
 * A pop-up box of square buttons, one per layout division, that acts once and closes. Every path
 * closes it: a button closes the box and then runs the caller's callback, and losing activation
 * closes it too. The constructor computes the grid and fixes the size and position before the box
 * is shown. The current division is highlighted.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// Pop-up grid of channel divisions opened at a screen point. A click on a division hands it
    /// to divisionChanged and closes the box; the "+" button (only with addCustomLayout) asks for
    /// a custom layout. The box closes when it loses focus.
    /// </summary>
    public class DivisionBoxForm : Form
    {
        private const int ButtonSize = 40;
        /// <summary>
        /// Buttons per row. Row count and box width follow from it.
        /// </summary>
        private const int ColumnCount = 5;

        /// <summary>
        /// The order of this array is the order of the grid: 20 divisions, four full rows.
        /// </summary>
        private static readonly DIVISION_ENUM[] Divisions = new DIVISION_ENUM[]
        {
            DIVISION_ENUM.DIVISION_1, DIVISION_ENUM.DIVISION_2, DIVISION_ENUM.DIVISION_2_2, DIVISION_ENUM.DIVISION_4, DIVISION_ENUM.DIVISION_5,
            DIVISION_ENUM.DIVISION_5_2, DIVISION_ENUM.DIVISION_6, DIVISION_ENUM.DIVISION_6_2, DIVISION_ENUM.DIVISION_8, DIVISION_ENUM.DIVISION_8_2,
            DIVISION_ENUM.DIVISION_9, DIVISION_ENUM.DIVISION_12, DIVISION_ENUM.DIVISION_12_2, DIVISION_ENUM.DIVISION_13, DIVISION_ENUM.DIVISION_16,
            DIVISION_ENUM.DIVISION_25, DIVISION_ENUM.DIVISION_36, DIVISION_ENUM.DIVISION_64, DIVISION_ENUM.DIVISION_100, DIVISION_ENUM.DIVISION_144,
        };

        private readonly Action<DIVISION_ENUM> _divisionChanged;
        private readonly Action _addCustomLayout;
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();

        public DivisionBoxForm(Point location, DIVISION_ENUM currentDivision, Action<DIVISION_ENUM> divisionChanged, Action addCustomLayout, bool showMotoStream)
        {
            _divisionChanged = divisionChanged;
            _addCustomLayout = addCustomLayout;

            IStyle style = StyleManager.CurrentStyle;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            // Kept on top and out of the taskbar, as a pop-up over its caller.
            TopMost = true;
            BackColor = style.NavBgColor;
            Padding = new Padding(4);

            _buttonPanel.Dock = DockStyle.Fill;
            _buttonPanel.FlowDirection = FlowDirection.LeftToRight;
            _buttonPanel.WrapContents = true;
            Controls.Add(_buttonPanel);

            // Counts every button added, including the optional stream and "+" buttons, to size
            // the grid.
            int count = 0;
            foreach (DIVISION_ENUM division in Divisions)
            {
                AddDivisionButton(division, division == currentDivision);
                count++;
            }
            if (showMotoStream)
            {
                AddDivisionButton(DIVISION_ENUM.MOTO_STREAM, currentDivision == DIVISION_ENUM.MOTO_STREAM);
                count++;
            }
            if (_addCustomLayout != null)
            {
                DivisionButton customLayoutButton = CreateButton();
                // The "+" button shows text and has no `Division` set.
                customLayoutButton.DivisionText = "+";
                customLayoutButton.Click += (s, e) =>
                {
                    // The box closes first, then the callback runs, so anything the callback opens
                    // is not left under the box.
                    Close();
                    _addCustomLayout();
                };
                _buttonPanel.Controls.Add(customLayoutButton);
                count++;
            }

            // Rounds up. With both extra buttons there are 22, and (22 + 4) / 5 = 5 rows.
            int rowCount = (count + ColumnCount - 1) / ColumnCount;
            // Each cell is 40 plus a 1-pixel margin on each side, 42 in all. Five columns give 5 ×
            // 42 + 8 = 218 pixels of width.
            ClientSize = new Size(ColumnCount * (ButtonSize + 2) + Padding.Horizontal, rowCount * (ButtonSize + 2) + Padding.Vertical);

            // The box opens below and to the left of the point, inside the screen.
            Rectangle area = Screen.FromPoint(location).WorkingArea;
            // The box is centred on the point's x and clamped between the working area's left and
            // right edges. A 218-wide box at x = 100 starts at 100 − 109 = −9, and is then moved
            // to `area.Left`.
            int x = Math.Max(area.Left, Math.Min(location.X - Width / 2, area.Right - Width));
            // The top is 10 pixels below the point but moved up when the box would pass the
            // bottom. There is no clamp at the top.
            int y = Math.Min(location.Y + 10, area.Bottom - Height);
            Location = new Point(x, y);
        }

        private DivisionButton CreateButton()
        {
            DivisionButton button = new DivisionButton();
            button.Size = new Size(ButtonSize, ButtonSize);
            button.Margin = new Padding(1);
            button.BackColor = BackColor;
            button.ForeColor = StyleManager.CurrentStyle.NormalNavItemFoceColor;
            return button;
        }

        private void AddDivisionButton(DIVISION_ENUM division, bool isCurrent)
        {
            DivisionButton button = CreateButton();
            button.Division = division;
            if (isCurrent)
            {
                // Only the current division gets the highlight colour. The others keep the box
                // background set in `CreateButton`.
                button.BackColor = StyleManager.CurrentStyle.NormalNavItemBgColor;
            }
            button.Click += (s, e) =>
            {
                Close();
                // A null `divisionChanged` only closes the box.
                _divisionChanged?.Invoke(division);
            };
            _buttonPanel.Controls.Add(button);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // A button click has usually closed and disposed the box already, and the deactivation
            // that follows must not close it again.
            if (!IsDisposed)
            {
                Close();
            }
        }
    }
}
