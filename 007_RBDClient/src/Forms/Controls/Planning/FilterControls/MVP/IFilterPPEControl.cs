/*
 * Filter view contract for government and area selection. The caller sets a region number, a
 * caption and a government constraint, switches multi-select, and after SelectionChanged reads
 * either the single selections or the selected lists.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Planning.FilterControls.MVP
{
    public interface IFilterPPEControl : IView
    {
        /// <summary>
        /// Write-only, so the caller must keep its own copy of the region number.
        /// </summary>
        Nullable<Int32> RegionNumber
        {
            set;
        }

        Nullable<Guid> SelectedGovernment
        {
            get;
        }

        Nullable<Guid> SelectedArea
        {
            get;
        }

        String CaptionText
        {
            get;
            set;
        }

        Nullable<Guid> GovernmentConstraint
        {
            get;
            set;
        }

        bool MultySelect
        {
            get;
            set;
        }

        IList<Guid> SelectedAreasList
        {
            get;
        }

        IList<Guid> SelectedGovernmentsList
        {
            get;
        }

        void ClearFilter();

        event EventHandler SelectionChanged;
    }
}
