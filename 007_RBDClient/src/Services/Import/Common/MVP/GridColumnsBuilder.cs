/*
 * Builds the grid layouts for the import wizard. A layout is a list of GridColumnEntity objects,
 * each giving a caption, a bound field name, a width, alignment, sort, visibility, hyperlink and
 * memo flags. It also builds the row objects those columns bind to. Each kind of import entity has
 * a pair of extension methods: BuildGridColumns returns its column list, and GetDataSource
 * projects the entities into view entities whose property names equal the columns' FieldName
 * strings. Two generic entry points pick the pair from the runtime type of the sequence. Separate
 * builders lay out the summary grids of the numbered wizard steps, some shaped by wizard settings,
 * and one builder derives columns by reflection.
 */
namespace RBD.Client.Services.Import.Common.MVP
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using Common.Entities.ControlEntities;
    using Common.Entities.ImportEntities;
    using Common.Entities.UIEntities;
    using TORNETOR.Client.Dto;
    using TORNETOR.Client.Dto.Interfaces;
    using ImportWizard.Base;
    using RBD.Common.Attributes;
    using RBD.Common.Extensions;
    using Common.Entities;

    #endregion

    /// <summary>
    /// Static class with no fields. The only outside value it reads is WizardSettings, which is
    /// resolved again on each access. Every column builder returns a newly created List, so a
    /// caller may add, remove or edit columns without affecting any other caller.
    /// </summary>
    public static class GridColumnsBuilder
    {
        #region Общие методы выбора оформления и данных по типу объектов

        /// <summary>
        /// Tests the runtime type of the sequence object, not the static T, against each supported
        /// entity sequence type, and forwards to the typed overload. The first test that succeeds
        /// wins, and a sequence that matches none returns null, so callers must check for null.
        /// IEnumerable&lt;T&gt; is covariant, so a List&lt;ImportExpertEntity&gt; passes the
        /// ImportExpertEntity test. A List&lt;IImportEntity&gt; holding the very same objects
        /// passes no test and returns null. ImportParticipantEntity has no branch here; its
        /// overloads need extra arguments.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns<T>(this IEnumerable<T> entity) where T : IImportEntity
        {
            // OfType casts each element to the concrete type and drops nulls. The typed overload
            // and this generic method then have identical parameter types, and C# prefers the
            // non-generic candidate, so the call reaches the typed builder rather than coming back
            // here. If the typed overload for a branch were removed, the call could bind to this
            // method again and repeat the same test.
            if (entity is IEnumerable<ImportEntity<ExpertsExamsDto>>)
                return entity.OfType<ImportEntity<ExpertsExamsDto>>().BuildGridColumns();
            if (entity is IEnumerable<ImportExpertEntity>)
                return entity.OfType<ImportExpertEntity>().BuildGridColumns();
            if (entity is IEnumerable<ImportEntity<GovernmentsDto>>)
                return entity.OfType<ImportEntity<GovernmentsDto>>().BuildGridColumns();
            if (entity is IEnumerable<ImportSchoolEntity>)
                return entity.OfType<ImportSchoolEntity>().BuildGridColumns();
            if (entity is IEnumerable<ImportEntity<ParticipantsExamsOnStationDto>>)
                return entity.OfType<ImportEntity<ParticipantsExamsOnStationDto>>().BuildGridColumns();
            if (entity is IEnumerable<ImportEntity<ParticipantsExamPlacesOnStationDto>>)
                return entity.OfType<ImportEntity<ParticipantsExamPlacesOnStationDto>>().BuildGridColumns();
            if (entity is IEnumerable<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>)
                return entity.OfType<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>().BuildGridColumns();
            if (entity is IEnumerable<ImportEntity<StationExamAuditoryDto>>)
                return entity.OfType<ImportEntity<StationExamAuditoryDto>>().BuildGridColumns();
            if (entity is IEnumerable<ImportEntity<StationsExamsDto>>)
                return entity.OfType<ImportEntity<StationsExamsDto>>().BuildGridColumns();
            if (entity is IEnumerable<ImportStationEntity>)
                return entity.OfType<ImportStationEntity>().BuildGridColumns();
            if (entity is IEnumerable<ImportStationWorkerEntity>)
                return entity.OfType<ImportStationWorkerEntity>().BuildGridColumns();
            if (entity is IEnumerable<ImportEntity<StationWorkerOnExamDto>>)
                return entity.OfType<ImportEntity<StationWorkerOnExamDto>>().BuildGridColumns();
            if (entity is IEnumerable<ImportEntity<AuditoriumsDto>>)
                return entity.OfType<ImportEntity<AuditoriumsDto>>().BuildGridColumns();
            // Reached when no branch matched. An empty IImportEntity[] lands here because its
            // runtime type is not a sequence of any concrete entity. An empty
            // List<ImportStationEntity> still matches its own branch and gets the full station
            // column list, with the Errors column hidden.
            return null;
        }

        /// <summary>
        /// Same kind of runtime-type dispatch as BuildGridColumns&lt;T&gt;, over the same thirteen
        /// types, but tested in a different order, with auditoriums first. The order only matters
        /// for a sequence that would satisfy two tests. The result stays deferred: the projection
        /// into view entities runs each time the returned sequence is enumerated, and each run
        /// creates new view objects. Returns null for unmatched sequences, participant sequences
        /// included.
        /// </summary>
        public static IEnumerable<object> GetDataSource<T>(this IEnumerable<T> entity) where T : IImportEntity
        {
            // OfType<object> turns the typed view-entity sequence into one uniform
            // IEnumerable<object> for every branch. It would also skip null elements, but none of
            // the Select projections it wraps produces a null.
            if (entity is IEnumerable<ImportEntity<AuditoriumsDto>>)
                return entity.OfType<ImportEntity<AuditoriumsDto>>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportEntity<ExpertsExamsDto>>)
                return entity.OfType<ImportEntity<ExpertsExamsDto>>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportExpertEntity>)
                return entity.OfType<ImportExpertEntity>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportEntity<GovernmentsDto>>)
                return entity.OfType<ImportEntity<GovernmentsDto>>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportSchoolEntity>)
                return entity.OfType<ImportSchoolEntity>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportEntity<ParticipantsExamsOnStationDto>>)
                return entity.OfType<ImportEntity<ParticipantsExamsOnStationDto>>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportEntity<ParticipantsExamPlacesOnStationDto>>)
                return entity.OfType<ImportEntity<ParticipantsExamPlacesOnStationDto>>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>)
                return entity.OfType<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportEntity<StationExamAuditoryDto>>)
                return entity.OfType<ImportEntity<StationExamAuditoryDto>>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportEntity<StationsExamsDto>>)
                return entity.OfType<ImportEntity<StationsExamsDto>>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportStationEntity>)
                return entity.OfType<ImportStationEntity>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportStationWorkerEntity>)
                return entity.OfType<ImportStationWorkerEntity>().GetDataSource().OfType<object>();
            if (entity is IEnumerable<ImportEntity<StationWorkerOnExamDto>>)
                return entity.OfType<ImportEntity<StationWorkerOnExamDto>>().GetDataSource().OfType<object>();
            return null;
        }

        #endregion

        #region Списки строк для грида для таблиц справочников

        #region Строка-ци грида для загрузки информации о привязанных к экзамену экспертах

        /// <summary>
        /// Column list for the links between experts and exams. Each FieldName names a property of
        /// EEEntity as filled by the GetDataSource overload just below. A renamed view property
        /// must therefore be renamed in the matching string here too; the compiler does not check
        /// these strings.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<ExpertsExamsDto>> items)
        {
            // The Errors column at the end is visible only when at least one item has HasErrors
            // set. Count walks the whole sequence once while the list is built, so visibility is
            // decided at that moment and does not follow later changes to the items. An empty
            // sequence gives a count of 0, which hides the column.
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // The expert name column is the one column in this list flagged
                                   // SortAscending. IsDeleted further down binds the wrapper's
                                   // bool directly, whereas the directory layouts bind a Deleted
                                   // string.
                                   Caption = "Эксперт",
                                   FieldName = "ExpertName",
                                   Width = 150,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Экзамен",
                                   FieldName = "ExamName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Удалено",
                                   FieldName = "IsDeleted",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Projects each expert-exam wrapper into an EEEntity. Status flags come from the wrapper:
        /// IsDisabled, IsLockedInInterface, DbEqualented, and Choose taken from ReadyToImport.
        /// Errors comes from ErrorsParsed, and the names come from the DTO. Select is deferred, so
        /// the wrappers are read only when the result is enumerated, and they are read as they are
        /// at that time.
        /// </summary>
        public static IEnumerable<EEEntity> GetDataSource(this IEnumerable<ImportEntity<ExpertsExamsDto>> items)
        {
            // Id is taken from the wrapper's DtoId. The builders for exams on station, auditoriums
            // on exam, stations on exam and workers on exam do the same. The other projections,
            // both seating ones included, read Item.DtoID through Return with Guid.Empty as the
            // second argument.
            return items.Select(c =>
                                new EEEntity
                                {
                                    Id = c.DtoId,
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    ExpertName = c.Item.ExpertName,
                                    ExamName = c.Item.ExamName,
                                    IsDeleted = c.IsDeleted,
                                    SourceTypeName = c.Item.SourceTypeName
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации об экспертах

        /// <summary>
        /// Expert directory layout of eighteen columns. It opens with the deletion flag, and the
        /// expert code is the sort column. Several columns bind to text that GetDataSource derives
        /// rather than to raw DTO members: Sex from SexName, DocumentType from DocumentTypeName,
        /// PrecedingYear from PrecedingYearName, and ExpertCode from ExpertCode.ToString().
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportExpertEntity> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // Deleted binds to the string that AsString makes from the
                                   // wrapper's IsDeleted, not to the bool, so the cell shows
                                   // whatever text AsString produces for true and false.
                                   Caption = "Удалён",
                                   FieldName = "Deleted",
                                   Width = 70,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Код эксперта",
                                   FieldName = "ExpertCode",
                                   Width = 80,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "ФИО",
                                   FieldName = "FIO",
                                   Width = 140
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Документ",
                                   FieldName = "DocumentType",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Серия",
                                   FieldName = "DocumentSeries",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Номер",
                                   FieldName = "DocumentNumber",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Пол",
                                   FieldName = "Sex",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Уровень образования",
                                   FieldName = "EducationTypeName",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Ученая степень",
                                   FieldName = "EducationKindName",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "ОО - основное место работы",
                                   FieldName = "SchoolName",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "МСУ эксперта",
                                   FieldName = "GovernmentName",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Участвовал в ЕГЭ ранее",
                                   FieldName = "PrecedingYear",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Год рождения",
                                   FieldName = "BirthYear",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Основное место работы (если не ОО)",
                                   FieldName = "NotSchoolJob",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата создания",
                                   FieldName = "CreateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата изменения",
                                   FieldName = "UpdateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Builds ExpertViewEntity rows. Besides the usual flags it copies GroupId, GroupTitle and
        /// IsMainEntity from the wrapper. The expert, school, participant, station, worker and
        /// auditorium projections set these three; the government projection and the exam-link and
        /// seating projections do not.
        /// </summary>
        public static IEnumerable<ExpertViewEntity> GetDataSource(this IEnumerable<ImportExpertEntity> items)
        {
            // Id goes through Return with Guid.Empty, and both dates go through Return around
            // ToShortDate with "---" as the second argument. The remaining Item members are read
            // directly. ExpertCode is turned into text with ToString, so the code column holds a
            // string.
            return items.Select(c =>
                                new ExpertViewEntity
                                {
                                    Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                    GroupId = c.GroupId,
                                    GroupTitle = c.GroupTitle,
                                    IsMainEntity = c.IsMainEntity,
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    Deleted = c.IsDeleted.AsString(),
                                    ExpertCode = c.Item.ExpertCode.ToString(),
                                    FIO = c.Item.FIO,
                                    DocumentType = c.Item.DocumentTypeName,
                                    DocumentSeries = c.Item.DocumentSeries,
                                    DocumentNumber = c.Item.DocumentNumber,
                                    Sex = c.Item.SexName,
                                    EducationTypeName = c.Item.EducationTypeName,
                                    EducationKindName = c.Item.EducationKindName,
                                    SchoolName = c.Item.SchoolName,
                                    ThirdVerifyAcc = c.Item.ThirdVerifyAcc.AsString(),
                                    PrecedingYear = c.Item.PrecedingYearName,
                                    BirthYear = c.Item.BirthYear,
                                    NotSchoolJob = c.Item.NotSchoolJob,
                                    CreateDate = c.Item.Return(x => x.CreateDate.ToShortDate(), "---"),
                                    UpdateDate = c.Item.Return(x => x.UpdateDate.ToShortDate(), "---"),
                                    SourceTypeName = c.Item.SourceTypeName,
                                    GovernmentName = c.Item.GovernmentName
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации о МСУ

        /// <summary>
        /// Government directory layout of seventeen columns, sorted on the code column. GType is
        /// shown as the text that EnumExtensions.GetDescription returns for the DTO's GType value,
        /// since the projection stores only that string. The contact columns bind plain strings
        /// copied from the DTO.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<GovernmentsDto>> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // GovernmentCode is the sorted column, and the projection fills
                                   // it with GovernmentCode.ToString(). Any comparison of these
                                   // values as strings puts "10" before "2", which differs from
                                   // numeric order.
                                   Caption = "Удалено",
                                   FieldName = "Deleted",
                                   Width = 80,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Код",
                                   FieldName = "GovernmentCode",
                                   Width = 60,
                                   IsCentered = true,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование МСУ",
                                   FieldName = "GovernmentName",
                                   Width = 160
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Юр.Адрес МСУ",
                                   FieldName = "LawAddress",
                                   Width = 70
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Адрес МСУ",
                                   FieldName = "Address",
                                   Width = 70
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Уровень МСУ",
                                   FieldName = "GType",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Email МСУ",
                                   FieldName = "Mails",
                                   Width = 70
                               },
                           new GridColumnEntity
                               {
                                   Caption = "WWW МСУ",
                                   FieldName = "WWW",
                                   Width = 90
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Факс МСУ",
                                   FieldName = "Faxes",
                                   Width = 90
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Телефон МСУ",
                                   FieldName = "Phones",
                                   Width = 70
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Email специалиста",
                                   FieldName = "SpecialistMails",
                                   Width = 60,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Тел. специалиста",
                                   FieldName = "SpecialistPhones",
                                   Width = 60,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "ФИО специалиста",
                                   FieldName = "SpecialistFIO",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Должность",
                                   FieldName = "ChargePosition",
                                   Width = 90
                               },
                           new GridColumnEntity
                               {
                                   Caption = "ФИО Руководителя",
                                   FieldName = "ChargeFIO",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Fills GovernmentViewEntity rows. The address, contact, specialist and charge fields are
        /// copied as they are. Unlike the expert and school projections, it sets no GroupId,
        /// GroupTitle or IsMainEntity. Id is read through Return with Guid.Empty, and Deleted is
        /// the AsString text of the wrapper's IsDeleted.
        /// </summary>
        public static IEnumerable<GovernmentViewEntity> GetDataSource(this IEnumerable<ImportEntity<GovernmentsDto>> items)
        {
            return items.Select(c =>
                                new GovernmentViewEntity
                                {
                                    Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    Deleted = c.IsDeleted.AsString(),
                                    GovernmentName = c.Item.GovernmentName,
                                    GovernmentCode = c.Item.GovernmentCode.ToString(),
                                    LawAddress = c.Item.LawAddress,
                                    Address = c.Item.Address,
                                    GType = EnumExtensions.GetDescription(c.Item.GType),
                                    Mails = c.Item.Mails,
                                    WWW = c.Item.WWW,
                                    Faxes = c.Item.Faxes,
                                    Phones = c.Item.Phones,
                                    SpecialistMails = c.Item.SpecialistMails,
                                    SpecialistPhones = c.Item.SpecialistPhones,
                                    SpecialistFIO = c.Item.SpecialistFIO,
                                    ChargePosition = c.Item.ChargePosition,
                                    ChargeFIO = c.Item.ChargeFIO,
                                    SourceTypeName = c.Item.SourceTypeName
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации об ОО

        /// <summary>
        /// School directory layout of twenty-two columns, sorted on SchoolCode. The AreaCode
        /// caption is not a literal: TypeExtensions.Description&lt;SchoolsDto&gt; supplies it from
        /// the AreaCode property selector, so it changes with whatever that helper returns for the
        /// property. TypeKindName binds a combined "type - kind" string built in GetDataSource.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportSchoolEntity> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                           {
                               // Column field names follow SchoolViewEntity, not the DTO. For
                               // example, the OPF column is filled from SchoolPropertyName, and
                               // SchoolCode from SchoolCodeString. A renamed DTO member therefore
                               // needs a change in GetDataSource only, and a renamed view property
                               // needs a change in both places.
                               Caption = "Удалено",
                               FieldName = "Deleted",
                               Width = 80,
                               IsCentered = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "Код",
                               FieldName = "SchoolCode",
                               Width = 60,
                               IsCentered = true,
                               SortAscending = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "Полное наименование",
                               FieldName = "SchoolName",
                               Width = 160
                           },
                           new GridColumnEntity
                           {
                               Caption = TypeExtensions.Description<SchoolsDto>(x => x.AreaCode),
                               FieldName = "AreaCode",
                               Width = 70
                           },
                           new GridColumnEntity
                           {
                               Caption = "МСУ",
                               FieldName = "GovernmentName",
                               Width = 70
                           },
                           new GridColumnEntity
                           {
                               Caption = "Тип - Вид ОО",
                               FieldName = "TypeKindName",
                               Width = 70
                           },
                           new GridColumnEntity
                           {
                               Caption = "Вид ОПФ",
                               FieldName = "OPF",
                               Width = 110
                           },
                           new GridColumnEntity
                           {
                               Caption = "Тип населенного пункта",
                               FieldName = "TownType",
                               Width = 70
                           },
                           new GridColumnEntity
                           {
                               Caption = "Юр. Адрес ОО",
                               FieldName = "LawAddress",
                               Width = 90
                           },
                           new GridColumnEntity
                           {
                               Caption = "Должность руководителя",
                               FieldName = "DPosition",
                               Width = 90
                           },
                           new GridColumnEntity
                           {
                               Caption = "ФИО руководителя",
                               FieldName = "ChargeFIO",
                               Width = 110
                           },
                           new GridColumnEntity
                           {
                               Caption = "Телефоны",
                               FieldName = "Phones",
                               Width = 70
                           },
                           new GridColumnEntity
                           {
                               Caption = "Кол-во в выпускных классах",
                               FieldName = "People11",
                               Width = 60,
                               IsCentered = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "Кол-во в предвыпускных классах",
                               FieldName = "People9",
                               Width = 60,
                               IsCentered = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "ФИО отв. за ЕГЭ",
                               FieldName = "FIO",
                               Width = 110
                           },
                           new GridColumnEntity
                           {
                               Caption = "Район или город",
                               FieldName = "Township",
                               Width = 90
                           },
                           new GridColumnEntity
                           {
                               Caption = "Расположено в ТОМ",
                               FieldName = "IsTOM",
                               Width = 90,
                               IsCentered = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "Специальный пункт регистрации",
                               FieldName = "IsVirtualSchool",
                               Width = 90,
                               IsCentered = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "Дата создания",
                               FieldName = "CreateDate",
                               Width = 90,
                               IsCentered = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "Дата изменения",
                               FieldName = "UpdateDate",
                               Width = 90,
                               IsCentered = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "Источник данных",
                               FieldName = "SourceTypeName",
                               Width = 90,
                               IsCentered = true
                           },
                           new GridColumnEntity
                           {
                               Caption = "Замечания",
                               FieldName = "Errors",
                               Width = 450,
                               IsVisible = items.Count(c => c.HasErrors) > 0,
                               IsMemo = true
                           }
                       };
        }

        /// <summary>
        /// Builds SchoolViewEntity rows with group data, status flags and directory fields.
        /// CreateDate and UpdateDate call ToShortDate directly on the DTO values. The expert
        /// projection instead wraps these two in Return with "---". IsTOM and IsVirtualSchool are
        /// turned into text with AsString.
        /// </summary>
        public static IEnumerable<SchoolViewEntity> GetDataSource(this IEnumerable<ImportSchoolEntity> items)
        {
            // TypeKindName joins two parts with " - ". The first is the type name, reached through
            // SchoolKindDto and then SchoolTypeDto, with "---" passed to Return. The second is
            // SchoolKindName, read straight from the item. A type named T and a kind named K give
            // "T - K".
            return items.Select(c =>
                                new SchoolViewEntity
                                    {
                                        Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                        GroupId = c.GroupId,
                                        GroupTitle = c.GroupTitle,
                                        IsMainEntity = c.IsMainEntity,
                                        Choose = c.ReadyToImport,
                                        Errors = c.ErrorsParsed,
                                        IsDisabled = c.IsDisabled,
                                        IsLockedInInterface = c.IsLockedInInterface,
                                        DbEqualented = c.DbEqualented,
                                        Deleted = c.IsDeleted.AsString(),
                                        CreateDate = c.Item.CreateDate.ToShortDate(),
                                        UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                        OPF = c.Item.SchoolPropertyName,
                                        AreaCode = c.Item.AreaCode,
                                        GovernmentName = c.Item.GovernmentName,
                                        TypeKindName = string.Format(
                                            "{0} - {1}",
                                            c.Item.With(x => x.SchoolKindDto).With(x => x.SchoolTypeDto).Return(
                                                x => x.SchoolTypeName, "---"),

                                            c.Item.SchoolKindName),
                                        TownType = c.Item.TownTypeName,
                                        Township = c.Item.TownshipName,
                                        SchoolCode = c.Item.SchoolCodeString,
                                        SchoolName = c.Item.SchoolName,
                                        LawAddress = c.Item.LawAddress,
                                        DPosition = c.Item.DPosition,
                                        ChargeFIO = c.Item.ChargeFIO,
                                        Phones = c.Item.Phones,
                                        People11 = c.Item.People11,
                                        People9 = c.Item.People9,
                                        FIO = c.Item.FIO,
                                        IsTOM = c.Item.IsTOM.AsString(),
                                        IsVirtualSchool = c.Item.IsVirtualSchool.AsString(),
                                        SourceTypeName = c.Item.SourceTypeName
                                    });
        }

        #endregion

        #region Строка-ци грида для загрузки информации об участниках

        /// <summary>
        /// Participant layout, the one row layout here whose shape depends on extra data. One
        /// column per subject is inserted after UpdateDate and before the blocking columns. It has
        /// twenty-five fixed columns, so three subjects give twenty-eight. A null subjects argument
        /// skips the subject columns. The generic dispatcher has no branch for participants, so
        /// this overload is called with its extra argument directly.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportParticipantEntity> items, IEnumerable<ImportEntity<SubjectsDto>> subjects)
        {
            // Built with successive Add calls so that the subject columns can be spliced in at
            // their position. The order of the calls is the order of the columns in the returned
            // list.
            var columns = new List<GridColumnEntity>();
            // Exams binds the "ready (total)" text that GetDataSource builds from the
            // participant's exam links, for example "3 (5)".
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Экзамены участника",
                           FieldName = "Exams",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Удалён",
                           FieldName = "Deleted",
                           Width = 80,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Класс",
                           FieldName = "PClass",
                           Width = 60,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "ФИО",
                           FieldName = "Fio",
                           Width = 110
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Документ",
                           FieldName = "DocumentType",
                           Width = 90
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Серия документа",
                           FieldName = "DocumentSeries",
                           Width = 110
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Номер документа",
                           FieldName = "DocumentNumber",
                           Width = 110
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "ОО регистрации",
                           FieldName = "SchoolRegistration",
                           Width = 140
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Выпускная ОО",
                           FieldName = "SchoolOutcoming",
                           Width = 140
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Пол",
                           FieldName = "Sex",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Дата рождения",
                           FieldName = "BirthDay",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Спец. рассадка",
                           FieldName = "LimitPotencial",
                           Width = 70,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Категория",
                           FieldName = "ParticipantCategory",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Гражданство",
                           FieldName = "Citizenship",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Форма ГИА",
                           FieldName = "Gia",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Результат ГИА",
                           FieldName = "GiaAccept",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Форма обучения",
                           FieldName = "Study",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Дата создания",
                           FieldName = "CreateDate",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Дата изменения",
                           FieldName = "UpdateDate",
                           Width = 90,
                           IsCentered = true
                       });
            // One column per subject. The caption is code and name joined by "-", and the
            // FieldName is "subj_" plus the code, so code 2 named X gives caption "2-X" and field
            // "subj_2". GetDataSource builds SubjViewName by the same "subj_" plus code rule, so
            // changing one side means changing the other. Two subjects with the same code would
            // produce two columns with the same FieldName. AddRange enumerates subjects once,
            // right here.
            if (subjects != null)
                columns.AddRange(subjects.Select(subj => new GridColumnEntity
                       {
                           Caption = subj.Item.SubjectCode + "-" + subj.Item.SubjectName,
                           FieldName = "subj_" + subj.Item.SubjectCode,
                           Width = 90,
                           IsCentered = true
                       }));
            // The four blocking columns follow the subject columns. They bind to values that
            // GetDataSource copies unchanged from the DTO members of the same names.
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Заблокирован в БД",
                           FieldName = "IsBlockedDbProperty",
                           Width = 80,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Заблокирован в импорте",
                           FieldName = "IsBlockedImportProperty",
                           Width = 80,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Дата блокировки",
                           FieldName = "BlockedDateProperty",
                           Width = 90,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Причина блокировки",
                           FieldName = "BlockedReasonProperty",
                           Width = 90
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Источник данных",
                           FieldName = "SourceTypeName",
                           Width = 90,
                           IsCentered = true
                       });
            // Errors visibility follows the usual rule. This Count is the only place in the method
            // that enumerates items.
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Замечания",
                           FieldName = "Errors",
                           Width = 450,
                           IsVisible = items.Count(c => c.HasErrors) > 0,
                           IsMemo = true
                       });
            return columns;
        }

        /// <summary>
        /// Builds participant rows eagerly into a List, because each row also needs that
        /// participant's exam links and a date list for every subject. For each participant,
        /// participantExams is scanned in full, and then each subject scans that participant's
        /// links again. The work therefore grows with participants times links, plus participants
        /// times subjects times their links. Enumerable.Where and Select throw
        /// ArgumentNullException on a null source, so participantExams and subjects must both be
        /// non-null. Unlike BuildGridColumns, this overload has no null check for subjects.
        /// </summary>
        public static IEnumerable<ParticipantViewEntity> GetDataSource(this IEnumerable<ImportParticipantEntity> items,
            IEnumerable<ImportEntity<ParticipantsExamsDto>> participantExams,
            IEnumerable<ImportEntity<SubjectsDto>> subjects)
        {
            var result = new List<ParticipantViewEntity>();
            foreach (var c in items)
            {
                // Each iteration gets its own local for the lambda on the next line, and ToList
                // runs that lambda before the loop moves on.
                var participant = c;
                // A link belongs to this participant when its Participant equals the participant
                // DTO's DtoID. A participant with no links gets an empty list, which gives Exams
                // text "0 (0)" and an empty date string for every subject.
                var exams = participantExams.Where(x => x.Item.Participant == participant.Item.DtoID).ToList();
                // The Exams text counts ready links first and all links in brackets: five matched
                // links, three of them with ReadyToImport set, give "3 (5)". SubjectDates starts
                // empty and is filled by the loop below, one entry per subject. Id, BirthDay and
                // the dates follow the same Return and ToShortDate patterns as the other directory
                // projections.
                var view = new ParticipantViewEntity
                               {
                                   Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                   GroupId = c.GroupId,
                                   GroupTitle = c.GroupTitle,
                                   IsMainEntity = c.IsMainEntity,
                                   IsDisabled = c.IsDisabled,
                                   IsLockedInInterface = c.IsLockedInInterface,
                                   IsLocked = c.IsLocked,
                                   DbEqualented = c.DbEqualented,
                                   Choose = c.ReadyToImport,
                                   Errors = c.ErrorsParsed,
                                   Deleted = c.IsDeleted.AsString(),
                                   Fio = c.Item.FIO,
                                   DocumentType = c.Item.DocumentTypeName,
                                   DocumentSeries = c.Item.DocumentSeries,
                                   DocumentNumber = c.Item.DocumentNumber,
                                   BirthDay = c.Item.BirthDay.ToShortDate(),
                                   Citizenship = c.Item.CitizenshipName,
                                   CreateDate = c.Item.CreateDate.ToShortDate(),
                                   UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                   Gia = c.Item.GiaName,
                                   GiaAccept = c.Item.GiaAcceptName,
                                   LimitPotencial = c.Item.LimitPotencialName,
                                   Sex = c.Item.SexName,
                                   PClass = c.Item.PClass,
                                   Study = c.Item.StudyName,
                                   ParticipantCategory = c.Item.ParticipantCategoryName,
                                   SchoolOutcoming = c.Item.SchoolOutcomingDtoName,
                                   SchoolRegistration = c.Item.SchoolRegistrationName,
                                   Exams = string.Format("{0} ({1})", exams.Count(x => x.ReadyToImport), exams.Count),
                                   SourceTypeName = c.Item.SourceTypeName,
                                   SubjectDates = new List<SubjectDatesViewEntity>(),
                                   IsBlockedDbProperty = c.Item.IsBlockedDbProperty,
                                   IsBlockedImportProperty = c.Item.IsBlockedImportProperty,
                                   BlockedDateProperty = c.Item.BlockedDateProperty,
                                   BlockedReasonProperty = c.Item.BlockedReasonProperty,
                                   IsDuplicate = c.Item.IsDuplicate,
                                   DuplicatesCount = c.Item.DuplicatesCount
                               };

                // Adds one SubjectDatesViewEntity per subject, in the order of subjects, so every
                // row holds an entry for every subject, even those with no exams. Because subjects
                // is enumerated again for each participant, a lazy source is evaluated once per
                // participant.
                foreach (var subjectCode in subjects.Select(x => x.Item.SubjectCode))
                {
                    // Each iteration gets its own copy of the code for the Where lambda below, and
                    // ToArray consumes that lambda within the same iteration.
                    var subject = subjectCode;
                    // Dates lists the ExamDate of this participant's links whose ExamDto subject
                    // code equals the current code; -1 is passed to Return for that code. The
                    // dates are joined as text with ", ". Two matching links dated D1 and D2 give
                    // "D1, D2". No match gives an empty string, because string.Join over an empty
                    // array returns "".
                    view.SubjectDates.Add(new SubjectDatesViewEntity
                                              {
                                                  SubjViewName = "subj_" + subject,
                                                  Dates = string.Join(", ",
                                                      exams.Where(x => x.Item.With(t => t.ExamDto).Return(t => t.SubjectCode, -1) == subject)
                                                           .Select(x => x.Item.With(t => t.ExamDto).ExamDate)
                                                           .ToArray())
                                              });
                }

                result.Add(view);
            }
            // Returned as a materialised List, so enumerating the result twice yields the same
            // view objects. The deferred Select projections elsewhere create new objects on each
            // enumeration.
            return result;
        }

        #endregion

        #region Строка-ци грида для загрузки информации о распределении участников по ППЭ

        /// <summary>
        /// Layout for participants assigned to stations for an exam. It opens with the
        /// participant's government and school codes, and the participant name is the sort column.
        /// It includes the exam format and the creation and update dates, which the seating layouts
        /// leave out.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<ParticipantsExamsOnStationDto>> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // The two leading code columns are the narrowest here, at width
                                   // 50. They bind to ParticipantGovernmentCode and
                                   // ParticipantSchoolCode, which the projection copies from the
                                   // DTO without formatting.
                                   Caption = "МСУ",
                                   FieldName = "ParticipantGovernmentCode",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "ОО",
                                   FieldName = "ParticipantSchoolCode",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Участник",
                                   FieldName = "ParticipantName",
                                   Width = 150,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование ППЭ",
                                   FieldName = "StationName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Экзамен",
                                   FieldName = "ExamName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Форма проведения экзамена",
                                   FieldName = "ExamFormatName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Удалено",
                                   FieldName = "IsDeleted",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата-время создания",
                                   FieldName = "CreateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата-время изменения",
                                   FieldName = "UpdateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Projects into PEOSEntity, with Id from the wrapper's DtoId. ExamFormatName is read
        /// through Item.ParticipantExamDto with no Return wrapper, so every item needs a non-null
        /// ParticipantExamDto. Because Select is deferred, a null there throws
        /// NullReferenceException while the result is enumerated, not when this method is called.
        /// </summary>
        public static IEnumerable<PEOSEntity> GetDataSource(this IEnumerable<ImportEntity<ParticipantsExamsOnStationDto>> items)
        {
            return items.Select(c =>
                                new PEOSEntity
                                {
                                    Id = c.DtoId,
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    ParticipantName = c.Item.ParticipantName,
                                    ExamName = c.Item.ExamName,
                                    CreateDate = c.Item.CreateDate.ToShortDate(),
                                    UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                    IsDeleted = c.IsDeleted,
                                    StationName = c.Item.StationName,
                                    SourceTypeName = c.Item.SourceTypeName,
                                    ParticipantGovernmentCode = c.Item.ParticipantGovernmentCode,
                                    ParticipantSchoolCode = c.Item.ParticipantSchoolCode,
                                    ExamFormatName = c.Item.ParticipantExamDto.ExamFormatName
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации о рассадке участников

        /// <summary>
        /// Seating layout: participant, station, auditorium and exam, then Row and Col as narrow
        /// centred cells, followed by the deletion flag, source and errors. The verbal seating
        /// layout below has the same columns plus Queue after Col.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<ParticipantsExamPlacesOnStationDto>> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // Participant name is the sort column, as in the verbal seating
                                   // layout.
                                   Caption = "Участник",
                                   FieldName = "ParticipantName",
                                   Width = 150,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование ППЭ",
                                   FieldName = "StationName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Аудитория",
                                   FieldName = "AuditoriumName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Экзамен",
                                   FieldName = "ExamName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Ряд",
                                   FieldName = "Row",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Место",
                                   FieldName = "Col",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Удалено",
                                   FieldName = "IsDeleted",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Row and Col are copied from the DTO as they are, so their cell format depends on their
        /// DTO type. Id is read through Return with Guid.Empty. Unlike the exams-on-station rows,
        /// these rows carry no creation or update dates.
        /// </summary>
        public static IEnumerable<PEPSEntity> GetDataSource(this IEnumerable<ImportEntity<ParticipantsExamPlacesOnStationDto>> items)
        {
            return items.Select(c =>
                                new PEPSEntity
                                {
                                    Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    ParticipantName = c.Item.ParticipantName,
                                    ExamName = c.Item.ExamName,
                                    AuditoriumName = c.Item.AuditoriumName,
                                    Row = c.Item.Row,
                                    Col = c.Item.Col,
                                    IsDeleted = c.IsDeleted,
                                    StationName = c.Item.StationName,
                                    SourceTypeName = c.Item.SourceTypeName
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации об устной рассадке участников

        /// <summary>
        /// Verbal seating layout, identical to the seating layout except for Queue between Col and
        /// IsDeleted. No code ties the two lists together, so a shared column changed in one has to
        /// be changed in the other by hand.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // Sorted on participant name, with the same widths as the
                                   // seating layout.
                                   Caption = "Участник",
                                   FieldName = "ParticipantName",
                                   Width = 150,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование ППЭ",
                                   FieldName = "StationName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Аудитория",
                                   FieldName = "AuditoriumName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Экзамен",
                                   FieldName = "ExamName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Ряд",
                                   FieldName = "Row",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Место",
                                   FieldName = "Col",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Очередь",
                                   FieldName = "Queue",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Удалено",
                                   FieldName = "IsDeleted",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Same copy as the seating projection plus Queue, taken from the DTO unchanged. Id again
        /// goes through Return with Guid.Empty.
        /// </summary>
        public static IEnumerable<PVEPSEntity> GetDataSource(this IEnumerable<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> items)
        {
            return items.Select(c =>
                                new PVEPSEntity
                                {
                                    Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    ParticipantName = c.Item.ParticipantName,
                                    ExamName = c.Item.ExamName,
                                    AuditoriumName = c.Item.AuditoriumName,
                                    Row = c.Item.Row,
                                    Col = c.Item.Col,
                                    IsDeleted = c.IsDeleted,
                                    StationName = c.Item.StationName,
                                    SourceTypeName = c.Item.SourceTypeName,
                                    Queue = c.Item.Queue
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации о назначении аудиторий на экзамен

        /// <summary>
        /// Layout for auditoriums assigned to an exam at a station, sorted on station name.
        /// PlacesCount is a centred column of width 80. ExamFormatName here comes straight from the
        /// DTO, not through another DTO as in the exams-on-station projection.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<StationExamAuditoryDto>> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // The station name is both the first column and the sort
                                   // column. The stations-on-exam layout below starts the same
                                   // way.
                                   Caption = "Наименование ППЭ",
                                   FieldName = "StationName",
                                   Width = 150,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Экзамен",
                                   FieldName = "ExamName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Аудитория",
                                   FieldName = "AuditoriumName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Кол-во мест на экзамен",
                                   FieldName = "PlacesCount",
                                   Width = 80,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Форма проведения экзамена",
                                   FieldName = "ExamFormatName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Удалено",
                                   FieldName = "IsDeleted",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата-время создания",
                                   FieldName = "CreateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата-время изменения",
                                   FieldName = "UpdateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Projects into SEAEntity with Id from DtoId. PlacesCount and ExamFormatName are copied
        /// from the DTO as they are, and the dates are formatted with ToShortDate.
        /// </summary>
        public static IEnumerable<SEAEntity> GetDataSource(this IEnumerable<ImportEntity<StationExamAuditoryDto>> items)
        {
            return items.Select(c =>
                                new SEAEntity
                                {
                                    Id = c.DtoId,
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    AuditoriumName = c.Item.AuditoriumName,
                                    ExamName = c.Item.ExamName,
                                    CreateDate = c.Item.CreateDate.ToShortDate(),
                                    UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                    IsDeleted = c.IsDeleted,
                                    StationName = c.Item.StationName,
                                    SourceTypeName = c.Item.SourceTypeName,
                                    ExamFormatName = c.Item.ExamFormatName,
                                    PlacesCount = c.Item.PlacesCount
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации о назначении ППЭ на экзамен

        /// <summary>
        /// Layout for stations assigned to an exam: station, exam, deletion flag, the two dates,
        /// source and errors, sorted on station name.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<StationsExamsDto>> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // Station name is the first column and the sort column.
                                   Caption = "Наименование ППЭ",
                                   FieldName = "StationName",
                                   Width = 150,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Экзамен",
                                   FieldName = "ExamName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Удалено",
                                   FieldName = "IsDeleted",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата-время создания",
                                   FieldName = "CreateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата-время изменения",
                                   FieldName = "UpdateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Projects into SEEntity with Id from the wrapper's DtoId. The DTO supplies only the exam
        /// and station names, source and dates; the rest comes from the wrapper.
        /// </summary>
        public static IEnumerable<SEEntity> GetDataSource(this IEnumerable<ImportEntity<StationsExamsDto>> items)
        {
            return items.Select(c =>
                                new SEEntity
                                {
                                    Id = c.DtoId,
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    ExamName = c.Item.ExamName,
                                    CreateDate = c.Item.CreateDate.ToShortDate(),
                                    UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                    IsDeleted = c.IsDeleted,
                                    StationName = c.Item.StationName,
                                    SourceTypeName = c.Item.SourceTypeName
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации о ППЭ

        /// <summary>
        /// Station directory layout of sixteen columns, sorted on StationCode. The AreaCode and
        /// VideoControl captions come from TypeExtensions.Description&lt;StationsDto&gt;, not
        /// literals. sVolume and AuditoriumsCountNeeded bind text made with ToString, and IsTOM and
        /// VideoControl bind text made with AsString, so all four show strings.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportStationEntity> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // The station deletion column is narrower (70) than the
                                   // government and school ones (80) and, like them, is centred.
                                   Caption = "Удалено",
                                   FieldName = "Deleted",
                                   Width = 70,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Код",
                                   FieldName = "StationCode",
                                   Width = 90,
                                   IsCentered = true,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование",
                                   FieldName = "StationName",
                                   Width = 160
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Адрес ППЭ",
                                   FieldName = "StationAddress",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "МСУ",
                                   FieldName = "Government",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Базовая ОО",
                                   FieldName = "School",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = TypeExtensions.Description<StationsDto>(x => x.AreaCode),
                                   FieldName = "AreaCode",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Вместимость",
                                   FieldName = "sVolume",
                                   Width = 90
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Кол-во аудиторий",
                                   FieldName = "AuditoriumsCountNeeded",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Расположено в ТОМ",
                                   FieldName = "IsTOM",
                                   Width = 90
                               },
                           new GridColumnEntity
                               {
                                   Caption = TypeExtensions.Description<StationsDto>(x => x.VideoControl),
                                   FieldName = "VideoControl",
                                   Width = 90
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Форма экзамена",
                                   FieldName = "ExamForm",
                                   Width = 90
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата создания",
                                   FieldName = "CreateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата изменения",
                                   FieldName = "UpdateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Builds StationViewEntity rows with group data and flags. StationCode comes from
        /// StationCodeString, Government and School from the DTO's name members, and ExamForm is
        /// read from the DTO member as it is named there.
        /// </summary>
        public static IEnumerable<StationViewEntity> GetDataSource(this IEnumerable<ImportStationEntity> items)
        {
            return items.Select(c =>
                                new StationViewEntity
                                {
                                    Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                    GroupId = c.GroupId,
                                    GroupTitle = c.GroupTitle,
                                    IsMainEntity = c.IsMainEntity,
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    Deleted = c.IsDeleted.AsString(),
                                    CreateDate = c.Item.CreateDate.ToShortDate(),
                                    UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                    AuditoriumsCountNeeded = c.Item.AuditoriumsCountNeeded.ToString(),
                                    IsTOM = c.Item.IsTOM.AsString(),
                                    StationAddress = c.Item.StationAddress,
                                    StationCode = c.Item.StationCodeString,
                                    StationName = c.Item.StationName,
                                    sVolume = c.Item.sVolume.ToString(),
                                    AreaCode = c.Item.AreaCode,
                                    Government = c.Item.GovernmentName,
                                    School = c.Item.SchoolName,
                                    SourceTypeName = c.Item.SourceTypeName,
                                    VideoControl = c.Item.VideoControl.AsString(),
                                    ExamForm = c.Item.ExamFormNamе
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации об организаторах ППЭ (работниках)

        /// <summary>
        /// Station worker directory layout of eighteen columns. The sort flag is on FIO, not on the
        /// worker code. The code column binds StationWorkerCodeString, the same name as the DTO
        /// member the projection copies. Seniority shows "---" when the DTO has no value.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportStationWorkerEntity> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // Deleted is the AsString text of the wrapper's IsDeleted, as
                                   // in the other directory layouts.
                                   Caption = "Удалён",
                                   FieldName = "Deleted",
                                   Width = 70,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Код работника",
                                   FieldName = "StationWorkerCodeString",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "ФИО",
                                   FieldName = "FIO",
                                   Width = 140,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Документ",
                                   FieldName = "DocumentType",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "МСУ",
                                   FieldName = "Government",
                                   Width = 110,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "ОО - основное место работы",
                                   FieldName = "School",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Должность в ОО",
                                   FieldName = "SchoolPosition",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Основное место работы (если не ОО)",
                                   FieldName = "NotSchoolJob",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Должность в ППЭ",
                                   FieldName = "WorkerPosition",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Год рождения",
                                   FieldName = "BirthYear",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Участвовал в ЕГЭ ранее",
                                   FieldName = "PrecedingYear",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Общий преподавательский стаж работы",
                                   FieldName = "Seniority",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Уровень проф. образования",
                                   FieldName = "EducationType",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Категория",
                                   FieldName = "SWorkerCategory",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата создания",
                                   FieldName = "CreateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата изменения",
                                   FieldName = "UpdateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Builds StationWorkerViewEntity rows. BirthYear and SWorkerCategory are turned into text
        /// with ToString. Seniority is written out only when it has a value: 12 becomes "12", and
        /// no value becomes "---". WorkerPosition is filled from SWorkerPositionName and
        /// EducationType from EducationTypeName.
        /// </summary>
        public static IEnumerable<StationWorkerViewEntity> GetDataSource(this IEnumerable<ImportStationWorkerEntity> items)
        {
            return items.Select(c =>
                                new StationWorkerViewEntity
                                {
                                    Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                    GroupId = c.GroupId,
                                    GroupTitle = c.GroupTitle,
                                    IsMainEntity = c.IsMainEntity,
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    Deleted = c.IsDeleted.AsString(),
                                    CreateDate = c.Item.CreateDate.ToShortDate(),
                                    UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                    BirthYear = c.Item.BirthYear.ToString(),
                                    StationWorkerCodeString = c.Item.StationWorkerCodeString,
                                    FIO = c.Item.FIO,
                                    NotSchoolJob = c.Item.NotSchoolJob,
                                    SchoolPosition = c.Item.SchoolPosition,
                                    DocumentType = c.Item.DocumentTypeName,
                                    Government = c.Item.GovernmentName,
                                    School = c.Item.SchoolName,
                                    WorkerPosition = c.Item.SWorkerPositionName,
                                    SourceTypeName = c.Item.SourceTypeName,
                                    PrecedingYear = c.Item.PrecedingYearName,
                                    Seniority =
                                        c.Item.Seniority.HasValue
                                            ? c.Item.Seniority.ToString()
                                            : "---",
                                    EducationType = c.Item.EducationTypeName,
                                    SWorkerCategory = c.Item.SWorkerCategory.ToString(),
                                    Phones = c.Item.Phones,
                                    Mails = c.Item.Mails
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации о привязанных к экзамену организаторах ППЭ (работниках)

        /// <summary>
        /// Layout for workers assigned to an exam. It opens with the worker's government and school
        /// codes, and the worker name is the sort column. It also shows the auditorium, the
        /// position and the role.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<StationWorkerOnExamDto>> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // Both code columns are 50 wide and centred, and bind
                                   // WorkerGovernmentCode and WorkerSchoolCode, copied unchanged
                                   // from the DTO.
                                   Caption = "МСУ",
                                   FieldName = "WorkerGovernmentCode",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "ОО",
                                   FieldName = "WorkerSchoolCode",
                                   Width = 50,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Работник ППЭ",
                                   FieldName = "StationWorkerName",
                                   Width = 150,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование ППЭ",
                                   FieldName = "StationName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Экзамен",
                                   FieldName = "ExamName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Аудитория",
                                   FieldName = "AuditoriumName",
                                   Width = 150
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Должность",
                                   FieldName = "WorkerPositionName",
                                   Width = 100
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Роль работника",
                                   FieldName = "OrganizationRoleName",
                                   Width = 100
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Удалено",
                                   FieldName = "IsDeleted",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата-время создания",
                                   FieldName = "CreateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата-время изменения",
                                   FieldName = "UpdateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Projects into SWOEEntity with Id from DtoId. The names, position, role, auditorium and
        /// codes are copied from the DTO, and the dates are formatted with ToShortDate.
        /// </summary>
        public static IEnumerable<SWOEEntity> GetDataSource(this IEnumerable<ImportEntity<StationWorkerOnExamDto>> items)
        {
            return items.Select(c =>
                                new SWOEEntity
                                {
                                    Id = c.DtoId,
                                    IsDisabled = c.IsDisabled,
                                    IsLockedInInterface = c.IsLockedInInterface,
                                    DbEqualented = c.DbEqualented,
                                    Choose = c.ReadyToImport,
                                    Errors = c.ErrorsParsed,
                                    StationWorkerName = c.Item.StationWorkerName,
                                    WorkerPositionName = c.Item.WorkerPositionName,
                                    OrganizationRoleName = c.Item.OrganizationRoleName,
                                    AuditoriumName = c.Item.AuditoriumName,
                                    ExamName = c.Item.ExamName,
                                    CreateDate = c.Item.CreateDate.ToShortDate(),
                                    UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                    IsDeleted = c.IsDeleted,
                                    StationName = c.Item.StationName,
                                    SourceTypeName = c.Item.SourceTypeName,
                                    WorkerGovernmentCode = c.Item.WorkerGovernmentCode,
                                    WorkerSchoolCode = c.Item.WorkerSchoolCode
                                });
        }

        #endregion

        #region Строка-ци грида для загрузки информации об аудиториях экзамена

        /// <summary>
        /// Auditorium directory layout of ten columns. Three columns are flagged SortAscending:
        /// Government, StationCode and AuditoriumCode, more than in any other list here. The list
        /// order is government, station code, then auditorium code.
        /// </summary>
        public static List<GridColumnEntity> BuildGridColumns(this IEnumerable<ImportEntity<AuditoriumsDto>> items)
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // The deletion flag leads, as in the other directory layouts.
                                   Caption = "Удалено",
                                   FieldName = "Deleted",
                                   Width = 70,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "МСУ",
                                   FieldName = "Government",
                                   Width = 110,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Код ППЭ",
                                   FieldName = "StationCode",
                                   Width = 90,
                                   IsCentered = true,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование ППЭ",
                                   FieldName = "StationName",
                                   Width = 160
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Код аудитории",
                                   FieldName = "AuditoriumCode",
                                   Width = 90,
                                   IsCentered = true,
                                   SortAscending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование аудитории",
                                   FieldName = "AuditoriumName",
                                   Width = 110
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата создания",
                                   FieldName = "CreateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Дата изменения",
                                   FieldName = "UpdateDate",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Источник данных",
                                   FieldName = "SourceTypeName",
                                   Width = 90,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Замечания",
                                   FieldName = "Errors",
                                   Width = 450,
                                   IsVisible = items.Count(c => c.HasErrors) > 0,
                                   IsMemo = true
                               }
                       };
        }

        /// <summary>
        /// Builds AuditoriumViewEntity rows with group data and flags. StationCode and
        /// AuditoriumCode are copied from the DTO as they are, without the ToString used for
        /// station codes elsewhere.
        /// </summary>
        public static IEnumerable<AuditoriumViewEntity> GetDataSource(this IEnumerable<ImportEntity<AuditoriumsDto>> items)
        {
            return items.Select(c =>
                                new AuditoriumViewEntity()
                                    {
                                        Id = c.Item.Return(x => x.DtoID, Guid.Empty),
                                        GroupId = c.GroupId,
                                        GroupTitle = c.GroupTitle,
                                        IsMainEntity = c.IsMainEntity,
                                        IsDisabled = c.IsDisabled,
                                        IsLockedInInterface = c.IsLockedInInterface,
                                        DbEqualented = c.DbEqualented,
                                        Choose = c.ReadyToImport,
                                        Errors = c.ErrorsParsed,
                                        Deleted = c.IsDeleted.AsString(),
                                        CreateDate = c.Item.CreateDate.ToShortDate(),
                                        UpdateDate = c.Item.UpdateDate.ToShortDate(),
                                        StationCode = c.Item.StationCode,
                                        StationName = c.Item.StationName,
                                        Government = c.Item.GovernmentName,
                                        AuditoriumCode = c.Item.AuditoriumCode,
                                        AuditoriumName = c.Item.AuditoriumName,
                                        SourceTypeName = c.Item.SourceTypeName
                                    });
        }

        #endregion

        #endregion

        #region Списки строк для грида для "Класса объектов" на 4-ом этапе (Выбор объектов для загрузки)

        /// <summary>
        /// Column layout for the step 4 grid listing object classes and their counts. Seven of its
        /// nine columns are hyperlink cells: the counts of objects to import, broken, excluded,
        /// deleted, changed, new and equal to the database. It takes no input, so the layout is the
        /// same on every call.
        /// </summary>
        public static List<GridColumnEntity> BuildGridObjectsSelectorStepColumns()
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // The class column is the only one in this class flagged
                                   // SortDescending; every other sort flag here is ascending.
                                   Caption = "Класс",
                                   FieldName = "ExportTypeName",
                                   Width = 100,
                                   IsCentered = true,
                                   SortDescending = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Наименование",
                                   FieldName = "Name",
                                   Width = 280,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "К импорту",
                                   FieldName = "Count",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Некорректных",
                                   FieldName = "Broken",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Исключённых",
                                   FieldName = "Excluded",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Удалённых",
                                   FieldName = "Deleted",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Изменённых",
                                   FieldName = "Changed",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Новых",
                                   FieldName = "New",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Совпадают с БД",
                                   FieldName = "DbEqualented",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               }
                       };
        }

        #endregion

        #region Списки строк для грида для "Классов-Объектов" на 5-ом этапе (Просмотр csv-файлов и их данных)

        /// <summary>
        /// Возвращает оформление колонок для 5-го шага
        /// </summary>
        /// <returns></returns>
        public static List<GridColumnEntity> BuildCsvFilesViewStepColumns(bool deserializedSourcesHasErrors)
        {
            // Step 5 layout of seven columns. File name and file status are Fixed, the name column
            // also has HasSummary, and four count columns are hyperlinks. Errors visibility comes
            // from the caller's flag instead of a count over items, because this builder receives
            // no items.
            return new List<GridColumnEntity>
                           {
                               new GridColumnEntity
                                   {
                                       // The file name column is 450 wide, like the Errors column,
                                       // and is the only one here with HasSummary.
                                       Caption = "Наименование файла",
                                       FieldName = "FileName",
                                       Width = 450,
                                       HasSummary = true,
                                       Fixed = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Статус файла",
                                       FieldName = "FileStatus",
                                       Width = 70,
                                       IsCentered = true,
                                       Fixed = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Кол-во объектов",
                                       FieldName = "ObjectsCount",
                                       Width = 85,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Извлечены из БД",
                                       FieldName = "ObjectsFromDbCount",
                                       Width = 85,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Совпадают с БД",
                                       FieldName = "DbEqualented",
                                       Width = 85,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Некорректные",
                                       FieldName = "ObjectsExcludedCount",
                                       Width = 85,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Замечания",
                                       FieldName = "Errors",
                                       Width = 450,
                                       IsVisible = deserializedSourcesHasErrors,
                                       IsMemo = true
                                   }
                           };
        }

        #endregion

        #region Списки строк для грида для школьного сценария на 6-ом этапе (Просмотр списка csv-файлов, выбор данных для загрузки)

        /// <summary>
        /// Возвращает оформление колонок для 6-го шага
        /// </summary>
        /// <returns></returns>
        public static List<GridColumnEntity> BuildFilesSelectorStepColumns(bool deserializedSourcesHasErrors, bool isSchool)
        {
            // Step 6 layout, shaped by two settings read from WizardSettings and by isSchool. Both
            // settings off give fourteen columns. ExpertsIsVisible and AllowImportPlanning both on
            // with isSchool false give twenty. Planning on, experts off and isSchool true give
            // sixteen.
            var columns = new List<GridColumnEntity>();
            columns.Add(new GridColumnEntity
                          {
                              Caption = "Наименование файла",
                              FieldName = "FileName",
                              Width = 130,
                              HasSummary = true,
                              Fixed = true
                          });

            columns.Add(new GridColumnEntity
                       {
                           Caption = "Статус файла",
                           FieldName = "FileStatus",
                           Width = 70,
                           IsCentered = true,
                           SortAscending = true,
                           Fixed = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Код - Наименование отправителя",
                           FieldName = "CodeName",
                           Width = 160,
                           Fixed = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Версия",
                           FieldName = "Version",
                           Width = 50,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Дата экспорта",
                           FieldName = "ExportDate",
                           Width = 80,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Дата импорта",
                           FieldName = "LastImportDate",
                           Width = 80,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "ОО",
                           FieldName = "OY",
                           Width = 65,
                           IsHyperlink = true,
                           IsCentered = true
                       });

            columns.Add(new GridColumnEntity
                       {
                           Caption = "Участники",
                           FieldName = "Participants",
                           Width = 75,
                           IsHyperlink = true,
                           IsCentered = true
                       });
            // The Experts count column appears only when ExpertsIsVisible is set. The same setting
            // later decides the ExpertsExams column inside the planning block.
            if (WizardSettings.ExpertsIsVisible)
                columns.Add(new GridColumnEntity
                           {
                               Caption = "Эксперты",
                               FieldName = "Experts",
                               Width = 75,
                               IsHyperlink = true,
                               IsCentered = true
                           });
            columns.Add(new GridColumnEntity
                           {
                               Caption = "ППЭ",
                               FieldName = "Stations",
                               Width = 65,
                               IsHyperlink = true,
                               IsCentered = true
                           });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Работники",
                           FieldName = "StationWorkers",
                           Width = 75,
                           IsHyperlink = true,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Аудитории",
                           FieldName = "Auditoriums",
                           Width = 75,
                           IsHyperlink = true,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Места",
                           FieldName = "Places",
                           Width = 75,
                           IsHyperlink = true,
                           IsCentered = true
                       });
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Работники назн. в ППЭ",
                           FieldName = "StationWorkerOnStation",
                           Width = 75,
                           IsHyperlink = true,
                           IsCentered = true
                       });
            // Planning columns are added only when AllowImportPlanning is set. isSchool is read
            // only inside this block, so with planning off it has no effect on the layout.
            if (WizardSettings.AllowImportPlanning)
                {
                    columns.Add(new GridColumnEntity
                                        {
                                            Caption = "Экзаменов",
                                            FieldName = "Exams",
                                            Width = 75,
                                            IsHyperlink = true,
                                            IsCentered = true
                                        });
                    columns.Add(new GridColumnEntity
                               {
                                   Caption = "Расп. участников",
                                   FieldName = "ParticipantsExamsOnStation",
                                   Width = 75,
                                   IsHyperlink = true,
                                   IsCentered = true
                               });
                    // For non-school imports, the worker-assignment and auditorium-assignment
                    // columns are added after the participant distribution column. A school import
                    // gets neither.
                    if (!isSchool)
                    {
                        columns.Add(new GridColumnEntity
                        {
                            Caption = "Назн. работников",
                            FieldName = "StationWorkerOnExam",
                            Width = 75,
                            IsHyperlink = true,
                            IsCentered = true
                        });
                        columns.Add(new GridColumnEntity
                        {
                            Caption = "Назн. аудиторий",
                            FieldName = "StationExamAuditory",
                            Width = 75,
                            IsHyperlink = true,
                            IsCentered = true
                        });
                    }
                    // Both the ExpertsIsVisible and AllowImportPlanning settings must be set for
                    // the expert assignment column; the plain Experts column above needs only the
                    // first.
                    if (WizardSettings.ExpertsIsVisible)
                        columns.Add(new GridColumnEntity
                                   {
                                       Caption = "Назн. экспертов",
                                       FieldName = "ExpertsExams",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   });
                }
            // Errors is always the last column, with visibility taken from the caller's flag.
            columns.Add(new GridColumnEntity
                       {
                           Caption = "Замечания",
                           FieldName = "Errors",
                           Width = 450,
                           IsVisible = deserializedSourcesHasErrors,
                           IsMemo = true
                       });
            return columns;
        }

        /// <summary>
        /// Возвращает оформление колонок для 6-го шага ППЭ
        /// </summary>
        /// <param name="deserializedSourcesHasErrors"></param>
        /// <returns></returns>
        public static List<GridColumnEntity> BuildPpeFilesSelectorStepColumns(bool deserializedSourcesHasErrors)
        {
            // Step 6 layout for the station variant: fifteen columns, none depending on settings
            // or other input apart from Errors visibility. It binds ExCodeName where the general
            // step 6 layout binds CodeName, and it includes both seating count columns, which the
            // general layout does not.
            return new List<GridColumnEntity>
                           {
                               new GridColumnEntity
                                   {
                                       // The file name column is 180 wide here against 130 in the
                                       // general step 6 layout. The first three columns are Fixed
                                       // in both.
                                       Caption = "Наименование файла",
                                       FieldName = "FileName",
                                       Width = 180,
                                       HasSummary = true,
                                       Fixed = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Статус файла",
                                       FieldName = "FileStatus",
                                       Width = 70,
                                       IsCentered = true,
                                       SortAscending = true,
                                       Fixed = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Код - Наименование отправителя",
                                       FieldName = "ExCodeName",
                                       Width = 160,
                                       Fixed = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "ППЭ",
                                       FieldName = "Stations",
                                       Width = 65,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Работники",
                                       FieldName = "StationWorkers",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Аудитории",
                                       FieldName = "Auditoriums",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Места",
                                       FieldName = "Places",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Работники назн. в ППЭ",
                                       FieldName = "StationWorkerOnStation",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Экзаменов",
                                       FieldName = "Exams",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Расс. участников",
                                       FieldName = "ParticipantsExamPlacesOnStation",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Устная расс. участников",
                                       FieldName = "ParticipantsVerbalExamPlacesOnStation",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Расп. участников",
                                       FieldName = "ParticipantsExamsOnStation",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Назн. работников",
                                       FieldName = "StationWorkerOnExam",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Назн. аудиторий",
                                       FieldName = "StationExamAuditory",
                                       Width = 75,
                                       IsHyperlink = true,
                                       IsCentered = true
                                   },
                               new GridColumnEntity
                                   {
                                       Caption = "Замечания",
                                       FieldName = "Errors",
                                       Width = 450,
                                       IsVisible = deserializedSourcesHasErrors,
                                       IsMemo = true
                                   }
                           };
        }

        #endregion

        #region Списки строк для грида для "Классов-Объектов Планирования" на 7-ом этапе (Выбор экзаменов для загрузки)

        /// <summary>
        /// Возвращает оформление колонок для 7-го шага
        /// </summary>
        /// <returns></returns>
        public static List<GridColumnEntity> BuildPlanningSelectExamsStepColumns(bool pepsVisible, bool isSchool)
        {
            // Step 7 layout listing exams by wave and date. Its size runs from five columns
            // (pepsVisible false, isSchool true, experts off) to ten (pepsVisible true, isSchool
            // false, experts on). pepsVisible true, isSchool true and experts off give seven.
            // Unlike the file layouts, it has no Errors column.
            var columns = new List<GridColumnEntity>();
            columns.Add(
                new GridColumnEntity
                    {
                        Caption = "Этап",
                        FieldName = "WaveName",
                        Width = 100,
                        IsCentered = true,
                        SortAscending = true
                    });
            columns.Add(new GridColumnEntity
                {
                    Caption = "Дата",
                    FieldName = "ExamDate",
                    Width = 100,
                    IsCentered = true
                });
            columns.Add(new GridColumnEntity
                {
                    Caption = "Предметы",
                    FieldName = "Subjects",
                    Width = 150,
                    IsCentered = true
                });
            // pepsVisible adds two columns, the seating and verbal seating counts. The flag is
            // tested separately for each, so both appear or neither does.
            if (pepsVisible)
                columns.Add(new GridColumnEntity
                    {
                        Caption = "Рассадка участников",
                        FieldName = "ParticipantsExamPlacesOnStation",
                        Width = 70,
                        IsHyperlink = true,
                        IsCentered = true
                    });
            if (pepsVisible)
                columns.Add(new GridColumnEntity
                    {
                        Caption = "Устная рассадка участников",
                        FieldName = "ParticipantsVerbalExamPlacesOnStation",
                        Width = 70,
                        IsHyperlink = true,
                        IsCentered = true
                    });
            columns.Add(new GridColumnEntity
                {
                    Caption = "Расп. участников на экз.",
                    FieldName = "ParticipantsExamsOnStation",
                    Width = 70,
                    IsHyperlink = true,
                    IsCentered = true
                });

            // For non-school imports, the worker and auditorium assignment columns go between the
            // participant distribution column and the optional expert column.
            if (!isSchool)
            {
                columns.Add(new GridColumnEntity
                {
                    Caption = "Назн. работников на экз.",
                    FieldName = "StationWorkerOnExam",
                    Width = 70,
                    IsHyperlink = true,
                    IsCentered = true
                });
                columns.Add(new GridColumnEntity
                {
                    Caption = "Назн. аудиторий на экз.",
                    FieldName = "StationExamAuditory",
                    Width = 75,
                    IsHyperlink = true,
                    IsCentered = true
                });
            }
            // The expert assignment column depends only on ExpertsIsVisible here, because this
            // step has no AllowImportPlanning check.
            if (WizardSettings.ExpertsIsVisible)
                columns.Add(new GridColumnEntity
                    {
                        Caption = "Назн. экспертов на экз.",
                        FieldName = "ExpertsExams",
                        Width = 70,
                        IsHyperlink = true,
                        IsCentered = true
                    });
            // The station assignment column is always added and always comes last.
            columns.Add(new GridColumnEntity
                    {
                        Caption = "Назн. ППЭ на экз.",
                        FieldName = "StationsExams",
                        Width = 70,
                        IsHyperlink = true,
                        IsCentered = true
                    });

            return columns;
        }

        /// <summary>
        /// Nothing is cached. Each read of this property calls Resolve again, so
        /// BuildFilesSelectorStepColumns resolves the manager two or three times per call and
        /// BuildPlanningSelectExamsStepColumns once.
        /// </summary>
        private static WizardSettingsManager WizardSettings
        {
            // The manager comes from WizardManagers.GetManager through Resolve with
            // WizardSettingsManager as the type argument.
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        } 
        #endregion

        #region Построение колонок в triplePackage режиме

        /// <summary>
        /// Построение колонок в triplePackage режиме
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public static List<GridColumnEntity> BuildByDescriptionAttributeColumns(this IEnumerable<IImportEntity> items)
        {
            // Создадим возвращаемый список строк для ГридКонтрола
            var returnValue = new List<GridColumnEntity>();

            // An empty sequence returns the empty list at once, without the hidden IsDisabled
            // column or the Errors column. A non-empty sequence is enumerated by Any, First and
            // Count, so a lazy source is evaluated three times.
            if (!items.Any()) return returnValue;

            // Set once the first qualifying property has received SortAscending, so at most one
            // generated column is flagged for sorting.
            var editPowerSearched = false;

            // Columns come from the runtime type of the first item's IItem, and later items' types
            // are never inspected. A mixed sequence therefore gets the columns of the first item's
            // type only. If the first item's IItem is null, GetType throws NullReferenceException.
            var type = items.Select(c => c.IItem).First().GetType();

            // Only public instance properties are read, inherited ones included. Their order from
            // reflection decides both the column order and which column gets the sort flag, and
            // GetProperties does not guarantee any particular order.
            var fields = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // Из всех полей выделим те, что помечены атрибутом Description и не помечены атрибутом GridColumnIgnore
            foreach (var fld in fields)
            {
                // A property becomes a column only when it carries a DescriptionAttribute and no
                // GridColumnIgnoreAttribute. The description text becomes the caption.
                var att = fld.GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault() as DescriptionAttribute;
                var ignore = fld.GetCustomAttributes(typeof(GridColumnIgnoreAttribute), true).FirstOrDefault() as GridColumnIgnoreAttribute;

                // Example: a property Code marked with a Description of "Код" yields caption
                // "Код", FieldName "IItem.Code", width 120, left aligned. The same property also
                // marked GridColumnIgnore yields nothing, and a property with no Description is
                // skipped.
                if (att != null && ignore == null)
                {
                    // Field names here are paths starting at the import entity (IItem, and below
                    // IsDisabled and ErrorsParsed). Rows bound to this layout are therefore
                    // IImportEntity objects themselves, not the view entities that GetDataSource
                    // builds.
                    var returnItem = new GridColumnEntity
                    {
                        Caption = att.Description,
                        FieldName = "IItem." + fld.Name,
                        IsCentered = false,
                        Width = 120,
                    };

                    // The first property that qualifies becomes the sort column. Later qualifying
                    // properties keep the default sort settings.
                    if (!editPowerSearched)
                    {
                        returnItem.SortAscending = true;
                        editPowerSearched = true;
                    }

                    returnValue.Add(returnItem);
                }
            }

            // Appended with IsVisible false and no caption or width, so IsDisabled is in the
            // column list but not displayed.
            returnValue.Add(
               new GridColumnEntity
               {
                   FieldName = "IsDisabled",
                   IsVisible = false
               });

            // Errors binds ErrorsParsed directly, because there is no view entity in between. It
            // is visible when any item has HasErrors set.
            returnValue.Add(
                           new GridColumnEntity
                           {
                               Caption = "Замечания",
                               FieldName = "ErrorsParsed",
                               Width = 450,
                               IsVisible = items.Count(c => c.HasErrors) > 0,
                               IsMemo = true
                           }
                );


            // A non-empty input gives the qualifying properties plus two columns: five described
            // properties yield seven columns, and none yield two.
            return returnValue;
        }
        #endregion

        #region Общие методы для построения условий для грида файлов в зависимости от уровня

        /// <summary>
        /// Layout for the GIA data-collection object grid: four columns, name first. Uploaded is
        /// explicitly not a hyperlink, while the broken and excluded counts are. It takes no input,
        /// and no column is sorted.
        /// </summary>
        public static List<GridColumnEntity> BuildGridGiaDataCollectObjectsSelectorStepColumns()
        {
            return new List<GridColumnEntity>
                       {
                           new GridColumnEntity
                               {
                                   // The name column is 280 wide, as in the step 4 layout, but
                                   // unlike there it has no class column before it.
                                   Caption = "Наименование",
                                   FieldName = "Name",
                                   Width = 280,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Загружено в БД",
                                   FieldName = "Uploaded",
                                   Width = 70,
                                   IsHyperlink = false,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Некорректных",
                                   FieldName = "Broken",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               },
                           new GridColumnEntity
                               {
                                   Caption = "Исключённых",
                                   FieldName = "Excluded",
                                   Width = 70,
                                   IsHyperlink = true,
                                   IsCentered = true
                               }
                       };
        }

        #endregion
    }
}
