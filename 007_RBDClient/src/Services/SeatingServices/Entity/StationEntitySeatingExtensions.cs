/*
 * Reports whether a station's seating still lacks chemical experts, checking only when chemical
 * lab control is on and a chemistry exam is among its auditoriums' exams.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.Entity
{
    public static class StationEntitySeatingExtensions
    {
        public static bool IsChemicalExpertAppointIncomplete(this StationEntitySeating entity)
        {
            if (!RbdSettings.ChemicalLabControl)
            {
                return false;
            }

            var examGlobalIds = new HashSet<int>();
            foreach (var auditoryEntity in entity.Auditory)
            {
                // Each auditorium holds several exam ids; the set keeps each exam once however
                // many rooms share it.
                examGlobalIds.UnionWith(auditoryEntity.ExamGlobalId);
            }

            var codes = DatExams
                .FindAll(examGlobalIds.ToArray())
                .Select(x => x.SubjectCode.SubjectCode);

            if (!codes.Contains((int)ExamCode.Chemistry))
            {
                return false;
            }

            // Fewer than two appointed experts counts as incomplete.
            return entity.ChemicalExpertAppointed < 2;
        }

    }
}
