using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    /// <summary>
    /// Date and time picker whose Value may be null (nothing chosen). With Empty true a check box
    /// in the picker clears and sets the value; with Empty false it always holds a value. When
    /// DefaultTime is set, picking another day puts that time of day on it (for example 00:00:00
    /// for a "from" field and 23:59:59 for a "to" field).
    /// </summary>
    public class CustomDateTimePicker : UserControl
    {
        private readonly DateTimePicker _picker = new DateTimePicker();
        private DateTime? _value;
        private bool _empty = true;
        private bool _isUpdating = false;

        public CustomDateTimePicker()
        {
            _picker.Dock = DockStyle.Fill;
            _picker.Format = DateTimePickerFormat.Custom;
            _picker.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            _picker.ShowCheckBox = true;
            _picker.Checked = false;
            _picker.CalendarForeColor = StyleManager.CurrentStyle.ControlForeColor;
            _picker.CalendarMonthBackground = StyleManager.CurrentStyle.ControlBackColor;
            _picker.ValueChanged += Picker_ValueChanged;
            Controls.Add(_picker);
            Height = _picker.Height;
        }

        public DateTime? Value
        {
            get { return _value; }
            set
            {
                _isUpdating = true;
                try
                {
                    if (value.HasValue)
                    {
                        _picker.Value = value.Value;
                        _picker.Checked = true;
                    }
                    else if (_empty)
                    {
                        _picker.Checked = false;
                    }
                }
                finally
                {
                    _isUpdating = false;
                }
                // Without Empty a null keeps the value the picker shows.
                SetValue(value.HasValue || _empty ? value : _picker.Value);
            }
        }

        public string DateTimeFormat
        {
            get { return _picker.CustomFormat; }
            set { _picker.CustomFormat = value; }
        }

        public TimeSpan? DefaultTime { get; set; }

        /// <summary>
        /// Whether the value may be cleared (null).
        /// </summary>
        public bool Empty
        {
            get { return _empty; }
            set
            {
                _empty = value;
                _picker.ShowCheckBox = value;
                if (!value && !_value.HasValue)
                {
                    SetValue(_picker.Value);
                }
            }
        }

        public bool ReadOnly
        {
            get { return !_picker.Enabled; }
            set { _picker.Enabled = !value; }
        }

        private void Picker_ValueChanged(object sender, EventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }
            if (_empty && !_picker.Checked)
            {
                SetValue(null);
                return;
            }
            DateTime picked = _picker.Value;
            if (DefaultTime.HasValue && (!_value.HasValue || _value.Value.Date != picked.Date))
            {
                picked = picked.Date + DefaultTime.Value;
                _isUpdating = true;
                _picker.Value = picked;
                _isUpdating = false;
            }
            SetValue(picked);
        }

        private void SetValue(DateTime? value)
        {
            _value = value;
        }
    }
}
