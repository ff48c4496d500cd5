/*
 * Flattens station appointments into one StationExamAppointEntity row per chosen exam, copying the
 * station's identity and flags next to each exam's technology choices. Rows are produced lazily,
 * so the stations are read only when the result is enumerated, and a fresh enumeration reflects
 * later changes to them.
 */
using RBD.Client.Domain.Extensions;
using System.Collections.Generic;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;

namespace RBD.Client.Common.Entity
{
    public static class StationAppointmentEntityExtensions
    {
        /// <summary>
        /// Mask applied to the station flags before their description is built, so only the flags
        /// it keeps are named in StationFlagNames.
        /// </summary>
        private const RBD.Common.Enums.StationFlags DisplayedStationFlags = (RBD.Common.Enums.StationFlags)1537;

        public static IEnumerable<StationExamAppointEntity> ToStationExamAppointEntity(this IEnumerable<StationAppointmentEntity> stations)
        {
            foreach (var x in stations)
            {
                foreach (var exam in x.AppointmentExam)
                {
                    // Exams whose Choose is false yield no row, so a station with no chosen exam
                    // contributes nothing.
                    if(exam.Choose)
                        yield return new StationExamAppointEntity() 
                        {
                            StationId = x.StationID,
                            StandardTechnology = exam.StandardTechnology,
                            ScanInStation = exam.ScanInStation,
                            PrintEvvetia = exam.PrintEvvetia,
                            StationCode = x.StationCode,
                            StationName = x.StationName,
                            SubjectName = exam.SubjectName,
                            SborScanInStation = x.StationFlags.ContainsFlag(RBD.Common.Enums.StationFlags.CanScanInPPE),
                            SborPrintEvvetia = x.StationFlags.ContainsFlag(RBD.Common.Enums.StationFlags.CanPrintEvvetia),
                            VoiceTechnology = exam.VoiceTechnology,
                            SubjectCode = exam.SubjectCode,
                            HasChange = exam.HasChange,
                            TestTypeCode = exam.TestTypeCode,
                            StationFlagNames = (x.StationFlags & DisplayedStationFlags).GetDescription(),
                        };
                }
            }

        }
    }
}
