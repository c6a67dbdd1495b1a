/*
 * Declares a read-only theme contract: an implementation supplies the font family and size,
 * colors, brushes, pens and images for the window chrome, navigation, camera hierarchy, favorite
 * views, channels, dialogs, settings, data grids and playback timeline. Every member is a get-only
 * property, so code holding an IStyle can read the theme but cannot change it through this
 * interface.
 */
using System;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.Styles
{
    /// <summary>
    /// The interface fixes only names and types; each implementation chooses the actual values.
    /// </summary>
    public interface IStyle
    {
        /// <summary>
        /// Given as a family name string rather than a Font, so a font must be built from it
        /// together with FontSize.
        /// </summary>
        String FontFamily { get; }

        float FontSize { get; }
        
        Color BgColor { get; }

        Color ContentBgColor { get; }

        Color ContentColor { get; }

        Color ControlBackColor { get; }

        Color ControlForeColor { get; }

        Color ControlForeColor2 { get; }

        Color ControlForeColor3 { get; }

        Color ControlDisabledForeColor { get; }

        /// <summary>
        /// From here on some members return GDI+ SolidBrush, Pen or Brush objects instead of Color,
        /// ready to pass to fill and draw calls.
        /// </summary>
        SolidBrush ControlBrushColor { get; }

        SolidBrush ControlDisabledBrushColor { get; }

        /// <summary>
        /// Typed as Pen even though the name ends in Color; ControlErrorBorderColor is a Pen too.
        /// </summary>
        Pen ControlBorderColor { get; }

        Pen ControlErrorBorderColor { get; }

        Image ComboboxDropDownUpIcon { get; }

        Image ComboboxDropDownDownIcon { get; }

        Image ComboboxDropDownDisabledIcon { get; }

        Color HeaderBgColor { get; }

        Color HeaderForeColor { get; }

        Color LogoForeColor { get; }

        Color HrBgColor { get; }

        Image LoginUserIcon { get; }

        Image MinimizeWindowIcon { get; }

        Image MaximizeWindowIcon { get; }

        Image NormalWindowIcon { get; }

        Image CloseWindowIcon { get; }

        Color NavBgColor { get; }

        /// <summary>
        /// NormalNavItemFoceColor and ActiveNavFoceColor must be implemented under exactly these
        /// spellings.
        /// </summary>
        Color NormalNavItemFoceColor { get; }

        Color NormalNavItemBgColor { get; }

        Color ActiveNavItemBgColor { get; }

        Color ActiveNavFoceColor { get; }

        Image EnterFullScreenIcon { get; }

        Image ExitFullScreenIcon { get; }

        Image SearchCameraIcon { get; }

        Color HierarchyBgColor { get; }

        Color HierarchyForeColor { get; }

        /// <summary>
        /// Both selection backgrounds are SolidBrush, not Color, unlike the other hierarchy colors.
        /// </summary>
        SolidBrush SelectHierarchyItemBgColor { get; }

        SolidBrush SelectRightHierarchyItemBgColor { get; }

        Image CollapseHierarchyIcon { get; }

        Image ExpandHierarchyIcon { get; }

        Image HierarchyFolderIcon { get; }

        Image HierarchyCameraIcon { get; }

        Image HierarchyConnectedCameraIcon { get; }

        Image HierarchyLostConnectCameraIcon { get; }

        Image HierarchyTitleCameraIcon { get; }
        Image HierarchyTitleFavoriteViewIcon { get; }

        Color ToolBarBgColor { get; }

        Image AddFavoriteViewGroupIcon { get; }

        Image AddFavoriteViewIcon { get; }

        Image EditFavoriteViewIcon { get; }

        Image DeleteFavoriteViewIcon { get; }

        Color ChannelBgColor { get; }

        Color ChannelNormalBorderColor { get; }

        Color ChannelActiveBorderColor { get; }

        Color ChannelToolBarBgColor { get; }

        Color ChannelToolBarForeColor { get; }

        Image RemoveChannelCameraIcon { get; }

        Image EnableDetectPlateIcon { get; }

        Image EnableFaceRecognitionIcon { get; }

        Image EnableRecordIcon { get; }

        Image SettingIcon { get; }

        Image EnableAudioIcon { get; }

        Image MuteAudioIcon { get; }

        Color DialogBorderColor { get; }

        Color DialogBorderThicknessColor { get; }

        Color DialogHeaderColor { get; }

        Color DialogContentColor { get; }

        Color DialogFooterColor { get; }

        Color DialogHeaderForeColor { get; }

        Color DialogContentForeColor { get; }

        Color DialogButtonBgColor { get; }

        Color TreeViewHeaderBgColor { get; }

        Image TreeViewAddIcon { get; }

        Image TreeViewRemoveIcon { get; }

        Image AppSettingIcon { get; }

        Image StorageSettingIcon { get; }

        Image APISettingIcon { get; }

        Image ActionSettingIcon { get; }

        Image SecuritySettingIcon { get; }

        Image ListIcon { get; }

        /// <summary>
        /// Separate colors for odd rows, even rows and the selected row.
        /// </summary>
        Color OddDataGridViewRowBackgroundColor { get; }

        Color EvenDataGridViewRowBackgroundColor { get; }

        Color SelectionDataGridViewRowBackGround { get; }

        Image PrevPaginationIcon { get; }

        Image NextPaginationIcon { get; }

        /// <summary>
        /// One Pen and four Brush members; the Brush ones use the base type, so an implementation
        /// may return any brush kind, not only SolidBrush.
        /// </summary>
        Pen TitleTimeLineColor { get; }

        Brush NormalTimeLineBackColor { get; }

        Brush DisableTimeLineBackColor { get; }

        Brush ErrorTimeLineBackColor { get; }

        Brush TimeSheetBackColor { get; }

        Color PlaybackTimeLineBgColor { get; }

        Image PlaybackPaginationScrollUp { get; }

        Image PlaybackPaginationScrollDown { get; }

        Image PlayPlaybackIcon { get; }

        Image PausePlaybackIcon { get; }

        Image PrevPlaybackIcon { get; }

        Image NextPlaybackIcon { get; }

        Color PlaybackControlsBgColor { get; }

        /// <summary>
        /// Side bar titles get a normal and a hover background color.
        /// </summary>
        Color SideBarTitleNormalBgColor { get; }

        Color SideBarTitleHoverBgColor { get; }
    }
}
