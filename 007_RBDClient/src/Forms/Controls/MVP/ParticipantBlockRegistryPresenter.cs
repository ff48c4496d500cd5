/*
 * Runs a dialog that applies or removes the LockPDChange registration-data block for a chosen set
 * of participants. The constructor puts every participant ID into the to-block set. View_Load then
 * moves participants who already have the property into the release set, and removes from the
 * to-block set anyone with a conflicting wave-3 exam. The counts are shown in the view. Block and
 * release work on these two sets, so View_Load must run before either action. Each action runs in
 * a wait window, clears the NHibernate session, reports a count and raises Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Enums;
using DevExpress.XtraEditors;
using Expressions = NHibernate.Criterion.Expression;
using Projections = NHibernate.Criterion.Projections;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.MVP
{
    public class ParticipantBlockRegistryPresenter : Presenter<IParticipantBlockRegistry, Form>
    {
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
        /// Участники которые попадают под условия блокировки
        /// </summary>
        HashSet<Guid> _participantsToBlocks;
        public HashSet<Guid> ParticipantsToBlocks
        {
            get { return _participantsToBlocks;}
            set { _participantsToBlocks = value;}
        }

        /// <summary>
        /// Участники которым больше не нужна блокировка на разрешение регистрационных данных
        /// </summary>
        HashSet<Guid> _participantsToReleaseBlocks;
        public HashSet<Guid> ParticipantsToReleaseBlocks
        {
            get { return _participantsToReleaseBlocks; }
            set { _participantsToReleaseBlocks = value; }
        }

        public ParticipantBlockRegistryPresenter(Type form, IEnumerable<RbdParticipants> participants)
            : base(form)
        {
            Participants = participants.Select(x => x.Id).ToArray();
            // Every participant starts out as a block candidate; View_Load removes those that are
            // excluded.
            ParticipantsToBlocks = new HashSet<Guid>(Participants);
            ParticipantsToReleaseBlocks = new HashSet<Guid>();

            View.Load += new EventHandler(View_Load);
            View.OnBlock += new EventHandler(View_OnBlock);
            View.OnReleaseBlock += new EventHandler(View_OnReleaseBlock);
        }

        /// <summary>
        /// Снять блокировку разрешения регистрационных данных.
        /// </summary>
        void View_OnReleaseBlock(object sender, EventArgs e)
        {
            EventHandler action = (a, b) =>
            {
                if (ParticipantsToReleaseBlocks.Count > 0)
                {
                    ParticipantsBlock.Release(ParticipantsToReleaseBlocks);
                    // Clearing the session evicts every loaded entity, so later reads fetch the
                    // updated property rows instead of cached ones.
                    ServicesPresenter.SessionFactory.Session.Clear();
                }
            };

            WaitWindow wait = new WaitWindow();
            wait.Add(WaitWindow.CallDelegateMethod.Asynh, action);
            ShowDialog(wait);

            // The count shown is the size of the release set, including zero when nothing was
            // released.
            XtraMessageBox.Show(CurrentView, string.Format("Блокировка снята с {0} участников.", ParticipantsToReleaseBlocks.Count));
            if (Refresh != null) Refresh(this, new EventArgs());         
        }

        /// <summary>
        /// Выполнить блокировку разрешения регистрационных данных.
        /// </summary>
        void View_OnBlock(object sender, EventArgs e)
        {
            EventHandler action = (a, b) =>
            {
                if (ParticipantsToBlocks.Count > 0)
                {
                    // When the reason still equals the view's initial text, an empty reason is
                    // stored instead of that text.
                    ParticipantsBlock.Block(View.Reason == View.InitReason ? "" : View.Reason, ParticipantsToBlocks);
                    ServicesPresenter.SessionFactory.Session.Clear();
                }
            };

            WaitWindow wait = new WaitWindow();
            wait.Add(WaitWindow.CallDelegateMethod.Asynh, action);
            ShowDialog(wait);

            // Reports the size of the to-block set as computed by View_Load.
            XtraMessageBox.Show(CurrentView, string.Format("Заблокировано {0} участников.", ParticipantsToBlocks.Count));
            if (Refresh != null) Refresh(this, new EventArgs());
        }

        /// <summary>
        /// Загрузить начальную информацию.
        /// </summary>
        void View_Load(object sender, EventArgs e)
        {
            // The lambda captures and increments these counters inside the wait window, and they
            // are read after ShowDialog returns.
            int cntSeat = 0, cntExport = 0, cntBlanks = 0;

            EventHandler action = (a, b) =>
            {
                #region Не снимаем блокировку с участников, по которым есть блокировка

                DetachedCriteria criteria = DetachedCriteria.For<RbdParticipantProperties>()
                                        .Add(Expressions.Eq("ParticipantPropoperty", ParticipantPropopertyType.LockPDChange))
                                        .Add(Expressions.In("Participant.Id", Participants));

                var query = new ProjectionQuery<RbdParticipantProperties, Guid>(criteria,
                    Projections.ProjectionList().Add(Projections.Property("Participant.Id")));

                // For example, if B among participants A, B and C already has LockPDChange, the
                // release set becomes {B} and the to-block set becomes {A, C}.
                ParticipantsToReleaseBlocks.UnionWith(query.Execute());
                ParticipantsToBlocks.ExceptWith(ParticipantsToReleaseBlocks); 

                #endregion

                #region Не выполняем блокировку участников, которые сдавали экзамен 3-ей волной еще до отмены блокировки при регистрации во 2-ю-волну

                // Distinct pairs of exam date text and normalized date across all wave-3 exams.
                // Each pair is checked separately below.
                var dates = DatExams.FindAll()
                        .Where(x => x.WaveCode == 3)
                        .Select(x =>new RBD.Client.Common.Entity.Tuple<string, DateTime?>(x.ExamDate, x.ExamDateNormalize))
                        .Distinct();
                
                // Each participant is tested against every date, including participants already in
                // the release set. A counter rises once for every date and check that matches, so
                // one participant can add to several counters, or to one counter more than once.
                // Removing an ID that is already absent from the set changes nothing.
                foreach (var date in dates)
                {
                    Participants.Do(x =>
                                        {
                                            // The seat check uses the date text. The export and
                                            // blank checks need the normalized date and are
                                            // skipped when it is null.
                                            if (Locker.IsParticipantInSeatOnExamDate(x, date.X1))
                                            {
                                                cntSeat++;
                                                ParticipantsToBlocks.Remove(x);
                                            }
                                            if (date.X2.HasValue && Locker.IsParticipantExportLock(x, date.X2.Value))
                                            {
                                                cntExport++;
                                                ParticipantsToBlocks.Remove(x);
                                            }
                                            if (date.X2.HasValue && Locker.IsParticipantHasBlanks(x, date.X2.Value))
                                            {
                                                cntBlanks++;
                                                ParticipantsToBlocks.Remove(x);
                                            }
                                        });

                }
                #endregion
                
            };

            WaitWindow wait = new WaitWindow();            
            wait.Add(WaitWindow.CallDelegateMethod.Asynh, action);
            ShowDialog(wait);

            // Blocked shows how many participants already hold the block, not how many will be
            // blocked.
            View.Blocked = ParticipantsToReleaseBlocks.Count;

            View.Total = Participants.Length;
            View.Seated = cntSeat;
            View.Exported = cntExport;
            View.Blanks = cntBlanks;
        }
    }
}
