/*
 * Presenter for the participants' exam-decision dialog. The constructor stores the list, sets the
 * read-only mode and subscribes to the view's save and delete events. Save commits the
 * NHibernate-style session and clears the permission service, but only under a Valnoren key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.ISCS2PEDService;
using RBD.Client.Feature.FirebirdPrinter;
using RBD.Client.Feature.PersonalFiles;
using RBD.Client.Feature.RuslanPrinter;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Helpers;
using RBD.Client.Interfaces;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    internal class ParticipantsExamDecisionsPresenter : Presenter<IParticipantsExamDecisions, Form>
    {
        private readonly IList<ParticipantsExamDecisionsEntity> _exams;
        public ParticipantsExamDecisionsPresenter(Type form, IList<ParticipantsExamDecisionsEntity> exams, bool readOnly)
            : base(form)
        {
            _exams = exams;
            BuilList();
            View.ReadOnly = readOnly;
            View.OnSave += ViewOnOnSave;
            View.OnDelete += ViewOnOnDelete;
        }

        private void BuilList()
        {            
        }

        private void ViewOnOnDelete()
        {
            if (!ServicesPresenter.Key.IsValnoren)
            {                
            }
        }

        /// <summary>
        /// Only decisions explicitly set to false are counted, and a null decision is not counted
        /// as negative.
        /// </summary>
        public int NegativeDesionCount
        {
            get
            {
                return View.Exams.Count(x => x.PermissionDecision.HasValue && !x.PermissionDecision.Value);
            }
        }

        private void ViewOnOnSave()
        {
            // Saving happens only for an VALNOREN key. For any other key, Save does nothing.
            if (!ServicesPresenter.Key.IsValnoren) return;

            // Pending changes are flushed before the permission service is cleared.
            ServicesPresenter.SessionFactory.Session.Flush();
            PermisionService.Clear();
        }

        protected IParticipantExamPermisionService PermisionService
        {
            get
            {
                // The service is resolved from the container again on every access.
                return WinsdorContainer.GetContainer.Resolve<IParticipantExamPermisionService>();
            }
        }

        public void ShowForm(IWin32Window owner)
        {
            // Shows the dialog modally and blocks until the user closes it.
            CurrentView.ShowDialog(owner);
        }
    }
}
