/*
 * Defines the result rows, parameter set and runner for an exam-place calculation. The runner
 * loads station capacities and participant exams using the same filters from
 * ExamCalculationParameters. It scales each station's verbal capacity, then hands both lists to a
 * calculation built by ExamCalculationFactory. Each result row is an ExamCalculationTotals tagged
 * with a totals kind and is made through one static creator per kind. ExamsParticipantCount is a
 * small mutable counter that marks itself finished once its count runs out.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Domain;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation.Steps;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation
{
    public class ExamCalculationTotals
    {
        public ExamCalculationTotals(ExamCalculationTotalsType type, int examId, int value)
        {
            ExamId = examId;
            Type = type;
            Value = value;
        }

        public int ExamId { get; private set; }

        public virtual string Exam
        {
            get
            {
                // The exam is loaded from the database on every read of Exam, so binding many rows
                // to a grid repeats this lookup per row and per refresh.
                var exam = DatExams.Find(ExamId);
                // The stored numeric TestTypeCode is cast to the enum only to obtain its
                // description text for display.
                var testType = ((RBD.Common.Enums.TestTypeCode)exam.TestTypeCode).GetDescription();
                {
                    return string.Format("{0} ({1})", exam.SubjectCode.SubjectShortName, testType);
                }
            }

        }

        public int Value { get; private set; }

        public ExamCalculationTotalsType Type { get; private set; }
        public string TypeName { get { return Type.GetDescription(); } }

        public static ExamCalculationTotals CreateResult(int examId, int value)
        {
            return new ExamCalculationTotals(ExamCalculationTotalsType.Result, examId, value);
        }
        public static ExamCalculationTotals CreateVerbalResult(int examId, int value)
        {
            return new ExamCalculationTotals(ExamCalculationTotalsType.ResultVerbal, examId, value);
        }
        public static ExamCalculationTotals CreateVerbalPrepareResult(int examId, int value)
        {
            return new ExamCalculationTotals(ExamCalculationTotalsType.ResultVerbalPrepare, examId, value);
        }
        public static ExamCalculationTotals CreateWrittenResult(int examId, int value)
        {
            return new ExamCalculationTotals(ExamCalculationTotalsType.ResultWritten, examId, value);
        }
        public static ExamCalculationTotals CreateRegistry(int examId, int value)
        {
            return new ExamCalculationTotals(ExamCalculationTotalsType.Registry, examId, value);
        }
        public static ExamCalculationTotals CreateAddon(int examId, int value)
        {
            return new ExamCalculationTotals(ExamCalculationTotalsType.Addon, examId, value);
        }
        /// <summary>
        /// The "distributed" creator tags the row with the Reserved kind, so grouping by Type puts
        /// these rows under Reserved.
        /// </summary>
        public static ExamCalculationTotals CreateDistributed(int examId, int value)
        {
            return new ExamCalculationTotals(ExamCalculationTotalsType.Reserved, examId, value);
        }
    }

    public class ExamCalculationTotalsWithFormat : ExamCalculationTotals
    {
        public ExamCalculationTotalsWithFormat(ExamCalculationTotalsType type, int examId, int value, ExamFormatCode examFormatCode) : base(type, examId, value)
        {
            ExamFormatCode = examFormatCode;
        }

        public ExamFormatCode ExamFormatCode { get; private set; }

        /// <summary>
        /// Same text as the base class plus a third bracket holding the first character of the exam
        /// format's description, e.g. "Subject (Type)(X)".
        /// </summary>
        public override string Exam
        {
            get
            {
                var exam = DatExams.Find(ExamId);
                var testType = ((RBD.Common.Enums.TestTypeCode)exam.TestTypeCode).GetDescription();
                
                    // Substring(0,1) needs the format description to be at least one character
                    // long.
                    return string.Format("{0} ({1})({2})", exam.SubjectCode.SubjectShortName, testType, ExamFormatCode.GetDescription().Substring(0,1));
                
            }
        }
    }

    public class ExamsParticipantCount : ICloneable
    {
        private int _participantCount;

        public int ParticipantCount 
        {
            get { return _participantCount;}
            set 
            { 
                // Setting the count to zero or below marks the item finished, but raising it again
                // later does not clear IsFinished.
                _participantCount = value;
                if (_participantCount <= 0)
                    IsFinished = true;
            }
        }

        public int ExamGlobalID { get; set; }

        public int ExamFormatCode { get; set; }
        
        public bool IsFinished { get; set; }

        /// <summary>
        /// MemberwiseClone gives an independent copy here because every field is a value type (two
        /// ints, the backing int and a bool).
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    class PPEAppointmentExamCalculation
    {
        private readonly ExamCalculationParameters _parameters;

        public PPEAppointmentExamCalculation(ExamCalculationParameters parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Defaults to no participant rise (0) and station volume at 100, and passes both unchanged
        /// to the factory-built calculation.
        /// </summary>
        public List<ExamCalculationTotals> Calculate()
        {
            return Calculate(0, 100);
        }
        public List<ExamCalculationTotals> Calculate(int participantRise, int stationVolumeRerise)
        {
            // Station capacities are limited by the exams, governments and areas chosen, plus the
            // auditorium and lab flags.
            var stationCountabled = new StationsForCalculate
            {
                ExamGlobalIds = _parameters.ExamGlobalIds,
                GovernmentIds = _parameters.GovernmentIds,
                AreaIds = _parameters.AreaIds,
                LimitAuditoriumsOnly = _parameters.LimitAuditoriumsOnly,
                OnlyStationsWithLab = _parameters.OnlyStationsWithLab
            }.Execute();

            
            foreach (var item in stationCountabled)
            {
                // Verbal capacity is multiplied by the voice queue count from the policy; with a
                // count of 3, a station reporting 10 verbal places is treated as 30.
                item.VerbalVolume *= PreparationAuditoryVolumePolicy.GetVoiceQueueCount(_parameters.LimitAuditoriumsOnly);
            }
            

            // Participant exams are filtered like the stations, except that the lab-only flag is
            // not applied to participants.
            var participantExams = new ParticipantExamsForCalculate
            {
                ExamGlobalIds = _parameters.ExamGlobalIds,
                GovernmentIds = _parameters.GovernmentIds,
                AreaIds = _parameters.AreaIds,
                LimitAuditoriumsOnly = _parameters.LimitAuditoriumsOnly
            }.Execute();

            // The factory chooses the calculation from these inputs, including GiaForm, and its
            // Execute produces the totals list returned to the caller.
            var calculation = ExamCalculationFactory.Create(participantExams, stationCountabled, participantRise, stationVolumeRerise, _parameters.ExamGlobalIds, _parameters.LimitAuditoriumsOnly, _parameters.GiaForm);

            return calculation.Execute();
        }
    }

    public class ExamCalculationParameters
    {
        public int[] ExamGlobalIds { get; set; }

        public bool LimitAuditoriumsOnly { get; set; }

        public bool AppointedOnly { get; set; }

        public bool OnlyStationsWithLab { get; set; }

        public Guid[] AreaIds { get; set; }

        public Guid[] GovernmentIds { get; set; }

        public GiaForm GiaForm { get; set; }
    }
}
