/*
 * Static theme selection: IsDarkMode chooses between DarkMode and LightMode, and the first read of
 * CurrentStyle creates that style and caches it. Later changes to IsDarkMode never replace the
 * cached style, so set the flag before anything reads CurrentStyle.
 */
namespace ObdeNix.ALPR.UserControls.Styles
{
    public class StyleManager
    {
        private static bool _isDarkMode = true;
        private static IStyle _currentStyle = null;

        public static bool IsDarkMode
        {
            get
            {
                return _isDarkMode;
            }
            set
            {
                _isDarkMode = value;
            }
        }

        public static IStyle CurrentStyle
        {
            get
            {
                if (_currentStyle == null)
                {
                    if (_isDarkMode)
                    {
                        _currentStyle = new DarkMode();
                    }
                    else
                    {
                        _currentStyle = new LightMode();
                    }
                }

                return _currentStyle;
            }
        }
    }

}
