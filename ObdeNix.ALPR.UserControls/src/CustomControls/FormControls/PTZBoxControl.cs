using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    /// <summary>
    /// Pan, tilt and zoom pad of one camera: four direction buttons around a centre and the zoom
    /// buttons beside them. SetCamera(-1) clears the camera and disables the pad. The program has
    /// no PTZ command path (neither the engine nor the ONVIF part offers one), so the pad only
    /// holds the camera and its enabled state.
    /// </summary>
    public class PTZBoxControl : UserControl
    {
        private const int PadButtonSize = 30;
        private readonly Button[] _buttons;

        public int CameraId { get; private set; } = -1;

        public PTZBoxControl()
        {
            BackColor = StyleManager.CurrentStyle.ContentBgColor;
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            Size = new Size(PadButtonSize * 5 + 12, PadButtonSize * 3 + 8);

            _buttons = new Button[]
            {
                CreateButton("\u25B2", 1, 0),
                CreateButton("\u25C0", 0, 1),
                CreateButton("\u25CF", 1, 1),
                CreateButton("\u25B6", 2, 1),
                CreateButton("\u25BC", 1, 2),
                CreateButton("+", 4, 0),
                CreateButton("-", 4, 2),
            };
        }

        private Button CreateButton(string text, int column, int row)
        {
            CustomButton button = new CustomButton();
            button.ButtonStyle = ButtonStyle.DARK;
            button.Text = text;
            button.Size = new Size(PadButtonSize, PadButtonSize);
            button.Location = new Point(4 + column * (PadButtonSize + 1), 4 + row * (PadButtonSize + 1));
            button.TabStop = false;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// -1 clears the camera.
        /// </summary>
        public void SetCamera(int cameraId)
        {
            CameraId = cameraId;
            Enabled = cameraId != -1;
        }

        /// <summary>
        /// Opens the pad of a camera in a small window at a screen point; it closes when it loses
        /// the focus.
        /// </summary>
        public static void ShowDropDown(string cameraName, int cameraId, Point screenPos)
        {
            PTZBoxControl box = new PTZBoxControl();
            box.SetCamera(cameraId);
            box.Dock = DockStyle.Fill;

            Label titleLabel = new Label();
            titleLabel.Text = cameraName;
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Height = 22;
            titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            titleLabel.AutoEllipsis = true;

            Form dropDown = new Form();
            dropDown.FormBorderStyle = FormBorderStyle.None;
            dropDown.StartPosition = FormStartPosition.Manual;
            dropDown.ShowInTaskbar = false;
            dropDown.TopMost = true;
            dropDown.BackColor = StyleManager.CurrentStyle.HeaderBgColor;
            dropDown.ForeColor = StyleManager.CurrentStyle.HeaderForeColor;
            dropDown.ClientSize = new Size(box.Width, box.Height + titleLabel.Height);
            dropDown.Controls.Add(box);
            dropDown.Controls.Add(titleLabel);

            Rectangle area = Screen.FromPoint(screenPos).WorkingArea;
            dropDown.Location = new Point(Math.Min(screenPos.X, area.Right - dropDown.Width), Math.Min(screenPos.Y, area.Bottom - dropDown.Height));
            dropDown.Deactivate += (s, e) => dropDown.Close();
            dropDown.Show();
        }
    }
}
