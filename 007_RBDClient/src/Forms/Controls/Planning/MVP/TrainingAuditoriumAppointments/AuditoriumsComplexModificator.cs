using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    /// <summary>
    /// Rebuilds a room group while leaving the original set unchanged.
    /// </summary>
    public static class AuditoriumsComplexModificator
    {
        public static AuditoriumSet ReplaceLastAuditorium(AuditoriumSet complex, StationAuditoriumEntity auditorium)
        {
            // An empty group cannot have a last room to replace.
            if (complex.AuditoriumCount == 0)
                throw new System.ApplicationException("Нет аудиторий");

            //перезаполнение аудиторного комплекса (из-за того, что есть неопределенное кол-во всегда должны быть объединены две последние аудитории в одну)
            var auditoriums = complex.Auditoriums.Take(complex.AuditoriumCount - 1).ToList();
            // Keeps all rooms but the last and appends the given one. For example, a group of 3
            // rooms becomes the first 2 plus the new room.
            auditoriums.Add(auditorium);
            return AuditoriumSet.Create(auditoriums);
        }
    }
}
