/*
 * Records creation, editing and deletion of participants as audit entries that differ only in the
 * stored action type. Each entry snapshots the ID, document, full name and the global IDs of the
 * participant's exams, and null is returned when logging is disabled.
 */
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Services.LogServices
{
    public class ParticipantLogService : LogServiceBase
    {
        public static UsrData Edit(RbdParticipants participant)
        {
            return WriteLog(participant, RecordActionType.Edit);
        }

        public static UsrData New(RbdParticipants participant)
        {
            return WriteLog(participant, RecordActionType.New);
        }

        public static UsrData Delete(RbdParticipants participant)
        {
            return WriteLog(participant, RecordActionType.Delete);
        }

        private static UsrData WriteLog(RbdParticipants participant, RecordActionType recordActionType)
        {
            if (!CanWriteLog()) return null;
            
            // Deferred query, evaluated at ToArray below; every ParticipantsExams item needs a
            // loaded Exam at that point.
            var examIds = participant.ParticipantsExams.Select(x => x.Exam.ExamGlobalID);

            var doc = CreateLogEntity<ParticipantLogEntity>();
            doc.Id = participant.Id;
            doc.DocumentSeries = participant.Document.DocumentSeries;
            doc.DocumentNumber = participant.Document.DocumentNumber;
            doc.Surname = participant.Fio.Surname;
            doc.Name = participant.Fio.Name;
            doc.SecondName = participant.Fio.SecondName;
            doc.ExamIds = examIds.ToArray();
            // The enum is stored as its integer value.
            doc.ActionType = (int)recordActionType;
            return CreateLogRow(doc, UsrDataType.Participant);
        }
    }
}
