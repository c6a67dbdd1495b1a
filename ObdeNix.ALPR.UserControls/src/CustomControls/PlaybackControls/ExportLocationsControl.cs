/*
 * Shows an export folder chosen through a folder browser, inside a thin border whose colour marks
 * an error state. A button click opens the dialog and passes any non-blank choice to
 * UpdateFolderPath. UpdateFolderPath keeps the full path in the label's Tag, shows a shortened
 * form with the full path as a tooltip, and clears the error. GetPath reads the Tag back for
 * callers.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ObdeNix.ALPR.UserControls.CustomControls.PlaybackControls
{
    public partial class ExportLocationsControl : UserControl
    {
        #region ::  Variables  ::
        private bool _isError;
        #endregion


        #region ::  Propeties  ::
        /// <summary>
        /// Setting the same value again does nothing, and a change recolours the border at once.
        /// </summary>
        public bool IsError
        {
            get { return _isError; }
            set
            {
                if (_isError != value)
                {
                    _isError = value;
                    UpdateBorderColor();
                }
            }
        }
        #endregion

        #region ::  Construstor  ::
        public ExportLocationsControl()
        {
            InitializeComponent();

            this.Load += ExportLocationsControl_Load;

            InitializeAll();
        }
        #endregion


        #region ::  Private Methods  ::
        private void InitializeAll()
        {
            InitializeStyle();
            InitializeButtons();
        }

        private void InitializeButtons()
        {

        }

        private void InitializeStyle()
        {
            UpdateBorderColor();
            this.rootPanel.BackColor = StyleManager.CurrentStyle.ControlBackColor;
        }

        /// <summary>
        /// The border is the control's own BackColor showing through its one-pixel padding around
        /// rootPanel, so only that frame changes colour.
        /// </summary>
        private void UpdateBorderColor()
        {
            this.BackColor = _isError ? StyleManager.CurrentStyle.ControlErrorBorderColor.Color : StyleManager.CurrentStyle.ControlBorderColor.Color;
        }

        /// <summary>
        /// Tag keeps the full path while Text may hold the shortened one, so GetPath must read Tag
        /// and not Text.
        /// </summary>
        private void UpdateFolderPath(string path)
        {
            pathLabel.Text = GetShortPath(path);
            pathLabel.Tag = path;
            toolTip1.SetToolTip(pathLabel, path);

            if (IsError)
                IsError = false;
        }

        /// <summary>
        /// Paths under 22 characters pass through unchanged. Longer ones keep their first and last
        /// 10 characters joined by "...", so a 40-character path becomes 23 characters.
        /// </summary>
        private string GetShortPath(string path)
        {
            if (path.Length < 22)
                return path;

            var left = path.Substring(0, 10);
            var right = path.Substring(path.Length - 10);

            return (left + "..." + right);
        }
        #endregion

        #region ::  Public Method  ::
        public int GetHeight()
        {
            return 28;
        }

        /// <summary>
        /// Returns null rather than an empty string when no folder has been picked.
        /// </summary>
        public string GetPath()
        {
            if (pathLabel.Tag == null || pathLabel.Tag.ToString().Length == 0)
                return null;

            return pathLabel.Tag.ToString();
        }

        public bool IsEmpty()
        {
            return pathLabel.Tag != null && pathLabel.Tag.ToString().Length > 0;
        }
        #endregion


        #region ::  Events  ::
        private void AddNewIconButton_Click(object sender, EventArgs e)
        {
            using (var browserDialog = new FolderBrowserDialog())
            {
                // A cancelled dialog or a blank selection leaves the current path and error state
                // as they were.
                if (browserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrWhiteSpace(browserDialog.SelectedPath))
                {
                    UpdateFolderPath(browserDialog.SelectedPath);
                }
            }
        }


        private void ExportLocationsControl_Load(object sender, EventArgs e)
        {

        } 
        #endregion
    }
}
