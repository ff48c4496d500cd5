/*
 * Answers whether the given exams need chemistry laboratories and whether the region's chemical
 * lab scheme is unset. ChemicalLabControl is fixed at false, so NeedLaboratories returns false
 * before querying exams.
 */
using NHibernate.Linq;
using RBD.Client.Domain;
using System.Linq;
using Exam = RBD.Client.Domain.DatExams;

namespace RBD.Client.Services
{
    public static class RbdSettings
    {
        // 2 - требуется эксперт
        public const int ChemicalExpertRequired = 2;

        public static bool ChemicalLabControl => false;

        public static bool NeedLaboratories(int examGlobalId)
        {
            return NeedLaboratories(new[] { examGlobalId });
        }

        /// <summary>
        /// Past the flag, a true result needs an exam among the IDs with subject code 4; the first
        /// such exam decides, and its test type code must be 4.
        /// </summary>
        public static bool NeedLaboratories(this int[] examGlobalIds)
        {
            if (!ChemicalLabControl)
                return false;

            var exam = Exam.FindAll().Where(x => examGlobalIds.Contains(x.ExamGlobalID));
            var chemicalExam = exam.FirstOrDefault(x => x.SubjectCode.SubjectCode == 4);
            if (chemicalExam == null)
                return false;

            //химия может быть ввиде эксперимента с пробирками или с практии. Практику не учитываем
            if (chemicalExam.TestTypeCode != 4)
                return false;

            return true;
        }

        public static bool ChemicalSchemeNotDefine()
        {
            // A missing or empty setting counts as not defined.
            var scheme = RbdRegionSettings.GetSetting(RegionSettingType.ChemicalLabControl);
            return string.IsNullOrEmpty(scheme);
        }
    }
}
