using System;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Отчет ПЛ-06 о назначении работников ППЭ: те же строки, что у ПЛ-06а (Pl06aReport), по всем
    /// ППЭ и ОО выбранного МСУ.
    /// </summary>
    public static class SWorkerPlanReport
    {
        public static SWorkerPlanItem[] GetItems(int wave, int[] examIds, Guid? governmentId, int? sWorkerPosition, TestTypeCode testType)
        {
            return Pl06aReport.GetItems(wave, examIds, governmentId, null, null, sWorkerPosition, testType);
        }
    }
}
