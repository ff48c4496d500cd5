/*
 * Reports the selected and available tab pages as integers and raises events to populate one or
 * all pages and to clear cache.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.MVP
{
    public interface ITabPageControl
    {
        int GetSelectedTabPage();
        event EventHandler OnPopulateInfo;
        event EventHandler OnPopulateInfoAllPages;
        event EventHandler OnClearCache;
        IEnumerable<int> AvailableTabPages();
    }
}
