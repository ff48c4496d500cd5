/*
 * Holds one row of the station participant queries: who the participant is, the exam and station
 * of the assignment, and the exam format.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Participants
{
    public class ParticipantExamStationEntity
    {
        public Guid ParticipantID{ get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public int ExamGlobalID { get; set; }
        public Guid StationID { get; set; }
        public ExamFormatCode ExamFormatCode { get; set; }
    }
}
