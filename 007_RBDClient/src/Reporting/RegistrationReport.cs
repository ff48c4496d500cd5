/*
 * Builds the rows of a registration report for one wave, optionally narrowed by government, area
 * and school. Three queries run with the same filters and return participant rows, their school
 * choices and their exams. The school and exam rows are then matched to each participant by
 * ParticipantId in memory and flattened into display strings. Whether locked registrations are
 * left out is read from the configuration service.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Components;
using RBD.Client.Reporting.ReportingQueries;
using NHibernate.Transform;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Reporting
{
    public class RegistrationReport
    {
        /// <summary>
        /// The same four filter values and lock setting go to all three queries, so their rows
        /// describe the same set of participants.
        /// </summary>
        public static RegistrationItem[] GetItems(int wave, Guid? governmentId, Guid? areaId, Guid? schoolId)
        {
            var participant = new RegistrationReportParticipantQuery
                                  {
                                      AreaId = areaId,
                                      GovernmentId = governmentId,
                                      SchoolId = schoolId,
                                      WaveCode = wave,
                                      WithoutLockedRegistrations = ConfigService.BlockByDateEnabled
                                  }.Execute();

            // A participant can have several school rows here, and all of them are matched later
            // by ParticipantId.
            var schools = new RegistrationReportSchoolQuery
                              {
                                  AreaId = areaId,
                                  GovernmentId = governmentId,
                                  SchoolId = schoolId,
                                  WaveCode = wave,
                                  WithoutLockedRegistrations = ConfigService.BlockByDateEnabled
                              }.Execute();

            var exams = new RegistrationReportExamsQuery
                            {
                                AreaId = areaId,
                                GovernmentId = governmentId,
                                SchoolId = schoolId,
                                WaveCode = wave,
                                WithoutLockedRegistrations = ConfigService.BlockByDateEnabled
                            }.Execute();

            // Each participant row gets its Schools and Exams text filled in here, and that same
            // result is what the method returns.
            foreach (var participant1 in participant)
            {
                var item = participant1;

                // Joins the participant's schools with a double line break and bolds those with
                // IsOYPriority equal to 1. For example, priority school 101 "A" and school 205 "B"
                // give "<b>101 - A</b><br><br>205 - B". A participant with no school rows gets an
                // empty string.
                item.Schools =
                    string.Join(
                        "<br><br>",
                        (from x in schools
                         where x.ParticipantId == item.ParticipantId
                         select
                             (x.IsOYPriority == 1
                                  ? string.Format("<b>{0} - {1}</b>", x.SchoolCode, x.ShortName)
                                  : string.Format("{0} - {1}", x.SchoolCode, x.ShortName)))
                            .ToArray());

                // Only «Другое» and ГВЭ exams get a suffix; a ГВЭ one also shows the first
                // character of its exam format description. Distinct drops exams that produce the
                // same text.
                item.Exams = string.Join(", ", (
                                                   from x in exams
                                                   where x.ParticipantId == item.ParticipantId
                                                   select string.Format("{0} - {1}{2}", 
                                                                        Convert.ToDateTime(x.ExamDate).ToShortDate(),
                                                                        x.SubjectName,
                                                                        x.TestTypeCode == TestTypeCode.Other 
                                                                            ? string.Format(" ({0})",x.TestTypeCode.GetDescription())
                                                                            : x.TestTypeCode == TestTypeCode.Gve 
                                                                                ? string.Format(" ({0}:{1})", x.TestTypeCode.GetDescription(),x.ExamFormatCode.GetDescription()[0])
                                                                                : string.Empty
                                                                   )).Distinct().ToArray()
                    );
            }

            // Returns the array from the participant query, now carrying the joined school and
            // exam text.
            return participant;
        }

        /// <summary>
        /// Resolves the service from the container on every read, so GetItems resolves it three
        /// times.
        /// </summary>
        protected static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }
    }
}
