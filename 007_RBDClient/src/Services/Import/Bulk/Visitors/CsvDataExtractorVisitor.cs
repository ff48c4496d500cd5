/*
 * Each Visit pairs the DTO with its record and hands both to Read. Read pulls one logical record
 * from ReadCsv, matches its fields by position to the DTO's cached column list, converts each with
 * Parse, then overwrites the region. The reader and the Line counter advance with every visit.
 * Visits must therefore come in the order the file's lines hold the DTO kinds, one visit per
 * record, and a visit after the end keeps returning null. The column lists are cached statically,
 * so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using LINQtoCSV;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Extensions;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Consolidation;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    /// <summary>
    /// Reads the CSV files of an import one record a visit: the DTO visited says what the next line
    /// of the file holds. A line is the DTO's [CsvColumn] fields in FieldIndex order, separated by
    /// '#' and quoted as the client's own CSV writer (CSVExporter) writes them; a line with another
    /// number of fields, or a field that does not parse, is kept as a broken record with a CSV error
    /// naming the line. The region of every record is the key's. null means the file has no more
    /// lines. Readers of other layouts (PpeDataExtractorVisitor) override the visits they read
    /// otherwise, with ReadCsv, Line, Source, Key and the field parsers of CsvFieldExtensions.
    /// </summary>
    public class CsvDataExtractorVisitor : IDtoProcessVisitor<IImportEntity>
    {
        /// <summary>
        /// Inside a quoted field this character is kept as text rather than splitting.
        /// </summary>
        private const char Separator = '#';
        /// <summary>
        /// One ordered list of column name and property per DTO type, built once by GetColumns. It
        /// is shared by all readers, so it is only touched under its own lock.
        /// </summary>
        private static readonly Dictionary<Type, List<KeyValuePair<string, PropertyInfo>>> Columns =
            new Dictionary<Type, List<KeyValuePair<string, PropertyInfo>>>();

        /// <summary>
        /// Read forward only: one call to ReadCsv may consume several physical lines.
        /// </summary>
        private readonly StreamReader _reader;
        private readonly ImportSourceFile _source;

        /// <summary>
        /// The caller keeps ownership of the reader; nothing here closes it.
        /// </summary>
        public CsvDataExtractorVisitor(StreamReader reader, ImportSourceFile source)
        {
            _reader = reader;
            _source = source;
        }

        /// <summary>The number of the last line read.</summary>
        public int Line { get; private set; }

        /// <summary>
        /// Stamped on every record in Read as its ImportSource, including records with a wrong
        /// column count.
        /// </summary>
        protected ImportSourceFile Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Resolved from the container on each access; Read takes its RegionCode.
        /// </summary>
        protected static IKeyCode Key
        {
            get { return RBD.WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>The field's name as the DTO describes it, for the error messages.</summary>
        protected static string Description<T>(Expression<Func<T, object>> property)
        {
            return TypeExtensions.Description(property);
        }

        /// <summary>
        /// The fields of the next line that holds anything (empty lines are skipped); null at the
        /// end of the file. A quoted field may hold the separator, doubled quotes and line breaks.
        /// </summary>
        protected string[] ReadCsv()
        {
            // Blank or whitespace-only lines are skipped but still counted in Line, so error line
            // numbers match the file.
            string line;
            do
            {
                line = _reader.ReadLine();
                if (line == null) return null;
                Line++;
            } while (line.Trim().Length == 0);

            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            // A quote opens a quoted field only as the field's first character; elsewhere it is
            // plain text. For example, a#"b#c"#"say ""hi""" gives a, b#c and say "hi". A trailing
            // separator adds an empty last field: "a#" gives "a" and "".
            for (var i = 0; ; i++)
            {
                // At the end of a physical line inside a quoted field, the next line is joined
                // with CRLF. Setting i to -1 restarts the scan at 0 after the loop increments. If
                // the file ends while still quoted, the field keeps what it has.
                if (i >= line.Length)
                {
                    if (!quoted) break;
                    var next = _reader.ReadLine();
                    if (next == null) break;
                    Line++;
                    field.Append("\r\n");
                    line = next;
                    i = -1;
                    continue;
                }
                var c = line[i];
                if (quoted)
                {
                    // A doubled quote inside a quoted field yields one quote and skips the second.
                    // A single quote closes the field, and any text after it until the separator
                    // is appended unquoted.
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"' && field.Length == 0) quoted = true;
                else if (c == Separator) { fields.Add(field.ToString()); field.Length = 0; }
                else field.Append(c);
            }
            // The last field has no separator after it, so it is added here.
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// Reads the next line into the DTO by its [CsvColumn] fields and returns the record that
        /// wraps it (null at the end of the file).
        /// </summary>
        protected IImportEntity Read<TDto>(TDto dto, IImportEntity data) where TDto : DtoBase
        {
            // Null means the file is finished, and the record passed in is dropped.
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            // Set before the checks below, so a broken record also names its file.
            data.ImportSource = Source;
            var columns = GetColumns(dto.GetType());
            // With a wrong field count the DTO is not filled at all. The record gets a fresh DtoId
            // and a single error at the last line read, and the region is not set.
            if (parameters.Length != columns.Count)
            {
                data.DtoId = Guid.NewGuid();
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }

            // Records whose file carries no id get a new one.
            dto.DtoID = Guid.NewGuid();
            // A field that fails to convert adds an error naming the column and its text, and
            // leaves the property as it was. The remaining fields are still read, so one line can
            // collect several errors. If DtoID itself is a [CsvColumn], the file's value replaces
            // the new id.
            for (var i = 0; i < columns.Count; i++)
            {
                var property = columns[i].Value;
                var text = parameters[i];
                try
                {
                    property.SetValue(dto, Parse(property.PropertyType, text), null);
                }
                catch (Exception)
                {
                    data.AddCsvError(string.Format("Неверное значение поля «{0}»: {1}", columns[i].Key, text), Line);
                }
            }

            // Applied after the columns, so a Region read from the file is always replaced by the
            // key's region code. Only a public, writable int property named Region is touched.
            var region = dto.GetType().GetProperty("Region", BindingFlags.Public | BindingFlags.Instance);
            if (region != null && region.CanWrite && region.PropertyType == typeof(int))
                region.SetValue(dto, Key.RegionCode, null);

            return data;
        }

        /// <summary>
        /// Columns are ordered by FieldIndex, with ties kept in the order GetProperties returned
        /// them. Only writable, non-indexer properties that carry [CsvColumn] are included, and
        /// each is named by the attribute's Name or else the property's name. The list is built
        /// inside the lock, so two threads never build one type's list at once.
        /// </summary>
        private static List<KeyValuePair<string, PropertyInfo>> GetColumns(Type type)
        {
            lock (Columns)
            {
                List<KeyValuePair<string, PropertyInfo>> columns;
                if (!Columns.TryGetValue(type, out columns))
                {
                    columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Select((p, i) => new { p, i, a = p.GetCustomAttributes(typeof(CsvColumnAttribute), true).FirstOrDefault() as CsvColumnAttribute })
                        .Where(x => x.a != null && x.p.CanWrite && x.p.GetIndexParameters().Length == 0)
                        .OrderBy(x => x.a.FieldIndex).ThenBy(x => x.i)
                        .Select(x => new KeyValuePair<string, PropertyInfo>(string.IsNullOrEmpty(x.a.Name) ? x.p.Name : x.a.Name, x.p))
                        .ToList();
                    Columns[type] = columns;
                }
                return columns;
            }
        }

        /// <summary>
        /// Strings are not trimmed, and only an empty one becomes null. Any other blank text gives
        /// null for nullable and reference types, and the default value otherwise (int 0, bool
        /// false).
        /// </summary>
        private static object Parse(Type type, string text)
        {
            if (type == typeof(string)) return text.Length == 0 ? null : text;
            var underlying = Nullable.GetUnderlyingType(type);
            var target = underlying ?? type;
            if (text.Trim().Length == 0)
                return underlying != null || !type.IsValueType ? null : Activator.CreateInstance(type);
            text = text.Trim();
            // The Guid constructor throws on bad text, and Read turns that into a field error.
            if (target == typeof(Guid)) return new Guid(text);
            if (target == typeof(DateTime)) return CsvFieldExtensions.ParseDate(text);
            // "1" is true and "0" is false; other text goes to bool.Parse, so "True" parses while
            // "2" throws.
            if (target == typeof(bool)) return text == "1" || (text != "0" && bool.Parse(text));
            // Enum names are matched ignoring case.
            if (target.IsEnum) return Enum.Parse(target, text, true);
            // A comma is read as the decimal point, so "3,5" becomes 3.5 for a double. A number
            // with thousands separators fails instead.
            return Convert.ChangeType(text.Replace(',', '.'), target, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Each visit builds the record for its DTO kind and lets Read fill the DTO. Experts,
        /// participants, schools, stations and station workers get their own entity classes; the
        /// rest come from ToImportEntity with the source.
        /// </summary>
        public virtual IImportEntity Visit(AltsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(SheetsCDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(MarksCDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(FinalMarksCDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ComplectsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(AnswersDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(AppealsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(AppealTasksDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(HumanTestsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(MarksDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(PrnfCertificatePrintMainDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(CurrentRegionDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(AreasDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ExpertsDto dto) { return Read(dto, new ImportExpertEntity(dto)); }
        public virtual IImportEntity Visit(GovernmentsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ParticipantsDto dto) { return Read(dto, new ImportParticipantEntity(dto)); }
        public virtual IImportEntity Visit(SchoolsDto dto) { return Read(dto, new ImportSchoolEntity(dto)); }
        public virtual IImportEntity Visit(StationsDto dto) { return Read(dto, new ImportStationEntity(dto)); }
        public virtual IImportEntity Visit(ParticipantsVerbalExamPlacesOnStationDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ParticipantsExamPlacesOnStationDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ParticipantsProfilingSubjectDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ExpertsExamsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ExpertsSubjectsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationWorkersSubjectsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(SchoolParticipantDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ParticipantsExamsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ParticipantPropertiesDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(PCentersDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationWorkersAccreditationDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(PlacesDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationsExamsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationWorkerOnStationDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationExamAuditoryDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(AuditoriumsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ParticipantsExamsOnStationDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationWorkerOnExamDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationWorkersDto dto) { return Read(dto, new ImportStationWorkerEntity(dto)); }
        public virtual IImportEntity Visit(AddressDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(CurrentRegionAddressDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(SchoolAddressDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ParticipantsExamsOnSchoolDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(CertificateKeysDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(DatsBordersDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(DatsGroupsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ReportJournalDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationsExamsPropertiesDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationPropertiesDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(AuditoriumsSubjectsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(SubComplectsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(SubTestsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(FinalMarksDDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(MarksDDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(SheetsDDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationWorkerPropertyDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(ParticipantDocumentsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(StationWorkerDocumentsDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(AuditoriumBunchDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
        public virtual IImportEntity Visit(AuditoriumInBunchDto dto) { return Read(dto, dto.ToImportEntity(Source)); }
    }
}
