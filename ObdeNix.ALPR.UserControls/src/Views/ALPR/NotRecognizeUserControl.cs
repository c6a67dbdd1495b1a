/*
 * Reuses VisitCustomerUserControl for the not-recognized list, overriding only the title resource
 * key, displayed title, icon and collapsed default. Loading and the title-update callback come
 * from the base class.
 */
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using static ObdeNix.ALPR.UserControls.Views.Common.SidebarUserControl;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public class NotRecognizeUserControl : VisitCustomerUserControl, ISideBarUserControl
    {
        #region Interfaces implement
        /// <summary>
        /// Uses the same resource key as the displayed Title below.
        /// </summary>
        protected override string TitleResources { get; set; } = "NOT_RECOGNIZE_LIST";
        public override string Title { get; set; } = StringResources.Find("NOT_RECOGNIZE_LIST", 0);
        public override Image Icon { get; set; } = Resources.not_recognize_side_bar_icon;
        /// <summary>
        /// This section starts collapsed, unlike the network drive list.
        /// </summary>
        public override bool IsCollapse { get; set; } = true;
        #endregion

        /// <summary>
        /// The callback is passed unchanged to the base class, which receives this control and the
        /// new title text through it.
        /// </summary>
        public NotRecognizeUserControl(Action<ISideBarUserControl, string> updateSideBarTitle) : base(updateSideBarTitle)
        {
        }
        #region Interfaces implement
        #endregion

    }
}
