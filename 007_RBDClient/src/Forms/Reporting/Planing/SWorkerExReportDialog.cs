/*
 * Dialog for a station-worker report that implements ISWorkerExReport. The constructor wires each
 * selector control so that every selection is copied into auto-properties, and a presenter reads
 * the filters from those properties. The MSU and ATE radio buttons switch which region selector is
 * visible and clear the other one, so at most one of SelectedMoyo and SelectedAte carries a value.
 * The station picker is filtered by whichever region is chosen at the moment it is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RBD.Common.Enums;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Common.Entity;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Reporting.Planing
{
    public partial class SWorkerExReportDialog : RbdReportForm, ISWorkerExReport
    {
        public SWorkerExReportDialog()
        {
            InitializeComponent();
            positionSelectorControl.Init();
            examDateSelector.Init(false);
            examDateSelector.OnSelect += (() => SelectedExamDate = examDateSelector.SelectedExamDate);
            MoyoSelector.AllowMultiselect = false;
            // SingleSelection is cast straight to Guid?, so clearing the selector stores null.
            MoyoSelector.OnSelect += ((a, b) => SelectedMoyo = (Guid?)MoyoSelector.SingleSelection);
            // A new presenter is assigned on every click, built with the region code Key resolves
            // at that moment.
            MoyoSelector.OnClick += ((a, b) => MoyoSelector.Presenter =
                new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, null));
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += ((a, b) => SelectedAte = (Guid?)AteSelector.SingleSelection);
            AteSelector.OnClick += ((a, b) => AteSelector.Presenter =
                new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode));

            selStation.AllowMultiselect = true;
            selStation.OnSelect += ((a,b)=>SelectedStations = selStation.Selections.Cast<Guid>().ToArray());
            selStation.OnClick += ((a, b) => {
                // With no MOYO chosen, an empty array is passed rather than null, leaving the MOYO
                // filter empty.
                Guid[] selmoyo = SelectedMoyo.HasValue
                               ? new Guid[] { SelectedMoyo.Value } 
                               : new Guid[0];
                selStation.Presenter =  
                    new StationsDictionaryDialogPresenter(
                        typeof(CommonDictionaryDialog), 
                        selmoyo,
                        SelectedAte, 
                        Key.OYId);
            });
            
            // Only the MSU button has a handler. Checking ATE unchecks MSU in the same group box,
            // which raises this event with Checked false and runs the ATE branch.
            radioButtonMOUO.CheckedChanged += (a,b)=>
            {
                RerportKind = radioButtonMOUO.Checked ? ReportDataType.MOUO : ReportDataType.ATE;
                if (radioButtonMOUO.Checked)
                {
                    SelectedAte = null;
                    AteSelector.SetSelectedValue<Guid>(null);
                    AteSelector.Visible = false;
                    MoyoSelector.Visible = true;
                }
                else
                {
                    SelectedMoyo = null;
                    MoyoSelector.SetSelectedValue<Guid>(null);
                    MoyoSelector.Visible = false;
                    AteSelector.Visible = true;
                }
            };
            // SWorkerType compares the selected id with the int values of StationWorkerType, so
            // ids 1 and 2 must equal those enum values or the choice reads as None.
            var items = new List<INameEntity<int>>();
            items.Add(new NameEntity<int>(1, "Прикрепленные к ППЭ"));
            items.Add(new NameEntity<int>(2, "Назначенные на экзамен"));
            le_SWorkerType.Bind(items);
            // Both buttons start unchecked, so this raises CheckedChanged: it sets RerportKind to
            // MOUO, hides the ATE selector and shows the MOYO selector.
            radioButtonMOUO.Checked = true;
            // Starts as an empty array so that a read before any station selection never returns
            // null.
            SelectedStations = new Guid[0];
        }

        #region ISWorkerExReport Members

        public string SelectedExamDate
        {
            get;
            set;
        }

        public Guid? SelectedMoyo
        {
            get;
            set;
        }

        public Guid? SelectedAte
        {
            get;
            set;
        }

        public Guid[] SelectedStations
        {
            get;
            set;
        }
        
        public List<int> SelectedPositions
        {
            get { return positionSelectorControl.SelectedPositions; }
        }

        public void SetCaption(string caption)
        {
            Text = caption;
        }

        public StationWorkerType SWorkerType
        {
            get
            {
                // EditValue is null when nothing is chosen or after the Delete button clears it;
                // any id matching neither enum member also yields None.
                if (le_SWorkerType.EditValue == null)
                {
                    return StationWorkerType.None;
                }
                if ((int)le_SWorkerType.EditValue == (int)StationWorkerType.Prikrepnoy)
                {
                    return StationWorkerType.Prikrepnoy;
                }
                if ((int)le_SWorkerType.EditValue == (int)StationWorkerType.Naznachenniy)
                {
                    return StationWorkerType.Naznachenniy;
                }
                return StationWorkerType.None;
            }
        }

        public ReportDataType RerportKind
        {
            get ;
            set ;
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        #endregion


        public void SetExamFilter(Func<DatExams, bool> filter)
        {
            examDateSelector.ExamFilter = filter;
        }

        #region ISWorkerExReport Members


        public bool StationsSelectorVisible
        {
            get { return selStation.Visible; }
            // The label is shown or hidden together with the selector, and the getter reports only
            // the selector.
            set { selStation.Visible = label3.Visible = value; }
        }

        #endregion

        #region ISWorkerExReport Members


        public int[] ExamIds
        {
            get { return examDateSelector.GetExamIds(); }
        }

        #endregion
    }
}
