/*
 * Merges import participants that the database already marks as duplicates of another participant
 * into that main participant. For each id, the main record is taken from the import set or loaded
 * from the database together with its exams, exam-site rows and school registrations. The
 * duplicate is then pointed at the main record. Its new wave-MainWaveCode exam-site rows are
 * excluded, and its wave exams, exam-site rows and registrations are copied to the main record as
 * new auto-created rows. Every row added or loaded is collected and linked once, after the loop,
 * by the matching linker.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Common.Enums;
using DtoExtensions = RBD.Client.Extensions.DtoExtensions;

namespace RBD.Client.Services.Import.Executors.Correctors.DuplicatesLogic
{
    /// <summary>
    /// Holds one extension method; it keeps no state between calls.
    /// </summary>
    public static class DuplicateNotImportButInDbLogic
    {
        /// <summary>
        /// Exams and exam-site rows whose ExamDto.WaveCode equals this value are the only ones
        /// excluded from the duplicate and copied to the main participant; school registrations are
        /// copied regardless of wave.
        /// </summary>
        private const int MainWaveCode = 3;

        /// <summary>
        /// Ids in pIds that have no import entity, no DbItem or no ParticipantDouble in the
        /// database are skipped without any change.
        /// </summary>
        public static void ApplyDuplicateNotImportButInDbLogic(this ImportDataSource source, HashSet<System.Guid> pIds)
        {
            //Дубли-не-импортируются-но-уже-в-базе
            var participantsIds = new HashSet<System.Guid>();
            // These three sets collect every DTO loaded or created here, so that the linkers after
            // the loop process only those rows.
            var peItems = new HashSet<ParticipantsExamsDto>();
            var peosItems = new HashSet<ParticipantsExamsOnStationDto>();
            var spItems = new HashSet<SchoolParticipantDto>();

            // Snapshots of the rows present before any change, used to avoid adding a database row
            // that the import already holds; rows added during the loop are not in them.
            var pe = new HashSet<ParticipantsExamsDto>();
            pe.UnionWith(source.ParticipantsExams.Select(c => c.Item));
            var peos = new HashSet<ParticipantsExamsOnStationDto>();
            peos.UnionWith(source.ParticipantsExamsOnStation.Select(c => c.Item));
            var sp = new HashSet<SchoolParticipantDto>();
            sp.UnionWith(source.SchoolParticipants.Select(c => c.Item));

            foreach (var id in pIds)
            {

                var duplicateItem = source.Participants.FirstOrDefault(c => c.DtoId == id);
                if (duplicateItem == null || duplicateItem.DbItem == null ||
                    !duplicateItem.DbItem.ParticipantDouble.HasValue) continue;
                // The main participant may already be in this import; only when it is not is it
                // loaded from the database below.
                var mainItem = source.Participants.FirstOrDefault(c => c.DtoId == duplicateItem.DbItem.ParticipantDouble.Value);
                if (mainItem == null)
                {
                    // The loaded participant's id goes into participantsIds so the participants
                    // linker handles it after the loop.
                    var rp = RbdParticipants.Find(duplicateItem.DbItem.ParticipantDouble.Value);
                    participantsIds.Add(duplicateItem.DbItem.ParticipantDouble.Value);
                    var dto = DtoExtensions.ToDto(rp);
                    mainItem = dto.ToImportEntity<ParticipantsDto, ImportParticipantEntity>();
                    source.Participants.Add(mainItem);

                    // The main participant's existing exams are loaded as well, so that the
                    // "already has this exam" checks further down see them.
                    var participantExams =
                        RbdParticipantsExams.FindDtoAllByParticipants(new[] { duplicateItem.DbItem.ParticipantDouble.Value });
                    foreach (var itemDto in participantExams)
                    {
                        if (!pe.Contains(itemDto))
                        {
                            peItems.Add(itemDto);
                            source.ParticipantsExams.Add(itemDto.ToImportEntity<ParticipantsExamsDto, ImportEntity<ParticipantsExamsDto>>());
                        }
                    }

                    var participantExamsOnStation =
                        RbdParticipantsExamsOnStation.FindDtoAllByParticipants(new[] { duplicateItem.DbItem.ParticipantDouble.Value });
                    foreach (var itemDto in participantExamsOnStation)
                    {
                        if (!peos.Contains(itemDto))
                        {
                            peosItems.Add(itemDto);
                            source.ParticipantsExamsOnStation.Add(itemDto.ToImportEntity<ParticipantsExamsOnStationDto, ImportEntity<ParticipantsExamsOnStationDto>>());
                        }
                    }

                    var schoolParticipants =
                        DtoExtensions.ToDto(RbdSchoolParticipant.FindAllByParticipant(duplicateItem.DbItem.ParticipantDouble.Value));
                    foreach (var itemDto in schoolParticipants)
                    {
                        if (!sp.Contains(itemDto))
                        {
                            spItems.Add(itemDto);
                            source.SchoolParticipants.Add(itemDto.ToImportEntity<SchoolParticipantDto, ImportEntity<SchoolParticipantDto>>());
                        }
                    }
                }

                // Document type names are resolved only for the message text; "---" is the
                // fallback value passed to Return when no document type matches.
                var duplicateItemDtType = source.DocumentTypes.FirstOrDefault(
                    x => x.Item.DocumentTypeCode == duplicateItem.Item.DocumentTypeCode).Return(x => x.Item.DocumentTypeName, "---");
                var mainItemDtType = source.DocumentTypes.FirstOrDefault(
                    x => x.Item.DocumentTypeCode == mainItem.Item.DocumentTypeCode).Return(x => x.Item.DocumentTypeName, "---");

                var mainItem1 = string.Format("{0} ({1}, {2} - {3})", mainItem.Item.FIO,
                    mainItemDtType, mainItem.Item.DocumentSeries, mainItem.Item.DocumentNumber);
                var duplicateItem1 = string.Format("{0} ({1}, {2} - {3})", duplicateItem.Item.FIO,
                    duplicateItemDtType, duplicateItem.Item.DocumentSeries, duplicateItem.Item.DocumentNumber);

                duplicateItem.AddInfo(string.Format("Участник отмечен в БД как дубль для: {0}", mainItem1));

                // DeleteType is taken from the database copy so the incoming row keeps the
                // deletion state stored for it.
                duplicateItem.Item.DeleteType = duplicateItem.DbItem.DeleteType;
                // The duplicate now references the main participant's DtoId, which may belong to a
                // record loaded from the database just above.
                duplicateItem.Item.ParticipantDouble = mainItem.DtoId;
                duplicateItem.Item.ParticipantDoubleDto = mainItem.Item;

                // New exam-site rows in wave MainWaveCode for this duplicate are excluded. They
                // are moved to the main participant below instead of being imported.
                foreach (var stationItem in source.ParticipantsExamsOnStation.Where(c => c.IsNew && c.Item.Participant == id && c.Item.ExamDto.WaveCode == MainWaveCode))
                {
                    stationItem.MarkExcludedFromImport(string.Format("Участник отмечен в БД как дубль для: {0}", mainItem1));
                }

                // The sets ending in 1 hold the duplicate's rows to move; the sets ending in 2
                // hold what the main participant already has, computed once before the copy loops.
                var peItems2 = new HashSet<ParticipantsExamsDto>();
                var spItems2 = new HashSet<SchoolParticipantDto>();
                var peosItems2 = new HashSet<ParticipantsExamsOnStationDto>();
                var pe1 = new HashSet<ParticipantsExamsDto>();
                var sp1 = new HashSet<SchoolParticipantDto>();
                var peos1 = new HashSet<ParticipantsExamsOnStationDto>();

                pe1.UnionWith(source.ParticipantsExams.Where(c => c.Item.Participant == id && c.Item.ExamDto.WaveCode == MainWaveCode)
                    .Select(c => c.Item));
                sp1.UnionWith(source.SchoolParticipants.Where(c => c.Item.Participant == id).Select(c => c.Item));
                peos1.UnionWith(source.ParticipantsExamsOnStation.Where(c => c.Item.Participant == id && c.Item.ExamDto.WaveCode == MainWaveCode).Select(c => c.Item));
                peItems2.UnionWith(source.ParticipantsExams.Where(c => c.Item.Participant == mainItem.DtoId).Select(c => c.Item));
                spItems2.UnionWith(source.SchoolParticipants.Where(c => c.Item.Participant == mainItem.DtoId).Select(c => c.Item));
                peosItems2.UnionWith(source.ParticipantsExamsOnStation.Where(c => c.Item.Participant == mainItem.DtoId).Select(c => c.Item));

                //обновим экзамены
                foreach (var peDto in pe1)
                {
                    // An exam is copied only if the main participant has no row for the same Exam;
                    // for example, with duplicate wave exams X and Y and main already holding X,
                    // only Y is added.
                    if (peItems2.Any(c => c.Exam == peDto.Exam)) continue;

                    var peDto2 = new ParticipantsExamsDto();
                    {
                        // A fresh DtoID makes the copy a separate row owned by the main
                        // participant; the duplicate's row itself is left in place.
                        peDto2.DtoID = System.Guid.NewGuid();
                        peDto2.Region = peDto.Region;
                        peDto2.Participant = mainItem.DtoId;
                        peDto2.Exam = peDto.Exam;
                        peDto2.CreateDate = peDto.CreateDate;
                        peDto2.UpdateDate = peDto.UpdateDate;
                    };

                    // Tracked in peItems so the exams linker after the loop processes the new row.
                    if (!peItems.Contains(peDto2)) peItems.Add(peDto2);
                    mainItem.IsChanged = true;
                    mainItem.AddInfo(string.Format("Добавлен экзамен из обновления дублирующей записи: {0}", duplicateItem1));

                    var duplicateItem2 = peDto2.ToImportEntity<ParticipantsExamsDto, ImportEntity<ParticipantsExamsDto>>();
                    duplicateItem2.IsNew = true;
                    duplicateItem2.AddInfo(string.Format("Новый экзамен из обновления дублирующей записи: {0}", duplicateItem1));
                    // An empty Guid with the "created automatically" label marks the row as
                    // generated here rather than read from an import file.
                    duplicateItem2.ImportSource = new ImportSourceFile(System.Guid.Empty, "Создано автоматически");
                    source.ParticipantsExams.Add(duplicateItem2);
                }

                //обновим регистрации
                foreach (var spDto in sp1)
                {
                    // A school is skipped when it is already the main participant's primary
                    // registration or one of its additional ones.
                    if (mainItem.Item.SchoolRegistration == spDto.School) continue;
                    if (spItems2.Any(c => c.School == spDto.School)) continue;

                    var spDto2 = new SchoolParticipantDto();
                    {
                        spDto2.DtoID = System.Guid.NewGuid();
                        spDto2.Region = spDto.Region;
                        spDto2.Participant = mainItem.DtoId;
                        spDto2.School = spDto.School;
                        spDto2.RegistrationDate = spDto.RegistrationDate;
                    };


                    if (!spItems.Contains(spDto2)) spItems.Add(spDto2);
                    mainItem.IsChanged = true;
                    mainItem.AddInfo(string.Format("Добавлена доп. регистрация из обновления дублирующей записи: {0}", duplicateItem1));

                    var mainItem2 = spDto2.ToImportEntity<SchoolParticipantDto, ImportEntity<SchoolParticipantDto>>();
                    mainItem2.IsNew = true;
                    mainItem2.AddInfo(string.Format("Новая доп. пегистрация из обновления дублирующей записи: {0}", duplicateItem1));
                    mainItem2.ImportSource = new ImportSourceFile(System.Guid.Empty, "Создано автоматически");
                    source.SchoolParticipants.Add(mainItem2);
                }

                //обновим ппэ
                foreach (var peosDto in peos1)
                {
                    // Unlike the source rows, the main participant's exam-site rows are matched by
                    // Exam in any wave, so an existing assignment for that exam blocks the copy.
                    if (peosItems2.Any(c => c.Exam == peosDto.Exam)) continue;

                    var peDto2 = new ParticipantsExamsOnStationDto();
                    {
                        peDto2.DtoID = System.Guid.NewGuid();
                        peDto2.Region = peosDto.Region;
                        peDto2.RegionDto = peosDto.RegionDto;
                        peDto2.Participant = mainItem.DtoId;
                        peDto2.Exam = peosDto.Exam;
                        // The Station is copied as-is, so the main participant is planned at the
                        // same exam site as the duplicate.
                        peDto2.Station = peosDto.Station;
                        peDto2.CreateDate = peosDto.CreateDate;
                        peDto2.UpdateDate = peosDto.UpdateDate;
                    };

                    if (!peosItems.Contains(peDto2)) peosItems.Add(peDto2);
                    mainItem.IsChanged = true;
                    mainItem.AddInfo(string.Format("Добавлено планирование в ППЭ из обновления дублирующей записи: {0}", duplicateItem1));

                    var duplicateItem2 = peDto2.ToImportEntity<ParticipantsExamsOnStationDto, ImportEntity<ParticipantsExamsOnStationDto>>();
                    duplicateItem2.IsNew = true;
                    duplicateItem2.AddInfo(string.Format("Новый экзамен из обновления дублирующей записи: {0}", duplicateItem1));
                    duplicateItem2.ImportSource = new ImportSourceFile(System.Guid.Empty, "Создано автоматически");
                    source.ParticipantsExamsOnStation.Add(duplicateItem2);
                }

                //Обновим регистрацию
                var subjects1 =
                    new HashSet<System.Guid>(source.SchoolParticipants.Where(c => c.Item.Participant == mainItem.DtoId)
                        .Select(c => c.Item.School))
                    {
                        mainItem.Item.SchoolRegistration
                    };

                // The set is rebuilt after the copy loop, so it includes registrations just added.
                // For example, if main has primary S1 and additional S2, a duplicate registered at
                // S3 yields a new S3 row, and a duplicate at S2 yields nothing.
                if (!subjects1.Contains(duplicateItem.Item.SchoolRegistration))
                {
                    var spDto2 = new SchoolParticipantDto();
                    {
                        spDto2.DtoID = System.Guid.NewGuid();
                        spDto2.Region = duplicateItem.Item.Region;
                        spDto2.Participant = mainItem.DtoId;
                        spDto2.School = duplicateItem.Item.SchoolRegistration;
                        // No source registration date exists for this case, so the current time is
                        // used.
                        spDto2.RegistrationDate = System.DateTime.Now;
                    };

                    if (!spItems.Contains(spDto2)) spItems.Add(spDto2);
                    mainItem.IsChanged = true;
                    mainItem.AddInfo(string.Format("Новая доп. регистрация из обновления дублирующей записи: {0}", duplicateItem1));

                    var mainItem2 = spDto2.ToImportEntity<SchoolParticipantDto, ImportEntity<SchoolParticipantDto>>();
                    mainItem2.IsNew = true;
                    mainItem2.AddInfo(string.Format("Новая доп. регистрация из обновления дублирующей записи: {0}", duplicateItem1));
                    mainItem2.ImportSource = new ImportSourceFile(System.Guid.Empty, "Создано автоматически");
                    source.SchoolParticipants.Add(mainItem2);
                }
            }

            // Linking runs once for all duplicates and only for groups that actually received
            // rows.
            if (participantsIds.Count > 0)
            {
                var linker = new ParticipantsLinker(source, ImportGroup.Participants, false);
                linker.Link(source.Participants.Where(c => participantsIds.Contains(c.DtoId)).ToList(), false);
            }

            if (peItems.Count > 0)
            {
                var linker = new ParticipantsExamsLinker(source, ImportGroup.ParticipantsExams3, false);
                linker.Link(source.ParticipantsExams.Where(c => peItems.Contains(c.Item)).ToList(), false);
            }

            // FillExists is called before Link for school registrations only; this linker is
            // created with the ParticipantsExams3 group, the same group the exams linker uses.
            if (spItems.Count > 0)
            {
                var linker = new SchoolParticipantsLinker(source, ImportGroup.ParticipantsExams3, false);
                linker.FillExists();
                linker.Link(source.SchoolParticipants.Where(c => spItems.Contains(c.Item)).ToList(), false);
            }

            if (peosItems.Count > 0)
            {
                var linker = new ParticipantsExamsOnStationLinker(source, ImportGroup.ParticipantsExamsOnStation, false);
                linker.Link(source.ParticipantsExamsOnStation.Where(c => peosItems.Contains(c.Item)).ToList(), false);
            }
        }
    }
}
