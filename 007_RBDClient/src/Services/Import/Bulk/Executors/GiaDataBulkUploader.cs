/*
 * Unpacks a region archive into the temp folder, then loads it type by type between a drop and a
 * restore of the database indexes. For each bulk type, in load order, WriteRegionDataToDb looks
 * for that type's XML file and hands it to LoadType. LoadType deserializes the records, lets the
 * shared collector turn the accepted ones into rows of a table shaped like the destination,
 * bulk-copies them and records the outcome in the wizard's source. One linker and one collector
 * serve every type. The source reaches the wizard only after every type has loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.Bulk.Linker;
using RBD.Client.Services.Import.Bulk.Visitors;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Consolidation;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Bulk.Executors
{
    /// <summary>
    /// Loads a region's bulk archive (the zip of XML files that GiaDataBulkExporter writes, one
    /// file a DTO type, "{region}_{file name}.xml") into the database: type by type, parents before
    /// the records that refer to them, each record is checked and linked by BulkTableCollector and
    /// the rows it accepts go to the type's bulk table through SqlBulkCopy. What the archive held
    /// is handed to the wizard as one deserialized source: per type one hidden record that counts
    /// the rows loaded (GiaUploadedItemsCount), and each record left out, broken or excluded, with
    /// the reason.
    /// </summary>
    public class GiaDataBulkUploader
    {
        /// <summary>
        /// The order of the load: a record's references are loaded before it. Bulk types not named
        /// here follow in no particular order.
        /// </summary>
        private static readonly Type[] LoadOrder =
        {
            typeof(CurrentRegionDto), typeof(CurrentRegionAddressDto), typeof(GovernmentsDto), typeof(AddressDto),
            typeof(AreasDto), typeof(PCentersDto), typeof(SchoolsDto), typeof(SchoolAddressDto), typeof(StationsDto),
            typeof(StationPropertiesDto), typeof(AuditoriumsDto), typeof(AuditoriumsSubjectsDto), typeof(PlacesDto),
            typeof(AuditoriumBunchDto), typeof(AuditoriumInBunchDto), typeof(ExpertsDto), typeof(ExpertsSubjectsDto),
            typeof(StationWorkersDto), typeof(StationWorkersSubjectsDto), typeof(StationWorkersAccreditationDto),
            typeof(StationWorkerPropertyDto), typeof(StationWorkerDocumentsDto), typeof(StationWorkerOnStationDto),
            typeof(ParticipantsDto), typeof(ParticipantPropertiesDto), typeof(ParticipantDocumentsDto),
            typeof(ParticipantsProfilingSubjectDto), typeof(SchoolParticipantDto), typeof(ParticipantsExamsDto),
            typeof(ParticipantsExamsOnSchoolDto), typeof(StationsExamsDto), typeof(StationsExamsPropertiesDto),
            typeof(StationExamAuditoryDto), typeof(ParticipantsExamsOnStationDto), typeof(ParticipantsExamPlacesOnStationDto),
            typeof(ParticipantsVerbalExamPlacesOnStationDto), typeof(StationWorkerOnExamDto), typeof(ExpertsExamsDto),
            typeof(ReportJournalDto), typeof(CertificateKeysDto), typeof(DatsGroupsDto), typeof(DatsBordersDto),
            typeof(HumanTestsDto), typeof(ComplectsDto), typeof(SubComplectsDto), typeof(SubTestsDto),
            typeof(SheetsCDto), typeof(SheetsDDto), typeof(AnswersDto), typeof(MarksDto), typeof(MarksCDto),
            typeof(MarksDDto), typeof(FinalMarksCDto), typeof(FinalMarksDDto), typeof(AltsDto), typeof(AppealsDto),
            typeof(AppealTasksDto), typeof(PrnfCertificatePrintMainDto)
        };

        /// <summary>
        /// Used for the index drop and restore, the schema query and each SqlBulkCopy.
        /// </summary>
        private readonly string _connectionString;

        public GiaDataBulkUploader(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Throws InvalidDataException when the archive cannot be unpacked, before the database is
        /// touched.
        /// </summary>
        public void WriteRegionDataToDb(FileInfo file)
        {
            MessageManager.SendInfoMessage(string.Format("Загрузка файла {0}...", file.Name));
            // Clearing first keeps XML left from an earlier archive from matching a type's suffix
            // below.
            FolderService.ClearTempFolder();
            if (!Compressor.UnZipFiles(file.FullName, FolderService.TempFolderPath))
                throw new InvalidDataException(string.Format("Не удалось распаковать архив {0}", file.Name));

            // Files are searched in every subdirectory of the temp folder.
            var xmlFiles = new DirectoryInfo(FolderService.TempFolderPath).GetFiles("*.xml", SearchOption.AllDirectories);
            var types = GetBulkTypes().ToList();
            var source = new DeserializedData(new ImportSourceFile(Guid.NewGuid(), file, SourceType.File),
                                              new SenderInfo { SenderType = ImportSenderType.GIA });
            // There is one step per bulk type, and types without a file also step, so the progress
            // reaches its end.
            MessageManager.SetUpProgress(types.Count);

            // The restore sits in the finally below, so the indexes come back even when a type
            // fails to load.
            GiaDataBulkUploadExecutor.DropIndexes(_connectionString);
            try
            {
                // The linker and collector live across the whole loop, so what earlier types gave
                // is still held while later types are collected. The linker is disposed when the
                // loop ends.
                using (var linker = new BulkObjectsLinker())
                {
                    var collector = new BulkTableCollector(linker);
                    foreach (var type in types)
                    {
                        // For a bulk file name N the suffix is "_N.xml", so "{region}_N.xml"
                        // matches whatever the region prefix is. Case is ignored, and when several
                        // files match, the first found is used.
                        var suffix = "_" + Extensions.GetBulkFileName(type) + ".xml";
                        var typeFile = xmlFiles.FirstOrDefault(c => c.Name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
                        // A type with no file gets no rows and no counter record.
                        if (typeFile != null)
                            LoadType(type, typeFile, collector, source.Data);
                        MessageManager.DoProgressStep();
                    }
                }
            }
            finally
            {
                GiaDataBulkUploadExecutor.RestoreIndexes(_connectionString);
            }

            // Reached only when no type threw; after a failure the wizard gets no source from this
            // archive.
            DataSourceManager.DeserializedSources.Add(source);
        }

        private void LoadType(Type type, FileInfo typeFile, BulkTableCollector collector, ImportDataSource data)
        {
            var tableName = Extensions.GetBulkTableName(type);
            // The whole file is deserialized into memory before any row is built.
            var dtos = Read(type, typeFile);

            var table = new DataTable(tableName);
            // TOP 0 returns no rows, so FillSchema only gives the table the destination's columns
            // and types, into which the collector writes rows.
            using (var adapter = new SqlDataAdapter(string.Format("SELECT TOP 0 * FROM [{0}]", tableName), _connectionString))
                adapter.FillSchema(table, SchemaType.Source);
            // The table is set first and the broken items cleared next, so the counts and records
            // below cover this type only.
            collector.Set(table);
            collector.BrokenItems.Clear();

            // Records that are not collector accepters are passed over without a message.
            foreach (var dto in dtos.OfType<IDtoCollectorAccepter>())
                dto.Collect(collector);

            // An empty table is not sent to the server.
            if (table.Rows.Count > 0)
            {
                // BulkCopyTimeout 0 sets no time limit on the copy.
                using (var copy = new SqlBulkCopy(_connectionString) { DestinationTableName = tableName, BulkCopyTimeout = 0 })
                {
                    // Columns are mapped by name, so the order of the server's columns does not
                    // matter.
                    foreach (DataColumn column in table.Columns)
                        copy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                    copy.WriteToServer(table);
                }
            }

            MessageManager.SendInfoMessage(string.Format("{0}: загружено {1}, некорректных {2}, исключённых {3}",
                                                         typeFile.Name, table.Rows.Count,
                                                         collector.BrokenItems.Count(c => c.ExcludeType == BrokenDto.ExcludeTypeEnum.Broken),
                                                         collector.BrokenItems.Count(c => c.ExcludeType == BrokenDto.ExcludeTypeEnum.Excluded)));
            // Runs even when no row was loaded, so the counter record shows 0.
            Record(data, type, table.Rows.Count, collector.BrokenItems);
        }

        internal static IEnumerable<DtoBase> Read(Type type, FileInfo typeFile)
        {
            // The array of the type is read under the root tag the type's bulk attributes name.
            // CheckCharacters off lets characters that XML forbids be read rather than stop the
            // file.
            var serializer = new XmlSerializer(type.MakeArrayType(), new XmlRootAttribute(Extensions.GetBulkRootTagName(type)));
            using (var reader = XmlReader.Create(typeFile.FullName, new XmlReaderSettings { CheckCharacters = false }))
                return ((IEnumerable)serializer.Deserialize(reader)).Cast<DtoBase>().ToList();
        }

        /// <summary>
        /// Puts what the load of a type gave into the type's collection of the wizard's data: the
        /// hidden record counting the rows loaded, and the records left out with their reasons.
        /// </summary>
        private static void Record(ImportDataSource data, Type type, int uploaded, IEnumerable<BrokenDto> leftOut)
        {
            // Takes the first public property of ImportDataSource whose type is a generic list of
            // records wrapping this DTO type. If there is none, nothing of this type is recorded.
            var property = typeof(ImportDataSource).GetProperties()
                .FirstOrDefault(p => p.PropertyType.IsGenericType && typeof(IList).IsAssignableFrom(p.PropertyType)
                                     && EntityDtoType(p.PropertyType.GetGenericArguments()[0]) == type);
            if (property == null)
                return;
            var entityType = property.PropertyType.GetGenericArguments()[0];
            var collection = (IList)property.GetValue(data, null);

            // The counter wraps a new empty DTO through the record type's DTO constructor. It is
            // hidden and carries only the count.
            var counter = (IImportEntity)Activator.CreateInstance(entityType, Activator.CreateInstance(type));
            counter.IsHidden = true;
            // The record type must have a GiaUploadedItemsCount property, or GetProperty gives
            // null and the call throws.
            entityType.GetProperty("GiaUploadedItemsCount").SetValue(counter, uploaded, null);
            collection.Add(counter);

            foreach (var item in leftOut)
            {
                var entity = (IImportEntity)Activator.CreateInstance(entityType, item.Dto);
                // Broken records are marked broken with a warning. Any other reason counts as an
                // exclusion, added with |= so flags already set are kept, and the message is added
                // as information.
                if (item.ExcludeType == BrokenDto.ExcludeTypeEnum.Broken)
                {
                    entity.IsBroken = true;
                    ((Exceptions.ExceptionHolder)entity).AddWarning(item.Message, true);
                }
                else
                {
                    entity.Exclusion |= ExclusionType.ExclusionOfParticipants;
                    entity.AddInfo(item.Message);
                }
                collection.Add(entity);
            }
        }

        /// <summary>The DTO type an import record type wraps (ImportEntity&lt;T&gt; or a class derived from it).</summary>
        private static Type EntityDtoType(Type entityType)
        {
            // Walks up the base types. For a class deriving from ImportEntity<SchoolsDto>, the
            // walk returns SchoolsDto. A type with no such base gives null and matches no DTO
            // type.
            for (var t = entityType; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ImportEntity<>))
                    return t.GetGenericArguments()[0];
            return null;
        }

        private static IEnumerable<Type> GetBulkTypes()
        {
            // Bulk types are the concrete DtoBase subclasses that are collector accepters and have
            // a bulk table.
            var bulkTypes = typeof(DtoBase).Assembly.GetTypes()
                .Where(c => !c.IsAbstract && c.IsSubclassOf(typeof(DtoBase)) && typeof(IDtoCollectorAccepter).IsAssignableFrom(c)
                            && Extensions.GetBulkTable(c) != null)
                .ToList();
            // Types in LoadOrder come first and in its order; bulk types missing from LoadOrder
            // follow. Entries of LoadOrder that are not bulk types are dropped.
            return LoadOrder.Where(bulkTypes.Contains).Concat(bulkTypes.Except(LoadOrder));
        }

        /// <summary>
        /// Each service below is resolved from its container at every access, not cached.
        /// </summary>
        private static IFolderService FolderService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); }
        }

        private static ICompressFiles Compressor
        {
            get { return WinsdorContainer.GetContainer.Resolve<ICompressFiles>(); }
        }

        private static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }

        private static WizardDataSourceManager DataSourceManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
        }
    }
}
