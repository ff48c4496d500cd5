/*
 * Manages a participant's exam choices, one row per subject, and keeps the view in step with them.
 * The constructor loads the exam catalog and the subject rows once and then wires the view's
 * events. Ticking a row or registering picks the earliest available main-wave date, falling back
 * to the additional wave; unticking removes all of that subject's dates, unless one is past or
 * locked. Closing the date popup reconciles the checked dates with the row through remove, edit
 * and add steps. Until SetParticipantId runs, ParticipantId is empty, so availability checks act
 * as if there is no participant and the blocked flag is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Helpers;
using RBD.Client.MVP;
using RBD.Common.Enums;
using Castle.ActiveRecord;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.ParticipantControls.MVP
{
    public class ParticipantExamsInfoControlPresenter : ServicesPresenter
    {
        protected readonly IParticipantExamsInfoControl View;
        /// <summary>
        /// Catalog of every exam date, loaded once. GetExamInfoBySubjCode filters it, and
        /// FillRepository writes the Selected, format and Enabled flags straight onto these catalog
        /// entries.
        /// </summary>
        protected readonly List<ExamInfoEntity> ExamInfoItems;

        /// <summary>
        /// One row per subject; each row's Exams set holds that subject's chosen dates. RemoveExam
        /// and AddExam look rows up by SubjectCode with First, which throws if no row has that
        /// code.
        /// </summary>
        private readonly RbdBinding<SubjectExamEntity> _subjectsExamsList;

        /// <summary>
        /// The GIA subclass is chosen when the configuration marks a GIA-9 distribution; otherwise
        /// the base presenter is used.
        /// </summary>
        public static ParticipantExamsInfoControlPresenter Create(IParticipantExamsInfoControl view)
        {
            if (ConfigService.IsDistribGia9)
                return new ParticipantExamsInfoControlPresenterGia(view);

            return new ParticipantExamsInfoControlPresenter(view);
        }

        public ParticipantExamsInfoControlPresenter(IParticipantExamsInfoControl view)
        {
            View = view;
            ExamInfoItems = DatExams.FindAll().ToExamInfoList();
            _subjectsExamsList = new RbdBinding<SubjectExamEntity>(DatSubjects.FindSubjectExamEntity());

            // Each lambda ignores the event arguments and works from the view's current selected
            // row or lists.
            View.OnRegisterExam += (s,e) => TryRegisterOnDefaultDate();
            View.OnUnregisterExam += (s, e) => TryRemoveAllSubjectExams();
            View.OnSelectRow += (s, e) => SelectRow();
            View.ExamDatesListQueryPopUp += (s, e) => FillRepository();
            View.OnPopupExamList += (s, e) => UpdateExamList();
            View.OnCloseUpExamList += (s, e) => PopulateSelectedExamToColumn();
            View.OnGiaChanged += View_OnGiaChanged;
        }

        private void View_OnGiaChanged(object sender, GiaEventArgs e)
        {
            // The exam form code column is shown only for GIA-11; the subject list is then
            // narrowed to the new GIA's test types.
            View.ExamFormCodeColumntVisible = e.Gia == Gia.Gia11;
            FillSubjectsExamsList(e.Gia);
            
        }

        public void FillSubjectsExamsList(Gia gia)
        {
            // Every test type code mapped from gia is matched.
            var codes = gia.ToTestTypeCodes().ToArray();
            // A row is kept when its TestTypeCode equals any mapped code. If gia maps to two
            // codes, rows with either code stay. The kept rows are the same objects held in
            // _subjectsExamsList.
            var list = _subjectsExamsList.Where(x => codes.Any(c => c == x.TestTypeCode)).ToArray();
            View.SubjectsExamsList = new RbdBinding<SubjectExamEntity>(list);
            foreach (SubjectExamEntity subjectExamEntity in list)
            {
                View.RefreshSelectedSubjInfo(subjectExamEntity);
            }
        }

        /// <summary>
        /// Stores the participant, reloads the blocked flag, and builds the decisions text. It
        /// lists subject code and date for each exam with invalid results; when there are none, the
        /// text is empty.
        /// </summary>
        public void SetParticipantId(Guid participantId)
        {
            ParticipantId = participantId;
            ParticipantBlocked = GetParticipantBlocked();

            var invalidResultsExams = Locker.GetInvalidResults(participantId);
            if (invalidResultsExams.Any())
            {
                var exams = DatExams.FindAll(invalidResultsExams);
                var invalidExams = exams.Select(x => string.Format("{0} {1}", x.SubjectCode, x.ExamDate)).ToArray();
                View.ParticipantExamDecisionsText = string.Format("Удален без права пересдачи - {0}", string.Join(", ", invalidExams));
            }
            else
            {
                View.ParticipantExamDecisionsText = string.Empty;
            }
        }
        
        private Guid ParticipantId { get; set; }

        private bool ParticipantBlocked { get; set; }

        private bool GetParticipantBlocked()
        {
            // An empty id means there is no participant to look up, so it counts as not blocked.
            if (ParticipantId == Guid.Empty)
                return false;

            return RbdParticipants.Find(ParticipantId).Blocked;
        }

        /// <summary>
        /// Flattens the chosen rows into one entry per chosen date. Example: a ticked subject with
        /// two dates yields two entries that share the subject code and name, while wave, id, type
        /// and format come from each date. Unticked rows and rows without dates add nothing. The
        /// entries are new objects built on every get, so changing them does not touch the rows.
        /// </summary>
        private HashSet<SubjectExamEntity> GetSubjectExamEntityList()
        {
            return new HashSet<SubjectExamEntity>(
                    _subjectsExamsList
                        .Where(subj => subj.Choose)
                        .Where(subj => subj.Exams.Any())
                        .Select(subj => new {subj, examDates = subj.Exams})
                        .SelectMany(a => a.examDates, (a, exam) => new SubjectExamEntity(a.subj.UnselectedWaveCode)
                        {
                            Choose = a.subj.Choose,
                            SubjectCode = a.subj.SubjectCode,
                            ExamDate = exam.ExamDate,
                            SubjectName = a.subj.SubjectName,
                            WaveCode = exam.WaveCode,
                            WaveName = exam.WaveName,
                            ExamId = exam.ExamId,
                            ExamTypeName = exam.ExamTypeName,
                            TestTypeCode = exam.TestTypeCode,
                            ExamFormatCode = exam.ExamFormatCode,
                        }));
        }

        /// <summary>
        /// Replaces rather than merges: each row's Exams becomes exactly the entries with its
        /// subject code, so rows with no matching entries end up empty. The RefreshingBegin and
        /// RefreshingEnd calls wrap all the per-row refreshes.
        /// </summary>
        private void SetSubjectExamEntityList(IEnumerable<SubjectExamEntity> value)
        {
            View.RefreshingBegin();

            foreach (var entity in _subjectsExamsList)
            {
                entity.Exams = new HashSet<ExamInfoEntity>(value
                    .Where(subj => subj.SubjectCode == entity.SubjectCode)
                    .Select(subj => subj.ToExamInfo()));
                View.RefreshSelectedSubjInfo(entity);
            }

            View.RefreshingEnd();

        }

        private IEnumerable<ExamInfoEntity> GetExamInfoBySubjCode(int subjCode)
        {
            return ExamInfoItems.Where(subj => subj.SubjectCode == subjCode).ToList();
        }

        /// <summary>
        /// Finds a reserve date for the same subject and wave that is currently available. It takes
        /// the first match in catalog order, not the earliest date.
        /// </summary>
        private ExamInfoEntity GetRezervedExam(ExamInfoEntity mainExam)
        {
            return GetExamInfoBySubjCode(mainExam.SubjectCode)
                    .Where(exam => exam.WaveCode == mainExam.WaveCode)
                    .Where(exam => exam.ExamTypeName == ExamType.Reserve)
                    .Where(exam => ExamIsAvailable(exam))
                    .FirstOrDefault();
        }
       
        /// <summary>
        /// Returns the earliest available date of the selected row's subject in the given wave, or
        /// null when every such date is unavailable.
        /// </summary>
        private ExamInfoEntity FindExamDate(Waves wave)
        {
            var exams = GetExamInfoBySubjCode(View.SelectedExamsRow.SubjectCode)
                        .Where(exam => exam.WaveCode == (int) wave)
                        .Where(exam => ExamIsAvailable(exam))
                        .OrderBy(exam => exam.Date);

            return exams.FirstOrDefault();
        }

        /// <summary>
        /// Lists other subjects already chosen on the same date; the exam's own subject is left out
        /// so it never clashes with itself. The query is lazy, so every enumeration rebuilds
        /// SubjectExamEntityList from the current rows.
        /// </summary>
        protected virtual IEnumerable<ExamInfoEntity> ExamDateAlreadySelected(ExamInfoEntity exam)
        {
            return
                SubjectExamEntityList
                    .Where(subj => subj.SubjectCode != exam.SubjectCode)
                    .Where(subj => subj.ExamDate == exam.ExamDate)
                    .Select(subj => new ExamInfoEntity
                                        {
                                            SubjectName = subj.SubjectCodeName,
                                            TestTypeCode = subj.TestTypeCode,
                                            ExamFormatCode = subj.ExamFormatCode,
                                            SubjectCode = subj.SubjectCode
                                        });

        }

        public HashSet<SubjectExamEntity> SubjectExamEntityList
        {
            get { return GetSubjectExamEntityList(); }
            set { SetSubjectExamEntityList(value); }
        }

        /// <summary>
        /// With no participant, removal is always allowed. Otherwise any chosen date before today,
        /// or any date the locker reports as locked for this participant, blocks removing the whole
        /// subject.
        /// </summary>
        private bool CanRemoveAllSubjectExams()
        {
            if (ParticipantId == Guid.Empty)
                return true;

            if (View.SelectedExamsRow.Exams.Any(x => x.Date < DateTimeService.Now.Date)) return false;

            if (View.SelectedExamsRow.Exams.Any(c => Locker.IsParticipantExamLocked(ParticipantId, c.ExamId, c.ExamDate).AsBool())) return false;

            return true;
        }

        private void TryRemoveAllSubjectExams()
        {
            if (CanRemoveAllSubjectExams())
            {
                // The dates are copied first because RemoveExam removes from the subject row's
                // Exams set, which can be this same set.
                var list = View.SelectedExamsRow.Exams.ToList();
                list.Do(RemoveExam);
                RefreshSelectedSubjInfo();
            }
            else
            {
                ((IShowMessage)View).ShowWarningMessage("Изменение прошедших экзаменов или экзаменов, по которым есть рассадка, бланки, невозможно", "Некоторые операции недоступны");
            }
        }

        protected virtual void RefreshSelectedSubjInfo()
        {
            View.RefreshSelectedSubjInfo();
        }

        /// <summary>
        /// The main wave is tried first. A blocked participant may not fall back to the additional
        /// wave, and if neither wave has an available date a warning is shown. Both failure paths
        /// refresh the row so the view shows the unchanged choice.
        /// </summary>
        private void TryRegisterOnDefaultDate()
        {
            var exam = FindExamDate(Waves.Main);
            if (exam == null)
            {
                if (ParticipantBlocked)
                {
                    ((IShowMessage) View).ShowWarningMessage("Участник заблокирован. Назначение на дополнительный этап невозможно.");
                    RefreshSelectedSubjInfo();
                    return;
                }

                exam = FindExamDate(Waves.Additional);
                if (exam == null)
                {
                    ((IShowMessage)View).ShowWarningMessage("Экзамен не выбран, так как все экзамены заблокированы", "Наличие блокировок");
                    RefreshSelectedSubjInfo();
                    return;
                }
            }
            PopulateSelectedExamToColumn(exam);
        }

        private void SelectRow()
        {
            // Clicks are ignored while the view is disabled. Otherwise the row's current Choose
            // flag decides: an unticked row registers, a ticked row unregisters.
            if (!View.IsEnabled)
                return;

            var check = !View.SelectedExamsRow.Choose;
            if (check)
            {
                TryRegisterOnDefaultDate();
            }
            else
            {
                TryRemoveAllSubjectExams();
            }
        }

        private void PopulateSelectedExamToColumn()
        {
            PopulateSelectedExamToColumn(View.CheckedExamList);
        }

        private void PopulateSelectedExamToColumn(ExamInfoEntity exam)
        {
            PopulateSelectedExamToColumn(new[] { exam });
        }

        /// <summary>
        /// Reconciles the row with the checked set. Example: the row holds {A,B} and the popup
        /// checked {B,C}; A is removed, B is edited, and C goes to TryAddExam, which may refuse it
        /// or swap it for a reserve date.
        /// </summary>
        private void PopulateSelectedExamToColumn(IEnumerable<ExamInfoEntity> exams)
        {
            var exist = new HashSet<ExamInfoEntity>(exams);

            // remove from column not checked exams
            var removeMe = new HashSet<ExamInfoEntity>(View.SelectedExamsRow.Exams);
            removeMe.ExceptWith(exist);
            removeMe.Do(RemoveExam);

            // update column checked exams
            var exam = new HashSet<ExamInfoEntity>(exams);
            exam.IntersectWith(View.SelectedExamsRow.Exams);
            exam.Do(EditExam);

            // expand except columns exams
            exist.ExceptWith(View.SelectedExamsRow.Exams);
            exist.Do(TryAddExam);

            RefreshSelectedSubjInfo();
        }

        protected virtual void RemoveExam(ExamInfoEntity exam)
        {
            // First throws if no subject row matches the code; the exam is removed only when
            // present, so a repeated removal is harmless.
            var selectedExams = _subjectsExamsList.First(x => x.SubjectCode == exam.SubjectCode);
            if (selectedExams.Exams.Contains(exam))
            {
                selectedExams.Exams.Remove(exam);
                View.RefreshSelectedSubjInfo(selectedExams);
            }
        }

        protected virtual void EditExam(ExamInfoEntity exam)
        {
            // Only the format code of ГВЭ (Gve) exams can be edited. All other ticked dates are left as
            // they are.
            var existsExam = View.SelectedExamsRow.Exams.FirstOrDefault(x => x.ExamId == exam.ExamId && x.TestTypeCode == (int)RBD.Common.Enums.TestTypeCode.Gve);
            if (existsExam != null)
                existsExam.ExamFormatCode = exam.ExamFormatCode;
        }

        /// <summary>
        /// Handles date clashes with other subjects before adding. A main exam that clashes moves
        /// to an available reserve date of the same wave with a warning; if there is no reserve
        /// date it is not added. A reserve exam that clashes is refused when both are maths EGE;
        /// otherwise the user must confirm. Exams of other types, or with no clash, are added
        /// directly.
        /// </summary>
        protected virtual void TryAddExam(ExamInfoEntity exam)
        {
            var anotherWaveexs = ExamDateAlreadySelected(exam);

            var msg = new MessageList();
            if (anotherWaveexs.Any())
            {
                if (exam.ExamTypeName == ExamType.Main)
                {
                    msg.Add(string.Format("Участник уже назначен на эту дату для сдачи экзамена по предмету: {0}.",
                                string.Join(", ",
                                    anotherWaveexs.Select(
                                        x => string.Format("{0} ({1})", x.SubjectName, DatTestTypesHelper.GetTestTypeName(x.TestTypeCode))).
                                        ToArray())));

                    ExamInfoEntity reserved = null;

                    reserved = GetRezervedExam(exam);                    
                    
                    if(reserved != null)
                    {
                        msg.Add(string.Format("Для экзамена по предмету {0} будет автоматически установлена резервная дата {1}.", 
                            exam.SubjectName, reserved.ExamDate));

                        // From here the reserve date replaces the main date, so AddExam below adds
                        // the reserve date, and the clash check is repeated for it.
                        exam = reserved;
                        anotherWaveexs = ExamDateAlreadySelected(reserved);

                        if(anotherWaveexs.Any())
                        {
                            msg.Add(string.Format("Внимание! На резервную дату {0} у участника уже выбраны экзамены по предметам: {1}.", 
                                reserved.ExamDate,
                                string.Join(", ", anotherWaveexs.Select(x => x.SubjectName).ToArray())));
                        }
                    }
                    else
                    {
                        ((IShowMessage)View).ShowWarningMessage(msg.ToString(), "Предупреждение");
                        return;
                    }

                    ((IShowMessage)View).ShowWarningMessage(msg.ToString(), "Предупреждение");
                }
                else
                    if (exam.ExamTypeName == ExamType.Reserve)
                    {
                        if (SubjectHelper.IsMathEge(exam.SubjectCode) && anotherWaveexs.Any(x => SubjectHelper.IsMathEge(x.SubjectCode)))
                        {
                            msg.Add(string.Format("Участник уже назначен на резервную дату {0} для сдачи экзамена по предметам: {1}.", exam.ExamDate,
                                    string.Join(", ", anotherWaveexs.Select(x => x.SubjectName).ToArray())));
                            ((IShowMessage)View).ShowWarningMessage(msg.ToString(), "Предупреждение");
                            return;
                        }
                        msg.Add(string.Format("Участник уже назначен на резервную дату {0} для сдачи экзамена по предметам: {1}. Рекомендуется для соответствующих экзаменов выбрать основные даты, чтобы избежать сдачи нескольких экзаменов в один день.\nВсё равно выбрать резервную дату?", exam.ExamDate,
                                string.Join(", ", anotherWaveexs.Select(x => x.SubjectName).ToArray())));
                        if (!((IShowMessage)View).ShowConfirmMessage(msg.ToString(), "Предупреждение"))
                        {
                            return;
                        }
                    }
            }
            AddExam(exam);
        }

        /// <summary>
        /// LockByDate is computed only when the exam is actually added; an exam already in the row
        /// is ignored.
        /// </summary>
        protected virtual void AddExam(ExamInfoEntity exam)
        {
            var selectedExams = _subjectsExamsList.First(x => x.SubjectCode == exam.SubjectCode);
            if (!selectedExams.Exams.Contains(exam))
            {
                exam.LockByDate = LockByDate(exam);
                selectedExams.Exams.Add(exam);
                View.RefreshSelectedSubjInfo(selectedExams);
            }
        }

        /// <summary>
        /// Returns 0 when the exam cannot be locked or date locking of exam assignment is off. An
        /// existing lock record's status wins. An exam that already has history entries for this
        /// participant also gets 0, and any other exam gets the ByDate status.
        /// </summary>
        private int LockByDate(ExamInfoEntity exam)
        {
            if (!DatExams.Find(exam.ExamId).CanLocked || !DatLockDates.IsDateLock(ObjectTypeCode.AppointExam))
                return 0;

            var lockedExam = RbdLocks.FindFirstExamLocksByParticipant(ParticipantId, exam.ExamId);
            if (lockedExam != null)
                return (int) lockedExam.LockStatusCode;

            var markedExams = RbdParticipantsExamsHistory.FindByParticipantAndExams(ParticipantId, new[] {exam.ExamId});
            if(markedExams.Any())
                return 0;

            return (int) LockStatus.ByDate;
        }

        private bool DateExamChecked(ExamInfoEntity entity)
        {
            return View.SelectedExamsRow.Exams.Any(x => x.ExamId == entity.ExamId);
        }

        private int DateExamFormatCode(ExamInfoEntity entity)
        {
            var exam = View.SelectedExamsRow.Exams.FirstOrDefault(x => x.ExamId == entity.ExamId);
            return exam != null ? exam.ExamFormatCode : 0;
        }

        /// <summary>
        /// Prepares the date popup for the selected subject. Each catalog date gets its checked
        /// state, the chosen format code (0 when the date is not chosen) and its availability.
        /// Nothing happens while the view is disabled.
        /// </summary>
        private void FillRepository()
        {
            if (View.IsEnabled)
            {
                var examsInfo = GetExamInfoBySubjCode(View.SelectedExamsRow.SubjectCode);
                foreach (var exam in examsInfo)
                {
                    exam.Selected = DateExamChecked(exam);
                    exam.ExamFormatCode = DateExamFormatCode(exam);
                    UpdateExamIsAvailable(exam);
                }
                View.DatesOfExamSource = examsInfo;
            }
        }

        private void UpdateExamList()
        {
            // Availability is recomputed on each popup so locks that changed since the last one
            // are reflected.
            View.ExamList.Do(UpdateExamIsAvailable);
            View.ExamListUpdateState();
        }

        private void UpdateExamIsAvailable(ExamInfoEntity exam)
        {
            exam.Enabled = ExamIsAvailable(exam);
        }

        private bool IsParticipant
        {
            get { return ParticipantId != Guid.Empty; }
        }

        public RbdBinding<SubjectExamEntity> SubjectsExamsList
        {
            get { return _subjectsExamsList; }
        }

        /// <summary>
        /// The checks run in order and the first one that fails makes the date unavailable.
        /// Additional-wave dates are closed to a blocked participant, and the per-participant lock
        /// is checked only when a participant is set.
        /// </summary>
        private bool ExamIsAvailable(ExamInfoEntity exam)
        {

            if (exam.WaveCode == (int)Waves.Additional && ParticipantBlocked )
            {
                return false;
            }

            if (Locker.IsDateLocked(exam.ExamDate))
            {
                return false;
            }

            if (ExamLockBecauseAfterLimitDate(exam))
            {
                return false;
            }
            
            if (IsParticipant && Locker.IsParticipantExamLocked(ParticipantId, exam.ExamId, exam.ExamDate).AsBool())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A locked exam stays open only for a participant who is already registered on it. With no
        /// participant, or without a registration, it counts as locked.
        /// </summary>
        protected virtual bool ExamLockBecauseAfterLimitDate(ExamInfoEntity exam)
        {
            if (Locker.IsExamLocked(exam))
            {
                if (!IsParticipant)
                {
                    return true;
                }

                var participantExams = RbdParticipantsExams.FindAllByParticipantsExams(new[] { ParticipantId }, exam.ExamId);
                if (!participantExams.Any())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
