/*
 * A WinForms text box that shows a grey placeholder as its own Text while empty and unfocused, can
 * filter keystrokes to digits, and draws a styled border. The focus handlers and OnTextChanged
 * swap the placeholder in and out and switch ForeColor between grey and the style colour. GetText
 * relies on that grey colour to tell the placeholder apart from real input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomTextBox : TextBox
    {
        #region private fields
        /// <summary>
        /// Set by the focus handlers; SetPlaceHolder and UpdatePlaceHolder check it so the
        /// placeholder never replaces text while the box has focus.
        /// </summary>
        private bool isFocused;

        private string _placeHolder;
        private bool _isNumeric;
        private bool _isTheFirstChangeText = true; // dung de xac dinh lan dau hay la ko, khi hien thi thi PlaceHolder se lam viec ok  
        private bool _isFloat;
        #endregion

        #region properties
        public string PlaceHolder
        {
            get { return _placeHolder; }
            // A null value becomes an empty string, which turns the placeholder off, since every
            // placeholder check requires a non-empty value.
            set { _placeHolder = value == null ? "" : value.Find(); UpdatePlaceHolder(); }
        }

        public bool IsNumeric
        {
            get { return _isNumeric; }
            set { SetIsNumeric(value); }
        }

        public bool IsFloat
        {
            get { return _isFloat; }
            set { SetIsFloat(value); }
        }
        #endregion

        #region public constructor
        public CustomTextBox()
        {
            InitializeAll();
        }

        public CustomTextBox(bool bgTransparent)
        {
            InitializeAll();
        }
        #endregion

        #region private methods
        private void InitializeAll()
        {
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = StyleManager.CurrentStyle.ControlBackColor;
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            GotFocus += CustomTextBox_GotFocus;
            LostFocus += CustomTextBox_LostFocus;
        }

        /// <summary>
        /// Returning early on an unchanged value stops repeated sets of true from attaching the
        /// KeyPress handler more than once.
        /// </summary>
        private void SetIsNumeric(bool value)
        {
            if (value == _isNumeric) return;

            _isNumeric = value;
            if (_isNumeric)
            {
                KeyPress += CustomTextBox_KeyPress;
                return;
            }
            KeyPress -= CustomTextBox_KeyPress;
        }

        private void SetIsFloat(bool value)
        {
            if (value == _isFloat) return;

            _isFloat = value;
            if (_isFloat)
            {
                KeyPress += CustomTextBox_KeyPress;
                return;
            }
            KeyPress -= CustomTextBox_KeyPress;
        }

        /// <summary>
        /// Setting Handled drops the key, and control characters pass so Backspace still works.
        /// When IsNumeric is false, the handler runs only because IsFloat attached it, so '.' and
        /// ',' are let through as well, as in "3.5" or "3,5".
        /// </summary>
        private void CustomTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsNumeric)
                e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar);
            else
                e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',';
        }

        private void CustomTextBox_LostFocus(object sender, EventArgs e)
        {
            isFocused = false;
            // Because of Trim, text made only of spaces, such as "   ", is also replaced by the
            // placeholder when focus leaves.
            if (!string.IsNullOrEmpty(PlaceHolder) && Text.Trim() == "")
            {
                Text = PlaceHolder;
                ForeColor = Color.Gray;
            }
        }

        private void CustomTextBox_GotFocus(object sender, EventArgs e)
        {
            isFocused = true;
            // Any text equal to the placeholder is cleared, including input the user typed that
            // happens to match it exactly.
            if (PlaceHolder != null && Text == PlaceHolder)
            {
                Text = "";
            }
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
        }

        /// <summary>
        /// Neu ko focus (sua tren text) va placeHolder khong rong thi set vao
        /// </summary>
        public void SetPlaceHolder()
        {
            if (!isFocused && !string.IsNullOrEmpty(_placeHolder))
            {
                Text = PlaceHolder;
                ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Set gia tri cho placeholder roi kiem tra neu ko focus (sua tren text) va placeHolder va txtText la rong thi set vao vao
        /// </summary>
        private void UpdatePlaceHolder()
        {
            // Unlike SetPlaceHolder, this requires Text to be empty, so assigning PlaceHolder
            // never overwrites existing input.
            if (!isFocused && !string.IsNullOrEmpty(_placeHolder) && Text == "")
            {
                Text = PlaceHolder;
                ForeColor = Color.Gray;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Grey marks the placeholder state, so this returns empty whenever ForeColor is
        /// Color.Gray, even if the grey was set from outside.
        /// </summary>
        public string GetText()
        {
            if (ForeColor == Color.Gray)
                return string.Empty;

            return Text;
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, StyleManager.CurrentStyle.ControlBorderColor.Color, ButtonBorderStyle.Solid);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Region != null)
                Region.Dispose();
            // The new region is one pixel wider and taller than the control. The old region is
            // disposed first so each resize doesn't leave one behind.
            Region = new Region(new RectangleF(0, 0, Width + 1, Height + 1));
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Only the first text change fills in the placeholder, and only when unfocused. Any
            // later change to other text restores the normal colour.
            if (_isTheFirstChangeText)
            {
                SetPlaceHolder();
                _isTheFirstChangeText = false;
            }
            else if (!string.IsNullOrEmpty(_placeHolder) && Text != _placeHolder)
            {
                ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            }
        }
    }
}
