/*
 * Fills a ReportingService for printing the selected participant. The participant is the "obj"
 * source, and the five section flags are always passed as parameters. A data source for a section
 * is added only when its flag is set.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Controls.CardReportHelpers
{
    /// <summary>
    /// Данные печатной карточки участника: участник ("obj") и разделы, отмеченные в параметрах
    /// печати, из вкладок карточки (они заполняются перед печатью).
    /// </summary>
    public static class ParticipantCardReportHelper
    {
        public static ReportingService Prepare(IParticipants view, IParticipantCardReportParams reportParams)
        {
            // All five flags go to the report even when false, so the report itself can hide the
            // sections it has no data source for.
            var rs = new ReportingService()
                .AddDataSource("obj", view.SelectedRow)
                .AddParam("PersonalData", reportParams.PersonalData)
                .AddParam("Education", reportParams.Education)
                .AddParam("Registration", reportParams.Registration)
                .AddParam("Certificates", reportParams.Certificates)
                .AddParam("Exams", reportParams.Exams);
            if (reportParams.Education)
            {
                // A null selection from the view becomes an empty list, so a checked section gets
                // an empty source rather than null.
                rs.AddDataSource("subjects", (view.ShortSubjectsSelected ?? new int[0]).ToList());
                rs.AddDataSource("profilingSubjects", (view.ProfilingSubjectsSelected ?? new int[0]).ToList());
            }
            if (reportParams.Registration)
                rs.AddDataSource("registrations", (view.SubjectExamEntityList ?? new SubjectExamEntity[0]).ToList());
            // Certificates and exams are passed as the view's lists, without ToList, unlike
            // subjects and registrations.
            if (reportParams.Certificates)
                rs.AddDataSource("certificates", view.Certs ?? new List<ParticipantCertEntity>());
            if (reportParams.Exams)
                rs.AddDataSource("exams", view.ParticipantExamsOnStation ?? new List<StationExamSubjectEntity>());
            return rs;
        }
    }
}
