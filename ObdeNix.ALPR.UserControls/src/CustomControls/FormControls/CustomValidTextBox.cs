/*
 * Wraps a CustomTextBox inside a Panel so the panel's background, seen through a one-pixel bottom
 * padding, acts as an underline border. Setting IsError switches that border to the style's error
 * colour, and typing clears the error once GetText returns non-empty text. IsFloat, IsNumeric,
 * PlaceHolder and Text forward to the inner box.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomValidTextBox : Panel
    {
        private CustomTextBox _textBox;
        private bool _isError;

        public bool IsFloat
        {
            get
            {
                return _textBox.IsFloat;
            }
            set
            {
                _textBox.IsFloat = value;
            }
        }

        public bool IsNumeric
        {
            get
            {
                return _textBox.IsNumeric;
            }
            set
            {
                _textBox.IsNumeric = value;
            }
        }

        public string PlaceHolder
        {
            get
            {
                return _textBox.PlaceHolder;
            }
            set
            {
                _textBox.PlaceHolder = value;
            }
        }

        public bool IsError
        {
            get
            {
                return _isError;
            }
            set
            {
                // The border colour is only recomputed when the flag actually changes.
                if (_isError != value)
                {
                    _isError = value;
                    UpdateBorderColor();
                }
            }
        }

        /// <summary>
        /// Hides the panel's own Text and forwards to the inner box.
        /// </summary>
        public string Text
        {
            get
            {
                return _textBox.Text;
            }
            set
            {
                _textBox.Text = value;
            }
        }

        /// <summary>
        /// Returns the inner box's height, which excludes the one-pixel border row the panel also
        /// holds.
        /// </summary>
        public int GetTextBoxHeight()
        {
            return _textBox.Height;
        }

        public CustomValidTextBox() : base()
        {
            _textBox = new CustomTextBox(true);
            // Called before anything else so the panel starts with the normal border colour, since
            // _isError is false.
            UpdateBorderColor();
            // The inner box fills everything except this bottom pixel, where the panel's BackColor
            // shows as the border line.
            this.Padding = new Padding(0, 0, 0, 1);
            _textBox.BackColor = StyleManager.CurrentStyle.ControlBackColor;
            _textBox.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            _textBox.TextChanged += _textBox_TextChanged;
            this.Controls.Add(_textBox);
            _textBox.Dock = DockStyle.Fill;
        }

        private void _textBox_TextChanged(object sender, EventArgs e)
        {
            // Only clears an error; emptying the box never sets one.
            if (IsError && GetText().Length > 0)
            {
                IsError = false;
            }
        }

        private void UpdateBorderColor()
        {                        
            this.BackColor = _isError ? StyleManager.CurrentStyle.ControlErrorBorderColor.Color : StyleManager.CurrentStyle.ControlBorderColor.Color;                                                      
        }

        public string GetText()
        {
            return _textBox.GetText();
        }

        public void SetPlaceHolder()
        {
            _textBox.SetPlaceHolder();
        }
    }
}
