using System;
using System.Linq;

using Castle.ActiveRecord;

using TORNETOR.Client.Dto;

using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Nested;
using RBD.Common.Enums;

namespace RBD.Client.Extensions
{
    /// <summary>
    /// Преобразование DTO объектов в доменные объекты
    /// </summary>
    public static class DomainExtensions
    {
        /// <summary>
        /// Plain field copy with no lookups. Exams converted later find their subject by
        /// SubjectCode, so these subjects must be persisted before exam DTOs are converted.
        /// </summary>
        public static DatSubjects[] ToDomain(this SubjectsDto[] entity)
        {
            return entity.Select(p => new DatSubjects
            {
                SubjectCode = p.SubjectCode,
                SubjectName = p.SubjectName,
                NeedThirdCheck = p.NeedThirdCheck,
                SchemeVersionID = p.SchemeVersionID,
                SubjectGlobalID = p.SubjectGlobalID,
                TaskAmountA = p.TaskAmountA,
                TaskAmountB = p.TaskAmountB,
                TaskAmountC = p.TaskAmountC,
                TaskAmountD = p.TaskAmountD,
                TestTypeCode = p.TestTypeCode
            }).ToArray();
        }

        /// <summary>
        /// WaveCode from the DTO goes into the domain property Code; the other fields keep their
        /// names.
        /// </summary>
        public static DatWaves[] ToDomain(this WavesDto[] entity)
        {
            return entity.Select(p => new DatWaves
            {
                Code = p.WaveCode,
                WaveName = p.WaveName,
                SchemeVersionID = p.SchemeVersionID,
                WaveGlobalID = p.WaveGlobalID
            }).ToArray();
        }

        /// <summary>
        /// SubjectCode becomes a DatSubjects entity loaded by key, so it issues one Find per exam.
        /// ExamType is cast to the enum without a range check, so a number with no named member is
        /// kept as it is.
        /// </summary>
        public static DatExams[] ToDomain(this ExamsDto[] entity)
        {
            return entity.Select(p => new DatExams
            {
                ExamDate = p.ExamDate,
                ExamGlobalID = p.ExamGlobalID,
                SubjectCode = ActiveRecordBase<DatSubjects>.Find(p.SubjectCode),
                TestTypeCode = p.TestTypeCode,
                WaveCode = p.WaveCode,
                ExamType = (ExamType)p.ExamType,
                SchemeVersionID = p.SchemeVersionID
            }).ToArray();
        }

