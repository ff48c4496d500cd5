/*
 * Lists participants registered on the given stations for the given exams, with their
 * LimitPotencial and the auditorium from orl_ParticipantsExamPStation when one is recorded.
 * BeforeGetQuery fills join slots {0} and {2} and WHERE slots {1} and {3}. Each join therefore
 * appears together with the filter that reads its columns.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;

namespace RBD.Client.Domain.Stations.StationsQueries
{
    public class RegisteredParticipantsQuery : ReportBaseQuery<ParticipantOnExamDto>
    {
        private Guid[] stationIds;
        private int[] examGlobalIds;

        /// <summary>
        /// Exam IDs come first and station IDs second. Both feed the IN lists bound through
        /// :ExamGlobalIds and :StationIds.
        /// </summary>
        public RegisteredParticipantsQuery(int[] examIds, Guid[] stationIds)
    {
      StationIds = stationIds;
      ExamGlobalIds = examIds;
            }

    protected override string Query
    {
      get
      {
        return @"SELECT p.ParticipantID,
	                        pe.ExamGlobalID,                            
                            p.LimitPotencial,
						opeps.AuditoriumID,
                            s.StationID
                        FROM rbd_ParticipantsExamsOnStation peos
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                        JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                        LEFT JOIN rbdc_ParticipantCategories pc ON p.ParticipantCategoryFK = pc.CategoryID 
                        {0}                        
                        {2}
                        JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                        JOIN rbd_Stations s ON s.StationID = se.StationID
                        LEFT JOIN orl_ParticipantsExamPStation opeps ON peos.ParticipantsExamsOnStationID = opeps.ParticipantsExamsOnStationID                    
                        WHERE p.DeleteType = 0
                            AND s.DeleteType = 0
                            {1} {3} 
                            AND pe.ExamGlobalID IN (:ExamGlobalIds)
                            AND s.StationID IN (:StationIds)";
      }
    }

		protected override void BeforeGetQuery()
		{
			// pp is a LEFT JOIN, so a participant without that property row has a null PValue.
			// Such a participant passes slot 1 only when it has no category, or a category other
			// than ParticipantBaseOoCurrentYear.
			SetStrParam(0, string.Format(" LEFT JOIN rbd_ParticipantProperties pp ON p.ParticipantID = pp.ParticipantId  and pp.Property =  {0} ",
										 4));
			SetStrParam(1, string.Format(" and (pp.PValue = 1 or pc.CategoryCode is null or pc.CategoryCode != {0}) ",
										RbdcParticipantCategories.ParticipantBaseOoCurrentYear));
			// A participant with no decision row for the exam gets a null DecisionValue, which
			// COALESCE turns into 1. Only participants with a recorded value of 0 are dropped.
			SetStrParam(2, " LEFT JOIN rbd_ParticipantExamDecisions rped ON pe.ParticipantID = rped.ParticipantID AND pe.ExamGlobalID = rped.ExamGlobalID ");
			SetStrParam(3, " AND COALESCE(rped.DecisionValue,1) != 0 ");
		}

    [Parameter]
    public Guid[] StationIds
    {
      get { return stationIds; }
      private set { stationIds = value; }
    }

    [Parameter]
    public int[] ExamGlobalIds
    {
      get { return examGlobalIds; }
      private set { examGlobalIds = value; }
    }
  }
}
