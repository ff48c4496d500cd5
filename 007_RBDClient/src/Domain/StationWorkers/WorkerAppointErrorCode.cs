/*
 * Enumerates outcomes of appointing a station worker, each error value carrying a Russian
 * Description text for display. Values are implicit, 0 through 5 in declaration order, so
 * inserting a member shifts the numbers of all later ones.
 */
using System.ComponentModel;

namespace RBD.Client.Domain.StationWorkers
{
    public enum WorkerAppointErrorCode
    {
        /// <summary>
        /// None is the only member without a Description attribute and, as value 0, is the default.
        /// </summary>
        None,
        [Description("совпадает предметная специализация")]
        SameSpecialization,
        [Description("не совпадает предметная специализация")]
        NotSameSpecialization,
        [Description("назначение работника ППЭ в должности 'Спец. по инструктажу и лаб.раб.' возможно проводить только на экзамены по Физике, Химии и Информатике")]
        LaborantNotNeed,
        [Description("назначение работника ППЭ в должности 'Эксперт, оценивающий лаб.раб. по химии' возможно проводить только на экзамен по Химии")]
        ChemicalExpertNotNeed,
        [Description("назначение работника ППЭ в должности 'Эксперт по лабораторным работам' возможно проводить только на экзамены по Физике, Химии и Информатике")]
        LaborantExpertNotNeed
    }
}
