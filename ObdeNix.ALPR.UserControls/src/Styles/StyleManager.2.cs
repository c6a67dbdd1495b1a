/*
 * Holds one process-wide IStyle chosen lazily: the first read of CurrentStyle builds DarkMode or
 * LightMode from IsDarkMode and caches it, so setting IsDarkMode afterwards does not change the
 * style already returned.
 */
namespace ObdeNix.ALPR.UserControls.Styles
{
    public class StyleManager
    {
        /// <summary>
        /// Defaults to true, so without an earlier set the first CurrentStyle read picks DarkMode.
        /// </summary>
        private static bool _isDarkMode = true;
        public static bool IsDarkMode
        {
            set
            {
                _isDarkMode = value;
            }
            get
            {
                return _isDarkMode;
            }
        }

        private static IStyle _currentStyle = null;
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
