/*
 * Provides a fixed visual theme through the IStyle interface: each property returns a font
 * setting, a Color, a GDI+ pen or brush, or an image from the project's Resources class, and none
 * has a setter. Colors are kept in private fields set inline, returned as built-in Color
 * constants, or built inside the getter. Several properties read the same field, so editing one
 * field can recolour more than one area of the UI. Pens and brushes are created once per instance
 * and handed out as shared objects. StyleManager creates this class only when IsDarkMode is false
 * at the first read of CurrentStyle.
 */
using ObdeNix.ALPR.UserControls.Properties;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.Styles
{
    /// <summary>
    /// Every member is a get-only property; Color results are structs copied to the caller, while
    /// Pen and Brush results are the very objects held in this instance's fields.
    /// </summary>
    public class LightMode : IStyle
    {
        /// <summary>
        /// Declared const, so FontFamily and FontSize are fixed at compile time and identical for
        /// every instance.
        /// </summary>
        private const string _fontFamily = "Microsoft Sans Serif";
        public string FontFamily
        {
            get
            {
                return _fontFamily;
            }
        }

        private const float _fontSize = 9.5f;
        public float FontSize
        {
            get
            {
                return _fontSize;
            }
        }

        /// <summary>
        /// Three-argument Color.FromArgb gives a fully opaque colour (alpha 255); it is used for
        /// every FromArgb colour in the class except the single four-argument call further down,
        /// the only translucent entry.
        /// </summary>
        private Color _contentBgColor = Color.FromArgb(100, 100, 100);
        public Color ContentBgColor
        {
            get
            {
                return _contentBgColor;
            }
        }
        /// <summary>
        /// ContentColor at 245 grey over the 100 grey ContentBgColor gives light text on a mid-grey
        /// content area.
        /// </summary>
        private Color _contentColor = Color.FromArgb(245, 245, 245);
        public Color ContentColor
        {
            get
            {
                return _contentColor;
            }
        }

        public Color LogoForeColor
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// _bgColor (30, 30, 30) is not what BgColor returns; it feeds NavBgColor and
        /// ActiveNavItemBgColor, so editing it changes the navigation background and the active nav
        /// item background together.
        /// </summary>
        private Color _bgColor = Color.FromArgb(30, 30, 30);
        public Color BgColor
        {
            get { return Color.Black; }
        }


        private Color _controlBackColor = Color.FromArgb(32, 32, 32);
        public Color ControlBackColor
        {
            get
            {
                return _controlBackColor;
            }
        }
        /// <summary>
        /// Control foreground shades step down from 210 to 180 to 160 grey for the three fore
        /// colours, with 100 grey for the disabled state.
        /// </summary>
        private Color _controlForeColor = Color.FromArgb(210, 210, 210);
        public Color ControlForeColor
        {
            get
            {
                return _controlForeColor;
            }
        }
        private Color _controlForeColor2 = Color.FromArgb(180, 180, 180);
        public Color ControlForeColor2
        {
            get
            {
                return _controlForeColor2;
            }
        }
        private Color _controlForeColor3 = Color.FromArgb(160, 160, 160);
        public Color ControlForeColor3
        {
            get
            {
                return _controlForeColor3;
            }
        }
        private Color _controlDisabledForeColor = Color.FromArgb(100, 100, 100);
        public Color ControlDisabledForeColor
        {
            get
            {
                return _controlDisabledForeColor;
            }
        }

        /// <summary>
        /// Brushes and pens are created once when LightMode is constructed and the same object is
        /// returned on every read, so a caller that disposes it or changes its Color affects all
        /// later drawing that uses this style.
        /// </summary>
        private SolidBrush _controlBrushColor = new SolidBrush(Color.FromArgb(180, 180, 180));
        public SolidBrush ControlBrushColor
        {
            get
            {
                return _controlBrushColor;
            }
        }

        /// <summary>
        /// Same 100 grey as ControlDisabledForeColor and ControlBorderColor, but each is a separate
        /// field and object, so editing one does not change the others.
        /// </summary>
        private SolidBrush _controlDisabledBrushColor = new SolidBrush(Color.FromArgb(100, 100, 100));
        public SolidBrush ControlDisabledBrushColor
        {
            get
            {
                return _controlDisabledBrushColor;
            }
        }


        /// <summary>
        /// Pen built from a colour alone, so its width is the Pen default of 1.
        /// </summary>
        private Pen _controlBorderColor = new Pen(Color.FromArgb(100, 100, 100));
        public Pen ControlBorderColor
        {
            get
            {
                return _controlBorderColor;
            }
        }

        /// <summary>
        /// Image properties only forward to Resources entries; down_arrow_icon is returned here and
        /// also by ExpandHierarchyIcon, so replacing that resource changes both places.
        /// </summary>
        public Image ComboboxDropDownUpIcon
        {
            get
            {
                return Resources.down_arrow_icon;
            }
        }

        public Image ComboboxDropDownDownIcon
        {
            get
            {
                return Resources.up_arrow_icon;
            }
        }

        public Image ComboboxDropDownDisabledIcon
        {
            get
            {
                return Resources.down_arrow_disabled_icon;
            }
        }

        private Color _headerBgColor = Color.FromArgb(60, 60, 60);
        public Color HeaderBgColor
        {
            get
            {
                return _headerBgColor;
            }
        }
        private Color _headerForeColor = Color.FromArgb(230, 230, 230);
        public Color HeaderForeColor
        {
            get
            {
                return _headerForeColor;
            }
        }

        public Color HrBgColor
        {
            get
            {
                return Color.Gray;
            }
        }

        public Image LoginUserIcon
        {
            get
            {
                return Resources.login_user_icon;
            }
        }

        public Image MinimizeWindowIcon
        {
            get
            {
                return Resources.minimize_window_icon;
            }
        }

        public Image MaximizeWindowIcon
        {
            get
            {
                return Resources.maximize_window_icon;
            }
        }

        public Image CloseWindowIcon
        {
            get
            {
                return Resources.close_window_icon;
            }
        }

        public Image NormalWindowIcon
        {
            get
            {
                return Resources.normal_window_icon;
            }
        }

        /// <summary>
        /// Reads _bgColor rather than BgColor, so the navigation area gets (30, 30, 30) while
        /// BgColor yields pure black.
        /// </summary>
        public Color NavBgColor
        {
            get
            {
                return _bgColor;
            }
        }

        /// <summary>
        /// Normal nav items use 160 grey text on a 45 grey background, while the active item uses
        /// white text on _bgColor, the same shade as NavBgColor, so the active item blends with the
        /// bar and the others sit lighter than it.
        /// </summary>
        private Color _normalNavItemFoceColor = Color.FromArgb(160, 160, 160);
        public Color NormalNavItemFoceColor
        {
            get
            {
                return _normalNavItemFoceColor;
            }
        }

        private Color _normalNavItemBgColor = Color.FromArgb(45, 45, 45);
        public Color NormalNavItemBgColor
        {
            get
            {
                return _normalNavItemBgColor;
            }
        }

        public Color ActiveNavFoceColor
        {
            get
            {
                return Color.White;
            }
        }

        public Color ActiveNavItemBgColor
        {
            get
            {
                return _bgColor;
            }
        }

        public Image EnterFullScreenIcon
        {
            get
            {
                return Resources.full_screen_icon;
            }
        }

        public Image ExitFullScreenIcon
        {
            get
            {
                return Resources.exit_full_screen_icon;
            }
        }

        public Image SearchCameraIcon
        {
            get
            {
                return Resources.sidebar_search_icon;
            }
        }

        private Color _hierarchyBgColor = Color.FromArgb(28, 29, 26);
        public Color HierarchyBgColor
        {
            get
            {
                return _hierarchyBgColor;
            }
        }
        private Color _hierarchyForeColor = Color.FromArgb(230, 230, 230);
        public Color HierarchyForeColor
        {
            get
            {
                return _hierarchyForeColor;
            }
        }

        /// <summary>
        /// Opaque blue (9, 71, 113) fill for a selected hierarchy item, held as a brush so it can
        /// be passed straight to fill calls.
        /// </summary>
        private SolidBrush _selectHierarchyItemBgColor = new SolidBrush(Color.FromArgb(9, 71, 113));
        public SolidBrush SelectHierarchyItemBgColor
        {
            get
            {
                return _selectHierarchyItemBgColor;
            }
        }
        /// <summary>
        /// The four-argument FromArgb takes alpha first: alpha 50 out of 255 is about 20 percent
        /// opacity over a 119 grey, so whatever is underneath stays visible through this fill.
        /// </summary>
        private SolidBrush _selectRightHierarchyItemBgColor = new SolidBrush(Color.FromArgb(50, 119, 119, 119));
        public SolidBrush SelectRightHierarchyItemBgColor
        {
            get
            {
                return _selectRightHierarchyItemBgColor;
            }
        }

        public Image CollapseHierarchyIcon
        {
            get
            {
                return Resources.right_arrow_icon;
            }
        }

        public Image ExpandHierarchyIcon
        {
            get
            {
                return Resources.down_arrow_icon;
            }
        }

        public Image HierarchyFolderIcon
        {
            get
            {
                return Resources.folder_icon;
            }
        }

        public Image HierarchyCameraIcon
        {
            get
            {
                return Resources.camera_icon;
            }
        }

        public Image HierarchyConnectedCameraIcon
        {
            get
            {
                return Resources.connected_camera_icon;
            }
        }

        public Image HierarchyLostConnectCameraIcon
        {
            get
            {
                return Resources.lost_connect_camera_icon;
            }
        }

        public Image HierarchyTitleCameraIcon
        {
            get
            {
                return Resources.camera_sidebar_icon;
            }
        }

        public Image HierarchyTitleFavoriteViewIcon
        {
            get
            {
                return Resources.favorite_view;
            }
        }

        private Color _toolBarBgColor = Color.FromArgb(23, 23, 23);
        public Color ToolBarBgColor
        {
            get
            {
                return _toolBarBgColor;
            }
        }

        public Image AddFavoriteViewGroupIcon
        {
            get
            {
                return Resources.add_favorite_view_group;
            }
        }

        public Image AddFavoriteViewIcon
        {
            get
            {
                return Resources.add_favorite_view;
            }
        }

        public Image EditFavoriteViewIcon
        {
            get
            {
                return Resources.edit_favorite_view;
            }
        }

        public Image DeleteFavoriteViewIcon
        {
            get
            {
                return Resources.delete_favorite_view;
            }
        }

        /// <summary>
        /// Channel shades from darkest to lightest: toolbar background 10, channel background 15,
        /// normal border 70 grey; the active border (112, 131, 202) is the only bluish channel
        /// colour.
        /// </summary>
        private Color _channelBgColor = Color.FromArgb(15, 15, 15);
        public Color ChannelBgColor
        {
            get
            {
                return _channelBgColor;
            }
        }

        private Color _channelNormalBorderColor = Color.FromArgb(70, 70, 70);
        public Color ChannelNormalBorderColor
        {
            get
            {
                return _channelNormalBorderColor;
            }
        }

        private Color _channelActiveBorderColor = Color.FromArgb(112, 131, 202);
        public Color ChannelActiveBorderColor
        {
            get
            {
                return _channelActiveBorderColor;
            }
        }

        private Color _channelToolBarBgColor = Color.FromArgb(10, 10, 10);
        public Color ChannelToolBarBgColor
        {
            get
            {
                return _channelToolBarBgColor;
            }
        }

        public Color ChannelToolBarForeColor
        {
            get
            {
                return Color.White;
            }
        }

        public Image RemoveChannelCameraIcon
        {
            get
            {
                return Resources.delete_icon;
            }
        }

        public Image EnableDetectPlateIcon
        {
            get
            {
                return Resources.enable_detect_plate_icon;
            }
        }

        public Image EnableRecordIcon
        {
            get
            {
                return Resources.enable_record_icon;
            }
        }

        /// <summary>
        /// _dialogBorderColor backs both DialogBorderColor and DialogHeaderColor, so the dialog
        /// header and its border always share this 80 grey.
        /// </summary>
        private Color _dialogBorderColor = Color.FromArgb(80, 80, 80);
        public Color DialogBorderColor
        {
            get
            {
                return _dialogBorderColor;
            }
        }
        /// <summary>
        /// (0, 0, 0) is the same value as Color.Black.
        /// </summary>
        private Color _dialogBorderThicknessColor = Color.FromArgb(0, 0, 0);
        public Color DialogBorderThicknessColor
        {
            get
            {
                return _dialogBorderThicknessColor;
            }
        }
        public Color DialogHeaderColor
        {
            get
            {
                return _dialogBorderColor;
            }
        }
        private Color _dialogContentColor = Color.FromArgb(33, 33, 33);
        public Color DialogContentColor
        {
            get
            {
                return _dialogContentColor;
            }
        }
        private Color _dialogFooterColor = Color.FromArgb(50, 50, 50);
        public Color DialogFooterColor
        {
            get
            {
                return _dialogFooterColor;
            }
        }
        public Color DialogHeaderForeColor
        {
            get
            {
                return Color.Gray;
            }
        }

        public Color DialogContentForeColor
        {
            get
            {
                return Color.LightGray;
            }
        }

        public Color DialogButtonBgColor
        {
            get
            {
                return Color.Gray;
            }
        }

        /// <summary>
        /// Same 60 grey as _headerBgColor but its own field, so tree-view headers and other headers
        /// can be changed independently.
        /// </summary>
        private Color _treeViewHeaderBgColor = Color.FromArgb(60, 60, 60);
        public Color TreeViewHeaderBgColor
        {
            get
            {
                return _treeViewHeaderBgColor;
            }
        }

        public Image TreeViewAddIcon
        {
            get
            {
                return Resources.tree_view_add_icon;
            }
        }

        public Image TreeViewRemoveIcon
        {
            get
            {
                return Resources.tree_view_remove_icon;
            }
        }

        public Image AppSettingIcon
        {
            get
            {
                return Resources.app_setting_icon;
            }
        }

        public Image StorageSettingIcon
        {
            get
            {
                return Resources.storage_setting_icon;
            }
        }

        public Image APISettingIcon
        {
            get
            {
                return Resources.api_setting_icon;
            }
        }

        /// <summary>
        /// ActionSettingIcon reads the notification_setting_icon resource, so the property and
        /// resource names differ; replace the image by its resource name.
        /// </summary>
        public Image ActionSettingIcon
        {
            get
            {
                return Resources.notification_setting_icon;
            }
        }

        public Image SecuritySettingIcon
        {
            get
            {
                return Resources.security_setting_icon;
            }
        }

        /// <summary>
        /// Odd rows at 50 grey and even rows at 40 grey give a 10-step alternating stripe;
        /// SelectionDataGridViewRowBackGround (48, 76, 109) is a separate blue-grey for selected
        /// rows.
        /// </summary>
        private Color _oddDataGridViewRowBackgroundColor = Color.FromArgb(50, 50, 50);
        public Color OddDataGridViewRowBackgroundColor
        {
            get
            {
                return _oddDataGridViewRowBackgroundColor;
            }
        }

        private Color _evenDataGridViewRowBackgroundColor = Color.FromArgb(40, 40, 40);
        public Color EvenDataGridViewRowBackgroundColor
        {
            get
            {
                return _evenDataGridViewRowBackgroundColor;
            }
        }

        private Color _selectionDataGridViewRowBackGround = Color.FromArgb(48, 76, 109);
        public Color SelectionDataGridViewRowBackGround
        {
            get
            {
                return _selectionDataGridViewRowBackGround;
            }
        }

        public Image PrevPaginationIcon
        {
            get
            {
                return Resources.pre_pagiation;
            }
        }

        public Image NextPaginationIcon
        {
            get
            {
                return Resources.next_pagination;
            }
        }

        /// <summary>
        /// The title line pen is 1 wide in 80 grey; the timeline fills below are exposed as Brush
        /// although built as SolidBrush, so callers see only the base type.
        /// </summary>
        private Pen _titleTimeLineColor = new Pen(Color.FromArgb(80, 80, 80));
        public Pen TitleTimeLineColor
        {
            get
            {
                return _titleTimeLineColor;
            }
        }

        private Brush _normalTimeLineBackColor = new SolidBrush(Color.FromArgb(40, 40, 40));
        public Brush NormalTimeLineBackColor
        {
            get
            {
                return _normalTimeLineBackColor;
            }
        }

        private Brush _disableTimeLineBackColor = new SolidBrush(Color.FromArgb(33, 33, 33));
        public Brush DisableTimeLineBackColor
        {
            get
            {
                return _disableTimeLineBackColor;
            }
        }

        /// <summary>
        /// Error fill (161, 2, 20) is the only strongly saturated red in the palette, set apart
        /// from the 40 grey normal fill and the 33 grey disabled fill.
        /// </summary>
        private Brush _errorTimeLineBackColor = new SolidBrush(Color.FromArgb(161, 2, 20));
        public Brush ErrorTimeLineBackColor
        {
            get
            {
                return _errorTimeLineBackColor;
            }
        }

        private Brush _timeSheetBackColor = new SolidBrush(Color.FromArgb(22, 22, 22));
        public Brush TimeSheetBackColor
        {
            get
            {
                return _timeSheetBackColor;
            }
        }

        /// <summary>
        /// Built inside the getter rather than kept in a field; Color is a struct, so each read
        /// yields an equal value with no heap allocation.
        /// </summary>
        public Color PlaybackTimeLineBgColor
        {
            get
            {
                return Color.FromArgb(43, 46, 51);
            }
        }

        public Image PlaybackPaginationScrollUp
        {
            get
            {
                return Resources.scroll_up_normal;
            }
        }

        public Image PlaybackPaginationScrollDown
        {
            get
            {
                return Resources.scroll_down_normal;
            }
        }

        public Image PlayPlaybackIcon
        {
            get
            {
                return Resources.playback_play_video_normal;
            }
        }

        public Image PausePlaybackIcon
        {
            get
            {
                return Resources.playback_pause_video_normal;
            }
        }

        public Image PrevPlaybackIcon
        {
            get
            {
                return Resources.playback_pre_time_normal;
            }
        }

        public Image NextPlaybackIcon
        {
            get
            {
                return Resources.playback_next_time_normal;
            }
        }

        /// <summary>
        /// Same (30, 30, 30) value as _bgColor but written as a literal, so editing _bgColor does
        /// not change the playback controls background.
        /// </summary>
        public Color PlaybackControlsBgColor
        {
            get
            {
                return Color.FromArgb(30, 30, 30);
            }
        }
    }
}
