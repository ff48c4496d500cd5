using System.Linq;
using RBD.Client.Domain;

namespace RBD.Client.Forms.StuffOrder.Detail.RegionZakazAlgorithms
{
    /// <summary>
    /// Признаки экзамена для расчета резерва заявки региона.
    /// </summary>
    public static class DatExamsZakazExtensions
    {
        /// <summary>
        /// Экзамен проходит в первый день своего этапа и вида экзамена (основной, резервный):
        /// ни один экзамен того же этапа и вида не назначен на более раннюю дату. Экзамен без
        /// разбираемой даты первым не считается.
        /// </summary>
        public static bool IsFirstDayInWaveAndExamType(this DatExams exam)
        {
            var date = exam.ExamDateNormalize;
            if (!date.HasValue)
                return false;
            return !DatExams.FindAll().Any(x => x.WaveCode == exam.WaveCode
                                                && x.ExamType == exam.ExamType
                                                && x.ExamDateNormalize < date);
        }
    }
}
