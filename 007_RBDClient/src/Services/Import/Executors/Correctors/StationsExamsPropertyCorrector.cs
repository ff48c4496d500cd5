/*
 * Builds playback property records for station–exam rows imported from CSV by turning the bits of
 * each row's technology code into separate property entities. The extension method picks CSV rows
 * with a positive code and keeps only Ege exams. It tests each flag bit and passes every match to
 * a factory that builds one entity per flag. The new entities are appended to the data source's
 * property list. The date and settings services are resolved from their containers on every
 * property access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class StationsExamsPropertyCorrector
    {
        /// <summary>
        /// Mutates source by appending to StationsExamsProperties, so running it twice adds
        /// duplicate entries with fresh IDs.
        /// </summary>
        public static void ScvFillStationsExamsProperty(this ImportDataSource source)
        {
            // The query is lazy and only runs when the foreach below enumerates it.
            IEnumerable<StationsExamsDto> stationsExamsDtos = source.StationsExams
                    .Where(x => x.ImportSource.SourceType == SourceType.CVS)
                    .Select(x => x.Item)
                    .Where(x => x.TechnologyCode > 0);

            var props = new List<ImportEntity<StationsExamsPropertiesDto>>();

            foreach (var item in stationsExamsDtos)
            {
                var exam = DatExams.Find(item.Exam);

                // Only ЕГЭ (Ege) exams get playback properties; the exam must be found by
                // DatExams.Find, since its result is used without a null check.
                if (exam.TestTypeCode != (int)TestTypeCode.Ege)
                {
                    continue;
                }

                // Each set bit gives one entity. For example, with the Broadcasting and
                // YandexStand bits set, a non-voice Ege exam gets two entities.
                if ((item.TechnologyCode & (int)PlaybackAudio.Broadcasting) > 0)
                {
                    props.Add(CreateStationsExamsPropertiesDto(item, StationExamPropertyType.BroadcastingPlayback));
                }

                // Voice exams stop after the broadcasting check, so their Yandex and Dolby bits
                // are ignored.
                if (DatExams.IsVoiceExam(item.Exam))
                {
                    continue;
                }

                if ((item.TechnologyCode & (int)PlaybackAudio.YandexStand) > 0)
                {
                    props.Add(CreateStationsExamsPropertiesDto(item, StationExamPropertyType.YandexPlayback));
                }

                if ((item.TechnologyCode & (int)PlaybackAudio.DolbyMedicalStand) > 0)
                {
                    props.Add(CreateStationsExamsPropertiesDto(item, StationExamPropertyType.DolbyMedicalPlayback));
                }
            }

            // When nothing matched, the source list is left untouched.
            if (props.Count > 0)
            {
                source.StationsExamsProperties.AddRange(props);
            }
        }

        private static ImportEntity<StationsExamsPropertiesDto> CreateStationsExamsPropertiesDto(StationsExamsDto item
            , StationExamPropertyType property)
        {
            // PropertyValue "1" records the flag as present, and the two dates come from two
            // separate reads of the date service.
            var dto = new StationsExamsPropertiesDto
                             {
                                 DtoID = Guid.NewGuid(),
                                 Station = item.Station,
                                 Exam = item.Exam,
                                 PropertyType = (int)property,
                                 PropertyValue = "1",
                                 Region = item.Region,
                                 CreateDate = DateTimeService.Now,
                                 UpdateDate = DateTimeService.Now
                                 ,
                             };

            // Each entity gets its own ImportSourceFile with an empty ID and the CSV source type.
            var result = dto.ToImportEntity<StationsExamsPropertiesDto, ImportEntity<StationsExamsPropertiesDto>>(new ImportSourceFile(Guid.Empty, "Параметры из CSV", SourceType.CVS));

            dto.IsNew = true;
            return result;
        }

        public static WizardSettingsManager WizardSettings
        {
            // Resolves a manager on every access rather than caching one.
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        private static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }
    }
}
