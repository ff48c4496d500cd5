/*
 * Runs the GIA variant of the first planning step, which distributes exam staff across exam
 * stations, on top of the shared base presenter with a GIA-specific parameters view. Once the view
 * loads, it follows the exam filter's subject changes and shows the "only stations with lab"
 * option only when it applies. FillData sets the view's laboratory volume mode, loads the stations
 * reserved for the filtered exams and passes them to the caller's callback. CalculateTotals builds
 * calculation parameters from the filter and the additional parameters and stores the result in
 * the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentExam
{
    /// <summary>
    ///   Новый презентер для первого шага "Предварительное распределение участников ГЭК по ППЭ",
    /// используется базовый класс,для реализации различается View и параметры
    /// </summary>
    public class PPEAppointmentExamPresenterGia : PPEAppointmentExamPresenterBase<IPPEAppointmentParamsControlGia>
    {
        public PPEAppointmentExamPresenterGia(Type form)
            : base(form)
        {
            // The subject-change handler is attached in View_Load, so it only fires after the view
            // has loaded.
            View.Load += View_Load;
        }

        void View_Load(object sender, EventArgs e)
        {
            View.ExamFilter.OnSubjectChange += ExamFilter_OnSubjectChange;
            SetupChemicalParameterVisibility();
        }

        void ExamFilter_OnSubjectChange(object sender, EventArgs e)
        {
            SetupChemicalParameterVisibility();
        }

        void SetupChemicalParameterVisibility()
        {
            var exams = DatExams.FindAll(View.ExamFilter.Exams);
            // True only if at least one selected exam has TestTypeCode 4 and subject code 4; an
            // exam with test type 4 but subject 2 does not count.
            var anyIsTypeHimia = exams.Where(x => x.TestTypeCode == 4).Any(x => x.SubjectCode.SubjectCode == 4);
            AdditionalParameters.SetOnlyStationsWithLabVisible(anyIsTypeHimia);
        }
        
        bool LabVolumeShow()
        {
            // True only when laboratories are needed for the selected exams and exactly one exam
            // is selected; two exams that need laboratories give false.
            return !RbdSettings.NeedLaboratories(View.ExamFilter.Exams)
                ? false
                : View.ExamFilter.Exams.Length == 1;
        }


        protected override void FillData(Action<List<StationAppointmentEntity>> stationAction)
        {
            var labVolumeShow = LabVolumeShow();
            View.SetLaboratoryVolumeMode(labVolumeShow);

            var data = StationAppointments.GetStationsReservedToExam(View.ExamFilter, AdditionalParameters);
            stationAction(data);
        }

        protected override void CalculateTotals()
        {
            var examGlobalIds = View.ExamFilter.GetExamGlobalIds();
            // For the verbal form, exams whose subject IsVoice are dropped, as are ids not
            // returned by DatExams.FindAll; ids {A, B} with B a voice exam become {A}.
            if (View.ExamFilter.GiaForm == GiaForm.Verbal)
            {
                var exams = DatExams.FindAll().Where(x => examGlobalIds.Contains(x.ExamGlobalID)).ToArray();
                examGlobalIds = exams.Where(x => !x.SubjectCode.IsVoice).Select(x => x.ExamGlobalID).ToArray();
            }
            
            var calculation =
                new PPEAppointmentExamCalculation
                    (new ExamCalculationParameters
                         {
                             AppointedOnly = AdditionalParameters.OnlyAppoint,
                             AreaIds = View.ExamFilter.Areas,
                             ExamGlobalIds = examGlobalIds,
                             GovernmentIds = View.ExamFilter.Governments,
                             LimitAuditoriumsOnly = AdditionalParameters.LimitAuditoriumsOnly,
                             OnlyStationsWithLab = AdditionalParameters.OnlyStationsWithLab,
                             GiaForm = View.ExamFilter.GiaForm
                         });

            View.ExamCalculation = calculation.Calculate(View.ParticipantRise, View.StationVolumeRerise);
        }
    }
}
