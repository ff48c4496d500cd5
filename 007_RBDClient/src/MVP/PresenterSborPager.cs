/*
 * Adds paging to PresenterSbor list presenters: the view's pager decides which page BuildList
 * shows, and each rebuild refreshes the pager display. The constructor routes the view's
 * navigator, page-size and filter events to pager moves or to the abstract ClearFilter and
 * ShowFilter hooks. The page size is read from the config service for each view type on load and
 * written back whenever the user changes it. Derived presenters supply Executor, the factory that
 * fetches rows.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.MVP
{
  public abstract class PresenterSborPager<T1, T2, T3> : PresenterSbor<T1, T2, T3>
    where T1 : class, IViewSbor, IPageControl, ISourceControl<T3>
    where T2 : Control
    where T3 : class, IGuidKey, new()
  {
    protected PresenterSborPager(Type form)
      : base(form)
    {
      ((IView)this.View).Load += new EventHandler(this.View_Load);
      ((IFilterControl) this.View).ClearFilter +=  (s, e) => this.ClearFilter();
      ((IPageControl) this.View).OnPageChange += new EventHandler<CustomEventArgs<NavigatorButtonType>>(this.View_OnPageChange);
      ((IFilterControl) this.View).OnShowFilter +=  (s, e) => this.ShowFilter();
      ((IPageControl) this.View).OnPagerSizeChange += new EventHandler<CustomEventArgs<int>>(this.View_OnPagerSizeChange);

    }

    protected abstract void ClearFilter();
    protected abstract void ShowFilter();

    protected PagerController Pager
    {
      get
      {
        T1 view = this.View;
        return ((IPageControl)view).Pager;
      }
    }

    /// <summary>
    /// The derived presenter sets this; this class only stores it.
    /// </summary>
    private AbstractFactory<T3> _executor;
    protected AbstractFactory<T3> Executor
    {
      get
      {
        return _executor;
      }
      set
      {
        _executor = value;
      }
    }

    private void View_Load(object sender, EventArgs ee)
    {
      // Page changes are hooked up once the view loads, so each pager change rebuilds the list.
      this.Pager.OnPageChanged +=  (s, e) => this.BuildList();
    }

    protected override void Load()
    {
      IConfigService configService = ServicesPresenter.ConfigService;
      
      T1 view = this.View;
      // The saved size is keyed by the concrete view type, so each list form keeps its own size,
      // and it is applied before base.Load runs.
      int pagerValue = configService.GetPagerValue((view).GetType());
      this.Pager.Setup(pagerValue);

      base.Load();
      UserControlBase currentView = this.CurrentView as UserControlBase;
      if (currentView != null)
      {
        // Only a UserControlBase view has a toolbar that shows the page size.
        currentView.Toolbar.PageSize = this.Pager.PageSize;
      }
    }

    protected override void BuildList()
    {
      base.BuildList();
      // Refreshed after the base build so the pager display matches the new rows.
      T1 view = this.View;
      ((IPageControl)view).RefreshPagerInfo();
    }

    private void View_OnPageChange(object sender, CustomEventArgs<NavigatorButtonType> e)
    {
      // Any value not listed here does nothing.
      switch (e.Argument)
      {
        case NavigatorButtonType.NextPage:
          this.Pager.GotoNext();
          break;
        case NavigatorButtonType.PrevPage:
          this.Pager.GotoPrevious();
          break;
        case NavigatorButtonType.First:
          this.Pager.GotoFirstPage();
          break;
        case NavigatorButtonType.Last:
          this.Pager.GotoLastPage();
          break;
        // Next and Prev move the row selection first and change page only when the view reports no
        // further row in that direction, e.g. Next on the last row of a page goes to the next
        // page.
        case NavigatorButtonType.Next:
          {
            T1 view = this.View;
            if (!((IPageControl)view).SelectNextRow())
            {
              this.Pager.GotoNext();
            }
          }
          break;
        case NavigatorButtonType.Prev:
          {
            T1 view = this.View;
            if (!((IPageControl)view).SelectPrevRow())
            {
              this.Pager.GotoPrevious();
            }
          }
          break;
      }
    }

    private void View_OnPagerSizeChange(object sender, CustomEventArgs<int> e)
    {
      this.Pager.SetPageSize(e.Argument);
      IConfigService configService = ServicesPresenter.ConfigService;
      
      T1 view = this.View;
      // The saved size is read back from the pager, so it is whatever SetPageSize kept, which may
      // differ from e.Argument.
      configService.SavePagerValue((view).GetType(), this.Pager.PageSize);
    }
  }
}
