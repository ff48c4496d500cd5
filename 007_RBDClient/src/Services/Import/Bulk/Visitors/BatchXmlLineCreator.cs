/*
 * Builds one XML text fragment from the current row of a SqlDataReader, using a visitor that
 * dispatches on the DTO type. The DTO passed to Visit only selects the overload, and with it a
 * template from XmlTemplates; every value comes from the reader by column ordinal. The reader must
 * already be on a row before each Visit, because the indexer always reads the current row, so one
 * instance can build lines for a whole result set as the caller advances it. Column N of the query
 * fills placeholder {N} of the template, so query column order and template must agree. DTO types
 * that have no line format throw NotSupportedException.
 */
#region

using System;
using System.Data.SqlClient;
using System.Web;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Consolidation;
using TORNETOR.Client.Dto.Interfaces;

#endregion

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    /// <summary>
    /// Its only state is the reader, so the output of each Visit depends only on the row the reader
    /// is currently on.
    /// </summary>
    public class BatchXmlLineCreator : IDtoProcessVisitor<string>
    {
        /// <summary>
        /// This class never advances, closes or disposes the reader, so the caller owns its
        /// lifetime and its row position.
        /// </summary>
        private readonly SqlDataReader _reader;

        public BatchXmlLineCreator(SqlDataReader reader)
        {
            _reader = reader;
        }

        /// <summary>
        /// Reads ordinals 0 through 7; a result set with fewer columns makes the indexer throw
        /// IndexOutOfRangeException before any formatting happens.
        /// </summary>
        public string Visit(AltsDto dto)
        {
            // Values are passed as object, so string.Format calls ToString on each with the
            // current culture; a NULL column arrives as DBNull.Value and prints as an empty
            // string.
            return string.Format(
                XmlTemplates.AltsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7]
                );
        }

        /// <summary>
        /// Four columns, ordinals 0 to 3, map to placeholders {0} to {3}.
        /// </summary>
        public string Visit(SheetsCDto dto)
        {
            return string.Format(
                XmlTemplates.SheetsCDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3]
                );
        }
        

        /// <summary>
        /// Ten columns feed placeholders {0} to {9}; if the template refers to an index above 9,
        /// string.Format throws FormatException.
        /// </summary>
        public string Visit(MarksCDto dto)
        {
            return string.Format(
                XmlTemplates.MarksCDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7],
                _reader[8],
                _reader[9]
                );
        }

        /// <summary>
        /// Five columns, ordinals 0 to 4.
        /// </summary>
        public string Visit(FinalMarksCDto dto)
        {
            return string.Format(
                XmlTemplates.FinalMarksCDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4]
                );
        }

        /// <summary>
        /// Seven columns, ordinals 0 to 6; the fully qualified type picks the overload for the
        /// Consolidation DTO.
        /// </summary>
        public string Visit(TORNETOR.Client.Dto.Consolidation.ComplectsDto dto)
        {
            return string.Format(
                XmlTemplates.ComplectsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6]
                );
        }

        /// <summary>
        /// Eight columns, ordinals 0 to 7, inserted as their default string form.
        /// </summary>
        public string Visit(AnswersDto dto)
        {
            return string.Format(
                XmlTemplates.AnswersDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7]
                );
        }

        /// <summary>
        /// Columns 5 and 6 are read as dates rather than through the indexer, so they reach the
        /// template in a fixed year-first form and not in the current culture's date format.
        /// </summary>
        public string Visit(AppealsDto dto)
        {
            // A NULL date is replaced by DateTime.MaxValue, which prints as 9999-12-31T23:59:59,
            // so the placeholder always holds a full date instead of the empty string a raw DBNull
            // would give. GetDateTime needs a SQL date or time column here, otherwise it throws
            // InvalidCastException.
            return string.Format(
                XmlTemplates.AppealsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader.IsDBNull(5) ? DateTime.MaxValue.ToString("yyyy-MM-ddTHH:mm:ss") : _reader.GetDateTime(5).ToString("yyyy-MM-ddTHH:mm:ss"),
                _reader.IsDBNull(6) ? DateTime.MaxValue.ToString("yyyy-MM-ddTHH:mm:ss") : _reader.GetDateTime(6).ToString("yyyy-MM-ddTHH:mm:ss"),
                _reader[7],
                _reader[8]
                );
        }

        /// <summary>
        /// Seven columns, ordinals 0 to 6.
        /// </summary>
        public string Visit(AppealTasksDto dto)
        {
            return string.Format(
                XmlTemplates.AppealTasksDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6]
                );
        }

        /// <summary>
        /// Ten columns, ordinals 0 to 9.
        /// </summary>
        public string Visit(HumanTestsDto dto)
        {
            return string.Format(
                XmlTemplates.HumanTestsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7],
                _reader[8],
                _reader[9]
                );
        }

        /// <summary>
        /// Eleven columns, ordinals 0 to 10.
        /// </summary>
        public string Visit(MarksDto dto)
        {
            return string.Format(
                XmlTemplates.MarksDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7],
                _reader[8],
                _reader[9],
                _reader[10]
                );
        }

        /// <summary>
        /// Five columns, ordinals 0 to 4.
        /// </summary>
        public string Visit(PrnfCertificatePrintMainDto dto)
        {
            return string.Format(
                XmlTemplates.PrnfCertificatePrintMainDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4]
                );
        }

        /// <summary>
        /// Two columns, so the template can use only {0} and {1}.
        /// </summary>
        public string Visit(CurrentRegionDto dto)
        {
            return string.Format(
                XmlTemplates.CurrentRegionDto,
                _reader[0],
                _reader[1]
                );
        }

        /// <summary>
        /// Column 3 is text passed through HtmlEncode, so characters such as &lt;, &gt; and &amp;
        /// become entities and do not break the XML markup. GetString is called without an IsDBNull
        /// check, so that column must be non-NULL or SqlNullValueException is thrown.
        /// </summary>
        public string Visit(AreasDto dto)
        {
            return string.Format(
                XmlTemplates.AreasDto,
                _reader[0],
                _reader[1],
                _reader[2],
                HttpUtility.HtmlEncode(_reader.GetString(3))
                );
        }

        /// <summary>
        /// Nine columns, ordinals 0 to 8, with no escaping applied.
        /// </summary>
        public string Visit(ExpertsDto dto)
        {
            return string.Format(
                XmlTemplates.ExpertsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7],
                _reader[8]
                );
        }

        /// <summary>
        /// Columns 3 and 4 are required text and are encoded; column 5 may be NULL. It is checked
        /// with IsDBNull first, because GetString would throw on NULL, and a NULL becomes an empty
        /// string.
        /// </summary>
        public string Visit(GovernmentsDto dto)
        {
            return string.Format(
                XmlTemplates.GovernmentsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                HttpUtility.HtmlEncode(_reader.GetString(3)),
                HttpUtility.HtmlEncode(_reader.GetString(4)),
                _reader.IsDBNull(5) ? "" : HttpUtility.HtmlEncode(_reader.GetString(5))
                );
        }

        /// <summary>
        /// Sixteen columns. Column 6 keeps only its date part, so 2001-03-04 14:30 becomes
        /// 2001-03-04. It is read with GetDateTime and no NULL check, so it must always hold a
        /// value.
        /// </summary>
        public string Visit(ParticipantsDto dto)
        {
            return string.Format(
                XmlTemplates.ParticipantsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader.GetDateTime(6).ToString("yyyy-MM-dd"),
                _reader[7],
                _reader[8],
                _reader[9],
                _reader[10],
                _reader[11],
                _reader[12],
                _reader[13],
                _reader[14],
                _reader[15]
                );
        }

        /// <summary>
        /// Four columns, ordinals 0 to 3.
        /// </summary>
        public string Visit(ParticipantPropertiesDto dto)
        {
            return string.Format(
                XmlTemplates.ParticipantPropertiesDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3]
                );
        }

        /// <summary>
        /// Fourteen columns, ordinals 0 to 13. Text columns 4 and 10 are required and encoded;
        /// columns 11 and 12 are optional and become empty strings when NULL. The others go through
        /// the indexer unescaped.
        /// </summary>
        public string Visit(SchoolsDto dto)
        {
            return string.Format(
                XmlTemplates.SchoolsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                HttpUtility.HtmlEncode(_reader.GetString(4)),
                _reader[5],
                _reader[6],
                _reader[7],
                _reader[8],
                _reader[9],
                HttpUtility.HtmlEncode(_reader.GetString(10)),
                _reader.IsDBNull(11) ? "" : HttpUtility.HtmlEncode(_reader.GetString(11)),
                _reader.IsDBNull(12) ? "" : HttpUtility.HtmlEncode(_reader.GetString(12)),
                _reader[13]
                );
        }

        /// <summary>
        /// Eleven columns; text columns 4 and 5 are HTML-encoded and must be non-NULL, because
        /// GetString throws on NULL.
        /// </summary>
        public string Visit(StationsDto dto)
        {
            return string.Format(
                XmlTemplates.StationsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                HttpUtility.HtmlEncode(_reader.GetString(4)),
                HttpUtility.HtmlEncode(_reader.GetString(5)),
                _reader[6],
                _reader[7],
                _reader[8],
                _reader[9],
                _reader[10]
                );
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so this DTO type cannot be turned into a
        /// line by this visitor.
        /// </summary>
        public string Visit(ParticipantsVerbalExamPlacesOnStationDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Seven columns, ordinals 0 to 6.
        /// </summary>
        public string Visit(ParticipantsExamPlacesOnStationDto dto)
        {
            return string.Format(
                XmlTemplates.ParticipantsExamPlacesOnStationDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6]
                );
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public string Visit(ParticipantsProfilingSubjectDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Three columns, ordinals 0 to 2.
        /// </summary>
        public string Visit(ExpertsExamsDto dto)
        {
            return string.Format(
                XmlTemplates.ExpertsExamsDto,
                _reader[0],
                _reader[1],
                _reader[2]
                );
        }

        public string Visit(ExpertsSubjectsDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(StationWorkersSubjectsDto dto)
        {
            return string.Format(
                XmlTemplates.StationWorkersDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7],
                _reader[8],
                _reader[9],
                _reader[10],
                _reader[11],
                _reader[12],
                _reader[13],
                _reader[14],
                _reader[15],
                _reader[16],
                _reader[17]
                );

        }

        public string Visit(SchoolParticipantDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Three columns, ordinals 0 to 2.
        /// </summary>
        public string Visit(ParticipantsExamsDto dto)
        {
            return string.Format(
                XmlTemplates.ParticipantsExamsDto,
                _reader[0],
                _reader[1],
                _reader[2]
                );
        }

        /// <summary>
        /// Throws NotSupportedException regardless of the reader's row.
        /// </summary>
        public string Visit(PCentersDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(StationWorkersAccreditationDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Eight columns, ordinals 0 to 7.
        /// </summary>
        public string Visit(PlacesDto dto)
        {
            return string.Format(
                XmlTemplates.PlacesDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7]
                );
        }

        /// <summary>
        /// Three columns, ordinals 0 to 2.
        /// </summary>
        public string Visit(StationsExamsDto dto)
        {
            return string.Format(
                XmlTemplates.StationsExamsDto,
                _reader[0],
                _reader[1],
                _reader[2]
                );
        }

        public string Visit(StationWorkerOnStationDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Six columns, ordinals 0 to 5.
        /// </summary>
        public string Visit(StationExamAuditoryDto dto)
        {
            return string.Format(
                XmlTemplates.StationExamAuditoryDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5]
                );
        }

        /// <summary>
        /// Twelve columns, ordinals 0 to 11.
        /// </summary>
        public string Visit(AuditoriumsDto dto)
        {
            return string.Format(
                XmlTemplates.AuditoriumsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7],
                _reader[8],
                _reader[9],
                _reader[10],
                _reader[11]
                );
        }

        /// <summary>
        /// Four columns, ordinals 0 to 3.
        /// </summary>
        public string Visit(ParticipantsExamsOnStationDto dto)
        {
            return string.Format(
                XmlTemplates.ParticipantsExamsOnStationDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3]
                );
        }

        /// <summary>
        /// Seven columns, ordinals 0 to 6.
        /// </summary>
        public string Visit(StationWorkerOnExamDto dto)
        {
            return string.Format(
                XmlTemplates.StationWorkerOnExamDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6]
                );
        }

        /// <summary>
        /// Nineteen columns, ordinals 0 to 18, the widest row this visitor builds; every value goes
        /// through the indexer, so none is escaped or specially formatted.
        /// </summary>
        public string Visit(StationWorkersDto dto)
        {
            return string.Format(
                XmlTemplates.StationWorkersDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7],
                _reader[8],
                _reader[9],
                _reader[10],
                _reader[11],
                _reader[12],
                _reader[13],
                _reader[14],
                _reader[15],
                _reader[16],
                _reader[17],
                _reader[18]
                );
        }

        /// <summary>
        /// Address DTO types have no line format here and throw NotSupportedException.
        /// </summary>
        public string Visit(AddressDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(CurrentRegionAddressDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(SchoolAddressDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(ParticipantsExamsOnSchoolDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(CertificateKeysDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Six columns, ordinals 0 to 5.
        /// </summary>
        public string Visit(DatsBordersDto dto)
        {
            return string.Format(
                XmlTemplates.DatsBordersDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5]
                );
        }

        /// <summary>
        /// Eight columns, ordinals 0 to 7.
        /// </summary>
        public string Visit(DatsGroupsDto dto)
        {
            return string.Format(
                XmlTemplates.DatsGroupsDto,
                _reader[0],
                _reader[1],
                _reader[2],
                _reader[3],
                _reader[4],
                _reader[5],
                _reader[6],
                _reader[7]
                );
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public string Visit(ReportJournalDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(StationsExamsPropertiesDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(StationPropertiesDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(AuditoriumsSubjectsDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(SubComplectsDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(SubTestsDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException, unlike the FinalMarksCDto overload, which formats five
        /// columns.
        /// </summary>
        public string Visit(FinalMarksDDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(MarksDDto dto)
        {
            throw new NotSupportedException();
        }

        public string Visit(SheetsDDto dto)
        {
            throw new NotSupportedException();
        }
        
        public string Visit(StationWorkerPropertyDto dto)
        {
            throw new NotSupportedException();
        }
        
        public string Visit(ParticipantDocumentsDto dto)
        {
            throw new NotSupportedException();
        }
        
        public string Visit(StationWorkerDocumentsDto dto)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Throws NotSupportedException on every call, whatever the reader holds.
        /// </summary>
        public string Visit(AuditoriumBunchDto dto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException on every call, as the overload above does.
        /// </summary>
        public string Visit(AuditoriumInBunchDto dto)
        {
            throw new NotSupportedException();
        }
    }
}
