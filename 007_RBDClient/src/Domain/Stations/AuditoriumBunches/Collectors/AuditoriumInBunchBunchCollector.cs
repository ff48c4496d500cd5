/*
 * Builds one AuditoriumInBunchDto per room of an auditorium bunch. Each record gets a new Guid,
 * the region code from the container service, the bunch id and an exam form chosen by the room's
 * role. Both Execute methods are lazy iterators: no records are built until the caller enumerates,
 * and enumerating again makes new records with new DtoID values and new timestamps.
 */
namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    using System.Collections.Generic;
    using TORNETOR.Client.Dto;
    using TORNETOR.Client.Dto.Interfaces;
    using RBD.Common.Enums;

    /// <summary>
    /// Сборщик аудиторий связки
    /// </summary>
    public class AuditoriumInBunchBunchCollector : IAuditoriumBunchCollector<IEnumerable<AuditoriumInBunchDto>>
    {
        /// <summary>
        /// Получает сервис кода региона
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                // The service is resolved again on every read. Each record built below therefore
                // makes its own container call instead of sharing one cached instance.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Выполняет сбор аудиторий
        /// </summary>
        /// <param name="bunch">Связка</param>
        /// <returns>
        /// Коллекция аудиторий связки
        /// </returns>
        public IEnumerable<AuditoriumInBunchDto> Execute(AuditoriumBunch bunch)
        {
            // Yields one record per voice room, in the order VoiceAuditoriums gives them. If that
            // collection is empty, the loop is skipped and output starts with the preparation
            // room.
            foreach (var stationAuditoriumEntity in bunch.VoiceAuditoriums)
            {
                // Oral rooms are marked ExamForm.Voice. CreateDate and UpdateDate come from two
                // separate DateTime.Now reads and can differ by a tick.
                yield return new AuditoriumInBunchDto
                                 {
                                     DtoID = System.Guid.NewGuid(),
                                     Region = Key.RegionCode,
                                     AuditoriumBunchId = bunch.Id,
                                     AuditoriumId = stationAuditoriumEntity.AuditoriumId,
                                     AuditoriumCode = stationAuditoriumEntity.AuditoriumCode,
                                     ExamForm = ExamForm.Voice, 
                                     CreateDate = System.DateTime.Now,
                                     UpdateDate = System.DateTime.Now
                                 };
            }

            // The preparation room is always emitted, tagged Distance, after all the voice rooms.
            // For example, a bunch with two voice rooms and no written room yields three records.
            yield return new AuditoriumInBunchDto
                             {
                                 DtoID = System.Guid.NewGuid(),
                                 Region = Key.RegionCode,
                                 AuditoriumBunchId = bunch.Id,
                                 AuditoriumId = bunch.PreparationAuditorium.AuditoriumId,
                                 AuditoriumCode = bunch.PreparationAuditorium.AuditoriumCode,
                                 ExamForm = ExamForm.Distance,
                                 CreateDate = System.DateTime.Now,
                                 UpdateDate = System.DateTime.Now
                             };

            // WrittenAuditorium is read only when WithWritten is true. For example, two voice
            // rooms plus a written room yield four records, and the Records entry comes last.
            if (bunch.WithWritten)
            {
                yield return new AuditoriumInBunchDto
                                 {
                                     DtoID = System.Guid.NewGuid(),
                                     Region = Key.RegionCode,
                                     AuditoriumBunchId = bunch.Id,
                                     AuditoriumId = bunch.WrittenAuditorium.AuditoriumId,
                                     AuditoriumCode = bunch.WrittenAuditorium.AuditoriumCode,
                                     ExamForm = ExamForm.Records,
                                     CreateDate = System.DateTime.Now,
                                     UpdateDate = System.DateTime.Now
                                 };
            }
        }

        /// <summary>
        /// Выполняет сбор аудиторий
        /// </summary>
        /// <param name="bunch">Связка</param>
        /// <returns>
        /// Коллекция аудиторий связки
        /// </returns>
        public IEnumerable<AuditoriumInBunchDto> Execute(AuditoriumBunchSingleton bunch)
        {
            // A singleton bunch yields exactly one Voice record for its single room, with no
            // preparation or written entries.
            yield return new AuditoriumInBunchDto
            {
                DtoID = System.Guid.NewGuid(),
                Region = Key.RegionCode,
                AuditoriumBunchId = bunch.Id,
                AuditoriumId = bunch.Auditorium.AuditoriumId,
                AuditoriumCode = bunch.Auditorium.AuditoriumCode,
                ExamForm = ExamForm.Voice,
                CreateDate = System.DateTime.Now,
                UpdateDate = System.DateTime.Now
            };
        }
    }
}
