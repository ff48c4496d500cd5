/*
 * Builds the grid item the bunch editor shows for a station auditorium, copying its identity
 * fields and filling volume, specializations and group details from the entity.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Stations.AuditoriumEntityActions;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Common.Enums;
using System;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public static class StationAuditoriumEntityExtensions
    {
        public static StationAuditoriumItem ToGridEntity(this StationAuditoriumEntity auditorium, Guid bunchId)
        {
            return new StationAuditoriumItem
            {
                AuditoriumCode = auditorium.AuditoriumCode,
                AuditoriumId = auditorium.AuditoriumId,
                AuditoriumName = auditorium.AuditoriumName,
                ExamForm = auditorium.ExamForm,
                LimitPotencial = auditorium.LimitPotencial,
                Specializations = auditorium.GetSpecializationNames(),
                Volume = auditorium.ExamForm.ContainsFlag(ExamForm.Voice) ? auditorium.VoiceVolume : auditorium.Capacity,
                WrittenExamAppoints = auditorium.Collect<string>(new WrittenExamAppointSubjectsAuditoriumCollector()),
                OtherGroupName = auditorium.Collect<string>(new AlienGroupNameAuditoriumCollector(bunchId))
            };
        }
    }
}
