/*
 * Collects the filter choices for a staff planning report and exposes them to a presenter through
 * ISWorkerPlanReport. The constructor subscribes to the exam date selector and the single-choice
 * MoyoSelector so each selection copies its values into the view's properties. It also fills the
 * position lookup with an "all positions" entry. Explicit IView members forward Enabled and Load
 * to the base form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using DevExpress.XtraEditors;
using RBD.Common.Enums;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Reporting.Planing
{
    public partial class SWorkerPlanDialog : RbdReportForm, ISWorkerPlanReport
    {
        public SWorkerPlanDialog()
        {
            InitializeComponent();

            examDateSelector.Init(true);
            examDateSelector.OnSelect += () =>
            {
                SelectedWave = examDateSelector.SelectedWave;
                SelectedExamDate = examDateSelector.SelectedExamDate;
                // Any selected exam type that maps to the EGE code makes the test type EGE; every
                // other selection becomes ГВЭ (Gve).
                SelectedTestType = examDateSelector.SelectedGia.ToTestTypeCodes().Contains((int)TestTypeCode.Ege) ? TestTypeCode.Ege : TestTypeCode.Gve;
            };

            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.UndefinedText = "МСУ не определен";
            // The presenter is rebuilt on every click, so it picks up the region code that Key
            // resolves at that moment.
            MoyoSelector.OnSelect += (a, b) => SelectedMoyo = (Guid?)MoyoSelector.SingleSelection;
            MoyoSelector.OnClick += (a, b) => MoyoSelector.Presenter = new Dialogs.MVP.GovernmentsDictionaryDialogPresenter(typeof(Dialogs.CommonDictionaryDialog), Key.RegionCode, null);

            var list = RbdcDictionary<RbdcSWorkerPositions>.FindNameEntityAll();
            // -1 is a sentinel for "all positions" and is placed first in the list, so it is
            // offered as the default choice.
            list.Insert(0, new NameEntity<int>(-1, "По всем должностям"));

            le_SWorkerPosition.Bind(list);
            le_SWorkerPosition.EditValue = -1;

            // With rbNone checked, SchoolGroup starts as false, and it turns true only while
            // rbSchool is checked.
            rbNone.Checked = true;
        }

        #region ISWorkerPlanReport Members

        public TestTypeCode SelectedTestType { get; set; }
        public int? SelectedWave { get; set; }
        public string SelectedExamDate { get; set; }
        public Guid? SelectedMoyo { get; set; }
        public bool SchoolGroup
        {
            get { return rbSchool.Checked; }
        }
        public bool IsDocumentFill { get; private set; }

        public int? SelectedSWorkerPosition
        {
            get  
            {
                int? id = (int?)le_SWorkerPosition.EditValue;
                // The -1 sentinel maps back to null, meaning no position filter. For example, a
                // value of 5 is returned as 5, and -1 is returned as null.
                return id == -1 ? null : id;  
            }
        }

        #endregion

        /// <summary>
        /// The key is resolved from the container again on each read and is not cached.
        /// </summary>
        protected TORNETOR.Client.Dto.Interfaces.IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); } }

        /// <summary>
        /// The IDs are read from the selector on each access, so they reflect its current
        /// selection.
        /// </summary>
        public int[] ExamIds { get { return examDateSelector.GetExamIds(); } }


        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        event EventHandler IView.Load
        {
            add { base.Load += value; }
            remove { base.Load -= value; }
        }
    }
}
