/*
 * Wraps a CustomTextBox in a Panel that shows an error state: the panel's background is a border
 * colour, and its 1-pixel bottom padding leaves that colour visible as a line under the docked
 * text box. Setting IsError swaps between ControlErrorBorderColor and ControlBorderColor, and
 * typing any text clears the error. The other members pass straight through to the inner text box.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomValidTextBox : Panel
    {
        private bool _isError = false;
        public bool IsFloat
        {
            get { return _textBox.IsFloat; }
            set
            {
                _textBox.IsFloat = value;
            }
        }

        public bool IsNumeric
        {
            get { return _textBox.IsNumeric; }
            set
            {
                _textBox.IsNumeric = value;
            }
        }

        public string PlaceHolder
        {
            get { return _textBox.PlaceHolder; }
            set
            {
                _textBox.PlaceHolder = value;
            }
        }

        public bool IsError
        {
            get { return _isError; }
            set
            {
                // The border is repainted only on an actual change.
                if (_isError != value)
                {
                    _isError = value;
                    UpdateBorderColor();
                }
            }
        }

        public string Text
        {
            get { return _textBox.Text; }
            set
            {
                _textBox.Text = value;
            }
        }

        public int GetTextBoxHeight()
        {
            return _textBox.Height;
        }

        CustomTextBox _textBox;
        public CustomValidTextBox()
        {
            _textBox = new CustomTextBox(true);
            // Sets the normal border colour from the start, before any IsError change.
            UpdateBorderColor();
            this.Padding = new Padding(0, 0, 0, 1);
            _textBox.BackColor = StyleManager.CurrentStyle.ControlBackColor;
            _textBox.ForeColor = StyleManager.CurrentStyle.ControlForeColor;

            _textBox.TextChanged += _textBox_TextChanged;
            this.Controls.Add(_textBox);
            this._textBox.Dock = DockStyle.Fill;
        }

        private void _textBox_TextChanged(object sender, EventArgs e)
        {
            // The length comes from GetText rather than Text, so the error stays set while GetText
            // returns an empty string.
            if(IsError && GetText().Length > 0)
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
