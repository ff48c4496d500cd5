/*
 * Reads rows from a CSV import source and fills DTOs describing exam stations, their auditoriums
 * and seats, station workers, journal entries and per-exam-day assignments. Each Visit overload
 * first reads one row through ReadCsv from the base class and returns null when there are no more
 * rows. Otherwise it wraps the DTO in an import entity and checks the exact column count. A row
 * with the wrong count returns that entity with one CSV error and the DTO left unfilled. A valid
 * row is parsed column by column into the DTO, and Region is always taken from Key.RegionCode
 * rather than from the file.
 */
using System;
using System.IO;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    /// <summary>
    /// Извлекает данные каждого типа, реализуя CSV-формат
    /// </summary>
    public class PpeDataExtractorVisitor : CsvDataExtractorVisitor
    {
        /// <summary>Инициализирует новый экземпляр класса <see cref="PpeDataExtractorVisitor"/>.</summary>
        /// <param name="reader">Объект, содержащий данные для разбора.</param>
        /// <param name="source">Объект, описывающий источник данных.</param>
        public PpeDataExtractorVisitor(StreamReader reader, ImportSourceFile source)
            : base(reader, source) {}

        /// <summary>Разбирает данные о местах</summary>
        /// <param name="dto">DTO, в который записывается результат разбора.</param>
        /// <returns>Объект разобранных данных. null, если данных больше нет.</returns>
        public override IImportEntity Visit(PlacesDto dto)
        {
            // ReadCsv returns the fields of the next row; a null result is passed straight back,
            // which is how the documented "no more data" null is produced.
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            // The entity is built before the column check so that even a malformed row yields an
            // entity that can carry the error.
            var data = dto.ToImportEntity(Source);

            // Six columns are expected: station, auditorium code, row, column, bad flag and place
            // type. With any other count no field is parsed at all.
            if (parameters.Length != 6)
            {
                // No id is read on rejection, so the entity gets a fresh random GUID.
                data.DtoId = Guid.NewGuid();
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }

            // The places file has no id column, so each accepted row gets a new random GUID;
            // importing the same file twice gives different ids.
            dto.DtoID = Guid.NewGuid();

            dto.Region = Key.RegionCode;
            // Each parser gets a column label, the entity by ref and the current Line so a problem
            // with this value can be tied to this row. Nothing here checks for errors between
            // fields, so later columns are still parsed.
            dto.Station = parameters[0].GetGuid("ППЭ", ref data, Line);
            dto.AuditoriumCode = parameters[1];
            // When the nullable parse yields null, the coordinate falls back to 0; for example,
            // "3" gives 3 and a null result gives 0.
            dto.Row = parameters[2].GetNullableInt32(Description<PlacesDto>(c => c.Row), ref data, Line) ?? 0;
            dto.Col = parameters[3].GetNullableInt32(Description<PlacesDto>(c => c.Col), ref data, Line) ?? 0;
            dto.IsBad = parameters[4].GetBoolean(Description<PlacesDto>(c => c.IsBad), ref data, Line);
            dto.PlaceTypeSerialize = parameters[5].GetInt32(Description<PlacesDto>(c => c.PlaceType), ref data, Line);

            return data;
        }
        
        /// <summary>Разбирает данные о ППЭ в днях экзаменов</summary>
        /// <param name="dto">DTO, в который записывается результат разбора.</param>
        /// <returns>Объект разобранных данных. null, если данных больше нет.</returns>
        public override IImportEntity Visit(StationsExamsDto dto)
        {
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            var data = dto.ToImportEntity(Source);

            // Five columns: station GUID, exam day code, places count, creation and update time.
            if (parameters.Length != 5)
            {
                // Unlike the places branch, no new DtoId is assigned here, so the entity keeps the
                // id ToImportEntity gave it.
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }

            dto.DtoID = Guid.NewGuid();
            dto.Region = Key.RegionCode;
            dto.Station = parameters[0].GetGuid("GUID ППЭ", ref data, Line);
            dto.Exam = parameters[1].GetInt32("Код дня экзамена", ref data, Line);
            // PlacesCount stays null when the parse yields null; here there is no 0 fallback.
            dto.PlacesCount = parameters[2].GetNullableInt32(Description<StationsExamsDto>(c => c.PlacesCount), ref data, Line);
            dto.CreateDate = parameters[3].GetDateTime("Дата-время создания", ref data, Line);
            dto.UpdateDate = parameters[4].GetDateTime("Дата-время изменения", ref data, Line);
            // This flag is not in the file and is set to false on every accepted row.
            dto.LockOnStation = false;

            return data;
        }
       
        /// <summary>Разбирает данные о работниках ППЭ в днях экзаменов </summary>
        /// <param name="dto">DTO, в который записывается результат разбора.</param>
        /// <returns>Объект разобранных данных. null, если данных больше нет.</returns>
        public override IImportEntity Visit(StationWorkerOnExamDto dto)
        {
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            var data = dto.ToImportEntity(Source);

            // Nine columns. The role code can come from either column 7 or column 8.
            if (parameters.Length != 9)
            {
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }

            dto.DtoID = Guid.NewGuid();
            dto.Region = Key.RegionCode;
            dto.StationWorker = parameters[0].GetGuid("GUID работника ППЭ", ref data, Line);
            dto.Station = parameters[1].GetGuid("GUID ППЭ", ref data, Line);
            // An empty auditorium code is stored as null rather than as an empty string.
            dto.AuditoriumCode = string.IsNullOrEmpty(parameters[2]) ? null : parameters[2];
            dto.Exam = parameters[3].GetInt32("Код дня экзамена", ref data, Line);
            dto.WorkerPositionCode = parameters[4].GetInt32(Description<StationWorkerOnExamDto>(c => c.WorkerPositionName), ref data, Line);
            dto.CreateDate = parameters[5].GetDateTime("Дата-время создания", ref data, Line);
            dto.UpdateDate = parameters[6].GetDateTime("Дата-время изменения", ref data, Line);
            // Column 8 is tried first, and column 7 only when column 8 gives no value. For
            // example, 7="2" with 8="" gives role 2, and 7="2" with 8="5" gives 5. If both give no
            // value, the role stays null.
            dto.SWorkerRoleCode = parameters[8].GetNullableInt32(Description<StationWorkerOnExamDto>(c => c.SWorkerRoleCode), ref data, Line);
            if (!dto.SWorkerRoleCode.HasValue)
            {
                dto.SWorkerRoleCode = parameters[7].GetNullableInt32(Description<StationWorkerOnExamDto>(c => c.SWorkerRoleCode), ref data, Line);
            }

            return data;
        }       

        /// <summary>Разбирает данные о работниках ППЭ</summary>
        /// <param name="dto">DTO, в который записывается результат разбора.</param>
        /// <returns>Объект разобранных данных. null, если данных больше нет.</returns>
        public override IImportEntity Visit(StationWorkersDto dto)
        {
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            // Workers use a dedicated ImportStationWorkerEntity built directly instead of
            // ToImportEntity, with the source set in the initializer.
            IImportEntity data = new ImportStationWorkerEntity(dto) {ImportSource = Source};

            // Nineteen columns are expected, from the GUID at index 0 to seniority at index 18.
            if (parameters.Length != 19)
            {
                data.DtoId = Guid.NewGuid();
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }

            // Here the id is read from column 0, so the same row imported again keeps the same
            // GUID.
            dto.DtoID = parameters[0].GetGuid("GUID", ref data, Line);
            // A deletion value of 0 maps to DeleteType.None, and any other value maps to
            // WithoutRecord; for example, "0" gives None and "1" gives WithoutRecord.
            dto.DeleteType = parameters[1].GetInt32(Description<StationWorkersDto>(c => c.IsDeleted), 1, ref data, Line) == 0 ? DeleteType.None : DeleteType.WithoutRecord;
            dto.Region = Key.RegionCode;
            dto.StationWorkerCode = parameters[2].GetNullableInt32(Description<StationWorkersDto>(c => c.StationWorkerCode), ref data, Line);
            // The name parts go through GetUpperLetter, which takes no entity or line, so these
            // columns add no parse errors here.
            dto.Surname = parameters[3].GetUpperLetter();
            dto.Name = parameters[4].GetUpperLetter();
            dto.SecondName = parameters[5].GetUpperLetter();
            dto.School = parameters[6].GetNullableGuid(Description<StationWorkersDto>(c => c.SchoolName), ref data, Line);
            dto.SchoolPosition = parameters[7];
            dto.NotSchoolJob = parameters[8];
            dto.Government = parameters[9].GetNullableGuid("МСУ", ref data, Line);
            dto.DocumentSeries = parameters[10];
            dto.DocumentNumber = parameters[11];
            dto.DocumentType = parameters[12].GetNullableInt32(Description<StationWorkersDto>(c => c.DocumentTypeName), ref data, Line);
            // Sex is assigned only when the nullable parse produced a value; otherwise dto.Sex
            // keeps whatever it held before.
            var sex = parameters[13].GetNullableSex(Description<StationWorkersDto>(c => c.SexName), ref data, Line);
            if (sex.HasValue) dto.Sex = (Gender)sex.Value;
            // Birth year uses the non-nullable parser, while preceding year and seniority below
            // are nullable.
            dto.BirthYear = parameters[14].GetInt32(Description<StationWorkersDto>(c => c.BirthYear), ref data, Line);
            dto.CreateDate = parameters[15].GetDateTime("Дата-время создания", ref data, Line);
            dto.UpdateDate = parameters[16].GetDateTime("Дата-время изменения", ref data, Line);
            dto.PrecedingYear = parameters[17].GetNullableInt32(Description<StationWorkersDto>(c => c.PrecedingYearName), ref data, Line);
            dto.Seniority = parameters[18].GetNullableInt32(Description<StationWorkersDto>(c => c.Seniority), ref data, Line);

            return data;
        }      

        /// <summary>Разбирает данные о ППЭ</summary>
        /// <param name="dto">DTO, в который записывается результат разбора.</param>
        /// <returns>Объект разобранных данных. null, если данных больше нет.</returns>
        public override IImportEntity Visit(StationsDto dto)
        {
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            IImportEntity data = new ImportStationEntity(dto) { ImportSource = Source };

            // Seventeen columns are expected for a station row.
            if (parameters.Length != 17)
            {
                data.DtoId = Guid.NewGuid();
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }
                
            dto.DtoID = parameters[0].GetGuid("GUID", ref data, Line);
            // Same deletion mapping as for workers, except that a non-zero value gives
            // DeleteType.Station.
            dto.DeleteType = parameters[1].GetInt32(Description<StationsDto>(c => c.IsDeleted), 1, ref data, Line) == 0 ? DeleteType.None : DeleteType.Station;
            dto.Region = Key.RegionCode;
            dto.StationCode = parameters[2].GetInt32(Description<StationsDto>(c => c.StationCodeString), ref data, Line);
            dto.StationName = parameters[3];
            dto.StationAddress = parameters[4];
            dto.School = parameters[5].GetNullableGuid(Description<StationsDto>(c => c.SchoolName), ref data, Line);
            dto.PCenter = parameters[6].GetNullableGuid(Description<StationsDto>(c => c.PCenterName), ref data, Line);
            dto.Phones = parameters[7];
            dto.Mails = parameters[8];
            dto.IsTOM = parameters[9].GetBoolean(Description<StationsDto>(c => c.IsTOM), ref data, Line);
            // Government and area are required GUIDs here, while a worker's Government is parsed
            // as nullable.
            dto.Government = parameters[10].GetGuid(Description<StationsDto>(c => c.GovernmentName), ref data, Line);
            dto.Area = parameters[11].GetGuid("АТЕ", ref data, Line);
            dto.CreateDate = parameters[12].GetDateTime(Description<StationsDto>(c => c.CreateDate), ref data, Line);
            dto.UpdateDate = parameters[13].GetDateTime(Description<StationsDto>(c => c.UpdateDate), ref data, Line);
            // A missing video-control value becomes false.
            dto.VideoControl = parameters[14].GetNullableBoolean(Description<StationsDto>(c => c.VideoControl), ref data, Line) ?? false;
            // The column label here is taken from AuditoriumsDto's description, not from
            // StationsDto's. A null result becomes exam form 0.
            dto.ExamFormInt = parameters[15].GetNullableInt32(Description<AuditoriumsDto>(c => c.ExamFormNamе), ref data, Line) ?? 0;
            // Station flags are stored through their serialized integer and default to 0.
            dto.StationFlagsSerialize = parameters[16].GetNullableInt32(Description<StationsDto>(c => c.StationFlagsNamе), ref data, Line) ?? 0;                

            return data;
        }

        /// <summary>Разбирает данные об аудиториях ППЭ</summary>
        /// <param name="dto">DTO, в который записывается результат разбора.</param>
        /// <returns>Объект разобранных данных. null, если данных больше нет.</returns>
        public override IImportEntity Visit(AuditoriumsDto dto)
        {
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            var data = dto.ToImportEntity(Source);

            // Thirteen columns are expected for an auditorium row.
            if (parameters.Length != 13)
            {
                data.DtoId = Guid.NewGuid();
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }
            
            dto.DtoID = parameters[0].GetGuid("GUID", ref data, Line);
            // Non-zero deletion values map to DeleteType.Auditorium.
            dto.DeleteType = parameters[1].GetInt32(Description<AuditoriumsDto>(c => c.IsDeleted), 1, ref data, Line) == 0 ? DeleteType.None : DeleteType.Auditorium;
            dto.Region = Key.RegionCode;
            dto.AuditoriumName = parameters[2];
            dto.AuditoriumCode = parameters[3];
            dto.RowsCount = parameters[4].GetInt32(Description<AuditoriumsDto>(c => c.RowsCount), ref data, Line);
            dto.ColsCount = parameters[5].GetInt32(Description<AuditoriumsDto>(c => c.ColsCount), ref data, Line);
            dto.Station = parameters[6].GetGuid("ППЭ", ref data, Line);
            // Both enums are plain casts from int. C# does not check the cast, so an integer with
            // no matching member is stored as is.
            dto.OrganizerOrder = (AuditoriumDirection)parameters[7].GetInt32(Description<AuditoriumsDto>(c => c.OrganizerOrderName), 1, ref data, Line);
            dto.LimitPotencial = (LimitPotencial)parameters[8].GetInt32(Description<AuditoriumsDto>(c => c.LimitPotencialName), 1, ref data, Line);
            dto.CreateDate = parameters[9].GetDateTime("Дата-время создания", ref data, Line);
            dto.UpdateDate = parameters[10].GetDateTime("Дата-время изменения", ref data, Line);
            dto.VideoControl = parameters[11].GetNullableBoolean(Description<AuditoriumsDto>(c => c.VideoControl), ref data, Line) ?? false;
            // As with stations, a missing exam form becomes 0.
            dto.ExamFormInt = parameters[12].GetNullableInt32(Description<AuditoriumsDto>(c => c.ExamFormNamе), ref data, Line) ?? 0;

            return data;
        }      

        /// <summary>Разбирает данные о журнале ППЭ</summary>
        /// <param name="dto">DTO, в который записывается результат разбора.</param>
        /// <returns>Объект разобранных данных. null, если данных больше нет.</returns>
        public override IImportEntity Visit(ReportJournalDto dto)
        {
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            var data = dto.ToImportEntity(Source);

            // Eight columns. The row id, the worker and the station are GUIDs read from columns 0,
            // 3 and 6.
            if (parameters.Length != 8)
            {
                data.DtoId = Guid.NewGuid();
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }

            dto.DtoID = parameters[0].GetGuid("GUID", ref data, Line);
            dto.Region = Key.RegionCode;
            dto.ExamGlobalID = parameters[1].GetInt32("Код дня экзамена", ref data, Line);
            // The random code and the worker name go through GetUpperLetter, which takes no entity
            // or line.
            dto.RandomCode = parameters[2].GetUpperLetter();
            dto.Worker = parameters[3].GetGuid("GUID", ref data, Line);
            dto.WorkerName = parameters[4].GetUpperLetter();
            dto.RegistrationCode = parameters[5].GetInt32("Регистрационный код рассадки", ref data, Line);
            dto.Station = parameters[6].GetGuid("GUID", ref data, Line);
            // A journal row carries only a creation time and no update time.
            dto.CreateDate = parameters[7].GetDateTime("Дата-время создания", ref data, Line);

            return data;
        }     

        /// <summary>Разбирает данные об аудиториях ППЭ в днях экзаменов</summary>
        /// <param name="dto">DTO, в который записывается результат разбора.</param>
        /// <returns>Объект разобранных данных. null, если данных больше нет.</returns>
        public override IImportEntity Visit(StationExamAuditoryDto dto)
        {
            var parameters = ReadCsv();
            if (parameters == null)
                return null;

            var data = dto.ToImportEntity(Source);

            // Seven columns. As in the station-exam-day branch, no new DtoId is assigned on
            // rejection.
            if (parameters.Length != 7)
            {
                data.AddCsvError("Ошибка в формате CSV. Неверное кол-во столбцов", Line);
                return data;
            }

            // There is no id column, so each accepted row gets a new random GUID.
            dto.DtoID = Guid.NewGuid();
            dto.Region = Key.RegionCode;
            dto.Station = parameters[0].GetGuid("GUID ППЭ", ref data, Line);
            dto.AuditoriumCode = parameters[1];
            dto.Exam = parameters[2].GetInt32("Код дня экзамена", ref data, Line);
            // PlacesCount is a required integer here, unlike the nullable count in
            // StationsExamsDto.
            dto.PlacesCount = parameters[3].GetInt32(Description<StationExamAuditoryDto>(c => c.PlacesCount), ref data, Line);
            dto.CreateDate = parameters[4].GetDateTime("Дата-время создания", ref data, Line);
            dto.UpdateDate = parameters[5].GetDateTime("Дата-время изменения", ref data, Line);
            // A missing preparation flag becomes false.
            dto.IsPreparation = parameters[6].GetNullableBoolean(Description<StationExamAuditoryDto>(c => c.IsPreparation), ref data, Line) ?? false;

            return data;
        }
    }
}
