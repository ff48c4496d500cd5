/*
 * Decides whether a technology may be offered for an exam, for both the exam model and the
 * flattened row, with the same rule keyed on whether the subject code is a voice subject.
 */
using RBD.Client.Domain.Extensions;
using System;
using System.Linq;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;

namespace RBD.Client.Common.Entity
{
    public static class StationAppointmentExamExtensions
    {
        public static bool CanTechnology(this StationAppointmentExam item, ExamTechnology technology)
        {
            var isVoice = DatSubjectsExtensions.VoiceSubjectCodes.Contains(item.SubjectCode);
            // Standard is refused for voice subjects and Voice is allowed only for them; any other
            // technology, such as ScanInPpe, is always allowed.
            switch (technology)
            {
                case ExamTechnology.Standard:
                    return !isVoice;
                case ExamTechnology.Voice:
                    return isVoice;
                default:
                    return true;
            }
        }

        public static bool CanTechnology(this StationExamAppointEntity item, ExamTechnology technology)
        {
            var isVoice = DatSubjectsExtensions.VoiceSubjectCodes.Contains(item.SubjectCode);
            switch (technology)
            {
                case ExamTechnology.Standard:
                    return !isVoice;
                case ExamTechnology.Voice:
                    return isVoice;
                default:
                    return true;
            }
        }
    }
}
