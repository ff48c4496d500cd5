/*
 * Pairs a Guid participant id with an Int32 exam id, both settable.
 */
using System;

namespace RBD.Client.Services.Lockers
{
    public interface IParticipantExam
    {
        Guid ParticipantId { get; set; }

        Int32 ExamId { get; set; }
    }
}
