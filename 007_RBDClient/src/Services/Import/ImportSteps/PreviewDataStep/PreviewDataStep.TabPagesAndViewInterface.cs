/*
 * Maps the IView contract onto this step control, so a presenter that holds the step only as IView
 * toggles the control's own Enabled state and subscribes to its own Load event.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using QRCoder;
using RBD.Client.Extensions;
using RBD.Client.MVP;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    public partial class PreviewDataStep : StepControlBase,
                                           IPreviewDataStep,
                                           IView,
                                           IOyChecks,
                                           IParticipantsChecks,
                                           IStationsChecks,
                                           IStationWorkersChecks,
                                           IExpertsChecks, IPlanningChecks
    {
        /// <summary>
        /// Values follow declaration order, from 0 for OY to 5 for Planning.
        /// </summary>
        public enum TabPages
        {
            OY,
            Participants,
            Stations,
            StationWorkers,
            Experts,
            Planning,

        }


        /// <summary>
        /// Explicit implementation that reads and writes the inherited Enabled property.
        /// </summary>
        bool IView.Enabled
        {
            get{return base.Enabled;}
            set{ base.Enabled = value;}
        }
        /// <summary>
        /// Add and remove go to the control's Load event, so a handler detached through IView is
        /// the one attached there.
        /// </summary>
        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }
       
    }
}
