/*
 * Reverses merges of duplicate participants. For each double, the double record is restored and
 * saved. Optionally, the schools and exams that the merge copied onto the participant it points to
 * are then removed. The participant is saved last. The flag-free overloads do both removals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;

namespace RBD.Client.Extensions.Participants
{
    public static class ParticipantsDoublesExtensions
    {
        public static void SplitDoubles(this RbdParticipants participant)
        {
            SplitDoubles(participant, true, true);
        }


        public static void SplitDoubles(this RbdParticipants participant, bool isSchoolsDelete, bool isExamsDelete)
        {
            // Each double found for this participant is restored in turn.
            var doubles = participant.FindDoubles();
            if (doubles.Any())
            {
                foreach (var double_ in doubles)
                {
                    RestoreDublicate(double_, isSchoolsDelete, isExamsDelete);
                }
            }
        }


        public static void RestoreDublicate(this RbdParticipants participantDouble)
        {
            RestoreDublicate(participantDouble, true, true);
        }


        public static void RestoreDublicate(this RbdParticipants participantDouble, bool isSchoolsDelete, bool isExamsDelete)
        {
            // ParticipantDouble is the participant the double was merged into; with none, nothing
            // is changed.
            var participant = participantDouble.ParticipantDouble;
            if (participant == null)
                return;

            participantDouble.RestoreDouble();
            participantDouble.Save();

            if (isSchoolsDelete)
                RestoreSchools(participant, participantDouble);

            if (isExamsDelete)
                RestoreExams(participant, participantDouble);

            participant.Save();
        }


        /// <summary>
        /// Keeps only the participant's schools that the double was not registered at. For example,
        /// participant schools {A, B, C} and double schools {B} leave {A, C}.
        /// </summary>
        private static void RestoreSchools(RbdParticipants participant, RbdParticipants participantDouble)
        {
            var participantSchoolIds = participant.SchoolParticipants.Select(x => x.School.Id);
            var participantSchools = new HashSet<Guid>(participantSchoolIds);
            var participantDoubleSchoolIds = participantDouble.AllSchoolRegistration.Select(x => x.Id);

            participantSchools.ExceptWith(participantDoubleSchoolIds);
            participant.UpdateSchoolParticipants(participantSchools.ToArray());
        }


        /// <summary>
        /// Finds history records of exams added to the participant by cloning whose exam is one of
        /// the double's exams. It removes those participant exams, then deletes the history
        /// records.
        /// </summary>
        private static void RestoreExams(RbdParticipants participant, RbdParticipants participantDouble)
        {
            var dublicateExams = participantDouble.ParticipantsExams.Select(e => e.Exam);
            var historyRecords = RbdParticipantsExamsHistory.FindAddedByClone(participant.Id)
                                     .Where(e => dublicateExams.Contains(e.Exam));
            var participantsExamsIds = historyRecords.Select(x => x.ParticipantsExamsID);

            // ToArray collects the ids first, so the ParticipantsExams collection is not changed
            // while it is being enumerated.
            var examsToRemove = participant.ParticipantsExams
                                .Where(x => participantsExamsIds.Contains(x.Id))
                                .Select(x => x.Id).ToArray();

            foreach (var examId in examsToRemove)
            {
                var exam = RbdParticipantsExams.Find(examId);
                participant.ParticipantsExams.Remove(exam);
            }

            var historyIds = historyRecords.Select(x => x.HistoryID);
            RbdParticipantsExamsHistory.DeleteAll(historyIds);
        }
    }
}
