/*
 * Supplies the dark colour scheme behind IStyle through read-only getters that return a font
 * setting, a colour, a shared GDI+ brush or pen, or an image from the project resources. Most
 * colours and every drawing object are fixed in field initialisers when an instance is built. A
 * few colours are built inside their getter on each read instead. There are no setters, so no
 * value changes after construction. Several getters read the same field, so editing one field can
 * recolour more than one part of the interface.
 */
using ObdeNix.ALPR.UserControls.Properties;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.Styles
{
    /// <summary>
    /// Dark palette for IStyle, the default style. Fields are built once per instance, and
    /// StyleManager keeps a single instance, so every property returns the same value for the life
    /// of the program.
    /// </summary>
    public class DarkMode : IStyle
    {
        /// <summary>
        /// These are private constants, so FontFamily and FontSize return the same family name and
        /// a size of 9.5 for every instance. The family is given only by name, and nothing here
        /// checks that it exists.
        /// </summary>
        private const string _fontFamily = "Microsoft Sans Serif";
        private const float _fontSize = 9.5f;
        /// <summary>
        /// Color.FromArgb with three arguments sets alpha to 255, so every three-value colour in
        /// the class is fully opaque. Only the four-argument hierarchy brush further down is
        /// translucent.
        /// </summary>
        private Color _contentBgColor = Color.FromArgb(30, 30, 30);
        /// <summary>
        /// ContentColor and DialogContentForeColor both give 230,230,230. DialogContentForeColor
        /// builds its own value, though, so changing this field leaves dialog text unchanged.
        /// </summary>
        private Color _contentColor = Color.FromArgb(230, 230, 230);
        /// <summary>
        /// _bgColor feeds NavBgColor and HierarchyBgColor, so changing it recolours both. BgColor
        /// does not use it.
        /// </summary>
        private Color _bgColor = Color.FromArgb(37, 37, 38);
        /// <summary>
        /// At 50,50,50 the control background is lighter than the 30,30,30 content background
        /// behind it.
        /// </summary>
        private Color _controlBackColor = Color.FromArgb(50, 50, 50);
        /// <summary>
        /// The foreground greys step down from 240 through 210 and 180 to 120. ControlForeColor is
        /// therefore the brightest of them and ControlDisabledForeColor the dimmest.
        /// </summary>
        private Color _controlForeColor = Color.FromArgb(240, 240, 240);
        private Color _controlForeColor2 = Color.FromArgb(210, 210, 210);
        private Color _controlForeColor3 = Color.FromArgb(180, 180, 180);
        private Color _controlDisabledForeColor = Color.FromArgb(120, 120, 120);
        /// <summary>
        /// These brushes and pens are created once and the same object is returned on every read.
        /// Callers may draw with them but must not dispose or alter them, or every later draw
        /// through this style is affected.
        /// </summary>
        private SolidBrush _controlBrushColor = new SolidBrush(Color.FromArgb(240, 240, 240));
        /// <summary>
        /// This brush holds the same RGB as _controlDisabledForeColor, and _controlBrushColor
        /// matches _controlForeColor, but each is its own object. Editing a Color field does not
        /// update the matching brush, so both must be changed together to stay in step.
        /// </summary>
        private SolidBrush _controlDisabledBrushColor = new SolidBrush(Color.FromArgb(120, 120, 120));
        /// <summary>
        /// Pen(Color) gives a width of 1, so borders drawn with these pens are one pixel wide
        /// unless a caller changes the shared pen's Width.
        /// </summary>
        private Pen _controlBorderColor = new Pen(Color.FromArgb(90, 90, 90));
        private Pen _controlErrorBorderColor = new Pen(Color.FromArgb(243, 63, 63));
        /// <summary>
        /// The header, the toolbar and the dialog footer all hold 45,45,48, but in three separate
        /// fields. Each can be changed alone without touching the others.
        /// </summary>
        private Color _headerBgColor = Color.FromArgb(45, 45, 48);
        private Color _headerForeColor = Color.FromArgb(240, 240, 240);
        private Color _normalNavItemFoceColor = Color.FromArgb(220, 220, 220);
        private Color _normalNavItemBgColor = Color.FromArgb(60, 60, 60);
        private Color _hierarchyForeColor = Color.FromArgb(230, 230, 230);
        /// <summary>
        /// This brush is fully opaque, so a row filled with it hides whatever was drawn beneath.
        /// The translucent brush below only tints what lies under it.
        /// </summary>
        private SolidBrush _selectHierarchyItemBgColor = new SolidBrush(Color.FromArgb(9, 71, 113));
        /// <summary>
        /// The first argument is alpha: 50 of 255 is about 20% opacity, so this grey tints whatever
        /// lies beneath instead of covering it.
        /// </summary>
        private SolidBrush _selectRightHierarchyItemBgColor = new SolidBrush(Color.FromArgb(50, 119, 119, 119));
        private Color _toolBarBgColor = Color.FromArgb(45, 45, 48);
        private Color _channelBgColor = Color.FromArgb(20, 20, 20);
        private Color _channelNormalBorderColor = Color.FromArgb(70, 70, 70);
        private Color _channelActiveBorderColor = Color.FromArgb(112, 131, 202);
        private Color _channelToolBarBgColor = Color.FromArgb(39, 58, 78);
        /// <summary>
        /// HrBgColor returns the same 63,63,70 but builds it in its getter. Changing this field
        /// therefore recolours the dialog border and header but not HrBgColor.
        /// </summary>
        private Color _dialogBorderColor = Color.FromArgb(63, 63, 70);
        private Color _dialogBorderThicknessColor = Color.FromArgb(20, 20, 20);
        /// <summary>
        /// This holds the same RGB as _bgColor in a separate field. Dialog content and the
        /// navigation bar will drift apart if only one of them is edited.
        /// </summary>
        private Color _dialogContentColor = Color.FromArgb(37, 37, 38);
        private Color _dialogFooterColor = Color.FromArgb(45, 45, 48);
        private Color _treeViewHeaderBgColor = Color.FromArgb(60, 60, 60);
        /// <summary>
        /// The two row backgrounds differ by 10 in each channel, 50 against 40, so neighbouring
        /// rows can be told apart on the dark background.
        /// </summary>
        private Color _oddDataGridViewRowBackgroundColor = Color.FromArgb(50, 50, 50);
        private Color _evenDataGridViewRowBackgroundColor = Color.FromArgb(40, 40, 40);
        private Color _selectionDataGridViewRowBackGround = Color.FromArgb(48, 76, 109);
        private Pen _titleTimeLineColor = new Pen(Color.FromArgb(80, 80, 80));
        /// <summary>
        /// These fields are declared as Brush although they are built as SolidBrush. Callers see
        /// only the base type and cannot reach the Color setter without a cast.
        /// </summary>
        private Brush _normalTimeLineBackColor = new SolidBrush(Color.FromArgb(40, 40, 40));
        private Brush _disableTimeLineBackColor = new SolidBrush(Color.FromArgb(33, 33, 33));
        private Brush _errorTimeLineBackColor = new SolidBrush(Color.FromArgb(161, 2, 20));
        /// <summary>
        /// At 22,22,22 this is the darkest of the timeline fills, below the 33,33,33 disabled and
        /// 40,40,40 normal tones.
        /// </summary>
        private Brush _timeSheetBackColor = new SolidBrush(Color.FromArgb(22, 22, 22));

        public string FontFamily
        {
            get { return _fontFamily; }
        }
        public float FontSize
        {
            get { return _fontSize; }
        }

        public Color ContentBgColor
        {
            get { return _contentBgColor; }
        }

        public Color ContentColor
        {
            get { return _contentColor; }
        }

        /// <summary>
        /// Colours that are not held in fields are built on each read. Color is a value type, so
        /// nothing is shared between callers.
        /// </summary>
        public Color LogoForeColor
        {
            get { return Color.White; }
        }

        /// <summary>
        /// BgColor is Color.Black and does not depend on any field.
        /// </summary>
        public Color BgColor
        {
            get { return Color.Black; }
        }
        public Color ControlBackColor
        {
            get { return _controlBackColor; }
        }

        public Color ControlForeColor
        {
            get { return _controlForeColor; }
        }

        public Color ControlForeColor2
        {
            get { return _controlForeColor2; }
        }

        public Color ControlForeColor3
        {
            get { return _controlForeColor3; }
        }

        public Color ControlDisabledForeColor
        {
            get { return _controlDisabledForeColor; }
        }

        /// <summary>
        /// Shared SolidBrush. Do not dispose or change its Color, because all other users would see
        /// the change.
        /// </summary>
        public SolidBrush ControlBrushColor
        {
            get { return _controlBrushColor; }
        }

        public SolidBrush ControlDisabledBrushColor
        {
            get { return _controlDisabledBrushColor; }
        }

        /// <summary>
        /// Shared Pen. Width and colour changes made by one caller persist for all later callers.
        /// </summary>
        public Pen ControlBorderColor
        {
            get { return _controlBorderColor; }
        }

        public Pen ControlErrorBorderColor
        {
            get { return _controlErrorBorderColor; }
        }

        public Image ComboboxDropDownUpIcon
        {
            get { return Resources.down_arrow_icon; }
        }

        public Image ComboboxDropDownDownIcon
        {
            get { return Resources.up_arrow_icon; }
        }

        public Image ComboboxDropDownDisabledIcon
        {
            get { return Resources.down_arrow_disabled_icon; }
        }
        public Color HeaderBgColor
        {
            get { return _headerBgColor; }
        }

        public Color HeaderForeColor
        {
            get { return _headerForeColor; }
        }

        public Color HrBgColor
        {
            get { return Color.FromArgb(63, 63, 70); }
        }

        public Image LoginUserIcon
        {
            get { return Resources.login_user_icon; }
        }
        public Image MinimizeWindowIcon
        {
            get { return Resources.minimize_window_icon; }
        }

        public Image MaximizeWindowIcon
        {
            get { return Resources.maximize_window_icon; }
        }

        public Image CloseWindowIcon
        {
            get { return Resources.close_window_icon; }
        }

        public Image NormalWindowIcon
        {
            get { return Resources.normal_window_icon; }
        }

        public Color NavBgColor
        {
            get { return _bgColor; }
        }
        public Color NormalNavItemFoceColor
        {
            get { return _normalNavItemFoceColor; }
        }

        public Color NormalNavItemBgColor
        {
            get { return _normalNavItemBgColor; }
        }

        /// <summary>
        /// Each read returns a new Color value. Keep it in step with ActiveNavItemBgColor so that
        /// active items stay readable.
        /// </summary>
        public Color ActiveNavFoceColor
        {
            get { return Color.FromArgb(22, 22, 22); }
        }

        public Color ActiveNavItemBgColor
        {
            // The warm 245,204,132 background sits behind the 22,22,22 text of ActiveNavFoceColor.
            // This dark-on-light pairing reverses the light-on-dark scheme used by the other
            // navigation colours.
            get { return Color.FromArgb(245, 204, 132); }
        }

        public Image EnterFullScreenIcon
        {
            get { return Resources.full_screen_icon; }
        }

        public Image ExitFullScreenIcon
        {
            get { return Resources.exit_full_screen_icon; }
        }

        public Image SearchCameraIcon
        {
            get { return Resources.sidebar_search_icon; }
        }

        /// <summary>
        /// Uses the same field as NavBgColor, so the hierarchy and the navigation bar always match.
        /// </summary>
        public Color HierarchyBgColor
        {
            get { return _bgColor; }
        }

        public Color HierarchyForeColor
        {
            get { return _hierarchyForeColor; }
        }

        /// <summary>
        /// Shared brush returned by reference. Callers must leave it undisposed.
        /// </summary>
        public SolidBrush SelectHierarchyItemBgColor
        {
            get { return _selectHierarchyItemBgColor; }
        }
        public SolidBrush SelectRightHierarchyItemBgColor
        {
            get { return _selectRightHierarchyItemBgColor; }
        }
        public Image CollapseHierarchyIcon
        {
            get { return Resources.right_arrow_icon; }
        }

        public Image ExpandHierarchyIcon
        {
            // This returns the same resource as ComboboxDropDownUpIcon, so replacing that image
            // changes both properties at once.
            get { return Resources.down_arrow_icon; }
        }

        public Image HierarchyFolderIcon
        {
            get { return Resources.folder_icon; }
        }
        public Image HierarchyCameraIcon
        {
            get { return Resources.camera_icon; }
        }

        public Image HierarchyConnectedCameraIcon
        {
            get { return Resources.connected_camera_icon; }
        }

        public Image HierarchyLostConnectCameraIcon
        {
            get { return Resources.lost_connect_camera_icon; }
        }

        public Image HierarchyTitleCameraIcon
        {
            get { return Resources.camera_sidebar_icon; }
        }

        public Image HierarchyTitleFavoriteViewIcon
        {
            get { return Resources.favorite_view; }
        }

        public Color ToolBarBgColor
        {
            get { return _toolBarBgColor; }
        }

        public Image AddFavoriteViewGroupIcon
        {
            get { return Resources.add_favorite_view_group; }
        }

        public Image AddFavoriteViewIcon
        {
            get { return Resources.add_favorite_view; }
        }

        public Image EditFavoriteViewIcon
        {
            get { return Resources.edit_favorite_view; }
        }

        public Image DeleteFavoriteViewIcon
        {
            get { return Resources.delete_favorite_view; }
        }

        public Color ChannelBgColor
        {
            get { return _channelBgColor; }
        }

        public Color ChannelNormalBorderColor
        {
            get { return _channelNormalBorderColor; }
        }

        public Color ChannelActiveBorderColor
        {
            get { return _channelActiveBorderColor; }
        }

        public Color ChannelToolBarBgColor
        {
            get { return _channelToolBarBgColor; }
        }

        /// <summary>
        /// White text sits over the 39,58,78 background from _channelToolBarBgColor. The colour is
        /// built per read rather than held in a field.
        /// </summary>
        public Color ChannelToolBarForeColor
        {
            get { return Color.White; }
        }

        public Image RemoveChannelCameraIcon
        {
            get { return Resources.delete_icon; }
        }

        public Image EnableDetectPlateIcon
        {
            get { return Resources.enable_detect_plate_icon; }
        }
        public Image EnableFaceRecognitionIcon
        {
            get { return Resources.face_recognition_channel_icon; }
        }

        public Image EnableRecordIcon
        {
            get { return Resources.enable_record_icon; }
        }

        public Image SettingIcon
        {
            get { return Resources.setting_icon; }
        }

        public Image EnableAudioIcon
        {
            get { return Resources.audio_icon; }
        }

        public Image MuteAudioIcon
        {
            get { return Resources.audio_mute_icon; }
        }

        public Color DialogBorderColor
        {
            get { return _dialogBorderColor; }
        }
        public Color DialogBorderThicknessColor
        {
            get { return _dialogBorderThicknessColor; }
        }

        /// <summary>
        /// DialogHeaderColor reuses _dialogBorderColor, so editing that field changes the dialog
        /// border and the header together.
        /// </summary>
        public Color DialogHeaderColor
        {
            get { return _dialogBorderColor; }
        }

        public Color DialogContentColor
        {
            get { return _dialogContentColor; }
        }

        public Color DialogFooterColor
        {
            get { return _dialogFooterColor; }
        }

        public Color DialogHeaderForeColor
        {
            // Header text is pure white over the 63,63,70 header, and body text is 230,230,230
            // over 37,37,38, so the header text is the brighter of the two.
            get { return Color.White; }
        }

        public Color DialogContentForeColor
        {
            get { return Color.FromArgb(230, 230, 230); }
        }

        public Color DialogButtonBgColor
        {
            get { return Color.FromArgb(90, 90, 90); }
        }

        public Color TreeViewHeaderBgColor
        {
            get { return _treeViewHeaderBgColor; }
        }

        public Image TreeViewAddIcon
        {
            get { return Resources.tree_view_add_icon; }
        }

        public Image TreeViewRemoveIcon
        {
            get { return Resources.tree_view_remove_icon; }
        }

        public Image AppSettingIcon
        {
            get { return Resources.app_setting_icon; }
        }

        public Image StorageSettingIcon
        {
            get { return Resources.storage_setting_icon; }
        }

        public Image APISettingIcon
        {
            get { return Resources.api_setting_icon; }
        }

        public Image ActionSettingIcon
        {
            get { return Resources.notification_setting_icon; }
        }

        public Image SecuritySettingIcon
        {
            get { return Resources.security_setting_icon; }
        }

        public Image ListIcon
        {
            get { return Resources.list_icon; }
        }

        public Color OddDataGridViewRowBackgroundColor
        {
            get { return _oddDataGridViewRowBackgroundColor; }
        }

        public Color EvenDataGridViewRowBackgroundColor
        {
            get { return _evenDataGridViewRowBackgroundColor; }
        }

        public Color SelectionDataGridViewRowBackGround
        {
            // Row selection uses 48,76,109, which differs from the 9,71,113 of the selected
            // hierarchy brush. The two are set separately.
            get { return _selectionDataGridViewRowBackGround; }
        }

        public Image PrevPaginationIcon
        {
            get { return Resources.pre_pagiation; }
        }

        public Image NextPaginationIcon
        {
            get { return Resources.next_pagination; }
        }

        /// <summary>
        /// Shared pen used for timeline titles. Each caller reuses one instance rather than getting
        /// its own.
        /// </summary>
        public Pen TitleTimeLineColor
        {
            get { return _titleTimeLineColor; }
        }

        /// <summary>
        /// Timeline brushes are created once per instance. The same objects are reused across every
        /// paint, so they must not be disposed by painting code.
        /// </summary>
        public Brush NormalTimeLineBackColor
        {
            get { return _normalTimeLineBackColor; }
        }

        public Brush DisableTimeLineBackColor
        {
            get { return _disableTimeLineBackColor; }
        }

        public Brush ErrorTimeLineBackColor
        {
            get { return _errorTimeLineBackColor; }
        }

        public Brush TimeSheetBackColor
        {
            get { return _timeSheetBackColor; }
        }

        public Color PlaybackTimeLineBgColor
        {
            get { return Color.FromArgb(43, 46, 51); }
        }

        public Image PlaybackPaginationScrollUp
        {
            get { return Resources.scroll_up_normal; }
        }

        public Image PlaybackPaginationScrollDown
        {
            get { return Resources.scroll_down_normal; }
        }

        public Image PlayPlaybackIcon
        {
            get { return Resources.playback_play_video_normal; }
        }

        public Image PausePlaybackIcon
        {
            get { return Resources.playback_pause_video_normal; }
        }

        public Image PrevPlaybackIcon
        {
            get { return Resources.playback_pre_time_normal; }
        }

        public Image NextPlaybackIcon
        {
            get { return Resources.playback_next_time_normal; }
        }

        public Color PlaybackControlsBgColor
        {
            // This is the same 30,30,30 as _contentBgColor but is built here, so editing that
            // field leaves this colour unchanged.
            get { return Color.FromArgb(30, 30, 30); }
        }

        public Color SideBarTitleNormalBgColor
        {
            // The normal title is 64,85,140 and the hover colour is 61,66,68, so hovering swaps a
            // bluish tone for a near-neutral grey of similar brightness.
            get { return Color.FromArgb(64, 85, 140); }
        }

        public Color SideBarTitleHoverBgColor
        {
            get { return Color.FromArgb(61, 66, 68); }
        }
    }
}
