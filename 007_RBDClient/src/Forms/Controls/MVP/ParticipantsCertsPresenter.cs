/*
 * Shows a read-only, paged list of participant certificates and fills the detail tabs for the
 * selected row. The Executor supplies the rows: the constructors, ReInitialize, ClearFilter and
 * ShowFilter replace it, and GetData hands it the Pager. Moyo and Oy are kept so the standard
 * executor can be rebuilt with the same scope. PopulateInfo loads tab 0 from the main print
 * record, its wave and the matching minor print record, and loads tab 1 from the certificate's
 * marks.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.Controls.MVP.CertsExecutor;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    public class ParticipantsCertsPresenter : PresenterSborPager<IParticipantsCerts, Controls.ControlCommon.UserControlBase, ParticipantCertMain>
    {

        #region Properties.Public

        /// <summary>
        /// Kept so that ClearFilter and ShowFilter can build new executors with the same scope.
        /// </summary>
        public Guid? Moyo { get; set; }

        public Guid? Oy { get; set; }

        #endregion

        public ParticipantsCertsPresenter(Type form)
            : base(form)
        {
        }

        public ParticipantsCertsPresenter(Type form, Guid? moyo, Guid? oy, Guid? certId)
            : this(form)
        {
            Moyo = moyo;
            Oy = oy;
            // With a certId, CertsSingle gets only that Id, and moyo and oy go only to the
            // properties. Without one, CertsStandart gets moyo and oy.
            Executor = certId.HasValue ? (AbstractFactory<ParticipantCertMain>)new CertsSingle(certId.Value) :
                new CertsStandart(moyo, oy);
        }

        /// <summary>
        /// Passes a null certId, so this constructor always picks CertsStandart.
        /// </summary>
        public ParticipantsCertsPresenter(Type form, Guid? moyo, Guid? oy)
            : this(form, moyo, oy, null)
        {
        }

        protected override IEnumerable<ParticipantCertMain> GetData()
        {
            // The executor gets the Pager itself, so the pager's state decides which rows it
            // returns.
            return Executor.Get(Pager);
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            // Each tab loads only when the controller says it needs loading.
            if (pageController.IsNeedLoadPage(0))
            {
                // A new row has no stored record, so an empty print record stands in for it and no
                // lookup by Id is made.
                PrnfCertificatePrintMain main = View.SelectedRow.IsNew ?
                    new PrnfCertificatePrintMain() :
                    ActiveRecordBase<PrnfCertificatePrintMain>.Find(View.SelectedRow.Id);

                View.SchoolCode = main.SchoolCode;
                View.AreaCode = main.AreaCode;
                // A null Fio is shown as an empty string.
                View.FIO = main.Fio == null ? string.Empty : main.Fio.ToString();
                View.DocSeries = main.DocumentSeries;
                View.DocNumber = main.DocumentNumber;
                View.LicenseNumber = main.LicenseNumber;
                // For a saved row, Find is called with main.Wave as it stands, with no null check on
                // the result or the wave.
                View.Wave = View.SelectedRow.IsNew ? string.Empty :
                    ActiveRecordBase<DatWaves>.Find(main.Wave).WaveName;
                PrnrCertificatePrintMinor m = PrnrCertificatePrintMinor.FindByMainCert(View.SelectedRow.Id, View.SelectedRow.ParticipantId);
                // When no minor print record matches the certificate and participant, the probable
                // number, print date and reason are cleared.
                if (m != null)
                {
                    View.ProbableNumber = m.ProbableNumber;
                    View.PrintDate = m.PrintTime.ToDateString();
                    View.ReasonPrint = m.ReasonPrintS;
                    
                }
                else
                {
                    View.ProbableNumber = string.Empty;
                    View.PrintDate = string.Empty;
                    View.ReasonPrint = string.Empty;
                }
            }

            if (pageController.IsNeedLoadPage(1))
            {
                // The marks are looked up by the certificate Id alone, unlike the minor record,
                // which also needs the participant Id.
                View.CertMarksList = PrnfCertificatePrintMainMarks.GetByMaintCert(View.SelectedRow.Id);
            }
        }

        public void ReInitialize(Guid? moyo, Guid? oy, Guid? certId)
        {
            Moyo = moyo;
            Oy = oy;
            // Chooses the executor by the same rule as the constructor.
            Executor = certId.HasValue ? (AbstractFactory<ParticipantCertMain>)new CertsSingle(certId.Value)
                                           : new CertsStandart(moyo, oy);
            // The Search toolbar element is hidden whether or not a certId was given.
            CurrentView.Toolbar.HideElement(ContentToolbarActions.Search);
            Pager.GotoFirstPage();
        }

        public void ReInitialize(Guid? moyo, Guid? oy)
        {
            ReInitialize(moyo, oy, null);
        }

        protected override ParticipantCertMain SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override void ClearFilter()
        {
            // Drops any filter or single-certificate executor and goes back to the standard list
            // for the kept Moyo and Oy.
            Executor = new CertsStandart(Moyo, Oy);
            Pager.GotoFirstPage();
        }

        /// <summary>
        /// The certificates of the MSU/school chosen in the tree, from the first page.
        /// </summary>
        protected override void ShowFilter()
        {
            // The executor is replaced before the pager moves to the first page.
            Executor = new CertsFilter(Moyo, Oy);
            Pager.GotoFirstPage();
        }

        #region Список только для просмотра

        // Printed certificates come from the consolidation: nothing is entered, saved or deleted.

        protected override bool Validate()
        {
            // Validate and the save, insert and delete overrides below all return false, so any
            // edit is reported as failed.
            return false;
        }

        protected override bool SaveRecord()
        {
            return false;
        }

        protected override bool InsertRecord(ParticipantCertMain record)
        {
            return false;
        }

        protected override bool DeleteRecord()
        {
            return false;
        }

        protected override ParticipantCertMain CreateNewRow()
        {
            // A row made here counts as new, and PopulateInfo then shows a blank print record and
            // an empty wave.
            return new ParticipantCertMain();
        }

        #endregion
    }
}
