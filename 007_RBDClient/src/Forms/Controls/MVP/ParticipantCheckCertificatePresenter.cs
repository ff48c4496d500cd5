/*
 * Presenter for a form that sends a list of participants to a certificate check through
 * ParticipantsCheckFbs. On load, two SQL queries run inside a wait window and fill the sets of
 * participants with no wave-3 exam and of participants already holding exam certificates, and the
 * view shows their counts. On check, those sets are removed from the list according to the view's
 * flags. If no password is stored, the login prompt appears; otherwise a worker thread
 * authenticates, closes the form and runs the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;
using RBD.Client.MVP;
using NHibernate.Criterion;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.MVP
{
    public class ParticipantCheckCertificatePresenter : Presenter<IParticipantCheckCertificate, Form>
    {
        /// <summary>
        /// Returns the given ids that have no exam row with WaveCode 3.
        /// </summary>
        const string notRegistry = @"SELECT p.ParticipantID
                                            FROM rbd_Participants p
                                            LEFT OUTER JOIN 
                                            (
	                                            SELECT pe.ParticipantID 
	                                            FROM rbd_ParticipantsExams pe 
	                                            JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
	                                            WHERE e.WaveCode = 3
                                            ) pe ON p.ParticipantID = pe.ParticipantID
                                            WHERE pe.ParticipantID IS NULL AND p.ParticipantID IN (:id)";
        /// <summary>
        /// A participant with several certificate rows is returned more than once; the HashSet it
        /// is merged into drops the repeats.
        /// </summary>
        const string alreadyChecked = @"SELECT p.ParticipantID
                                                FROM rbd_Participants p
                                                JOIN fbs_ExamCertificates c ON c.ParticipantID = p.ParticipantID
                                                WHERE p.ParticipantID IN (:id)";


        #region Action implementation

        public event EventHandler Refresh;

        #endregion

        private Guid[] _participants;

        public Guid[] Participants
        {
            get { return _participants; }
            set { _participants = value; }
        }

        /// <summary>
        /// Filled only by View_Load; until then nothing is excluded in View_OnCheck.
        /// </summary>
        public HashSet<Guid> ParticipantsNotRegistry = new HashSet<Guid>();

        public HashSet<Guid> ParticipantsAlreadyChecked = new HashSet<Guid>();

       
        /// <summary>
        /// The participant sequence is read once into an array, so later changes to the source do
        /// not reach this presenter.
        /// </summary>
        public ParticipantCheckCertificatePresenter(Type form, IEnumerable<RbdParticipants> participants)
            : base(form)
        {
            Participants = participants.Select(x => x.Id).ToArray();
            
            View.Load += new EventHandler(View_Load);
            View.OnCheck += new EventHandler(View_OnCheck);
            View.OnSaveLogin += new Action<string, string>(View_OnSaveLogin);
        }

        /// <summary>
        /// Stores the credentials entered in the view so a later check can authenticate with them.
        /// </summary>
        void View_OnSaveLogin(string fbsUser, string fbsPassword)
        {
            ServicesPresenter.ConfigService.FbsUser = fbsUser;
            ServicesPresenter.ConfigService.FbsPassword = fbsPassword;
        }

        /// <summary>
        /// Выполнить проверку заявлений участников.
        /// </summary>
        void View_OnCheck(object sender, EventArgs e)
        {
            IEnumerable<Guid> part = Participants;

            // Except also removes duplicate ids. Example: 10 participants, 3 already checked, 2
            // not registered with 1 in both, and both flags off, leave 6 to check.
            if (!View.IncludeAlreadyChecked)
                part = Participants.Except(ParticipantsAlreadyChecked);
            if (!View.IncludeNotRegistry)
                part = part.Except(ParticipantsNotRegistry);

            // With nothing left to check, the method returns without prompting or starting a
            // thread.
            if (!part.Any()) return;

            if(!ParticipantsCheckFbs.HasPassword())
            {
                View.SetLoginPassword();
            }
            else
            {
                // part is still a lazy Except chain, so it is first enumerated on the worker
                // thread inside ParticipantsCheckFbs.DoCheck.
                Thread thread = new Thread(DoCheck);
                thread.Start(part);
            }
        }


        /// <summary>
        /// Загрузить начальную информацию.
        /// </summary>
        void View_Load(object sender, EventArgs e)
        {
            // One SimpleQuery serves both lookups: its Query text is swapped while the "id"
            // parameter list stays bound.
            EventHandler action = (a, b) =>
            {
                var query = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, notRegistry);
                query.SetParameterList("id", Participants);
                ParticipantsNotRegistry.UnionWith(query.Execute());

                query.Query = alreadyChecked;
                ParticipantsAlreadyChecked.UnionWith(query.Execute());
            };

            WaitWindow wait = new WaitWindow();
            wait.Add(WaitWindow.CallDelegateMethod.Asynh, action);
            ShowDialog(wait);

            // The counts are read after ShowDialog returns, from the sets the action filled.
            View.NotRegistry = ParticipantsNotRegistry.Count;
            View.Total = Participants.Length;
            View.AlreadyChecked = ParticipantsAlreadyChecked.Count;
        }
        
        /// <summary>
        /// On failed authentication the login prompt is shown and no check runs; on
        /// success the form closes before the check begins.
        /// </summary>
        private void DoCheck(object state)
        {
            EventHandler action;

            // Авторизация
            if (!ParticipantsCheckFbs.Authentificate())
            {
                action = (a, b) =>
                {
                    View.SetLoginPassword();
                };
                // DoCheck runs on a worker thread, so view calls are marshalled to the UI thread
                // with BeginInvoke.
                CurrentView.BeginInvoke(action);
                return;
            }
            else
            {
                action = (a, b) =>
                {
                    CurrentView.Close();
                };
                // BeginInvoke only queues the close, so the check below can start before the form
                // has actually closed.
                CurrentView.BeginInvoke(action);
            }

            // state is the participant sequence passed to Thread.Start in View_OnCheck.
            IEnumerable<Guid> src = (IEnumerable<Guid>)state;
            ParticipantsCheckFbs.DoCheck(src);
        }
    }
}
