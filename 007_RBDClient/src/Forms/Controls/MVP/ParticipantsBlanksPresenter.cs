/*
 * Lists participants' blank sets page by page for one test type, scoped to a government id and a
 * school id, and fills the view's detail fields for the selected set. The current Executor
 * supplies the rows. It is either a standard executor for the scope or a filter executor filled in
 * through a search dialog, and the previous executor is restored if the dialog is cancelled.
 * PopulateInfo loads the set's record and fills in a missing C-sheet key by query. It then fills
 * only the tab pages that the page controller asks for, from the R, AB and C sheets and, for Opus,
 * from the marks. A new row resets the fields instead, and the editing overrides refuse to act.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Consolidation.Blanks;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP.BlanksExecutor;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using NHibernate.Criterion;
using RBD.Client.Forms.Dialogs.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    public class ParticipantsBlanksPresenter : PresenterSborPager<IParticipantsBlanks, UserControlBase, ParticipantBlankComplect>
    {
        /// <summary>
        /// Scope passed to every executor this presenter creates; ReInitialize replaces both
        /// values.
        /// </summary>
        private Guid? _governmentId;
        private Guid? _schoolId;

        /// <summary>
        /// Fixed at construction; it is passed to every executor, sets the grid layout and switches
        /// on the Opus-only detail fields.
        /// </summary>
        public TestTypeCode TestTypeCode { get; private set; }

        public ParticipantsBlanksPresenter(Type form, Guid? governmentId, Guid? schoolId, TestTypeCode testTypeCode)
            : base(form)
        {
            _governmentId = governmentId;
            _schoolId = schoolId;
            TestTypeCode = testTypeCode;
            Executor = new BlanksStandart(governmentId, schoolId, TestTypeCode);
            // The grid is laid out for the test type only here; ReInitialize changes the scope but
            // not the layout.
            View.SetupGridControl(TestTypeCode);
        }

        protected override void ClearFilter()
        {
            Executor = new BlanksStandart(_governmentId, _schoolId, TestTypeCode);
            Pager.GotoFirstPage();
        }

        protected override void ShowFilter()
        {
            var prevExecutor = Executor;
            Executor = new BlanksFilter(_governmentId, _schoolId, TestTypeCode);
            // Each new filter executor gets its own handler, which shows empty-result messages in
            // the view.
            Executor.EmptyResult += (s, e) => View.ShowInfoMessage(e.Argument);
            DialogResult res = WinsdorContainer.GetContainer.Resolve<ParticipantBlankSearchDialog>()
                .Show(CurrentView, new TreeParams(Executor as ISearchRequest, _schoolId), TestTypeCode);
            if (res != DialogResult.OK)
            {
                // On cancel the earlier executor is restored, and the Search element is hidden
                // only when that executor was not a filter, so an earlier filter keeps it visible.
                if (!(prevExecutor is BlanksFilter))
                    CurrentView.Toolbar.HideElement(ContentToolbarActions.Search);
                Executor = prevExecutor;
            }
            else
            {
                WinsdorContainer.GetContainer.Resolve<ParticipantBlankSearchDialog>().Hide();
                Pager.GotoFirstPage();
            }
        }

        public void ReInitialize(Guid? moyo, Guid? oy)
        {
            _governmentId = moyo;
            _schoolId = oy;
            Executor = new BlanksStandart(moyo, oy, TestTypeCode);
            CurrentView.Toolbar.HideElement(ContentToolbarActions.Search);
            // Paging restarts at the first page for the new scope.
            Pager.GotoFirstPage();
        }

        protected override System.Collections.Generic.IEnumerable<ParticipantBlankComplect> GetData()
        {
            return Executor.Get(Pager);
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            // A row for which IsNew is true has no stored set to look up, so the else branch
            // resets the view fields instead of querying.
            if (!SelectedRow.IsNew)
            {
                ResComplects comp = ResComplects.Find(SelectedRow.Id);
                if (!comp.SheetFK_C.HasValue)
                {
                    var shetaCs = new SheetCIdByComplectQueryWhenPp(comp.Id).Execute();

                    if (shetaCs.First().HasValue)
                        comp.SheetFK_C = shetaCs.First().Value;
                }

                // Each page is filled only when the controller reports that it needs loading;
                // pages that are not requested are skipped.
                if (pageController.IsNeedLoadPage((int)BlankType.TestRules))
                {
                    // With no R key, rSheet is null and the R fields keep whatever values they
                    // already hold.
                    var rSheet = comp.SheetFK_R.HasValue ? Sheets_R.Find(comp.SheetFK_R) : null;
                    if (rSheet != null)
                    {
                        // The exam text is the subject code, a dash, the subject's name and the
                        // exam date in parentheses; FindByCode must return a subject for the code.
                        View.RExamString = string.Format("{0} - {1} ({2})", rSheet.SubjectCode, DatSubjects.FindByCode(rSheet.SubjectCode).SubjectName, rSheet.ExamDate.ToDateString());
                        // The selected row's one school code is copied into the R, AB and C school
                        // fields together.
                        View.CSchoolCode = View.ABSchoolCode = View.RSchoolCode = SelectedRow.SchoolCode;
                        View.RStationCode = rSheet.StationCode;
                        View.RAuditoriumCode = rSheet.AuditoriumCode;
                        View.RBarcode = rSheet.Barcode;
                        View.RFIO = rSheet.Fio.ToString();
                        View.RDocSeries = rSheet.DocumentSeries;
                        View.RDocNumber = rSheet.DocumentNumber;
                        View.RSex = rSheet.Sex;
                        View.RPartSign = rSheet.HasSignature;
                        // Reserve fields hold flags as the text "1", and any other value,
                        // including null, counts as not set; ROrgSign is shown as one of two
                        // texts, the other two flags as booleans.
                        View.ROrgSign = rSheet.Reserve08 == "1" ? "Есть" : "Нет";
                        View.RPartRemoved = rSheet.Reserve06 == "1";
                        View.RRemovedByValuableReason = rSheet.Reserve07 == "1";
                        // Opus sets also show the variant, the Mark5 result and the part A
                        // results, which need a ResMarks row with the same Id as the set.
                        if (TestTypeCode == TestTypeCode.Opus)
                        {
                            var rMark = ResMarks.Find(SelectedRow.Id);
                            View.VariantCode = comp.VariantCode.ToString();
                            View.Mark5StringResult = rMark.Mark5.Mark5ToString();
                            View.OpusResults.FillOpusResults(rMark.TestResultA);
                            View.VoiceOvz = rSheet.Reserve10.IsVoiceOvz();
                        }
                    }
                }

                // The TestRulesG page needs an AB key whose sheet exists; it repeats the R fields
                // and adds the AB variant.
                if (pageController.IsNeedLoadPage((int)BlankType.TestRulesG) &&
                    comp.SheetFK_AB.HasValue &&
                    Sheets_AB.Exists(Expression.Eq("Id", comp.SheetFK_AB.Value)))
                {
                    var rSheet = comp.SheetFK_R.HasValue ? Sheets_R.Find(comp.SheetFK_R) : null;
                    if (rSheet != null)
                    {
                        View.RExamString = string.Format("{0} - {1} ({2})", rSheet.SubjectCode, DatSubjects.FindByCode(rSheet.SubjectCode).SubjectName, rSheet.ExamDate.ToDateString());
                        View.CSchoolCode = View.ABSchoolCode = View.RSchoolCode = SelectedRow.SchoolCode;
                        View.RStationCode = rSheet.StationCode;
                        View.RAuditoriumCode = rSheet.AuditoriumCode;
                        View.RBarcode = rSheet.Barcode;
                        View.RFIO = rSheet.Fio.ToString();
                        View.RDocSeries = rSheet.DocumentSeries;
                        View.RDocNumber = rSheet.DocumentNumber;
                        View.RSex = rSheet.Sex;
                        View.RPartSign = rSheet.HasSignature;
                        View.ROrgSign = rSheet.Reserve08 == "1" ? "Есть" : "Нет";
                        View.RPartRemoved = rSheet.Reserve06 == "1";
                        View.RRemovedByValuableReason = rSheet.Reserve07 == "1";
                    }

                    Sheets_AB aSheet = Sheets_AB.TryFind(comp.SheetFK_AB.Value);
                    if (aSheet != null)
                    {
                        View.ABVariant = aSheet.VariantCode;
                    }

                }

                // The II page shows the AB sheet's own fields under the same existence check.
                if (pageController.IsNeedLoadPage((int)BlankType.II) && comp.SheetFK_AB.HasValue &&
                    Sheets_AB.Exists(Expression.Eq("Id", comp.SheetFK_AB.Value)))
                {
                    Sheets_AB aSheet = Sheets_AB.TryFind(comp.SheetFK_AB.Value);
                    if (aSheet != null)
                    {
                        View.ABExamString = string.Format("{0} - {1} ({2})", aSheet.SubjectCode, DatSubjects.FindByCode(aSheet.SubjectCode).SubjectName, aSheet.ExamDate.ToDateString());
                        View.ABStationCode = aSheet.StationCode;
                        View.ABAuditoriumCode = aSheet.AuditoriumCode;
                        View.ABBarcode = aSheet.Barcode;
                        View.ABVariant = aSheet.VariantCode;
                        View.ABPartSign = aSheet.HasSignature;
                    }
                }

                if (pageController.IsNeedLoadPage((int)BlankType.I))
                {
                    var cSheet = comp.SheetFK_C.HasValue ? Sheets_C.Find(comp.SheetFK_C) : null;
                    if (cSheet != null)
                    {
                        View.CExamString = string.Format("{0} - {1} ({2})", cSheet.SubjectCode, DatSubjects.FindByCode(cSheet.SubjectCode).SubjectName, cSheet.ExamDate.ToDateString());
                        View.CStationCode = cSheet.StationCode;
                        View.CAuditoriumCode = cSheet.AuditoriumCode;
                        View.CBarcode = cSheet.Barcode;
                        View.CVariant = cSheet.VariantCode;
                        // Integer arithmetic: ImageNumber 6 gives 6 / 2 - 1 = 2, 7 also gives 2,
                        // and 0 or 1 gives -1.
                        View.CAdditionalBlanksCount = cSheet.ImageNumber / 2 - 1;
                        View.CProtocols = cSheet.ProtocolCodes;
                        View.CBlankEmtpy = cSheet.IsEmpty;
                    }
                    else
                    {
                        // Without a C sheet, the numeric fields get -1, the text fields are
                        // emptied and the blank is marked empty; the new-row branch uses 0 for
                        // these numbers instead.
                        View.CStationCode = View.CVariant = View.CAdditionalBlanksCount = -1;
                        View.CProtocols = View.CBarcode = View.CAuditoriumCode = View.CExamString = "";
                        View.CBlankEmtpy = true;
                    }
                }
            }
            else
            {
                // A new row clears the R, AB and C fields shown below and the Opus results, so the
                // previous selection's values are not left on screen.
                View.RExamString = "";
                View.RSchoolCode = 0;
                View.RStationCode = 0;
                View.RAuditoriumCode = "";
                View.RBarcode = "";
                View.RFIO = "";
                View.RDocSeries = "";
                View.RDocNumber = "";
                View.RSex = Gender.Undefined;
                View.RPartSign = false;
                View.ROrgSign = "Нет";
                View.RPartRemoved = false;
                View.RRemovedByValuableReason = false;

                View.ABExamString = "";
                View.ABAuditoriumCode = "";
                View.ABBarcode = "";
                View.ABVariant = null;
                View.ABPartSign = false;

                View.CExamString = "";
                View.CStationCode = 0;
                View.CAuditoriumCode = "";
                View.CBarcode = "";
                View.CVariant = 0;
                View.CAdditionalBlanksCount = 0;
                View.CProtocols = "";
                View.CBlankEmtpy = true;

                View.VariantCode = string.Empty;
                View.Mark5StringResult = string.Empty;
                View.OpusResults.Clear();
            }
        }

        protected override ParticipantBlankComplect SelectedRow
        {
            get
            {
                return View.SelectedRow;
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

        protected override bool InsertRecord(ParticipantBlankComplect record)
        {
            return false;
        }

        protected override bool DeleteRecord()
        {
            return false;
        }

        /// <summary>
        /// Returns a fresh row object, though InsertRecord still refuses to store it.
        /// </summary>
        protected override ParticipantBlankComplect CreateNewRow()
        {
            return new ParticipantBlankComplect();
        }


        #endregion
    }
}
