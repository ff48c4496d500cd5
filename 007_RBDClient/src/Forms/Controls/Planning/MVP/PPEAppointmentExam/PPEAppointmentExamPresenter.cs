/*
 * Sums up the exam-appointment plan for the exam filter currently set in the view. The base
 * presenter drives two steps: FillData supplies station rows through a callback, and
 * CalculateTotals writes the computed totals back to the view.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;

namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentExam
{
    [GiaControl(typeof(PPEAppointmentExamPresenterGia))]
    public class PPEAppointmentExamPresenter : PPEAppointmentExamPresenterBase<IPPEAppointmentParamsControl>
    {
        public PPEAppointmentExamPresenter(Type form)
            : base(form)
        {
        }

        /// <summary>
        /// The callback gets the StationAppointments query's result for the view's exam filter and
        /// the additional parameters, and it gets it unchanged.
        /// </summary>
        protected override void FillData(Action<List<StationAppointmentEntity>> stationAction)
        {
            var s = StationAppointments.GetStationsReservedToExam(View.ExamFilter, AdditionalParameters);
            stationAction(s);		
        }

        protected override void CalculateTotals()
        {
            // The calculation is built again on every call, so each run reads the current filter
            // and options.
            var exCalculation = new PPEAppointmentExamCalculation(
                new ExamCalculationParameters
                {
                    AppointedOnly = AdditionalParameters.OnlyAppoint,
                    AreaIds = View.ExamFilter.Areas,
                    ExamGlobalIds = View.ExamFilter.GetExamGlobalIds(),
                    GovernmentIds = View.ExamFilter.Governments,
                    LimitAuditoriumsOnly = AdditionalParameters.LimitAuditoriumsOnly
                });

            // The view's participant-rise and station-volume values go into the result, so
            // changing them needs a new call.
            View.ExamCalculation = exCalculation.Calculate(View.ParticipantRise, View.StationVolumeRerise);
        }
    }
}
