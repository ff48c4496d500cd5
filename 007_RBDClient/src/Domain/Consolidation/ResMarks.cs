/*
 * Maps one res_Marks row per HumanTestID, holding the primary, percent and five-point marks plus a
 * primary mark and a result string for each of parts A to D. The two static finders read the same
 * table as DTOs rather than entities. Each fills the {0} slot of its SQL template with a
 * participant filter and hands the ids to ActiveRecordExtensions.FindHugeData. An empty id
 * sequence returns an empty list without querying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto.Consolidation;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Consolidation
{
    [ActiveRecord("res_Marks")]
    public class ResMarks : BaseGuidKey<ResMarks>
    {
        private Guid _id;
        private int _primaryMark;
        private int _percentMark;
        private int _mark5;
        private int _primaryMarkA;
        private string _testResultA;
        private int _primaryMarkB;
        private string _testResultB;
        private int _primaryMarkC;
        private string _testResultC;
        private int _primaryMarkD;
        private string _testResultD;

        /// <summary>
        /// The key column is HumanTestID with an assigned generator, so a marks row shares its id
        /// with its test, and code must set Id before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column = "HumanTestID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get { return _id; } set { _id = value; } }

        [Property]
        public int PrimaryMark { get { return _primaryMark; } set { _primaryMark = value; } }
        [Property]
        public int PercentMark { get { return _percentMark; } set { _percentMark = value; } }
        [Property]
        public int Mark5 { get { return _mark5; } set { _mark5 = value; } }
        [Property]
        public int PrimaryMarkA { get { return _primaryMarkA; } set { _primaryMarkA = value; } }
        [Property]
        public string TestResultA { get { return _testResultA; } set { _testResultA = value; } }
        [Property]
        public int PrimaryMarkB { get { return _primaryMarkB; } set { _primaryMarkB = value; } }
        [Property]
        public string TestResultB { get { return _testResultB; } set { _testResultB = value; } }
        [Property]
        public int PrimaryMarkC { get { return _primaryMarkC; } set { _primaryMarkC = value; } }
        [Property]
        public string TestResultC { get { return _testResultC; } set { _testResultC = value; } }
        [Property]
        public int PrimaryMarkD { get { return _primaryMarkD; } set { _primaryMarkD = value; } }
        [Property]
        public string TestResultD { get { return _testResultD; } set { _testResultD = value; } }

        /// <summary>
        /// Template for FindAllByParticipantsIds. The inner join to rbd_Participants keeps only
        /// tests whose participant row exists, even though no participant column is selected.
        /// </summary>
        private const string FindDtoAll_Query = @"SELECT m.REGION
                  ,m.HumanTestID AS HumanTestId
                  ,m.PrimaryMark
                  ,m.PercentMark
                  ,m.Mark5
                  ,m.PrimaryMarkA
                  ,m.TestResultA
                  ,m.PrimaryMarkB
                  ,m.TestResultB
                  ,m.PrimaryMarkC
                  ,m.TestResultC
                  ,m.PrimaryMarkD
                  ,m.TestResultD
              FROM res_Marks m
	            JOIN res_HumanTests ht ON ht.HumanTestID = m.HumanTestID
	            JOIN rbd_Participants p ON p.ParticipantID = ht.ParticipantFK
              WHERE {0}";

        public static List<MarksDto> FindAllByParticipantsIds(IEnumerable<Guid> participantsIds)
        {
            // Any() throws ArgumentNullException on a null sequence, and an empty one returns
            // here.
            if (!participantsIds.Any()) return new List<MarksDto>();
            // Format turns the template's last line into WHERE ht.ParticipantFK IN (:ids).
            return ActiveRecordExtensions.FindHugeData<MarksDto, ResMarks, Guid>(participantsIds, String.Format(FindDtoAll_Query, "ht.ParticipantFK IN (:ids)"));
        }

        /// <summary>
        /// Adds ParticipantId and ExamDate to each row and places a fixed :subjects filter ahead of
        /// the {0} slot.
        /// </summary>
        private const string FindDtoAllbySubject_Query = @"SELECT m.REGION
                  ,m.HumanTestID AS HumanTestId
                  ,ht.ParticipantFK as ParticipantId
                  ,m.PrimaryMark
                  ,m.PercentMark
                  ,m.Mark5
                  ,m.PrimaryMarkA
                  ,m.TestResultA
                  ,m.PrimaryMarkB
                  ,m.TestResultB
                  ,m.PrimaryMarkC
                  ,m.TestResultC
                  ,m.PrimaryMarkD
                  ,m.TestResultD
                  ,ht.ExamDate
              FROM res_Marks m
	            JOIN res_HumanTests ht ON ht.HumanTestID = m.HumanTestID
	            JOIN rbd_Participants p ON p.ParticipantID = ht.ParticipantFK
              WHERE ht.SubjectCode IN (:subjects) and {0}
                ";
        public static List<ParticipantMarksDto> FindAllByParticipantsIdsBySubject(IEnumerable<Guid> participantsIds, int[] subjectCodes)
        {
            if (!participantsIds.Any()) return new List<ParticipantMarksDto>();
            // subjectCodes goes in as the extra named parameter "subjects", next to the ids. After
            // formatting, the WHERE reads ht.SubjectCode IN (:subjects) and ht.ParticipantFK IN
            // (:ids).
            var parameters = new Dictionary<string, object>();
            parameters.Add("subjects", subjectCodes);
            return ActiveRecordExtensions.FindHugeData<ParticipantMarksDto, ResMarks, Guid>(participantsIds, String.Format(FindDtoAllbySubject_Query, "ht.ParticipantFK IN (:ids)"), parameters);
        }
    }
}
