/* Stand-in for uxtheme.dll (Windows visual styles): SetWindowTheme, which
 * CustomMonthCalendar.OnHandleCreated calls. There are no visual styles to switch off here, so it
 * reports success (S_OK). Built as libuxtheme.so and mapped by <dllmap> in the program's
 * App.config. See README "Stand-ins". */

int SetWindowTheme(void *hwnd, const void *pszSubAppName, const void *pszSubIdList)
{
    (void)hwnd;
    (void)pszSubAppName;
    (void)pszSubIdList;
    return 0;
}