        /// <summary>
        /// Straight copy, including the server-side SWorkerPositionID and the SortBy ordering
        /// value.
        /// </summary>
        public static RbdcSWorkerPositions[] ToDomain(this SWorkerPositionsDto[] entity)
        {
            return entity.Select(p => new RbdcSWorkerPositions
            {
                SWorkerPositionCode = p.SWorkerPositionCode,
                SWorkerPositionName = p.SWorkerPositionName,
                SWorkerPositionID = p.SWorkerPositionID,
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// Straight copy. The participant conversion later looks up RbdcDocumentTypes by
        /// DocumentTypeCode, so these must be stored first.
        /// </summary>
        public static RbdcDocumentTypes[] ToDomain(this DocumentTypesDto[] entity)
        {
            return entity.Select(p => new RbdcDocumentTypes
            {
                DocumentTypeCode = p.DocumentTypeCode,
                DocumentTypeName = p.DocumentTypeName,
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// Straight copy of the scheme version key, type code and date.
        /// </summary>
        public static DatSchemeVersions[] ToDomain(this SchemeVersionsDto[] entity)
        {
            return entity.Select(p => new DatSchemeVersions
            {
                SchemeTypeCode = p.SchemeTypeCode,
                SchemeVersionDate = p.SchemeVersionDate,
                SchemeVersionID = p.SchemeVersionID
            }).ToArray();
        }

        /// <summary>
        /// Straight copy of code, ID, name and SortBy.
        /// </summary>
        public static RbdcSchoolProperties[] ToDomain(this SchoolPropertiesDto[] entity)
        {
            return entity.Select(p => new RbdcSchoolProperties
            {
                SchoolPropertyCode = p.SchoolPropertyCode,
                SchoolPropertyID = p.SchoolPropertyID,
                SchoolPropertyName = p.SchoolPropertyName,
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// Straight copy. School kinds and participant categories look up RbdcSchoolTypes by ID, so
        /// school types go in before them.
        /// </summary>
        public static RbdcSchoolTypes[] ToDomain(this SchoolTypesDto[] entity)
        {
            return entity.Select(p => new RbdcSchoolTypes
            {
                SchoolTypeCode = p.SchoolTypeCode,
                SchoolTypeID = p.SchoolTypeID,
                SchoolTypeName = p.SchoolTypeName,
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// SchoolTypeFK is resolved from the DTO's SchoolTypeID with Find, one query per row,
        /// rather than copied as a number.
        /// </summary>
        public static RbdcSchoolKinds[] ToDomain(this SchoolKindsDto[] entity)
        {
            return entity.Select(p => new RbdcSchoolKinds
            {
                SchoolKindCode = p.SchoolKindCode,
                SchoolKindID = p.SchoolKindID,
                SchoolKindName = p.SchoolKindName,
                SchoolTypeFK = ActiveRecordBase<RbdcSchoolTypes>.Find(p.SchoolTypeID),
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// Straight copy of code, ID, name and SortBy.
        /// </summary>
        public static RbdcTownTypes[] ToDomain(this TownTypesDto[] entity)
        {
            return entity.Select(p => new RbdcTownTypes
            {
                TownTypeCode = p.TownTypeCode,
                TownTypeID = p.TownTypeID,
                TownTypeName = p.TownTypeName,
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// Straight copy. Townships and participants look up RbdRegions by key, so regions must be
        /// present before those conversions.
        /// </summary>
        public static RbdRegions[] ToDomain(this RegionsDto[] entity)
        {
            return entity.Select(p => new RbdRegions
            {
                REGION = p.REGION,
                RegionName = p.RegionName
            }).ToArray();
        }

        /// <summary>
        /// OCATO is stored as a string via ToString. REGION and TimeZone are both loaded entities,
        /// so the region and time zone dictionaries must already hold those keys.
        /// </summary>
        public static RbdTownships[] ToDomain(this TownshipsDto[] entity)
        {
            return entity.Select(p => new RbdTownships
            {
                OCATO = p.OCATO.ToString(),
                REGION = ActiveRecordBase<RbdRegions>.Find(p.Region),
                TownshipID = p.TownshipID,
                TownshipName = p.TownshipName,
                TimeZone = ActiveRecordBase<RbdcTimeZones>.Find(p.TimeZone)
            }).ToArray();
        }

        /// <summary>
        /// Straight copy of code, ID, name and SortBy.
        /// </summary>
        public static RbdcEducationTypes[] ToDomain(this EducationTypesDto[] entity)
        {
            return entity.Select(p => new RbdcEducationTypes
            {
                EduTypeCode = p.EduTypeCode,
                EduTypeID = p.EduTypeID,
                EduTypeName = p.EduTypeName,
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// Straight copy of code, ID, name and SortBy.
        /// </summary>
        public static RbdcEducationKinds[] ToDomain(this EducationKindsDto[] entity)
        {
            return entity.Select(p => new RbdcEducationKinds
            {
                EduKindCode = p.EduKindCode,
                EduKindID = p.EduKindID,
                EduKindName = p.EduKindName,
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// The DTO's CreateDate and UpdateDate are kept in the Import* fields, so they record the
        /// imported timestamps apart from any local ones.
        /// </summary>
        public static RbdRegionRequisites[] ToDomain(this RegionRequisitesDto[] entity)
        {
            return entity.Select(p => new RbdRegionRequisites
            {
                RequisiteType = p.RequisiteType,
                RequisiteDetail = p.RequisiteDetail,
                ImportCreateDate = p.CreateDate,
                ImportUpdateDate = p.UpdateDate
            }).ToArray();
        }

        /// <summary>
        /// Straight copy. Participants look up RbdcStudy by the Study key, so this dictionary must
        /// be stored before them.
        /// </summary>
        public static RbdcStudy[] ToDomain(this StudyDto[] entity)
        {
            return entity.Select(p => new RbdcStudy
            {
                Code = p.Code,
                Name = p.Name,
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// SchoolType is optional. A null value leaves the reference null with no query, and
        /// otherwise its Value is passed to Find. For example, SchoolType = null gives SchoolType =
        /// null, and SchoolType = 2 loads the school type with key 2.
        /// </summary>
        public static RbdcParticipantCategories[] ToDomain(this ParticipantCategoriesDto[] entity) {
            return entity.Select(p => new RbdcParticipantCategories
            {
                CategoryID = p.CategoryID,
                CategoryCode = p.CategoryCode,
                CategoryName = p.CategoryName,
                SchoolType = p.SchoolType == null ? null : ActiveRecordBase<RbdcSchoolTypes>.Find(p.SchoolType.Value),
                SortBy = p.SortBy
            }).ToArray();
        }

        /// <summary>
        /// Converts one participant, not an array. Id is taken from DtoID, so the entity keeps the
        /// sender's identifier. The flat document and name fields are packed into the Document and
        /// Fio value objects. FinishRegion, ParticipantDouble and SchoolOutcoming are looked up
        /// only when not null, and the remaining references are always looked up. ParticipantDouble
        /// points to another participant, so that participant must already be stored.
        /// dto.UpdateDate fills both UpdateDate and ImportUpdateDate.
        /// </summary>
        public static RbdParticipants ToDomain(this ParticipantsDto dto)
        {
            var entity = new RbdParticipants
            {
                Id = dto.DtoID,
                BirthDay = dto.BirthDay,
                Citizenship = ActiveRecordBase<RbdcCitizenship>.Find(dto.Citizenship),
                DeleteType = dto.DeleteType,
                Document = new Document(
                    ActiveRecordBase<RbdcDocumentTypes>.Find(dto.DocumentTypeCode),
                    dto.DocumentSeries, dto.DocumentNumber),
                FinishRegion = dto.FinishRegion != null ? ActiveRecordBase<RbdRegions>.Find(dto.FinishRegion) : null,
                Fio = new Fio(dto.Surname, dto.Name, dto.SecondName),
                Gia = dto.Gia,
                GiaAccept = dto.GiaAccept,
                LimitPotencial = dto.LimitPotencial,
                PClass = dto.PClass,
                ParticipantCategory = ActiveRecordBase<RbdcParticipantCategories>.Find(dto.ParticipantCategory),
                ParticipantCode = dto.ParticipantCode,
                ParticipantDouble = dto.ParticipantDouble != null ? ActiveRecordBase<RbdParticipants>.Find(dto.ParticipantDouble) : null,
                Reserve1 = dto.Reserve1,
                Reserve2 = dto.Reserve2,
                SchoolOutcoming = dto.SchoolOutcoming != null ? ActiveRecordBase<RbdSchools>.Find(dto.SchoolOutcoming) : null,
                SchoolRegistration = ActiveRecordBase<RbdSchools>.Find(dto.SchoolRegistration),
                Sex = dto.Sex,
                UpdateDate = dto.UpdateDate,
                Study = ActiveRecordBase<RbdcStudy>.Find(dto.Study),
                ImportCreateDate = dto.CreateDate,
                ImportUpdateDate = dto.UpdateDate
            };

            // The entity is returned unsaved, so the caller decides whether and when to persist
            // it.
            return entity;
        }
    }
}
