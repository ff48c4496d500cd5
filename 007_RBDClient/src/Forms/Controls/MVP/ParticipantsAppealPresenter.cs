/*
 * Lists appeal records page by page in a read-only grid and shows the selected record in an
 * embedded detail view. The current Executor decides which records GetData returns for the pager.
 * It is either a standard executor built from Moyo and Oy or a filter executor filled in through a
 * search dialog. ShowFilter swaps in a filter and puts back the previous executor if the dialog is
 * cancelled, while ClearFilter and ReInitialize return to the standard executor. The editing
 * overrides all refuse to act.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP.AppealsExecutor;
using RBD.Client.Forms.Controls.ParticipantControls;

namespace RBD.Client.Forms.Controls.MVP
{
    class ParticipantsAppealPresenter : PresenterSborPager<IParticipantApells, UserControlBase, ParticipantAppealMain>
    {
        public Guid? Moyo { get; set; }
        public Guid? Oy { get; set; }

        public ParticipantsAppealPresenter(Type form)
            : base(form)
        {
            // Creates the detail presenter and hosts its view inside this list's view;
            // PopulateInfo later refreshes it for each selected row.
            Detail = new ParticipantsAppelDetailPresenter(typeof(ParticipantApellsDetail));
            View.SetDetailControl(Detail.CurrentView);
        }

        public ParticipantsAppealPresenter(Type form, Guid? moyo, Guid? oy)
            : this(form)
        {
            Moyo = moyo;
            Oy = oy;
            // Starts with the unfiltered executor, scoped to moyo and oy.
            Executor = new AppealsStandart(moyo, oy);
        }

        public void ReInitialize(Guid? moyo, Guid? oy)
        {
            Moyo = moyo;
            Oy = oy;
            Executor = new AppealsStandart(moyo, oy);
            // Hides the Search toolbar element because the new scope starts without a filter, then
            // rebuilds the list.
            CurrentView.Toolbar.HideElement(ContentToolbarActions.Search);
            BuildList();
        }

        protected override System.Collections.Generic.IEnumerable<ParticipantAppealMain> GetData()
        {
            return Executor.Get(Pager);
        }

        private ParticipantsAppelDetailPresenter Detail { get; set; }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            // Reloads the detail panel from the selected row's Id; the tab page controller is not
            // consulted here.
            Detail.ReInit(SelectedRow.Id);
        }

        protected override ParticipantAppealMain SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override void ClearFilter()
        {
            Executor = new AppealsStandart(Moyo, Oy);
            Pager.GotoFirstPage();
        }

        protected override void ShowFilter()
        {
            var prevExecutor = Executor;
            Executor = new AppealsFilter(Moyo, Oy);
            // Empty search results are shown to the user as an info message carrying the event's
            // argument.
            Executor.EmptyResult += (s, e) => View.ShowInfoMessage(e.Argument);
            DialogResult res =
                WinsdorContainer.GetContainer.Resolve<ParticipantAppealSearchDialog>().Show(CurrentView,
                                                                                            new TreeParams(
                                                                                                Executor as
                                                                                                ISearchRequest, Oy));
            if (res != DialogResult.OK)
            {
                // On cancel the earlier executor is restored, and the Search element is hidden
                // only when that executor was not a filter, so it stays visible while a previous
                // filter is still in force.
                if (!(prevExecutor is AppealsFilter))
                    CurrentView.Toolbar.HideElement(ContentToolbarActions.Search);
                Executor = prevExecutor;
            }
            else
            {
                WinsdorContainer.GetContainer.Resolve<ParticipantAppealSearchDialog>().Hide();
                // Paging restarts at the first page so the new filter's results are shown from
                // their beginning.
                Pager.GotoFirstPage();
            }
        }

        #region Список только для просмотра

        // The list shows consolidated results: nothing is entered, saved or deleted here.

        protected override bool Validate()
        {
            return false;
        }

        protected override bool SaveRecord()
        {
            return false;
        }

        protected override bool InsertRecord(ParticipantAppealMain record)
        {
            return false;
        }

        protected override bool DeleteRecord()
        {
            return false;
        }

        protected override ParticipantAppealMain CreateNewRow()
        {
            return new ParticipantAppealMain();
        }


        #endregion
    }
}
