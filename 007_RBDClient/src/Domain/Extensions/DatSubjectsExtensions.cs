/*
 * Subject-code helpers. Written and voice variants of a subject sit 20 codes apart, language
 * subjects are recognised by a residue of the code, and fixed code lists are exposed as arrays.
 */
using System.Linq;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Extensions
{
    public static class DatSubjectsExtensions
    {
        public static readonly int[] VoiceSubjectCodes = {29, 30, 31, 33, 34, 79, 80, 81, 83, 84};

        public static readonly int[] VoiceSubjectCodesQuasi = {-1};

        public static readonly int[] ForeignLangugeStandardSubjects = {-1};

        public static DatSubjects TryFindVoiceSubject(this DatSubjects subject)
        {
            // Example: code 9 looks up 29. DatExamsExtensions treats a null result as meaning
            // there is no voice variant.
            var voiceSubjectCode = subject.SubjectCode + 20;
            return DatSubjects.TryFind(voiceSubjectCode);
        }

        public static DatSubjects TryFindWrittenSubject(this DatSubjects subject)
        {
            // Despite its name, this variable holds the lower, written code: 29 gives 9.
            var voiceSubjectCode = subject.SubjectCode - 20;
            return DatSubjects.TryFind(voiceSubjectCode);
        }

        public static bool IsLingvo(this int subjectCode)
        {
            // The code is reduced modulo 50 and then modulo 20, so shifted variants map back to
            // one base. For example, 79 gives 29 and then 9, which is in the list.
            return new[] { 9, 10, 11, 13, 14 }.Contains(subjectCode % 50 % 20);
        }

        public static bool IsLingvo(this DatSubjects subject)
        {
            return DatSubjectsExtensions.IsLingvo(subject.SubjectCode);
        }
        /// <summary>
        /// если предметКод предполагает квазиустную форму, то возвращается код предмета в письменной форме, иначе исходный код
        /// </summary>        
        public static int GetBaseSubjectCode(int subjectCode)
        {
            var subject = DatSubjects.Find(subjectCode);
            // Example: a subject with code 59 and test type Gve returns 9. Any other test type
            // returns the code unchanged.
            if (subject.TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Gve)
                return subjectCode - 50;
            return subjectCode;
        }

        /// <summary>
        /// The array is rebuilt on every read. Union drops duplicates and keeps the
        /// VoiceSubjectCodes order, followed by the quasi codes.
        /// </summary>
        public static int[] VoiceAndQuasiSubjectCodes { get { return DatSubjectsExtensions.VoiceSubjectCodes.Union(DatSubjectsExtensions.VoiceSubjectCodesQuasi).ToArray(); } }

    }
}
