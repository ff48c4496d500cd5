/*
 * Loads every participant ID, then fetches participants in batches of 1000 on a background worker
 * and passes each batch to the view with a progress percentage. The constructor wires the handlers
 * and starts the worker at once; DoWork runs the batch loop, and ProgressChanged adds each batch's
 * participants to the view and updates its progress. The view's cancel event asks the worker to
 * stop, which the loop notices before its next batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.ParticipantCorrector
{
    public class ParticipantCorrectorPresenter : Presenter<IParticipantCorrectorView, Form>
    {
        /// <summary>
        /// Reports progress and supports cancellation, so both the loop and the view's cancel event
        /// work through this one worker.
        /// </summary>
        private readonly BackgroundWorker _worker;

        public ParticipantCorrectorPresenter(Type type) : base(type)
        {
            _worker = new BackgroundWorker
                          {
                              WorkerReportsProgress = true,
                              WorkerSupportsCancellation = true
                          };

            _worker.DoWork += backgroundWorker1_DoWork;
            _worker.ProgressChanged += backgroundWorker1_ProgressChanged;
            _worker.RunWorkerAsync();
            _worker.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted_1;
            View.OnCancel += (s, e) => _worker.CancelAsync();
        }

        /// <summary>
        /// Returns 0 when cancelled and 100 once all batches are done. Cancellation is checked only
        /// before each batch, so a batch already being fetched still finishes. With 2500 IDs the
        /// batches start at 0, 1000 and 2000, and the last one holds 500 IDs.
        /// </summary>
        private int TimeConsumingOperation(BackgroundWorker bw)
        {

            var allIds = RbdParticipants.GetAllIds();
            int maxCount = allIds.Count();
            int step = 1000;
            for (int i = 0; i < maxCount; i += step)
            {
                if (bw.CancellationPending)
                {
                    return 0;
                }

                var ids = allIds.Skip(i).Take(step);
                var corrParticipants = RbdParticipants.FindAll(ids.ToArray());
                
                // The percentage is computed from the end of the batch and can go past 100 on the
                // last batch: with 2500 IDs, i=2000 gives 3000/2500*100 = 120. All participants
                // of each batch are passed to the view.
                bw.ReportProgress(Convert.ToInt32((Convert.ToDecimal(i + step) / maxCount) * 100), corrParticipants.ToList());
                GC.Collect();
                
            }
            return 100;
       }

        private void backgroundWorker1_RunWorkerCompleted_1(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void backgroundWorker1_DoWork(object sender,
                                              DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            // The returned value ends up in e.Result.
            e.Result = TimeConsumingOperation(bw);

        }

        private void backgroundWorker1_ProgressChanged(object sender,
                                                       ProgressChangedEventArgs e)
        {
            // UserState carries the batch list passed to ReportProgress; an empty or missing batch
            // adds nothing, but the progress value is still set.
            var result = e.UserState as List<RbdParticipants> ;
            if (result != null && result.Any())
            {
                result.Do(View.AddParticipant);
            }
            View.SetProgress(e.ProgressPercentage);
        }
    }
}
