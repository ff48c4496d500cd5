/*
 * Declares a settable participant id, subject code and exam date, with the date kept as a string.
 */
using System;
using RBD.Client.Common;
using RBD.Client.Domain;

namespace RBD.Client.Services.Lockers
{
    public interface IParticipantSubjectExamDate
    {
        Guid ParticipantId { get; set; }
        int SubjectCode { get; set; }
        string ExamDate { get; set; }
    }
}
