/*
 * Declares a read-only theme contract: an implementation supplies the font, colors, GDI+ brushes
 * and pens, and icon images for the UI, grouped by screen area. Every member is get-only, so code
 * holding an IStyle can read a theme but cannot change it through this interface. Color members
 * are value types, while the SolidBrush, Brush, Pen and Image members are disposable
 * System.Drawing objects returned by reference.
 */
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.Styles
{
    public interface IStyle
    {
        #region Fonts
        /// <summary>
        /// No Font object is exposed, only a family name and a float size, which together are
        /// enough to construct a System.Drawing.Font.
        /// </summary>
        string FontFamily { get; }
        float FontSize { get; }

        #endregion Fonts

        #region Colors
        Color BgColor { get; }
        Color ContentBgColor { get; }
        Color ContentColor { get; }
        #endregion Colors

        #region Controls

        Color ControlBackColor { get; }
        Color ControlForeColor { get; }
        Color ControlForeColor2 { get; }
        Color ControlForeColor3 { get; }
        Color ControlDisabledForeColor { get; }
        /// <summary>
        /// Brush and pen forms are given alongside plain colors, so painting code can fill or
        /// stroke with them directly.
        /// </summary>
        SolidBrush ControlBrushColor { get; }
        SolidBrush ControlDisabledBrushColor { get; }
        Pen ControlBorderColor { get; }
        /// <summary>
        /// Three drop-down images: one for each arrow direction and one for the disabled state.
        /// </summary>
        Image ComboboxDropDownUpIcon { get; }
        Image ComboboxDropDownDownIcon { get; }
        Image ComboboxDropDownDisabledIcon { get; }

        #endregion Controls

        #region HeaderPanel

        Color HeaderBgColor { get; }
        Color HeaderForeColor { get; }
        Color LogoForeColor { get; }
        Color HrBgColor { get; }
        Image LoginUserIcon { get; }
        Image MinimizeWindowIcon { get; }
        Image MaximizeWindowIcon { get; }
        Image NormalWindowIcon { get; }
        Image CloseWindowIcon { get; }

        #endregion HeaderPanel

        #region NavPanel

        Color NavBgColor { get; }
        /// <summary>
        /// Normal and active nav items each get a pair of colors, one for background and one for
        /// text.
        /// </summary>
        Color NormalNavItemFoceColor { get; }
        Color NormalNavItemBgColor { get; }
        Color ActiveNavItemBgColor { get; }
        Color ActiveNavFoceColor { get; }
        Image EnterFullScreenIcon { get; }
        Image ExitFullScreenIcon { get; }
        Image SearchCameraIcon { get; }

        #endregion NavPanel

        #region HierarchyPanel

        Color HierarchyBgColor { get; }
        Color HierarchyForeColor { get; }
        /// <summary>
        /// Selection highlights are SolidBrush objects rather than colors, so they can be used
        /// directly for rectangle fills.
        /// </summary>
        SolidBrush SelectHierarchyItemBgColor { get; }
        SolidBrush SelectRightHierarchyItemBgColor { get; }
        Image CollapseHierarchyIcon { get; }
        Image ExpandHierarchyIcon { get; }
        Image HierarchyFolderIcon { get; }
        Image HierarchyCameraIcon { get; }
        /// <summary>
        /// Camera icons cover three states: plain, connected and lost connection.
        /// </summary>
        Image HierarchyConnectedCameraIcon { get; }
        Image HierarchyLostConnectCameraIcon { get; }
        Image HierarchyTitleCameraIcon { get; }
        Image HierarchyTitleFavoriteViewIcon { get; }

        Color ToolBarBgColor { get; }
        Image AddFavoriteViewGroupIcon { get; }
        Image AddFavoriteViewIcon { get; }
        Image EditFavoriteViewIcon { get; }
        Image DeleteFavoriteViewIcon { get; }

        #endregion HierarchyPanel

        #region Channel

        Color ChannelBgColor { get; }
        /// <summary>
        /// Two border colors distinguish a channel's normal state from its active state.
        /// </summary>
        Color ChannelNormalBorderColor { get; }
        Color ChannelActiveBorderColor { get; }
        Color ChannelToolBarBgColor { get; }
        Color ChannelToolBarForeColor { get; }
        Image RemoveChannelCameraIcon { get; }
        Image EnableDetectPlateIcon { get; }
        Image EnableRecordIcon { get; }

        #endregion Channel

        #region Dialog

        /// <summary>
        /// Dialog colors are split by region (header, content and footer), with separate foreground
        /// colors for the header and content text.
        /// </summary>
        Color DialogBorderColor { get; }
        Color DialogBorderThicknessColor { get; }
        Color DialogHeaderColor { get; }
        Color DialogContentColor { get; }
        Color DialogFooterColor { get; }
        Color DialogHeaderForeColor { get; }
        Color DialogContentForeColor { get; }
        Color DialogButtonBgColor { get; }



        #endregion Dialog

        #region TreeView

        Color TreeViewHeaderBgColor { get; }
        Image TreeViewAddIcon { get; }
         Image TreeViewRemoveIcon { get; }

        #endregion TreeView

        #region Setting

        Image AppSettingIcon { get; }
        Image StorageSettingIcon { get; }
        Image APISettingIcon { get; }
        Image ActionSettingIcon { get; }
        Image SecuritySettingIcon { get; }

        #endregion Setting

        #region DataGridView

        /// <summary>
        /// Separate odd and even row backgrounds allow alternating row shading, and a third color
        /// covers selected rows.
        /// </summary>
        Color OddDataGridViewRowBackgroundColor { get; }
        Color EvenDataGridViewRowBackgroundColor { get; }
        Color SelectionDataGridViewRowBackGround { get; }
        Image PrevPaginationIcon { get; }
        Image NextPaginationIcon { get; }

        #endregion DataGridView

        #region Playback

        /// <summary>
        /// The title line is a Pen, so it is meant for stroking. The timeline fills below use the
        /// base Brush type rather than SolidBrush, so an implementation may return any brush kind.
        /// </summary>
        Pen TitleTimeLineColor { get; }
        Brush NormalTimeLineBackColor { get; }
        Brush DisableTimeLineBackColor { get; }
        Brush ErrorTimeLineBackColor { get; }
        Brush TimeSheetBackColor { get; }
        Color PlaybackTimeLineBgColor { get; }
        Image PlaybackPaginationScrollUp { get; }
        Image PlaybackPaginationScrollDown { get; }

        /// <summary>
        /// Play and pause are separate images rather than one shared icon.
        /// </summary>
        Image PlayPlaybackIcon { get; }
        Image PausePlaybackIcon { get; }
        Image PrevPlaybackIcon { get; }
        Image NextPlaybackIcon { get; }
        Color PlaybackControlsBgColor { get; }

        #endregion Playback
    }
}
