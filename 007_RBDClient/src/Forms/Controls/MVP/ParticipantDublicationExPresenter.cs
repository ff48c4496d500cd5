/*
 * Presenter for the participant duplication view that fills per-participant school and government
 * details and counts from the database. FillSchoolNumbers sends participant IDs to a SQL query in
 * batches of up to 500 and turns the rows into a dictionary keyed by participant ID through
 * PrepareItems. It raises OnRefreshSchools, whose handler passes each batch and a progress value
 * to the view. When all batches are done it unlocks the grid, resets progress and raises
 * UpdateTree if anything is subscribed. The presenter also opens participant details on request
 * and can test selected participants for clashing exams. Disposing the view disposes the
 * presenter, which aborts its worker thread if one is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NHibernate;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls.MVP
{
    public class ParticipantDublicationExPresenter : Presenter<IParticipantDublication, UserControlBase>, IDisposable
    {
        /// <summary>
        /// Worker thread handle. Dispose and the finalizer abort it only when it is non-null.
        /// </summary>
        private Thread thread = null;

        public ParticipantDublicationExPresenter(Type form) : base(form)
        {
            View.ShowParticipantInfo += View_ShowParticipantInfo;
            // Tie the presenter's cleanup to the view's lifetime so disposing the control also
            // runs Dispose.
            View.Disposed += (a, b)=> Dispose();
            OnRefreshSchools += ParticipantDublicationExPresenter_OnRefreshSchools;
        }

        public void Dispose()
        {
            if (thread != null)
            {
                thread.Abort();
            }
        }

        ~ParticipantDublicationExPresenter()
        {
            if (thread != null)
            {
                thread.Abort();
            }
        }

        private void ParticipantDublicationExPresenter_OnRefreshSchools(object sender, CustomEventArgsSecondArgument<Dictionary<Guid, SchoolGovernment>, int> e)
        {
            View.RefreshSchools(e.Argument);
            // The second argument is the progress percentage computed in FillSchoolNumbers.
            View.ProgressStatus = e.SecondArgument;
        }

        /// <summary>
        /// Открывает информацию об участнике
        /// </summary>
        private static void View_ShowParticipantInfo(object sender, CustomEventArgsSecondArgument<Guid, Guid> e)
        {
            // The first GUID is the participant and the second is forwarded unchanged to the
            // messaging service.
            ServicesPresenter.MessagesService.CallOpenParticipantInfo(e.Argument, e.SecondArgument);
        }

        /// <summary>
        /// Обновляет дерево плагинов
        /// </summary>
        private void ParticipantDublicationExPresenter_UpdateTree(object sender, EventArgs e)
        {
            ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
            // The handler unsubscribes itself, so each subscription triggers at most one full tree
            // refresh.
            UpdateTree -= ParticipantDublicationExPresenter_UpdateTree;
        }

        /// <summary>
        /// Событие обновления дерева плагинов
        /// </summary>
        private event EventHandler UpdateTree;

        /// <summary>
        /// Проверяет, есть ли у выбранных участников несколько экзаменов в один день или по одному предмету
        /// </summary>
        private static bool CheckExamConflict(IEnumerable<ParticipantDublicationItemBase> argument)
        {
            // Only items whose ActionType is the string "1" are checked. The query is deferred and
            // is enumerated when the parameter list is set.
            var guids = argument.Where(x=> x.ActionType == "1").Select(x => x.ParticipantID);

            // The first half returns a row for each participant with more than one exam on the
            // same date. The second half returns a row for each participant with more than one
            // exam in the same subject. A single row of either kind makes the method return true.
            const string hql = @"SELECT pe.ParticipantID, cast(e.ExamDate as varchar(20))
								FROM rbd_ParticipantsExams pe
								JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
								WHERE ParticipantID IN (:ParticipantID)
								GROUP BY pe.ParticipantID, e.ExamDate
								HAVING (COUNT(*)> 1)
						union all
						SELECT pe.ParticipantID, cast(e.SubjectCode as varchar(20))
								FROM rbd_ParticipantsExams pe
								JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
								WHERE ParticipantID IN (:ParticipantID)
								GROUP BY pe.ParticipantID, e.SubjectCode
								HAVING (COUNT(*)> 1)";

            var sq = new Castle.ActiveRecord.Queries.SimpleQuery<object[]>(typeof(RbdParticipantsExams), Castle.ActiveRecord.Queries.QueryLanguage.Sql, hql);
            // IDs are passed as strings for the IN list.
            sq.SetParameterList("ParticipantID", guids.Select(x => x.ToString()).ToArray());
            var data = sq.Execute();

            return data.Length > 0;
        }

        /// <summary>
        /// Класс для совместной передачи школа-образование
        /// </summary>
        public class SchoolGovernment
        {
            /// <summary>
            /// Parameter order matches the query columns one to six that PrepareItems reads, so
            /// reordering either side silently mixes up the values.
            /// </summary>
            public SchoolGovernment(string SchoolCode, string GovernmentCode, int OnStationCount, int DubleCount,int ExamCount, DateTime RegistrationDate)
            {
                this.SchoolCode = SchoolCode;
                this.OnStationCount = OnStationCount;
                this.DubleCount = DubleCount;
                this.ExamCount = ExamCount;
                this.RegistrationDate = RegistrationDate;
                this.GovernmentCode = GovernmentCode;
            }
            public DateTime RegistrationDate { get; set; }

            /// <summary>
            /// Код ОУ
            /// </summary>
            public string SchoolCode { get; set; }
            /// <summary>
            /// Количество участников на экзаменах на станциях
            /// </summary>
            public int OnStationCount { get; set; }
            /// <summary>
            /// Количество двойников
            /// </summary>
            public int DubleCount { get; set; }
            /// <summary>
            /// Код органа управления образованием
            /// </summary>
            public string GovernmentCode { get; set; }
            
            /// <summary>
            /// Количество экзаменов
            /// </summary>
            public int ExamCount { get; set; }
        }

        /// <summary>
        /// Событие обновления школ
        /// </summary>
        public event EventHandler<CustomEventArgsSecondArgument<Dictionary<Guid, SchoolGovernment>, int>> OnRefreshSchools;

        /// <summary>
        /// Заполняет школы и органы управления по идентификаторам
        /// </summary>
        private void FillSchoolNumbers(object datasource)
        {
            // Anything other than a non-empty ParticipantDublicationItemExt array skips loading
            // and goes straight to unlocking the grid.
            var items = datasource as ParticipantDublicationItemExt[];

            if (items != null && items.Length > 0)
            {
                var s = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof (object));
                using (new Castle.ActiveRecord.StatelessSessionScope())
                {
                    var guids = new HashSet<string>();

                    // One row per participant, school and government combination. Columns give
                    // distinct exams placed on a station, distinct participants whose
                    // ParticipantDouble points at this participant, distinct exam registrations,
                    // and the earliest school registration date. A participant linked to two
                    // schools yields two rows.
                    const string hql = @"SELECT p.ParticipantID, s.SchoolCode, g.GovernmentCode, COUNT(distinct pes.ExamGlobalID) as ExamGlobalID, count(DISTINCT CAST(p1.ParticipantID AS VARCHAR(38))) as ParticipantDouble, count(distinct pe.ParticipantsExamsID) as ExamCount, min(sp.RegistrationDate) as RegistrationDate
							FROM rbd_Participants p
								LEFT OUTER JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
								LEFT OUTER JOIN rbd_Participants p1 ON p.ParticipantID = p1.ParticipantDouble
								LEFT OUTER JOIN rbd_ParticipantsExamsOnStation pes ON pe.ExamGlobalID = pes.ExamGlobalID AND pe.ParticipantsExamsID = pes.ParticipantsExamsID
								JOIN rbd_SchoolParticipant sp ON p.ParticipantID = sp.ParticipantID 
								JOIN rbd_Schools s ON sp.SchoolID = s.SchoolID
								JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
							WHERE p.ParticipantID in (:ParticipantID)
							GROUP BY p.ParticipantID, s.SchoolCode, g.GovernmentCode";

                    var i = 0;
                    // Splits 85 progress points across the batches. For 1200 items the batch count
                    // is ceil(2.4) = 3, so rest = 28.
                    var rest = (int) (85/Math.Ceiling(items.Length/(decimal) 500));

                    foreach (var participantItem in items)
                    {
                        i++;
                        guids.Add(participantItem.ParticipantID.ToString());

                        // A batch is sent at every 500th item and after the last item. The HashSet
                        // drops duplicate IDs within a batch.
                        if ((i % 500 == 0 || i == items.Length) && guids.Count > 0)
                        {
                            var sq = s.CreateSQLQuery(hql);
                            sq.SetParameterList("ParticipantID", guids.ToArray());

                            // If the view was disposed mid-load, the method returns at once and
                            // skips unlocking, progress reset and the tree update.
                            if(CurrentView.IsDisposed)
                            {
                                return;
                            }
                            // Progress starts at 15 and grows by rest for each 500 items. With
                            // 1200 items the batches report 43, 71 and 15 + 28*1200/500 = 82 in
                            // integer arithmetic.
                            OnRefreshSchools(null,
                                             new CustomEventArgsSecondArgument
                                                 <Dictionary<Guid, SchoolGovernment>, int>(
                                                     PrepareItems(sq.List<object[]>()), 15 + (rest * i / 500)));

                            Application.DoEvents();

                            // Cleared after each batch so the next query holds only the next 500
                            // IDs.
                            guids.Clear();
                        }
                    }
                }
            }

            // Runs after all batches, or directly when there was nothing to load.
            View.UnlockGrid();
            View.ProgressStatus = 0;

            /** Обновление дерева плагинов */

            if (UpdateTree!=null) UpdateTree(null, new EventArgs());
        }

        private static Dictionary<Guid, SchoolGovernment> PrepareItems(IEnumerable<object[]> participantSchoolGov)
        {
            var sg = new Dictionary<Guid, SchoolGovernment>();

            foreach (var objectse in participantSchoolGov)
            {
                // Column 0 is the participant GUID and becomes the dictionary key.
                var key = (Guid)objectse[0];

                if (!sg.ContainsKey(key))
                {
                    // The first row for a participant sets all counts and the date by parsing each
                    // column's string form.
                    sg.Add(key, new SchoolGovernment(objectse[1].ToString(), objectse[2].ToString(), objectse[3].ToString().To<int>(), objectse[4].ToString().To<int>(), objectse[5].ToString().To<int>(), objectse[6].ToString().To<DateTime>()));
                }
                else
                {
                    // Further rows for the same participant only append codes, so schools 101 and
                    // 205 become "101, 205". The counts from the first row are kept.
                    sg[key].SchoolCode += ", " + objectse[1];
                    sg[key].GovernmentCode += ", " + objectse[2];
                }
            }

            return sg;
        }
    }
}
