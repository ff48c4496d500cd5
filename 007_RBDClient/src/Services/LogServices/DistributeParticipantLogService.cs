/*
 * Builds audit records for placing participants on exams at stations and for removing them, either
 * one participant at a time or in bulk. Each public method first asks the base class whether
 * logging is enabled and returns null if not, so callers must accept a null row.
 * Single-participant records copy identity fields from the participant and list the affected exam
 * and station pairs, while bulk records carry only IDs. Every record is serialized and stored
 * through CreateLogRow in the base class, which also appends it to the file log.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP;

namespace RBD.Client.Services.LogServices
{
    public class DistributeParticipantLogService : LogServiceBase
    {
        public static UsrData LogUnappoint(IParticipants participant, IEnumerable<StationExamSubjectEntity> unappointEntities)
        {
            if (!CanWriteLog()) return null;
            // GetUnappointmentExams is lazy: the mapping runs only when ToArray is called below,
            // once per input entity, and an empty input gives an empty array.
            var exams = GetUnappointmentExams(unappointEntities);
            var doc = CreateLogEntity<DistributedParticipantLogEntity>();
            // A participant without an ID is logged under Guid.Empty instead of failing.
            doc.ParticipantId = participant.ParticipantId ?? System.Guid.Empty;
            doc.DocumentSeries = participant.DocumentSeries;
            doc.DocumentNumber = participant.DocumentNumber;
            doc.Surname = participant.Surname;
            doc.Name = participant.ParticipantName;
            doc.SecondName = participant.SecondName;
            doc.DistributedOnExams = exams.ToArray();
            // The single-participant methods mark removal with the literal 1 and placement with 0,
            // not through DistributedParticipantActionType.
            doc.ActionType = 1;
            return CreateLogRow(doc, UsrDataType.DistributeParticipant);
        }

        public static UsrData LogAppoint(IParticipants participant, int examGlobalId, System.Guid stationId, int stationCode)
        {
            if (!CanWriteLog()) return null;

            // Placement concerns exactly one exam at one station, so the record holds a
            // one-element list.
            var exams = new[]
                            {
                                new DistributedOnExam
                                    {ExamGlobalId = examGlobalId, StationCode = stationCode, StationId = stationId}
                            };
            var doc = CreateLogEntity<DistributedParticipantLogEntity>();
            doc.ParticipantId = participant.ParticipantId ?? System.Guid.Empty;
            doc.DocumentSeries = participant.DocumentSeries;
            doc.DocumentNumber = participant.DocumentNumber;
            doc.Surname = participant.Surname;
            doc.Name = participant.ParticipantName;
            doc.SecondName = participant.SecondName;
            doc.DistributedOnExams = exams.ToArray();
            doc.ActionType = 0;
            return CreateLogRow(doc, UsrDataType.DistributeParticipant);
        }

        private static IEnumerable<DistributedOnExam> GetUnappointmentExams(IEnumerable<StationExamSubjectEntity> unappointEntities)
        {
            foreach (var unappointEntity in unappointEntities)
            {
                yield return new DistributedOnExam
                                 {
                                     ExamGlobalId = unappointEntity.ExamGlobalID,
                                     StationCode = unappointEntity.StationCode,
                                     StationId = unappointEntity.StationId
                                 };
            }
        }

        public static UsrData LogMassAppoint(System.Guid stationId, System.Guid[] participantIds, int examGlobalId)
        {
            return LogMassAppoint(stationId, participantIds, examGlobalId, DistributedParticipantActionType.Appoint);
        }

        public static UsrData LogMassUnappoint(System.Guid[] participantIds, int examGlobalId)
        {
            // Removal is not tied to a station, so the shared overload receives a null station ID.
            return LogMassAppoint(null, participantIds, examGlobalId, DistributedParticipantActionType.Unappoint);
        }

        /// <summary>
        /// Shared body for bulk placement and removal; the participant array is stored as given,
        /// and the action enum is stored as its integer value.
        /// </summary>
        private static UsrData LogMassAppoint(System.Guid? stationId, System.Guid[] participantIds, int examGlobalId, DistributedParticipantActionType actionType)
        {
            if (!CanWriteLog()) return null;

            var doc = CreateLogEntity<MassDistributedParticipantLogEntity>();
            doc.ExamGlobalId = examGlobalId;
            doc.ParticipantIds = participantIds;
            doc.StationId = stationId;
            doc.ActionType = (int) actionType;

            return CreateLogRow(doc, UsrDataType.MassDistributeParticipant);
        }
    }
}
