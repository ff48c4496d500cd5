/*
 * Stamps one notice issue date onto participants' exam records. On load the view's date defaults
 * to today. When the view raises OnExecute, each given participant's record for each selected exam
 * gets that date, but only where a station placement exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Domain;


namespace RBD.Client.Forms.Reporting.Planing.MVP
{
   public class PassIssueDatePresenter: Presenter<IPassIssueDate, Form>
   {
      private List<RbdParticipants> Participants { get; set; }

      public PassIssueDatePresenter(Type form,
                                    List<RbdParticipants> participants)
         : base(form)
      {
         Participants = participants;
         View.OnExecute+=View_OnExecute;
         CurrentView.Load+=CurrentView_Load;
      }

      void CurrentView_Load(object sender, EventArgs e)
      {
         // Only the date part of the service clock is kept, so the default has no time of day.
         View.IssueDate = ServicesPresenter.DateTimeService.Now.Date;
      }

      void View_OnExecute(object sender, EventArgs e)
      {
         // The dialog raises OnExecute only after its validation confirms that a date is chosen,
         // so Value is set by this point.
         var issueDate = View.IssueDate.Value;
         var exams = DatExams.FindAll(View.ExamIds);
         foreach (var participant in Participants)
         {
            foreach (var exam in exams)
            {
               var participantsExams = participant.ParticipantsExams.FirstOrDefault(x => x.Exam.ExamGlobalID == exam.ExamGlobalID);
               if (participantsExams != null && participantsExams.ParticipantsExamsOnStation != null)
               {
                  participantsExams.IssueDateSave(issueDate);
               }
            }
         }
      }
   }
}
