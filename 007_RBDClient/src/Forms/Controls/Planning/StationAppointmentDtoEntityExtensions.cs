using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Потребность ППЭ в работниках должности, как ее показывает и использует назначение работников.
    /// Для устной части потребность посчитана моделированием рассадки работников
    /// (WorkerCountVoiceNeed и WorkerDeficit по ролям); она не задана, если рассадить не удалось.
    /// Для остальных экзаменов это нехватка по аудиториям (AbsoluteWorkerNeeded).
    /// </summary>
    public static class StationAppointmentDtoEntityExtensions
    {
        /// <summary>
        /// Потребность для показа: число, «?» — для устной части посчитать нельзя (не хватает
        /// аудиторий), «---» — на дату ЕГЭ в ППЭ нет аудиторий для устной части.
        /// </summary>
        public static string GetWorkerNeed(this StationAppointmentDtoEntity item, GiaForm giaForm, WorkerPositionCode? position, WorkerRoleCode? role)
        {
            if (giaForm == GiaForm.StandardAndVoice && item.VoiceAuditoryCount == 0)
                return "---";
            if (!item.WorkerCountVoiceNeed.HasValue)
                return "?";
            return (role.HasValue ? item.WorkerDeficit.GetWorkerDeficitByRole(role) : item.WorkerCountVoiceNeed.Value).ToString();
        }

        /// <summary>
        /// Сколько работников должности еще нужно ППЭ; не меньше нуля. Руководитель ППЭ один:
        /// нужен, пока никто не назначен.
        /// </summary>
        public static int GetWorkerNeedInt(this StationAppointmentDtoEntity item, GiaForm giaForm, WorkerPositionCode position)
        {
            if (position == WorkerPositionCode.Manager)
                return item.WorkerCount > 0 ? 0 : 1;
            var need = item.WorkerCountVoiceNeed.HasValue ? item.WorkerCountVoiceNeed.Value : item.AbsoluteWorkerNeeded;
            return Math.Max(0, need);
        }

        /// <summary>
        /// Общая потребность выбранных ППЭ; без должности — ноль.
        /// </summary>
        public static int GetWorkerNeed(this IEnumerable<StationAppointmentDtoEntity> items, GiaForm giaForm, WorkerPositionCode? position)
        {
            return position.HasValue ? items.Sum(x => x.GetWorkerNeedInt(giaForm, position.Value)) : 0;
        }
    }
}
