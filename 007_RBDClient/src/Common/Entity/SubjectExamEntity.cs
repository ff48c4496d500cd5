/*
 * Holds one serializable record of a subject code and name, a set of ExamInfoEntity records, and
 * flat fields for wave, date, exam type, test type, lock and format codes. Several read-only
 * properties are derived rather than stored. OnStation comes from the nullable station id,
 * SubjectCodeName from code and name, and two comma-joined strings come from the Exams set, which
 * ToString combines. The parameterless constructor creates the set empty, and the other
 * constructor chains to it, so the derived strings work on a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    [Serializable]
    public class SubjectExamEntity
    {
        private Guid? participantsExamsOnStationId;
        private int mSubjectCode;
        private string subjectName;
        private bool choose;
        private int waveCode;
        private string waveName;
        private string examDate;
        private string waves;
        private ExamType examTypeName;
        private int examId;
        /// <summary>
        /// Exams must stay non-null, because ExamDatesString, WavesNameString and ToString
        /// enumerate it without a check.
        /// </summary>
        private HashSet<ExamInfoEntity> exams;
        private int testTypeCode;
        private int lockByDate;
        private int examFormatCode;

        public SubjectExamEntity()
        {
            Exams = new HashSet<ExamInfoEntity>();
        }

        public SubjectExamEntity(int? unselectedWaveCode)
            : this()
        {
            // This is the only place UnselectedWaveCode is assigned, since its setter is private;
            // it stays null unless this constructor receives a value.
            UnselectedWaveCode = unselectedWaveCode;
        }

        public Guid? ParticipantsExamsOnStationId
        {
            get { return participantsExamsOnStationId; }
            set { participantsExamsOnStationId = value; }
        }

        public bool OnStation
        {
            get
            {
                // True whenever any station id is assigned; only setting the id back to null turns
                // it off.
                return ParticipantsExamsOnStationId.HasValue;
            }
        }

        public int SubjectCode
        {
            get
            {
                return mSubjectCode;
            }
            set
            {
                mSubjectCode = value;
            }
        }

        public string SubjectName
        {
            get { return subjectName; }
            set { subjectName = value; }
        }

        public string SubjectCodeName
        {
            get
            {
                // With SubjectCode 3 and SubjectName "Math" this gives "3 - Math"; a null name
                // gives "3 - ".
                return $"{SubjectCode} - {SubjectName}";
            }
        }

        public bool Choose
        {
            get { return choose; }
            set { choose = value; }
        }

        public int WaveCode
        {
            get { return waveCode; }
            set { waveCode = value; }
        }

        public int? UnselectedWaveCode { get; private set; }

        public string WaveName
        {
            get { return waveName; }
            set { waveName = value; }
        }

        public string ExamDate
        {
            get { return examDate; }
            set { examDate = value; }
        }

        public string Waves
        {
            get { return waves; }
            set { waves = value; }
        }

        public ExamType ExamTypeName
        {
            get { return examTypeName; }
            set { examTypeName = value; }
        }

        /// <summary>
        /// Write-only entry that stores an integer as ExamType; the cast does not check the value,
        /// so an undefined number is kept as is.
        /// </summary>
        public int ExamTypeProperty
        {
            set
            {
                ExamTypeName = (ExamType)value;
            }
        }

        public int ExamId
        {
            get { return examId; }
            set { examId = value; }
        }

        public HashSet<ExamInfoEntity> Exams
        {
            get { return exams; }
            set { exams = value; }
        }

        public string ExamDatesString
        {
            get
            {
                // Records are sorted by Date, and only records whose TestTypeCode is 5 get a
                // second bracket with the first character of their format description. For
                // example, two records give "d1 (t1), d2 (t2)(F)" when only the second has code 5.
                // An empty set yields an empty string.
                return string.Join(", ", Exams.OrderBy(c => c.Date)
                    .Select(c => c.TestTypeCode == 5 ? $"{c.ExamDate} ({c.ExamTypeName.GetDescription()})({((ExamFormatCode)c.ExamFormatCode).GetDescription().Substring(0, 1)})" : $"{c.ExamDate} ({c.ExamTypeName.GetDescription()})")
                    .ToArray());
            }
        }

        public string WavesNameString
        {
            get
            {
                // Sorted by WaveCode with one entry per exam record, so two records in the same
                // wave repeat its name; an empty set gives an empty string.
                return string.Join(", ", Exams.OrderBy(c => c.WaveCode).Select(c => c.WaveName).ToArray());
            }
        }

        public int TestTypeCode
        {
            get { return testTypeCode; }
            set { testTypeCode = value; }
        }

        public int LockByDate
        {
            get { return lockByDate; }
            set { lockByDate = value; }
        }

        public int ExamFormatCode
        {
            get { return examFormatCode; }
            set { examFormatCode = value; }
        }

        public override string ToString()
        {
            return $"{SubjectCodeName} {ExamDatesString}";
        }
    }
}
