/*
 * Carries one participant's permission decision for an exam, where station and decision may be
 * absent.
 */
using System;

namespace RBD.Client.Interfaces
{
    public class ParticpantExamPermisionEntity
    {
        public Guid ParticpantId { get; set; }

        public Guid? StationId { get; set; }

        public int ExamGlobalId { get; set; }

        public bool? DecisionValue { get; set; }

        public string Cause { get; set; }
    }
}
