// Stand-in for AxWMPLib.AxWindowsMediaPlayer, the generated ActiveX wrapper of the Windows Media
// Player control (wmp.dll), which does not exist here. A plain control with the members
// Views/VisitCustomer/VideoPlayerUserControl uses: it keeps the URL it is given and shows its file
// name; it plays nothing. See README "Stand-ins".
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private string _url = "";

        public AxWindowsMediaPlayer()
        {
            settings = new WMPSettings();
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        /// <summary>
        /// The saved ActiveX state from the designer; there is no ActiveX control to restore it to.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WMPSettings settings { get; private set; }

        /// <summary>
        /// The media to show; "" when closed.
        /// </summary>
        public string URL
        {
            get { return _url; }
            set
            {
                _url = value ?? "";
                Text = _url.Length == 0 ? "" : Path.GetFileName(_url);
                Invalidate();
            }
        }

        public void close()
        {
            URL = "";
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>
    /// The player settings the program sets.
    /// </summary>
    public class WMPSettings
    {
        public bool autoStart { get; set; }
    }
}
