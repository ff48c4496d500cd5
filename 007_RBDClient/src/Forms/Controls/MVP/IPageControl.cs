/*
 * Defines paging for grid views: a PagerController, events for page moves and page-size changes,
 * and row stepping.
 */
using System;
using RBD.Client.Forms.FormCommon;
using RBD.Common.EventArgs;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IPageControl
    {
        PagerController Pager { get; }

        event EventHandler<CustomEventArgs<NavigatorButtonType>> OnPageChange;
        event EventHandler<CustomEventArgs<int>> OnPagerSizeChange;

        /// <summary>
        /// Returns a bool so the caller can tell whether a move to the next row happened.
        /// </summary>
        bool SelectNextRow();
        bool SelectPrevRow();
        void RefreshPagerInfo();
    }
}
