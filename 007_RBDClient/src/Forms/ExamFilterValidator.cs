/*
 * Keeps the planning form's exam filter consistent with the active planning view. The constructor
 * subscribes to two events: the view change, and the exams-changing event of the subjects
 * presenter. A pending exam selection is refused by setting Cancel, with a message shown through
 * the current view, in two cases: an Other test type outside expert appointment, or GVE in
 * automatic seating without VALNOREN level. A switch of view clears the filter's schedule when its
 * test type no longer suits the new view.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.Planning.SeatingGve.MVP;
using RBD.Client.Forms.MVP;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms
{
    public class ExamFilterValidator
    {
        private IPlanningForm PlanningForm { get; set; }

        public ExamFilterValidator(IPlanningForm planningForm)
        {
            PlanningForm = planningForm;
            PlanningForm.OnChangePlanningView += PlanningForm_OnChangePlanningView;
            PlanningForm.ExamFilter.SubjectsPresenter.OnExamsChanging += DialogExamsesOnExamsChanging;
        }

        private void DialogExamsesOnExamsChanging(object sender, ExamChangingEventArgs e)
        {
            ReadOnlyCollection<DatExams> exams = e.Exams;
            // An empty selection passes without any check.
            if (exams.Any())
            {
                if (exams.Any(x => x.TestTypeCode == (int)TestTypeCode.Other)
                    &&
                    !(PlanningForm.CurrentPlanningView is IExpertAppointment))
                {
                    // The current view must implement IShowMessage, or this cast throws.
                    var shower = (IShowMessage)PlanningForm.CurrentPlanningView;
                    const string message = "Для формы ГИА \"Другое\" доступно только планирование работы экспертов ПК";
                    shower.ShowInfoMessage(message);
                    // Marks the pending exam change as cancelled for the presenter that raised the
                    // event.
                    e.Cancel = true;
                }
                else
                {
                    // Worker and auditorium views accept any selection that has already passed the
                    // Other check.
                    if (PlanningForm.CurrentPlanningView is IWorkersPPEAppointment
                        || PlanningForm.CurrentPlanningView is IAuditoriumsAppointmentExam)
                    {
                        return;
                    }
                    // Example: in automatic seating, a selection with one GVE exam is cancelled
                    // when the key is not VALNOREN, while a selection with no GVE exam passes.
                    if (PlanningForm.CurrentPlanningView is IAutomaticSeating)
                    {
                        if (exams.Any(x => x.TestTypeCode == (int)TestTypeCode.Gve))
                        {
                            // The key is resolved from the container on each read; GVE seating is
                            // refused unless it reports VALNOREN level.
                            if (!Key.IsValnoren)
                            {
                                var shower = (IShowMessage)PlanningForm.CurrentPlanningView;
                                shower.ShowInfoMessage("Рассадка ГВЭ доступна только на уровне РЦОИ");
                                e.Cancel = true;
                            }
                        }
                    }
                    else if (PlanningForm.CurrentPlanningView is ISeatingGveControl && exams.Any(x => x.TestTypeCode != (int)TestTypeCode.Gve))
                    {
                        PlanningForm.ExamFilter.ScheduleClear();
                    }
                }
            }
        }

        private void PlanningForm_OnChangePlanningView(object sender, EventArgs e)
        {
            bool isVerbal = PlanningForm.ExamFilter.SubjectsPresenter.IsExamFormVerbal;
            // A null test type clears nothing in either check.
            if (PlanningForm.CurrentPlanningView is ISeatingGveControl && PlanningForm.ExamFilter.TestType.HasValue && PlanningForm.ExamFilter.TestType.Value != TestTypeCode.Gve)
            {
                PlanningForm.ExamFilter.ScheduleClear();
            }
            if (!(PlanningForm.CurrentPlanningView is IExpertAppointment)
                && PlanningForm.ExamFilter.TestType.HasValue
                && PlanningForm.ExamFilter.TestType.Value == TestTypeCode.Other)
            {
                PlanningForm.ExamFilter.ScheduleClear();
            }
        }

        private static IKeyCode Key
        {
            get
            {
                // IKeyCode must be registered in the container for this resolve to succeed.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }
    }
}
