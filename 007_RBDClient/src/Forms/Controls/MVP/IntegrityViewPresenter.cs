/*
 * Runs a fixed, ordered chain of database integrity checks for the integrity view and reports each
 * check's text and error flag back to the view as numbered progress steps. The constructor
 * subscribes the view's start event, forwards the presenter's begin, result and end events to the
 * view's own handlers, and registers the check delegates, some only for certain connection
 * settings. When the view starts, DoCheck raises OnBegin, invokes each check in registration
 * order, reports every result, and then sets the view's HasError flag. OnEnd is raised afterwards
 * even if a check throws.
 */
using System;
using System.Linq;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Reporting.IntegrityControl;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    public class IntegrityViewPresenter : Presenter<IIntegrityView, UserControlBase>
    {
        public event IntegrityResultHandler OnResultDisplay;
        public event EventHandler OnBegin;
        public event EventHandler OnEnd;

        public event CheckMethodHandler OnCheck;

        public IntegrityViewPresenter(Type form) : base(form)
        {
            // Starting the view is the only route into DoCheck, so nothing runs until the view
            // raises OnStart.
            View.OnStart += View_OnStart;

            OnResultDisplay += View.OnResultDisplay;
            OnBegin += View.OnBegin;
            OnEnd += View.OnEnd;

            // Registration order is the run order and fixes each check's step number shown to the
            // user. These 22 checks are always added.
            OnCheck += NotDeletedParticipantInSchool.Check;
            OnCheck += NotDeletedSchoolInArea.Check;
            OnCheck += NotDeletedSchoolInGov.Check;
            OnCheck += MultiplyExams.Check;
            OnCheck += MissedSubjects.Check;
            OnCheck += ParticipantsInDeletedStations.Check;
            OnCheck += DeletedParticipantsInStations.Check;
            OnCheck += SWorkerInDeletedStations.Check;
            OnCheck += DeletedSWorkerInStations.Check;
            OnCheck += VirtualSchool.Check;
            OnCheck += NotDeletedAud.Check;
            OnCheck += BrokenStationExamAuditories.Check;
            OnCheck += IncorrectAuditory.Check;
            OnCheck += IncorrectStationWorkerOnExam.Check;
            OnCheck += IncorrectStationWorkerOnExamPosition.Check;
            OnCheck += DublicatePPECode.Check;
            OnCheck += BadRegisteredParticipantsEge.Check;
            OnCheck += BadRegisteredParticipantsGve.Check;
            OnCheck += BadRegisteredParticipantsOther.Check;
            OnCheck += ParticipantIncorrectdHasValidTest.Check;
            OnCheck += HasValidTestAndOpusHumanTest.Check;
            OnCheck += HasValidTestAndNotCategoryCurentYear.Check;

            // Either consolidation or a master connection adds the SQL check; the locked variant
            // is added only when the connection is also MSSQL.
            if (ServicesPresenter.ConfigService.IsConsolidationEnabled ||
                ServicesPresenter.ConfigService.ConnectionType == ConnectionType.Master)
            {
                OnCheck += ParticipantIncorrectdGiaAllowedSql.Check;
                if (ServicesPresenter.ConfigService.MssqlConnection)
                    OnCheck += ParticipantIncorrectdGiaAllowedLocked.Check;
            }

            // Requires both consolidation and a slave connection. The following check needs only a
            // slave connection, so a consolidating slave gets both.
            if (ServicesPresenter.ConfigService.IsConsolidationEnabled &&
                ServicesPresenter.ConfigService.ConnectionType == ConnectionType.Slave)
                OnCheck += ParticipantsDoublesWithResults.Check;
                
            if(ServicesPresenter.ConfigService.ConnectionType==ConnectionType.Slave)
                OnCheck += ParticipantDoubleByFioAndDocumentIntegrity.Check;      
            
            // Added last on every configuration, so the version check is always the final step.
            // With only the 23 unconditional checks it is reported as step 23 of 23.
            OnCheck += DbVersionCheck.Check;
        }

        void View_OnStart(object sender, EventArgs e)
        {
            DoCheck();
        }

        private void DoCheck()
        {
            if (OnBegin != null)
            {
                OnBegin(null, null);
            }

            try
            {
                // Splitting the multicast delegate lets each check run on its own and write its
                // out flag into its own slot. A single multicast call would keep only the last
                // result. OnCheck always has handlers from the constructor.
                var @delegates = OnCheck.GetInvocationList();

                var errorsArray = new bool[@delegates.Length];

                for (var i = 0; i < @delegates.Length; i++)
                {
                    // The step number is the 1-based position in the invocation list. The third
                    // registered check is shown as 3 of the list length.
                    var deleg = @delegates[i] as CheckMethodHandler;

                    DisplayResult(deleg(out errorsArray[i]), (i + 1), @delegates.Length, errorsArray[i]);

                    // Pumps pending window messages between checks so the view can repaint each
                    // reported result while the loop runs on the UI thread.
                    System.Windows.Forms.Application.DoEvents();
                }

                // HasError becomes true when at least one check set its flag.
                EnableButton += (a, b) => View.HasError = errorsArray.Count(x => x) > 0;

                // The flag is marshalled through Invoke when called off the UI thread. It is set
                // directly otherwise, and skipped if the view is gone or disposed.
                if (CurrentView != null && !CurrentView.IsDisposed && CurrentView.InvokeRequired)
                    CurrentView.Invoke(EnableButton);
                else if (CurrentView != null && !CurrentView.IsDisposed)
                    View.HasError = errorsArray.Count(x => x) > 0;
            }
            finally
            {
                if (OnEnd != null)
                {
                    OnEnd(null, null);
                }
            }
        }

        private event EventHandler EnableButton;

        /// <summary>
        /// Null guard so reporting works even when nothing is subscribed to OnResultDisplay.
        /// </summary>
        private void DisplayResult(string result, int currentStep, int allSteps, bool hasError)
        {
            if (OnResultDisplay != null)
            {
                OnResultDisplay(result, currentStep, allSteps, hasError);
            }
        }
    }
}
