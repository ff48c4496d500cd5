/*
 * Turns a stored bunch record and its auditorium links into a domain bunch object. The links are
 * split by exam form into preparation, written and voice id lists, and the voice list must not be
 * empty. The bunch type then decides which concrete class is built from the matching station
 * auditorium records. Header fields from the record are copied onto the result afterwards,
 * whatever its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.StationsQueries;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Extensions
{
    public static class AuditoriumBunchDtoExtensions
    {
        public static AuditoriumBunchBase ToAuditoriumBunch(this AuditoriumBunchEntity bunchEntity, ICollection<AuditoriumInBunchEntity> auditoriumsInBunch, ICollection<StationAuditoriumEntity> auditoriumsDto)
        {
            var preparationIds = auditoriumsInBunch.Where(x => x.ExamForm == ExamForm.Preparation).Select(x => x.AuditoriumId).ToArray();
            var writtenIds = auditoriumsInBunch.Where(x => x.ExamForm == ExamForm.Written).Select(x => x.AuditoriumId).ToArray();
            var voiceIds = auditoriumsInBunch.Where(x => x.ExamForm == ExamForm.Voice).Select(x => x.AuditoriumId).ToArray();

            if (!voiceIds.Any()) { throw new ApplicationException("В группе нет устных аудиторий"); }

            // This is a deferred query, so it is enumerated only when the bunch constructor
            // consumes it, against auditoriumsDto as it is at that time.
            var voiceAuditoriums = auditoriumsDto.Where(x => voiceIds.Contains(x.AuditoriumId));

            AuditoriumBunchBase bunch = null;
            if (bunchEntity.BunchType == AuditoriumBunchType.Standard)
            {
                // Only the first preparation link is used. First throws InvalidOperationException
                // when there is no preparation link or no station auditorium with that id.
                var parepAudDto = auditoriumsDto.First(x => x.AuditoriumId == preparationIds.First());
                StationAuditoriumEntity writtenAudDto = null;
                // A written auditorium is optional, so writtenAudDto stays null when no written
                // link exists.
                if (writtenIds.Any())
                {
                    writtenAudDto = auditoriumsDto.First(x => x.AuditoriumId == writtenIds.First());
                }
                bunch = new AuditoriumBunch(voiceAuditoriums, parepAudDto, writtenAudDto);
            }
            else if (bunchEntity.BunchType == AuditoriumBunchType.Singleton)
            {
                bunch = new AuditoriumBunchSingleton(voiceAuditoriums.First());
            }

            bunch.Id = bunchEntity.AuditoriumBunchId;
            bunch.GroupName = bunchEntity.BunchName;
            bunch.GroupDescription = bunchEntity.BunchDescription;
            bunch.Priority = bunchEntity.Priority;
            bunch.LimitPotencial = bunchEntity.LimitPotencial;
            bunch.ExamDate = bunchEntity.ExamDate;
            return bunch;
        }
    }
}
