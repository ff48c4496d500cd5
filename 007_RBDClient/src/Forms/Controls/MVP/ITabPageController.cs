/*
 * Defines page loading for a tabbed view: which pages need loading, loading one or all, and which
 * pages are available.
 */
using System;
using System.Collections.Generic;

using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{

    public interface ITabPageController 
    {

        /// <summary>
        /// Lets the caller skip pages that are already loaded.
        /// </summary>
        bool IsNeedLoadPage(int page);

        void Populate();

        void PopulateAllPages();

        void Clear();

        /// <summary>
        /// Checks load state for a page together with a Guid.
        /// </summary>
        bool IsLoad(Guid id, int page);

        void SetAvailablePages(IEnumerable<int> availablePages);

    }
}
