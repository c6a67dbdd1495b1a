/*
 * A check box coloured from the current style, whose Text setter stores
 * StringResources.Find(value) rather than the raw value.
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingCheckBox : CheckBox
    {
        public override string Text { get => base.Text; set => base.Text = StringResources.Find(value); }

        public SettingCheckBox()
        {
            ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
        }

        /// <summary>
        /// Declared with new, not override, so the colour switch only runs when set through a
        /// SettingCheckBox reference; false applies ControlDisabledForeColor, true restores
        /// ControlForeColor2.
        /// </summary>
        public new bool AutoCheck { get => base.AutoCheck; set {
                base.AutoCheck = value;

                if (value)
                    ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
                else
                    ForeColor = StyleManager.CurrentStyle.ControlDisabledForeColor;
            } }
    }
}
