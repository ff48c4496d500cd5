/*
 * Maps voice place types to display colours and converts an exam id to a place type. None and any
 * unlisted value come out transparent.
 */
using System.Drawing;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public static class VoicePlaceTypesExtensions
    {
        public static Color GetColor(this VoicePlaceTypes placeType)
        {
            switch (placeType)
            {
                case VoicePlaceTypes.English:
                    return Color.LightGreen;
                case VoicePlaceTypes.German:
                    return Color.LightPink;
                case VoicePlaceTypes.French:
                    return Color.DodgerBlue;
                case VoicePlaceTypes.Spanish:
                    return Color.LightGoldenrodYellow;
                default:
                    return Color.Transparent;
            }
        }

        public static VoicePlaceTypes ExamGlobalIdToPlaceType(int examGlobalId)
        {
            // Casts the exam's subject code straight to the enum, so place-type values must match
            // subject codes.
            return (VoicePlaceTypes)DatExams.Find(examGlobalId).SubjectCode.SubjectCode;
        }
    }
}
