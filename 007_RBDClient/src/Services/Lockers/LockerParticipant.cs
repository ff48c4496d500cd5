/*
 * Holds an in-memory snapshot of participant lock state and answers yes/no lock questions from it.
 * Fill builds the snapshot from ParticipantLocksQuery rows, ParticipantExamsLockIds and
 * ParticipantWithNotRespectfulProcessConditionQuery. Rows are grouped by participant, so each
 * check is a dictionary lookup followed by IsLockParticipant scanning that participant's rows with
 * a predicate. Exam dates are stored and compared as strings, so DateTime and string arguments
 * first pass through ToExamDateString. Most readers call Check() from LockerBase before touching
 * the cached collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Locks;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers
{
	public class LockerParticipant : LockerBase
	{
		/// <summary>
		/// Per-participant flags set only through ParticipantAddBlock; Fill never repopulates it,
		/// though Clear empties it.
		/// </summary>
		private readonly Dictionary<Guid, bool> _participantBlocked = new Dictionary<Guid, bool>();

		private List<string> _examDatesWithSeating = new List<string>();
		private List<DateTime> _examDatesWithBlanks = new List<DateTime>();
		/// <summary>
		/// Every lock row for a participant; a participant with no rows is absent, which the
		/// lookups treat as not locked.
		/// </summary>
		private Dictionary<Guid, ParticipantExamEntity[]> _participants = new Dictionary<Guid, ParticipantExamEntity[]>();
		private HashSet<ParticipantExamIdentifier> _participantExamLocked = new HashSet<ParticipantExamIdentifier>();
		/// <summary>
		/// School registration id mapped to the exam date strings of its rows locked on station; a
		/// date can repeat because no Distinct is applied.
		/// </summary>
		private Dictionary<Guid, string[]> _schoolParticipantExportLock = new Dictionary<Guid, string[]>();
		private Dictionary<Guid, ParticipantWithNotRespectfulProcessConditionItem[]> _notRespectfulParticipants = new Dictionary<Guid, ParticipantWithNotRespectfulProcessConditionItem[]>();

		protected override void Fill()
		{
			var events = new ParticipantLocksQuery().Execute();

			// Grouping keeps all rows of one participant together, e.g. three rows sharing an id
			// become one entry holding a three-element array.
			_participants = events.GroupBy(x => x.ParticipantId)
				.ToDictionary(x => x.Key, x => x.ToArray());

			// Dates stay in their stored string form, one entry per distinct date across all
			// participants.
			_examDatesWithSeating = events
				.Where(x => x.IsSeated)
				.Select(c => c.ExamDate)
				.Distinct()
				.ToList();

			// Only ЕГЭ (Ege) exams count here; the string exam date is converted to a DateTime
			// for callers.
			_examDatesWithBlanks = events
				.Where(x => x.IsHasBlanks)
				.Where(x => x.TestTypeCode == (int)TestTypeCode.Ege)
				.Select(x => x.ExamDate.ToDate())
				.Distinct()
				.ToList();

			_schoolParticipantExportLock = events
				.Where(x => x.IsLockOnStation)
				.GroupBy(x => x.SchoolRegistrationId)
				.ToDictionary(x => x.Key, x => x.Select(c => c.ExamDate).ToArray());

			// Pairs of participant and exam global id, so IsParticipantExamLockByDate is a single
			// hash lookup that relies on ParticipantExamIdentifier equality.
			_participantExamLocked = new HashSet<ParticipantExamIdentifier>(new ParticipantExamsLockIds().Execute());

			var notRespectfulParticipantEx = new ParticipantWithNotRespectfulProcessConditionQuery().Execute();

			// Grouped the same way as _participants, so a participant with several flagged rows
			// yields one entry holding all of them.
			_notRespectfulParticipants = notRespectfulParticipantEx.GroupBy(x => x.ParticipantId)
				.ToDictionary(x => x.Key, x => x.ToArray());
		}

		public IEnumerable<string> GetExamDatesWithSeating()
		{
			Check();
			return _examDatesWithSeating;
		}

		public IEnumerable<DateTime> GetExamDatesWithBlanks()
		{
			Check();
			return _examDatesWithBlanks;
		}

		/// <summary>
		/// Shared test for all per-participant queries: true if any of the participant's rows
		/// satisfies func, false when the participant has no rows.
		/// </summary>
		private bool IsLockParticipant(Guid participantId, Func<ParticipantExamEntity, bool> func)
		{
			Check();
			if (_participants.ContainsKey(participantId))
			{
				return _participants[participantId].Any(func);
			}

			return false;
		}

		public bool IsParticipantInSeat(Guid participantId)
		{
			return IsLockParticipant(participantId, x => x.IsSeated);
		}

		public bool IsParticipantHasBlanks(Guid participantId)
		{
			return IsLockParticipant(participantId, x => x.IsHasBlanks);
		}

		/// <summary>
		/// Counts blank rows of every test type except Gve, so Ege rows and any other codes
		/// qualify.
		/// </summary>
		public bool IsParticipantHasGiaBlanks(Guid participantId)
		{
			return IsLockParticipant(participantId, x => x.IsHasBlanks && x.TestTypeCode != (int)TestTypeCode.Gve);
		}

		public bool IsParticipantHasBlanks(Guid participantId, DateTime examDate)
		{
			// The stored ExamDate is a string, so the DateTime is converted through
			// ToExamDateString before the equality check.
			return IsLockParticipant(participantId, x => x.IsHasBlanks && x.ExamDate == examDate.ToExamDateString());
		}

		public bool IsParticipantInManualSeat(Guid participantId)
		{
			return IsLockParticipant(participantId, x => x.IsManual);
		}

		public bool IsParticipantInAutoSeat(Guid participantId)
		{
			// True when the participant is seated on some event other than by hand.
			return IsLockParticipant(participantId, x => x.IsSeated && !x.IsManual);
		}

		/// <summary>
		/// Inserts or overwrites, so calling twice for the same id keeps the last value.
		/// </summary>
		public void ParticipantAddBlock(Guid id, bool val)
		{
			if (!_participantBlocked.ContainsKey(id))
				_participantBlocked.Add(id, val);
			else _participantBlocked[id] = val;
		}

		public override void Clear()
		{
			base.Clear();
			_participants.Clear();
			_participantExamLocked.Clear();
			_participantBlocked.Clear();
			_examDatesWithSeating.Clear();
			_examDatesWithBlanks.Clear();
			_schoolParticipantExportLock.Clear();
		}

		public bool IsParticipantInSeatOnExam(Guid participantId, int subjectCode, string examDate)
		{
			// Subject and date must match on the same seated row; examDate is normalised through
			// ToExamDateString before the string comparison.
			return IsLockParticipant(participantId, x => x.IsSeated && x.SubjectCode == subjectCode && x.ExamDate.Equals(examDate.ToExamDateString()));
		}

		public bool IsParticipantInSeatOnExamDate(Guid participantId, string examDate)
		{
			return IsLockParticipant(participantId, x => x.IsSeated && x.ExamDate.Equals(examDate.ToExamDateString()));
		}

		public bool IsParticipantInSeatOnExam(Guid participantId, int examId)
		{
			return IsLockParticipant(participantId, x => x.IsSeated && x.ExamId == examId);
		}

		public bool IsParticipantInAutoSeatOnExam(Guid participantId, int examId)
		{
			return IsLockParticipant(participantId, x => x.IsSeated && x.ExamId == examId && !x.IsManual);
		}

		public bool IsParticipantInManualSeatOnExamDate(Guid participantId, string examDate)
		{
			return IsLockParticipant(participantId, x => x.IsSeated && x.ExamDate.Equals(examDate.ToExamDateString()) && x.IsManual);
		}

		public bool IsParticipantExportLock(Guid participantId)
		{
			return IsLockParticipant(participantId, x => x.IsLockOnStation);
		}

		public bool IsParticipantExportLock(Guid participantId, DateTime examDate)
		{
			return IsLockParticipant(participantId, x => x.IsLockOnStation && x.ExamDate == examDate.ToExamDateString());
		}

		public bool IsParticipantExportLock(Guid participantId, int examId)
		{
			return IsLockParticipant(participantId, x => x.IsLockOnStation && x.ExamId == examId);
		}

		/// <summary>
		/// Calls Check() first, so the cache is loaded before it is read.
		/// </summary>
		public bool IsSchoolParticipantExportLock(Guid schoolId, DateTime examDate)
		{
			Check();
			if (_schoolParticipantExportLock.ContainsKey(schoolId))
			{
				// One export-locked row on that date for any participant of the school is enough
				// to return true.
				return _schoolParticipantExportLock[schoolId].Contains(examDate.ToExamDateString());
			}
			return false;
		}

		public bool IsParticipantExamLockByDate(Guid participantId, int examGlobalId)
		{
			Check();
			return _participantExamLocked.Contains(new ParticipantExamIdentifier(participantId, examGlobalId));
		}

		/// <summary>
		/// Reads the cache without calling Check(), so Fill must already have run.
		/// DatSubjects.EqualEgeSubjects decides subject equality, so codes it treats as equivalent
		/// also match.
		/// </summary>
		public bool IsInvalidResult(Guid participantId, int subjectCode)
		{
			if (_notRespectfulParticipants.ContainsKey(participantId))
			{
				return _notRespectfulParticipants[participantId].Any(x => DatSubjects.EqualEgeSubjects(x.SubjectCode, subjectCode));
			}

			return false;
		}

		public bool HasInvalidResult(Guid participantId)
		{
			return _notRespectfulParticipants.ContainsKey(participantId);
		}

		/// <summary>
		/// Returns the exam global ids of every flagged row, possibly with repeats, or an empty
		/// array for unknown participants.
		/// </summary>
		public int[] GetInvalidResults(Guid participantId)
		{
			if (_notRespectfulParticipants.ContainsKey(participantId))
			{
				return _notRespectfulParticipants[participantId]
					.Select(x => x.ExamGlobalId)
					.ToArray();
			}

			return new int[]{};
		}

		/// <summary>
		/// Takes the first row whose subject matches; null is passed to Return as the fallback for
		/// when no row matches.
		/// </summary>
		public int? GetInvalidResultExam(Guid participantId, int subjectCode)
		{
			if (_notRespectfulParticipants.ContainsKey(participantId))
			{
				return _notRespectfulParticipants[participantId]
					.FirstOrDefault(x => DatSubjects.EqualEgeSubjects(x.SubjectCode, subjectCode))
					.Return(x => (int?) x.ExamGlobalId, null);
			}

			return null;
		}
	}
}
