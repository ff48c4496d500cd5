using System;
using RBD.Client.Domain.Extensions;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments;

namespace RBD.Client.Domain.Stations.AuditoriumEntityActions
{
    public static class ExamPlaceTypeExtensions
    {
        /// <summary>
        /// The kind of an oral place by the language of the exam it is appointed to (the kinds are
        /// the oral subjects' codes; a quasi-oral subject counts as its written one). An unknown
        /// exam or another subject gives None.
        /// </summary>
        public static VoicePlaceTypes ExamGlobalIdToPlaceType(this int examGlobalId)
        {
            var exam = DatExams.TryFind(examGlobalId);
            if (exam == null || exam.SubjectCode == null)
                return VoicePlaceTypes.None;
            var subjectCode = DatSubjectsExtensions.GetBaseSubjectCode(exam.SubjectCode.SubjectCode);
            return Enum.IsDefined(typeof(VoicePlaceTypes), subjectCode) ? (VoicePlaceTypes)subjectCode : VoicePlaceTypes.None;
        }
    }
}
