/*
 * Narrows a sequence of station auditoriums by specialization overlap, exam form, video control,
 * limit-potential value or existing exam appointments. Every filter has the same signature, an
 * auditorium sequence plus an int sequence, so they can be swapped for each other. Several of them
 * ignore the second argument. The Where-based filters are lazy and run only when the result is
 * enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public static class AuditoriumFilters
    {
        /// <summary>
        /// Returns the input unchanged.
        /// </summary>
        public static IEnumerable<StationAuditoriumEntity> None(IEnumerable<StationAuditoriumEntity> auditoriums, IEnumerable<int> examGlobalIds)
        {
            return auditoriums;
        }

        /// <summary>
        /// Keeps an auditorium when any of its specializations is in subjectCodes, so an empty
        /// subjectCodes keeps none; specializations {1,3} with codes {3,5} is kept.
        /// </summary>
        public static IEnumerable<StationAuditoriumEntity> AuditoriumSpecAsExamsSpec(IEnumerable<StationAuditoriumEntity> auditoriums, IEnumerable<int> subjectCodes)
        {
            return auditoriums.Where(x => x.Specializations.Intersect(subjectCodes).Any());
        }

        /// <summary>
        /// Inverse of the previous filter: an empty subjectCodes keeps every auditorium.
        /// </summary>
        public static IEnumerable<StationAuditoriumEntity> AuditoriumSpecSpecNotUsing(IEnumerable<StationAuditoriumEntity> auditoriums,
            IEnumerable<int> subjectCodes)
        {
            return auditoriums.Where(x => !x.Specializations.Intersect(subjectCodes).Any());
        }

        public static IEnumerable<StationAuditoriumEntity> WithoutComputer(IEnumerable<StationAuditoriumEntity> auditoriums, IEnumerable<int> examGlobalIds)
        {
            return auditoriums.Where(x => !x.ExamForm.CanComputer());
        }

        public static IEnumerable<StationAuditoriumEntity> WithoutVoice(IEnumerable<StationAuditoriumEntity> auditoriums, IEnumerable<int> examGlobalIds)
        {
            return auditoriums.Where(x => !x.ExamForm.CanVerbal());
        }

        public static IEnumerable<StationAuditoriumEntity> WithVideoControl(IEnumerable<StationAuditoriumEntity> auditoriums, IEnumerable<int> examGlobalIds)
        {
            return auditoriums.Where(x => x.VideoControl);
        }

        public static IEnumerable<StationAuditoriumEntity> LimitPotencialShare(IEnumerable<StationAuditoriumEntity> auditoriums, IEnumerable<int> examGlobalIds)
        {
            return auditoriums.Where(x => x.LimitPotencial == LimitPotencial.Share);
        }

        /// <summary>
        /// Keeps an auditorium only when all its appointed exam ids are in examGlobalIds, so one
        /// with no appointments is kept; appointed {4,7} with ids {4} is dropped because 7 remains.
        /// </summary>
        public static IEnumerable<StationAuditoriumEntity> ExcludeApointedOtherExams(IEnumerable<StationAuditoriumEntity> auditoriums, IEnumerable<int> examGlobalIds)
        {
            // Materialized once so the caller's sequence is not re-enumerated for each auditorium.
            var exam = examGlobalIds.ToArray();
            foreach (var auditorium in auditoriums)
            {
                var except = auditorium.AppointmentExamGlobalIds.Except(exam).ToArray();
                if (!except.Any())
                {
                    yield return auditorium;
                }
            }

        }
    }
}
