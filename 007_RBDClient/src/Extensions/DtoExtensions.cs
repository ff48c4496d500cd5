/*
 * Converts domain entities (dictionary rows, participants, experts, stations, schools and the
 * records linking them) into flat transfer objects, and builds lock records from some of those
 * transfer objects. Most entity types get a pair of methods. A collection ToDto projects each
 * element with Enumerable.Select and materialises the result with ToArray. A single ToDto returns
 * null for null; otherwise it wraps the entity in a one-element array, calls the collection
 * overload and takes element 0. From the address types onward the direction flips: the single
 * overload maps directly with no null check, and the collection overload calls it per element.
 * References to other entities are flattened to Ids, codes or global IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Reporting;
using TORNETOR.Client.Dto.Common;
using RBD.Common.Enums;
using System.ServiceModel.Configuration;

namespace RBD.Client.Extensions
{
    /// <summary>
    /// Holds only static extension methods and no fields, so calls share no state and can run in
    /// any order. Each ToDto is chosen by the compile-time type of its receiver: a single entity,
    /// an entity array, or any IEnumerable of that entity.
    /// </summary>
    public static class DtoExtensions
    {
        /// <summary>
        /// The parameter is typed IEnumerable, so this Select is Enumerable.Select and the mapping
        /// runs in memory. ToArray runs it at once, enumerating the source a single time, and the
        /// output has as many elements as the input, in the same order. A null sequence makes
        /// Select throw ArgumentNullException, and a null element throws NullReferenceException
        /// when its properties are read.
        /// </summary>
        public static SubjectsDto[] ToDto(this IEnumerable<DatSubjects> entity)
        {
            // Every subject field, including the four task amounts and the scheme version, is
            // copied unchanged with no conversion.
            return
                entity.Select(
                    p =>
                    new SubjectsDto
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
        /// Returns null for null. Otherwise the one-element array converts to
        /// IEnumerable&lt;DatSubjects&gt; and reaches the collection overload above. That overload
        /// returns an array of equal length, so index 0 always exists. Because there is only one
        /// mapping, a field added to the collection overload also reaches single-entity callers.
        /// </summary>
        public static SubjectsDto ToDto(this DatSubjects entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Copies the citizenship ID, code, name and sort order as they are. Output position i
        /// always corresponds to input position i, so callers can pair results with the source by
        /// index.
        /// </summary>
        public static CitizenshipDto[] ToDto(this IEnumerable<RbdcCitizenship> entity)
        {
            return
                entity.Select(
                    p =>
                    new CitizenshipDto
                        {
                            CitizenshipID = p.CitizenshipID,
                            CitizenshipCode = p.CitizenshipCode,
                            CitizenshipName = p.CitizenshipName,
                            SortBy = p.SortBy
                        }).ToArray();
        }

        /// <summary>
        /// Wraps the entity so that the IEnumerable&lt;RbdcCitizenship&gt; overload does the
        /// mapping; null short-circuits to null before any property is read.
        /// </summary>
        public static CitizenshipDto ToDto(this RbdcCitizenship entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// The entity exposes generic Id, Code and Name members, and the mapping renames them into
        /// the ExpertCategory-prefixed DTO fields. The same Id/Code/Name renaming recurs in the
        /// process-condition, appeal, certificate-status and technology dictionaries below.
        /// </summary>
        public static ExpertCategoriesDto[] ToDto(this IEnumerable<RbdcExpertCategories> entity)
        {
            return
                entity.Select(
                    p => new ExpertCategoriesDto
                             {
                                 ExpertCategoryID = p.Id,
                                 ExpertCategoryCode = p.Code,
                                 ExpertCategoryName = p.Name,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Null stays null; otherwise the single expert category goes through the collection
        /// overload and element 0 is returned.
        /// </summary>
        public static ExpertCategoriesDto ToDto(this RbdcExpertCategories entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Renames Id, Code and Name into the ProcessCondition fields and keeps SortBy, so clients
        /// can order the list the way the dictionary defines.
        /// </summary>
        public static ProcessConditionDto[] ToDto(this IEnumerable<RbdcProcessCondition> entity)
        {
            return
                entity.Select(
                    p => new ProcessConditionDto
                             {
                                 ProcessConditionID = p.Id,
                                 ProcessConditionCode = p.Code,
                                 ProcessConditionName = p.Name,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Uses the shared null check and one-element wrap; all process-condition mapping stays in
        /// the overload above.
        /// </summary>
        public static ProcessConditionDto ToDto(this RbdcProcessCondition entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Besides the renamed Id, Code and Name, each condition carries AppealTypeCode copied as a
        /// plain value rather than as a reference, so no appeal type entity has to be loaded.
        /// </summary>
        public static AppealConditionDto[] ToDto(this IEnumerable<RbdcAppealCondition> entity)
        {
            return
                entity.Select(
                    p => new AppealConditionDto
                             {
                                 AppealConditionID = p.Id,
                                 AppealConditionCode = p.Code,
                                 AppealConditionName = p.Name,
                                 AppealTypeCode = p.AppealTypeCode,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Null gives null; a non-null appeal condition is mapped by the collection overload and
        /// element 0 is returned.
        /// </summary>
        public static AppealConditionDto ToDto(this RbdcAppealCondition entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Maps appeal types with the same Id/Code/Name renaming; their Code is the kind of value
        /// that appeal conditions above carry in AppealTypeCode.
        /// </summary>
        public static AppealTypeDto[] ToDto(this IEnumerable<RbdcAppealType> entity)
        {
            return
                entity.Select(
                    p => new AppealTypeDto
                             {
                                 AppealTypeID = p.Id,
                                 AppealTypeCode = p.Code,
                                 AppealTypeName = p.Name,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Delegates to the IEnumerable&lt;RbdcAppealType&gt; overload after the null check.
        /// </summary>
        public static AppealTypeDto ToDto(this RbdcAppealType entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Certificate statuses map with the shared Id/Code/Name renaming, keeping SortBy for
        /// ordering.
        /// </summary>
        public static CertificateStatusDto[] ToDto(this IEnumerable<RbdcCertificateStatuses> entity)
        {
            return
                entity.Select(
                    p => new CertificateStatusDto
                             {
                                 CertificateStatusID = p.Id,
                                 CertificateStatusCode = p.Code,
                                 CertificateStatusName = p.Name,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// The null check guards the wrap; any non-null status is mapped by the overload above.
        /// </summary>
        public static CertificateStatusDto ToDto(this RbdcCertificateStatuses entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Technology rows add IsSpecial to the renamed Id/Code/Name fields; the flag is copied as
        /// it is.
        /// </summary>
        public static ExamTechnologyDto[] ToDto(this IEnumerable<RbdcExamTechnologies> entity)
        {
            return
                entity.Select(
                    p => new ExamTechnologyDto
                             {
                                 TechnologyID = p.Id,
                                 TechnologyCode = p.Code,
                                 TechnologyName = p.Name,
                                 SortBy = p.SortBy,
                                 IsSpecial = p.IsSpecial
                             }).ToArray();
        }

        /// <summary>
        /// Returns null for null, otherwise the single mapped technology.
        /// </summary>
        public static ExamTechnologyDto ToDto(this RbdcExamTechnologies entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// The entity's Id becomes StationFormsFieldsHelperId. Form type, number, name and sort
        /// order are copied without change.
        /// </summary>
        public static StationFormsFieldsHelperDto[] ToDto(this IEnumerable<RbdcStationFormsFieldsHelper> entity)
        {
            return
                entity.Select(
                    p => new StationFormsFieldsHelperDto
                             {
                                 StationFormsFieldsHelperId = p.Id,
                                 StationFormType = p.StationFormType,
                                 StationFormNumber = p.StationFormNumber,
                                 SortBy = p.SortBy,
                                 StationFormName = p.StationFormName
                             }).ToArray();
        }

        /// <summary>
        /// Routes a single helper row through the collection mapping, returning null when there is
        /// no row.
        /// </summary>
        public static StationFormsFieldsHelperDto ToDto(this RbdcStationFormsFieldsHelper entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// WaveCode is taken from the entity's Code member. Global ID, scheme version and name keep
        /// their names.
        /// </summary>
        public static WavesDto[] ToDto(this IEnumerable<DatWaves> entity)
        {
            return
                entity.Select(
                    p => new WavesDto
                             {
                                 WaveGlobalID = p.WaveGlobalID,
                                 SchemeVersionID = p.SchemeVersionID,
                                 WaveCode = p.Code,
                                 WaveName = p.WaveName
                             }).ToArray();
        }

        /// <summary>
        /// Wave lookup results can be null; this overload passes that null through rather than
        /// throwing.
        /// </summary>
        public static WavesDto ToDto(this DatWaves entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }


        /// <summary>
        /// The entity's SubjectCode member is a subject entity, so the mapping reads the code
        /// inside it; an exam without that subject throws NullReferenceException. ExamType is cast
        /// to int, so the DTO holds the enum's numeric value: a member declared as 2 is sent as 2,
        /// and renumbering the enum changes what is sent.
        /// </summary>
        public static ExamsDto[] ToDto(this IEnumerable<DatExams> entity)
        {
            return
                entity.Select(
                    p => new ExamsDto
                             {
                                 ExamDate = p.ExamDate,
                                 ExamGlobalID = p.ExamGlobalID,
                                 SubjectCode = p.SubjectCode.SubjectCode,
                                 TestTypeCode = p.TestTypeCode,
                                 WaveCode = p.WaveCode,
                                 ExamType = (int)p.ExamType,
                                 SchemeVersionID = p.SchemeVersionID
                             }).ToArray();
        }

        /// <summary>
        /// Null-safe entry point for a single exam; the subject reference still must be present for
        /// non-null input.
        /// </summary>
        public static ExamsDto ToDto(this DatExams entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Test types copy global ID, scheme version, code and name unchanged. The Id casing
        /// (TestTypeGlobalId, SchemeVersionId) matches between entity and DTO here, unlike the ID
        /// spelling used in the subject and wave mappings.
        /// </summary>
        public static TestTypeDto[] ToDto(this IEnumerable<DatTestTypes> entity)
        {
            return
                entity.Select( p => new TestTypeDto
                    {
                        TestTypeGlobalId = p.TestTypeGlobalId,
                        SchemeVersionId = p.SchemeVersionId,
                        TestTypeCode = p.TestTypeCode,
                        TestTypeName = p.TestTypeName
                    }).ToArray();
        }

        /// <summary>
        /// Wraps the test type for the IEnumerable&lt;DatTestTypes&gt; overload after the null
        /// check.
        /// </summary>
        public static TestTypeDto ToDto(this DatTestTypes entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Worker positions copy ID, code, name and sort order. The station-worker mappings below
        /// send both this ID and this code when a worker position is present.
        /// </summary>
        public static SWorkerPositionsDto[] ToDto(this IEnumerable<RbdcSWorkerPositions> entity)
        {
            return
                entity.Select(
                    p => new SWorkerPositionsDto
                             {
                                 SWorkerPositionID = p.SWorkerPositionID,
                                 SWorkerPositionCode = p.SWorkerPositionCode,
                                 SWorkerPositionName = p.SWorkerPositionName,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Single worker position: null in, null out; otherwise element 0 of the collection
        /// mapping.
        /// </summary>
        public static SWorkerPositionsDto ToDto(this RbdcSWorkerPositions entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Only code, name and sort order are copied, and the DTO has no separate ID.
        /// DocumentTypeCode is the value that the expert, participant and station-worker mappings
        /// put into their own DocumentTypeCode fields.
        /// </summary>
        public static DocumentTypesDto[] ToDto(this IEnumerable<RbdcDocumentTypes> entity)
        {
            return
                entity.Select(
                    p => new DocumentTypesDto
                             {
                                 DocumentTypeCode = p.DocumentTypeCode,
                                 DocumentTypeName = p.DocumentTypeName,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Passes a single document type through the collection overload, returning null for null.
        /// </summary>
        public static DocumentTypesDto ToDto(this RbdcDocumentTypes entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Maps organisation roles, including their Region. OrgRoleCode is the value the
        /// station-worker-on-exam mapping reads into OrganizationRoleCode.
        /// </summary>
        public static OrganizationRolesDto[] ToDto(this IEnumerable<RbdOrganizationRoles> entity)
        {
            return
                entity.Select(
                    p => new OrganizationRolesDto
                             {
                                 OrgRoleID = p.Id,
                                 OrgRoleCode = p.OrgRoleCode,
                                 OrgRoleName = p.OrgRoleName,
                                 Region = p.Region,
                             }).ToArray();
        }

        /// <summary>
        /// Null-safe single mapping for organisation roles.
        /// </summary>
        public static OrganizationRolesDto ToDto(this RbdOrganizationRoles entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// UpdateUserId on the entity is a user reference: a null reference maps to a null Guid,
        /// otherwise its Id is sent. TemplateValue goes into Template unchanged, and the tree type,
        /// code, name and template type are copied as they are.
        /// </summary>
        public static SearchTemplatesDto[] ToDto(this IEnumerable<RbdSearchTemplatesParticipant> entity)
        {
            return
                entity.Select(
                    p => new SearchTemplatesDto
                    {
                        SearchTemplateId = p.Id,
                        MainTreeType = p.MainTreeType,
                        SearchTemplateCode = p.SearchTemplateCode,
                        SearchTemplateName = p.SearchTemplateName,
                        SearchTemplateType = p.SearchTemplateType,
                        Template = p.TemplateValue,
                        UpdateDate = p.UpdateDate,
                        UpdateUserId = p.UpdateUserId != null ? p.UpdateUserId.Id : (Guid?)null
                    }).ToArray();
        }

        /// <summary>
        /// Returns null when there is no template; otherwise the single template goes through the
        /// projection above.
        /// </summary>
        public static SearchTemplatesDto ToDto(this RbdSearchTemplatesParticipant entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Scheme versions carry their ID, type code and date. The ID is the SchemeVersionID that
        /// subjects, waves and exams also carry.
        /// </summary>
        public static SchemeVersionsDto[] ToDto(this IEnumerable<DatSchemeVersions> entity)
        {
            return
                entity.Select(
                    p => new SchemeVersionsDto
                             {
                                 SchemeVersionID = p.SchemeVersionID,
                                 SchemeTypeCode = p.SchemeTypeCode,
                                 SchemeVersionDate = p.SchemeVersionDate
                             }).ToArray();
        }

        /// <summary>
        /// Single scheme version via the collection overload, with null passed through.
        /// </summary>
        public static SchemeVersionsDto ToDto(this DatSchemeVersions entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// School properties copy both ID and code. The school mapping later sends both of them
        /// again for each school's property.
        /// </summary>
        public static SchoolPropertiesDto[] ToDto(this IEnumerable<RbdcSchoolProperties> entity)
        {
            return
                entity.Select(
                    p => new SchoolPropertiesDto
                             {
                                 SchoolPropertyCode = p.SchoolPropertyCode,
                                 SchoolPropertyID = p.SchoolPropertyID,
                                 SchoolPropertyName = p.SchoolPropertyName,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Null-safe wrap for one school property.
        /// </summary>
        public static SchoolPropertiesDto ToDto(this RbdcSchoolProperties entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// School types map ID, code, name and sort order. SchoolTypeID is the value the
        /// participant-category mapping uses for its SchoolType field.
        /// </summary>
        public static SchoolTypesDto[] ToDto(this IEnumerable<RbdcSchoolTypes> entity)
        {
            return
                entity.Select(
                    p => new SchoolTypesDto
                             {
                                 SchoolTypeID = p.SchoolTypeID,
                                 SchoolTypeCode = p.SchoolTypeCode,
                                 SchoolTypeName = p.SchoolTypeName,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Single school type, null preserved.
        /// </summary>
        public static SchoolTypesDto ToDto(this RbdcSchoolTypes entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// School kinds also copy SchoolTypeID, so the DTO keeps the kind's parent type as a plain
        /// integer.
        /// </summary>
        public static SchoolKindsDto[] ToDto(this IEnumerable<RbdcSchoolKinds> entity)
        {
            return
                entity.Select(
                    p => new SchoolKindsDto
                             {
                                 SchoolKindCode = p.SchoolKindCode,
                                 SchoolKindID = p.SchoolKindID,
                                 SchoolKindName = p.SchoolKindName,
                                 SchoolTypeID = p.SchoolTypeID,
                                 SortBy = p.SortBy,
                             }).ToArray();
        }

        /// <summary>
        /// Wraps one school kind for the collection projection; null returns null.
        /// </summary>
        public static SchoolKindsDto ToDto(this RbdcSchoolKinds entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Town types copy ID, code, name and sort order; schools later send both TownTypeID and
        /// TownTypeCode.
        /// </summary>
        public static TownTypesDto[] ToDto(this IEnumerable<RbdcTownTypes> entity)
        {
            return
                entity.Select(
                    p => new TownTypesDto
                             {
                                 TownTypeCode = p.TownTypeCode,
                                 TownTypeID = p.TownTypeID,
                                 TownTypeName = p.TownTypeName,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Null-safe single town type.
        /// </summary>
        public static TownTypesDto ToDto(this RbdcTownTypes entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Copies REGION under the same name, together with the region name. Township and
        /// participant mappings read this same REGION member from their region references.
        /// </summary>
        public static RegionsDto[] ToDto(this IEnumerable<RbdRegions> entity)
        {
            return
                entity.Select(
                    p => new RegionsDto { REGION = p.REGION, RegionName = p.RegionName }).ToArray();
        }

        /// <summary>
        /// One region through the collection overload; null is returned for null.
        /// </summary>
        public static RegionsDto ToDto(this RbdRegions entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// The entity Id becomes DtoID, the key name shared by the region-scoped transfer objects
        /// below, and create and update dates travel with it.
        /// </summary>
        public static RegionRequisitesDto[] ToDto(this IEnumerable<RbdRegionRequisites> entity)
        {
            return
                entity.Select(
                    p => new RegionRequisitesDto
                             {
                                 DtoID = p.Id,
                                 Region = p.Region,
                                 RequisiteDetail = p.RequisiteDetail,
                                 RequisiteType = p.RequisiteType,
                                 CreateDate = p.CreateDate,
                                 UpdateDate = p.UpdateDate
                             }).ToArray();
        }

        /// <summary>
        /// Single requisite row, null passed through.
        /// </summary>
        public static RegionRequisitesDto ToDto(this RbdRegionRequisites entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// SettingValue is renamed to Value. Name, region and dates are copied, and the entity Id
        /// becomes DtoID.
        /// </summary>
        public static RegionSettingsDto[] ToDto(this IEnumerable<RbdRegionSettings> entity)
        {
            return
                entity.Select(
                    p => new RegionSettingsDto
                             {
                                 DtoID = p.Id,
                                 Region = p.Region,
                                 SettingName = p.SettingName,
                                 Value = p.SettingValue,
                                 CreateDate = p.CreateDate,
                                 UpdateDate = p.UpdateDate
                             }).ToArray();
        }

        /// <summary>
        /// Null-safe single region setting.
        /// </summary>
        public static RegionSettingsDto ToDto(this RbdRegionSettings entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// This collection overload delegates to the single-entity overload for each element. A
        /// null element therefore gives a null slot in the result instead of an exception.
        /// </summary>
        public static TownshipsDto[] ToDto(this IEnumerable<RbdTownships> entity)
        {
            return
                entity.Select(p => p.ToDto()).ToArray();
        }

        /// <summary>
        /// Builds the DTO only for a non-null entity. OCATO goes through Convert.ToInt32, which
        /// throws if the value cannot be converted to an Int32. Region is read from the REGION
        /// reference, so a township without one throws NullReferenceException. TimeZone maps to
        /// null when absent and to its Id otherwise.
        /// </summary>
        public static TownshipsDto ToDto(this RbdTownships entity)
        {
            // Stays null for a null entity, and that null is what the method returns.
            TownshipsDto dto = null;
		    if (entity != null)
		    {
                try
                {
                    dto = new TownshipsDto
                                 {
                                     OCATO = Convert.ToInt32(entity.OCATO),
                                     Region = entity.REGION.REGION,
                                     TownshipID = entity.TownshipID,
                                     TownshipName = entity.TownshipName,
                                     TimeZone = entity.TimeZone == null?(int?)null: entity.TimeZone.Id
                                 };
                }
                catch (Exception)
                {
                    throw;
                }
		    }
		    return dto;
        }

        /// <summary>
        /// Education types copy ID, code, name and sort order. The expert and station-worker
        /// mappings send both EduTypeID and EduTypeCode from this dictionary.
        /// </summary>
        public static EducationTypesDto[] ToDto(this IEnumerable<RbdcEducationTypes> entity)
        {
            return
                entity.Select(
                    p => new EducationTypesDto
                             {
                                 EduTypeCode = p.EduTypeCode,
                                 EduTypeID = p.EduTypeID,
                                 EduTypeName = p.EduTypeName,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Single education type: null stays null.
        /// </summary>
        public static EducationTypesDto ToDto(this RbdcEducationTypes entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Education kinds map the same four fields. Experts send both EduKindID and EduKindCode
        /// when a kind is set.
        /// </summary>
        public static EducationKindsDto[] ToDto(this IEnumerable<RbdcEducationKinds> entity)
        {
            return
                entity.Select(
                    p => new EducationKindsDto
                             {
                                 EduKindCode = p.EduKindCode,
                                 EduKindID = p.EduKindID,
                                 EduKindName = p.EduKindName,
                                 SortBy = p.SortBy
                             }).ToArray();
        }

        /// <summary>
        /// Wraps one education kind for the projection above, returning null for null.
        /// </summary>
        public static EducationKindsDto ToDto(this RbdcEducationKinds entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// StudyDto has no ID. Code is what the participant mapping places in its Study field.
        /// </summary>
        public static StudyDto[] ToDto(this IEnumerable<RbdcStudy> entity)
        {
            return 
			        entity.Select(
			            p => 
			            new StudyDto
			                {
			                    Code = p.Code,
			                    Name = p.Name,
			                    SortBy = p.SortBy
			                }).ToArray();
        }

        /// <summary>
        /// Null-safe single study entry.
        /// </summary>
        public static StudyDto ToDto(this RbdcStudy entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// SchoolType is optional: a category without one maps to a null SchoolType, and otherwise
        /// the school type's SchoolTypeID is sent. For example, a category linked to a type with
        /// SchoolTypeID 3 sends 3.
        /// </summary>
        public static ParticipantCategoriesDto[] ToDto(this IEnumerable<RbdcParticipantCategories> entity)
        {
            return
                entity.Select(
                    p => new ParticipantCategoriesDto
                                 {
                                     CategoryID = p.CategoryID,
                                     CategoryCode = p.CategoryCode,
                                     CategoryName = p.CategoryName,
                                     SchoolType = p.SchoolType!= null ? p.SchoolType.SchoolTypeID:(int?)null,
                                     SortBy = p.SortBy
                                 }).ToArray();
        }

        /// <summary>
        /// One participant category through the collection mapping; null passes through.
        /// </summary>
        public static ParticipantCategoriesDto ToDto(this RbdcParticipantCategories entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Takes an array rather than IEnumerable, so within this class only arrays, or a single
        /// entity through the overload below, reach it. Expert becomes the expert's Id and Exam the
        /// exam's global ID; both references must be loaded or a NullReferenceException is thrown.
        /// </summary>
        public static ExpertsExamsDto[] ToDto(this RbdExpertsExams[] entity)
        {
            return entity.Select(p => new ExpertsExamsDto()
                                      {
                                          DtoID = p.Id,
                                          Expert = p.Expert.Id,
                                          Exam = p.Exam.ExamGlobalID,
                                          Region = p.Region,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate
                                      }).ToArray();
        }

        /// <summary>
        /// new[] { entity } is an RbdExpertsExams[], which matches the array overload exactly; null
        /// returns null first.
        /// </summary>
        public static ExpertsExamsDto ToDto(this RbdExpertsExams entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// The participant reference becomes its Id, ParticipantPropoperty goes into Property and
        /// Value into PValue. The property value is copied without conversion.
        /// </summary>
        public static ParticipantPropertiesDto[] ToDto(this RbdParticipantProperties[] entity)
        {
            return entity.Select(
                p => new ParticipantPropertiesDto
                         {
                             DtoID = p.Id,
                             Participant = p.Participant.Id,
                             Property = p.ParticipantPropoperty,
                             PValue = p.Value,
                             Region = p.Region
                         }).ToArray();
        }

        /// <summary>
        /// Null-safe single participant property via the array overload.
        /// </summary>
        public static ParticipantPropertiesDto ToDto(this RbdParticipantProperties entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// HistoryID and ParticipantsExamsID are copied as plain values. Participant and Exam are
        /// flattened to the participant Id and the exam global ID, while ActionType and HistoryDate
        /// record what happened and when.
        /// </summary>
        public static ParticipantsExamsHistoryDto[] ToDto(this RbdParticipantsExamsHistory[] entity)
        {
            return entity.Select(p => new ParticipantsExamsHistoryDto()
                                         {
                                             HistoryId = p.HistoryID,
                                             Participant = p.Participant.Id,
                                             ParticipantExamId = p.ParticipantsExamsID,
                                             Exam = p.Exam.ExamGlobalID,
                                             Region = p.Region,
                                             CreateDate = p.CreateDate,
                                             UpdateDate = p.UpdateDate,
                                             ActionType = p.ActionType,
                                             HistoryDate = p.HistoryDate
                                         }).ToArray();
        }

        /// <summary>
        /// Wraps one history entry; a null entry returns null before any reference is read.
        /// </summary>
        public static ParticipantsExamsHistoryDto ToDto(this RbdParticipantsExamsHistory entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Each expert-subject link sends the expert's Id and the subject's code, so both the
        /// Expert and Subject references must be present.
        /// </summary>
        public static ExpertsSubjectsDto[] ToDto(this RbdExpertsSubjects[] entity)
        {
            return entity.Select(p => new ExpertsSubjectsDto()
                                      {
                                          DtoID = p.Id,
                                          Expert = p.Expert.Id,
                                          SubjectCode = p.Subject.SubjectCode,
                                          Region = p.Region
                                      }).ToArray();
        }

        /// <summary>
        /// Single expert-subject link through the array overload, null preserved.
        /// </summary>
        public static ExpertsSubjectsDto ToDto(this RbdExpertsSubjects entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Fio, Document, Document.DocumentType and ExpertCategory are read without checks, so each
        /// must be present. Education type, education kind, school and government are optional and
        /// map to null when missing. For the education dictionaries both ID and code are sent: a
        /// type with EduTypeID 5 and EduTypeCode 2 fills EducationType 5 and EducationTypeCode 2.
        /// </summary>
        public static ExpertsDto[] ToDto(this RbdExperts[] entity)
        {
            return entity.Select(p => new ExpertsDto()
                                      {
                                          DtoID = p.Id,
                                          ExpertCode = p.ExpertCode,
                                          Surname = p.Fio.Surname,
                                          Name = p.Fio.Name,
                                          SecondName = p.Fio.SecondName,
                                          DocumentSeries = p.Document.DocumentSeries,
                                          DocumentNumber = p.Document.DocumentNumber,
                                          Sex = p.Sex,
                                          EducationType = p.EducationType!=null?p.EducationType.EduTypeID:(int?)null,
                                          EducationTypeCode = p.EducationType != null ? p.EducationType.EduTypeCode : (int?)null,
                                          EducationKind = p.EducationKind != null ? p.EducationKind.EduKindID : (int?)null,
                                          EducationKindCode = p.EducationKind != null ? p.EducationKind.EduKindCode : (int?)null,
                                          School = p.School != null ? p.School.Id : (Guid?)null,
                                          Government = p.Government != null ? p.Government.Id : (Guid?)null,
                                          Seniority = p.Seniority,
                                          Position = p.Position,
                                          PrecedingYear = p.PrecedingYear,
                                          BirthYear = p.BirthYear,
                                          DocumentTypeCode = p.Document.DocumentType.DocumentTypeCode,
                                          IsDeleted = p.IsDeleted,
                                          NotSchoolJob = p.NotSchoolJob,
                                          CreateDate = p.CreateDate,
                                          Region = p.Region,
                                          ThirdVerifyAcc = p.ThirdVerifyAcc,
                                          UpdateDate = p.UpdateDate,
                                          Qualification = p.Qualification,
                                          InConflictCommission = p.InConflictCommission,
                                          ExpertCategory = p.ExpertCategory.Id,
                                          
                                      }).ToArray();
        }

        /// <summary>
        /// A null expert returns null; otherwise the expert is mapped by the array overload, so the
        /// required references above still apply.
        /// </summary>
        public static ExpertsDto ToDto(this RbdExperts entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Areas copy their own fields only (codes, names, addresses, contacts, deletion flag,
        /// region) and follow no references, so no related entity has to be loaded.
        /// </summary>
        public static AreasDto[] ToDto(this IEnumerable<RbdAreas> entity)
        {
            return entity.Select(p => new AreasDto
                                          {
                                              DtoID = p.Id,
                                              AreaCode = p.AreaCode,
                                              AreaName = p.AreaName,
                                              LawAddress = p.LawAddress,
                                              Address = p.Address,
                                              ChargeFIO = p.ChargeFIO,
                                              Phones = p.Phones,
                                              Mails = p.Mails,
                                              WWW = p.WWW,
                                              IsDeleted = p.IsDeleted,
                                              Region = p.Region
                                          }).ToArray();
        }

        /// <summary>
        /// Single area, null passed through.
        /// </summary>
        public static AreasDto ToDto(this RbdAreas entity)
        {
            return entity == null ? null : new[] {entity}.ToDto()[0];
        }

        /// <summary>
        /// Station is flattened to its Id and must be present. Grid size, organiser order, deletion
        /// type, limits, video control, exam form and lab flag are copied as they are.
        /// </summary>
        public static AuditoriumsDto[] ToDto(this IEnumerable<RbdAuditoriums> entity)
        {
            return entity.Select(
                p => new AuditoriumsDto
                         {
                             DtoID = p.Id,
                             Region = p.Region,
                             Station = p.Station.Id,
                             AuditoriumCode = p.AuditoriumCode,
                             AuditoriumName = p.AuditoriumName,
                             RowsCount = p.RowsCount,
                             ColsCount = p.ColsCount,
                             OrganizerOrder = p.OrganizerOrder,
                             DeleteType = p.DeleteType,
                             LimitPotencial = p.LimitPotencial,
                             VideoControl = p.VideoControl,
                             ExamForm = p.ExamForm,
                             IsLab = p.IsLab,
                             CreateDate = p.CreateDate,
                             UpdateDate = p.UpdateDate
                         }).ToArray();
        }

        /// <summary>
        /// Null-safe single auditorium mapping.
        /// </summary>
        public static AuditoriumsDto ToDto(this RbdAuditoriums entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Processing centres copy their own columns only, with the entity Id as DtoID and no
        /// references followed.
        /// </summary>
        public static PCentersDto[] ToDto(this RbdPCenters[] entity)
        {
            return entity.Select(p => new PCentersDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region,
                                          PCenterCode = p.PCenterCode,
                                          PCenterName = p.PCenterName,
                                          PCenterAddress = p.PCenterAddress,
                                          Phones = p.Phones,
                                          Mails = p.Mails,
                                          ChargeFIO = p.ChargeFIO,
                                          IsDeleted = p.IsDeleted,
                                          UpdateDate = p.UpdateDate,
                                          CreateDate = p.CreateDate
                                      }).ToArray();
        }

        /// <summary>
        /// One processing centre via the array overload; null stays null.
        /// </summary>
        public static PCentersDto ToDto(this RbdPCenters entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// IsDeleted is always set to false, whatever the entity holds. Participant and School are
        /// flattened to Ids and both must be loaded.
        /// </summary>
        public static SchoolParticipantDto[] ToDto(this RbdSchoolParticipant[] entity)
        {
            return entity.Select(p => new SchoolParticipantDto()
                                      {
                                          DtoID = p.Id,
                                          Participant = p.Participant.Id,
                                          RegistrationDate = p.RegistrationDate,
                                          School = p.School.Id,
                                          Region = p.Region,
                                          IsDeleted = false
                                      }).ToArray();
        }

        /// <summary>
        /// Single school-participant link, null returned for null.
        /// </summary>
        public static SchoolParticipantDto ToDto(this RbdSchoolParticipant entity)
        {
            return entity == null ? null : new[] {entity}.ToDto()[0];
        }

        /// <summary>
        /// Sex uses GetValueOrDefault, so a missing value becomes its type's default, such as 0 for
        /// a numeric type. Citizenship, Study, SchoolRegistration, ParticipantCategory and
        /// Document.DocumentType must be present, and both ID and code are sent for citizenship and
        /// category. FinishRegion, SchoolOutcoming and ParticipantDouble map to null when absent.
        /// SnilsNumber goes into SnilsFromCsv.
        /// </summary>
        public static ParticipantsDto[] ToDto(this RbdParticipants[] entity)
        {
            return entity.Select(p => new ParticipantsDto()
                                      {
                                          DtoID = p.Id,
                                          ParticipantCode = p.ParticipantCode,
                                          Surname = p.Fio.Surname,
                                          Name = p.Fio.Name,
                                          SecondName = p.Fio.SecondName,
                                          DocumentSeries = p.Document.DocumentSeries,
                                          DocumentNumber = p.Document.DocumentNumber,
                                          Sex = p.Sex.GetValueOrDefault(),
                                          PClass = p.PClass,
                                          BirthDay = p.BirthDay,
                                          LimitPotencial = p.LimitPotencial,
                                          Region = p.Region,
                                          DeleteType = p.DeleteType,
                                          Citizenship = p.Citizenship.CitizenshipID,
                                          CitizenshipCode = p.Citizenship.CitizenshipCode,
                                          Gia = p.Gia,
                                          GiaAccept = p.GiaAccept,
                                          Reserve1 = p.Reserve1,
                                          Reserve2 = p.Reserve2,
                                          Study = p.Study.Code,
                                          UpdateDate = p.UpdateDate,
                                          CreateDate = p.CreateDate,
                                          SchoolRegistration = p.SchoolRegistration.Id,
                                          FinishRegion = p.FinishRegion != null ? p.FinishRegion.REGION : (int?)null,
                                          ParticipantCategory = p.ParticipantCategory.CategoryID,
                                          ParticipantCategoryCode = p.ParticipantCategory.CategoryCode,
                                          DocumentTypeCode = p.Document.DocumentType.DocumentTypeCode,
                                          SchoolOutcoming = p.SchoolOutcoming != null ? p.SchoolOutcoming.Id : (Guid?)null,
                                          ParticipantDouble = p.ParticipantDouble != null ? p.ParticipantDouble.Id : (Guid?)null,
                                          SnilsFromCsv = p.SnilsNumber,
                                          SchoolOutcomingName = p.SchoolOutcomingName
                                      }).ToArray();
        }

        /// <summary>
        /// Null-safe single participant; the required references listed above apply to any non-null
        /// participant.
        /// </summary>
        public static ParticipantsDto ToDto(this RbdParticipants entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }
        
        /// <summary>
        /// ExamPassStatusFlag is null when ExamPassports is null. Otherwise it is the status of the
        /// first passport in the collection's enumeration order. An empty collection yields
        /// FirstOrDefault's default for the status type instead of a status. Participant and exam
        /// are sent as the participant Id and the exam global ID.
        /// </summary>
        public static ParticipantsExamsDto[] ToDto(this RbdParticipantsExams[] entity)
        {
            return entity.Select(p => new ParticipantsExamsDto()
                                      {
                                          DtoID = p.Id,
                                          Participant = p.Participant.Id,
                                          Exam = p.Exam.ExamGlobalID,
                                          Region = p.Region,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate,
                                          ExamFormatCode = p.ExamFormatCode,
                                          ExamPassStatusFlag = p.ExamPassports == null ? (ExamPassType?) null : p.ExamPassports.Select(c=>c.ExamPassStatus).FirstOrDefault()
                                      }).ToArray();
        }

        /// <summary>
        /// Wraps one participant-exam; null stays null.
        /// </summary>
        public static ParticipantsExamsDto ToDto(this RbdParticipantsExams entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Participant, exam and Region are all read through ParticipantExam, so the DTO carries
        /// the participant-exam's region, and a passport without its participant-exam throws. Print
        /// date and status come from the passport itself.
        /// </summary>
        public static ExamPassportDto[] ToDto(this RbdExamPassport[] entity)
        {
            return entity.Select(p => new ExamPassportDto()
                                       {
                                           ParticipantsExamsPropertyId = p.ParticipantsExamsPropertyId,
                                           Participant = p.ParticipantExam.Participant.Id,
                                           Exam = p.ParticipantExam.Exam.ExamGlobalID,
                                           Region = p.ParticipantExam.Region,
                                           ExamPassLastPrintDate = p.ExamPassLastPrintDate,
                                           ExamPassStatus = p.ExamPassStatus
                                       }).ToArray();
        }

        /// <summary>
        /// Single passport via the array overload, null preserved.
        /// </summary>
        public static ExamPassportDto ToDto(this RbdExamPassport entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Sends the participant Id and the subject code for each link; Participant and Subject
        /// must both be loaded.
        /// </summary>
        public static ParticipantsSubjectDto[] ToDto(this IEnumerable<RbdParticipantsSubject> entity)
        {
            return entity.Select(p => new ParticipantsSubjectDto()
                                      {
                                          DtoID = p.Id,
                                          Participant = p.Participant.Id,
                                          SubjectCode = p.Subject.SubjectCode,
                                          Region = p.Region
                                      }).ToArray();
        }

        /// <summary>
        /// Null-safe single participant-subject link through the IEnumerable overload.
        /// </summary>
        public static ParticipantsSubjectDto ToDto(this RbdParticipantsSubject entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Profiling-subject links map exactly like participant subjects but take an array, so they
        /// resolve to this overload only with an array receiver.
        /// </summary>
        public static ParticipantsProfilingSubjectDto[] ToDto(this RbdParticipantsProfilingSubject[] entity)
        {
            return entity.Select(p => new ParticipantsProfilingSubjectDto()
                                      {
                                          DtoID = p.Id,
                                          Participant = p.Participant.Id,
                                          SubjectCode = p.Subject.SubjectCode,
                                          Region = p.Region
                                      }).ToArray();
        }

        /// <summary>
        /// Single profiling-subject link, null returned for null.
        /// </summary>
        public static ParticipantsProfilingSubjectDto ToDto(this RbdParticipantsProfilingSubject entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// AuditoriumCode and Station both come through the place's Auditorium, so Auditorium and
        /// Auditorium.Station must be present. Row, column, IsBad and PlaceType are copied as they
        /// are.
        /// </summary>
        public static PlacesDto[] ToDto(this RbdcPlaces[] entity)
        {
            return entity.Select(p => new PlacesDto()
                                      {
                                          DtoID = p.Id,
                                          AuditoriumCode = p.Auditorium.AuditoriumCode,
                                          Station = p.Auditorium.Station.Id,
                                          Row = p.Row,
                                          Col = p.Col,
                                          Region = p.Region,
                                          IsBad = p.IsBad,
                                          PlaceType = p.PlaceType
                                      }).ToArray();
        }

        /// <summary>
        /// One place through the array overload; null passes through.
        /// </summary>
        public static PlacesDto ToDto(this RbdcPlaces entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }
		 
        /// <summary>
        /// Document.DocumentType is optional and maps to null when missing, but Document and Fio
        /// are read directly and must exist. Government, School, WorkerPosition and EducationType
        /// map to null when absent, and position and education send both ID and code.
        /// WorkerCategory is copied into SWorkerCategory.
        /// </summary>
        public static StationWorkersDto[] ToDto(this RbdStationWorkers[] entity)
        {
            return entity.Select(p => new StationWorkersDto()
	                                      {
	                                          DtoID = p.Id,
	                                          DocumentType = p.Document.DocumentType != null ? p.Document.DocumentType.DocumentTypeCode : (int?) null,
	                                          Region = p.Region,
	                                          Government  = p.Government != null? p.Government.Id:(Guid?)null,
	                                          School  = p.School != null ? p.School.Id:(Guid?)null,
	                                          StationWorkerCode = p.StationWorkerCode,
	                                          Surname = p.Fio.Surname,
	                                          Name = p.Fio.Name,
	                                          SecondName = p.Fio.SecondName,
	                                          DocumentSeries = p.Document.DocumentSeries,
	                                          DocumentNumber = p.Document.DocumentNumber,
	                                          Sex =  p.Sex,
	                                          BirthYear = p.BirthYear,
	                                          SchoolPosition = p.SchoolPosition,
	                                          NotSchoolJob = p.NotSchoolJob, 
	                                          DeleteType = p.DeleteType,
	                                          WorkerPosition = p.WorkerPosition != null? p.WorkerPosition.SWorkerPositionID:(int?)null,
	                                          WorkerPositionCode = p.WorkerPosition != null ? p.WorkerPosition.SWorkerPositionCode : (int?)null,
	                                          CreateDate =  p.CreateDate,
	                                          UpdateDate = p.UpdateDate,
	                                          PrecedingYear = p.PrecedingYear,
	                                          Seniority = p.Seniority,
	                                          SWorkerCategory = p.WorkerCategory,
	                                          EducationType = p.EducationType != null? p.EducationType.EduTypeID:(int?)null,
	                                          EducationTypeCode = p.EducationType != null ? p.EducationType.EduTypeCode : (int?)null,
                                              Phones = p.Phones,
                                              Mails = p.Mails
	                                      }).ToArray();
        }

        /// <summary>
        /// Null-safe single station worker.
        /// </summary>
        public static StationWorkersDto ToDto(this RbdStationWorkers entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }


	    /// <summary>
	    /// Each worker-subject link sends the subject code and the worker's Id; Subject and
	    /// StationWorker must both be present.
	    /// </summary>
	    public static StationWorkersSubjectsDto[] ToDto(this IEnumerable<RbdStationWorkersSubjects> entity)
        {
            return entity.Select(p => new StationWorkersSubjectsDto()
                                       {
                                           DtoID = p.Id,
                                           SubjectCode = p.Subject.SubjectCode,
                                           StationWorker = p.StationWorker.Id,
                                           Region = p.Region
	                                      }).ToArray();
        }

        /// <summary>
        /// Wraps one worker-subject link for the IEnumerable overload, returning null for null.
        /// </summary>
        public static StationWorkersSubjectsDto ToDto(this RbdStationWorkersSubjects entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// The Worker reference becomes StationWorker (its Id) and must be present, while
        /// Government is optional and maps to null. IsFamily is copied into IsFamilyInt as it is,
        /// alongside the validity dates and document number.
        /// </summary>
        public static StationWorkersAccreditationDto[] ToDto(this IEnumerable<RbdStationWorkersAccreditation> entity)
        {
            return entity.Select(p => new StationWorkersAccreditationDto()
                                       {
                                           DtoID = p.Id,
                                           StationWorker = p.Worker.Id,
                                           Region = p.Region,
                                           Government = p.Government != null?p.Government.Id:(Guid?)null,
                                           DateFrom = p.DateFrom,
                                           DateTo = p.DateTo,
                                           DocumentNumber = p.DocumentNumber,
                                           IsFamilyInt = p.IsFamily,
                                           NotGovernmentAccreditation = p.NotGovernmentAccreditation,
                                           CreateDate = p.CreateDate,
                                           UpdateDate = p.UpdateDate
	                                      }).ToArray();
        }

        /// <summary>
        /// Single accreditation, null preserved.
        /// </summary>
        public static StationWorkersAccreditationDto ToDto(this RbdStationWorkersAccreditation entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Area and Government are required and flattened to Ids. School, PCenter, Address and
        /// TimeZone are optional and map to null when missing. StationFlags is copied unchanged,
        /// and TimeZoneId gets the time zone's Id.
        /// </summary>
        public static StationsDto[] ToDto(this IEnumerable<RbdStations> entity)
        {
            return entity.Select(p => new StationsDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region,
                                          Area = p.Area.Id,
                                          StationCode = p.StationCode,
                                          StationName = p.StationName,
                                          StationAddress = p.StationAddress,
                                          School = p.School != null ? p.School.Id : (Guid?) null,
                                          Government = p.Government.Id,
                                          sVolume = p.sVolume,
                                          IsActive = p.IsActive,
                                          Phones = p.Phones,
                                          Mails = p.Mails,
                                          PCenter = p.PCenter != null ? p.PCenter.Id : (Guid?) null,
                                          DeleteType = p.DeleteType,
                                          IsTOM = p.IsTOM,
                                          AuditoriumsCountNeeded = p.AuditoriumsCountNeeded,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate,
                                          VideoControl = p.VideoControl,
                                          ExamForm = p.ExamForm,
                                          Address = p.Address != null?p.Address.Id:(Guid?)null,
                                          StationFlags = p.StationFlags,
                                          TimeZoneId = p.TimeZone == null? (int?) null: p.TimeZone.Id
                                      }).ToArray();
        }

        /// <summary>
        /// One station via the collection overload; null returns null.
        /// </summary>
        public static StationsDto ToDto(this RbdStations entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// PropertyType is cast to int, so the DTO holds the enum's numeric value. The remaining
        /// fields are copied directly, with the entity Id as DtoID.
        /// </summary>
        public static StationsExamsPropertiesDto[] ToDto(this RbdStationsExamsProperties[] entity)
        {
            return entity.Select(p => new StationsExamsPropertiesDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region, 
                                          PropertyDate = p.PropertyDate,
                                          PropertyType = (int)p.PropertyType,
                                          PropertyValue = p.PropertyValue,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate
                                      }).ToArray();
        }

        /// <summary>
        /// Null-safe single station-exam property through the array overload.
        /// </summary>
        public static StationsExamsPropertiesDto ToDto(this RbdStationsExamsProperties entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Unlike the station-exam properties above, PropertyType is assigned without a cast here,
        /// so the DTO receives the entity's value as it is.
        /// </summary>
        public static StationPropertiesDto[] ToDto(this IEnumerable<RbdStationPropeties> entity)
        {
            return entity.Select(p => new StationPropertiesDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region, 
                                          PropertyDate = p.PropertyDate,
                                          PropertyType = p.PropertyType,
                                          PropertyValue = p.PropertyValue,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate
                                      }).ToArray();
        }

        /// <summary>
        /// Single station property, null passed through.
        /// </summary>
        public static StationPropertiesDto ToDto(this RbdStationPropeties entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Placed before the collection overload in the source, which does not matter in C#: the
        /// one-element array still binds to the IEnumerable&lt;RbdGovernments&gt; overload below.
        /// </summary>
        public static GovernmentsDto ToDto(this RbdGovernments entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Builds a reduced key DTO directly rather than through the collection overload, and
        /// returns null for null. It reads only Id, code, name and dates, so unlike the full
        /// mapping it does not need CurrentRegion loaded.
        /// </summary>
        public static GovernmentKeyDto ToKeyDto(this RbdGovernments entity)
        {
            return entity == null? null: 
                new GovernmentKeyDto()
                    {
                        DtoID = entity.Id,
                        GovernmentCode = entity.GovernmentCode,
                        GovernmentName = entity.GovernmentName,
                        CreateDate = entity.CreateDate,
                        UpdateDate = entity.UpdateDate
                    };
        }

        /// <summary>
        /// CurrentRegion is read without a check and flattened to its Id, so every government needs
        /// it. Addresses, contacts, specialist details, GType and DeleteType are copied as they
        /// are.
        /// </summary>
        public static GovernmentsDto[] ToDto(this IEnumerable<RbdGovernments> entity)
        {
            return entity.Select(p => new GovernmentsDto()
                                      {
                                          DtoID = p.Id,
                                          CurrentRegion = p.CurrentRegion.Id,
                                          GovernmentCode = p.GovernmentCode,
                                          GovernmentName = p.GovernmentName,
                                          LawAddress = p.LawAddress,
                                          Address = p.Address,
                                          ChargeFIO = p.ChargeFIO,
                                          Phones = p.Phones,
                                          Mails = p.Mails,
                                          WWW = p.WWW,
                                          ChargePosition = p.ChargePosition,
                                          Faxes = p.Faxes,
                                          GType = p.GType,
                                          SpecialistFIO = p.SpecialistFIO,
                                          SpecialistMails = p.SpecialistMails,
                                          SpecialistPhones = p.SpecialistPhones,
                                          DeleteType = p.DeleteType,
                                          Region = p.Region,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate
                                      }).ToArray();
        }

        /// <summary>
        /// Wraps a single current-region entity; new[] { entity } is an array and binds to the
        /// array overload below.
        /// </summary>
        public static CurrentRegionDto ToDto(this RbdCurrentRegion entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Copies the region's requisite and contact fields unchanged and follows no references.
        /// The entity Id becomes DtoID.
        /// </summary>
        public static CurrentRegionDto[] ToDto(this RbdCurrentRegion[] entity)
        {
            return entity.Select(p => new CurrentRegionDto()
                                {
                                    DtoID = p.Id,
                                    Region = p.Region, 
                                    Name = p.Name,
                                    VALNORENName = p.VALNORENName,
                                    VALNORENLawAddress = p.VALNORENLawAddress,
                                    VALNORENAddress = p.VALNORENAddress,
                                    VALNORENProperty = p.VALNORENProperty,
                                    RCOIDPosition = p.RCOIDPosition,
                                    RCOIDFio = p.RCOIDFio,
                                    VALNORENPhones = p.VALNORENPhones,
                                    VALNORENFaxs = p.VALNORENFaxs,
                                    RCOIEMails = p.RCOIEMails,
                                    GEKAddress = p.GEKAddress,
                                    GEKDFio = p.GEKDFio,
                                    GEKPhones = p.GEKPhones,
                                    GEKFaxs = p.GEKFaxs,
                                    GEKEMails = p.GEKEMails,
                                    EGEWWW = p.EGEWWW
                                }).ToArray();
        }

        /// <summary>
        /// Reduced key form of a school built in place, with null for null. It skips every
        /// reference that the full school mapping dereferences.
        /// </summary>
        public static SchoolKeyDto ToKeyDto(this RbdSchools entity)
        {
            return entity == null? null:
                new SchoolKeyDto()
                    {
                        DtoID = entity.Id,
                        SchoolCode = entity.SchoolCode,
                        SchoolName = entity.SchoolName,
                        CreateDate = entity.CreateDate,
                        UpdateDate = entity.UpdateDate
                    };
        }

        /// <summary>
        /// Government, SchoolKind, SchoolProperty, Area, TownType and Township must all be present.
        /// Kind, property and town type send both ID and code. OCATO is converted from the township
        /// with Convert.ToInt32, which throws if it cannot be converted. SchoolFlags is cast to the
        /// SchoolFlags enum; such casts do not validate, so undefined bits pass through.
        /// </summary>
        public static SchoolsDto[] ToDto(this IEnumerable<RbdSchools> entity)
        {
            return entity.Select(p => new SchoolsDto()
                                      {
                                          DtoID = p.Id,
                                          Government = p.Government.Id,
                                          Region = p.Region,
                                          SchoolCode = p.SchoolCode,
                                          SchoolName = p.SchoolName,
                                          ShortName = p.ShortName,
                                          SchoolKind = p.SchoolKind.SchoolKindID,
                                          SchoolKindCode = p.SchoolKind.SchoolKindCode,
                                          SchoolProperty = p.SchoolProperty.SchoolPropertyID,
                                          SchoolPropertyCode = p.SchoolProperty.SchoolPropertyCode,
                                          Area = p.Area.Id,
                                          TownType = p.TownType.TownTypeID,
                                          TownTypeCode = p.TownType.TownTypeCode,
                                          Township = p.Township.TownshipID,
                                          OCATO = Convert.ToInt32(p.Township.OCATO),
                                          LawAddress = p.LawAddress,
                                          Address = p.Address,
                                          IsVirtualSchool = p.IsVirtualSchool,
                                          DPosition = p.DPosition,
                                          FIO = p.FIO,
                                          Phones = p.Phones,
                                          Faxs = p.Faxs,
                                          Mails = p.Mails,
                                          People11 = p.People11,
                                          People9 = p.People9,
                                          ChargeFIO = p.ChargeFIO,
                                          WWW = p.WWW,
                                          LicNum = p.LicNum,
                                          LicRegNo = p.LicRegNo,
                                          LicIssueDate = p.LicIssueDate,
                                          LicFinishingDate = p.LicFinishingDate,
                                          AccCertNum = p.AccCertNum,
                                          AccCertRegNo = p.AccCertRegNo,
                                          AccCertIssueDate = p.AccCertIssueDate,
                                          AccCertFinishingDate = p.AccCertFinishingDate,
                                          DeleteType = p.DeleteType,
                                          IsTOM = p.IsTOM,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate,
                                          SchoolFlags = (SchoolFlags)p.SchoolFlags,
                                          ChargePhones = p.ChargePhones,
                                          ChargeMails = p.ChargeMails
                                      }).ToArray();
        }

        /// <summary>
        /// Single school through the collection overload; null stays null.
        /// </summary>
        public static SchoolsDto ToDto(this RbdSchools entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// AuditoriumCode and Station both come through Auditorium, so Auditorium and its Station
        /// must be present. The subject is sent as its code.
        /// </summary>
        public static AuditoriumsSubjectsDto[] ToDto(this RbdAuditoriumsSubjects[] entity)
        {
            return entity.Select(p => new AuditoriumsSubjectsDto()
                                      {
                                          DtoID = p.Id,
                                          AuditoriumCode = p.Auditorium.AuditoriumCode,
                                          Station = p.Auditorium.Station.Id,
                                          SubjectCode = p.Subject.SubjectCode,
                                          Region = p.Region
                                      }).ToArray();
        }

        /// <summary>
        /// Null-safe single auditorium-subject link.
        /// </summary>
        public static AuditoriumsSubjectsDto ToDto(this RbdAuditoriumsSubjects entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Station and StationWorker are flattened to Ids. WorkerPosition is required and only its
        /// code is sent, not its ID.
        /// </summary>
        public static StationWorkerOnStationDto[] ToDto(this RbdStationWorkerOnStation[] entity)
        {
            return entity.Select(p => new StationWorkerOnStationDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region,
                                          Station = p.Station.Id,
                                          StationWorker = p.StationWorker.Id,
                                          WorkerPositionCode = p.WorkerPosition.SWorkerPositionCode,
                                          WorkerType = p.WorkerType,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate
                                      }).ToArray();
        }

        /// <summary>
        /// Null returns null. The station-worker-on-exam mapping below relies on this overload to
        /// turn an absent StationWorkerOnStation into a null nested DTO.
        /// </summary>
        public static StationWorkerOnStationDto ToDto(this RbdStationWorkerOnStation entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Calls the single overload per element, which has no null check, so a null element throws
        /// NullReferenceException.
        /// </summary>
        public static AddressDto[] ToDto(this IEnumerable<RbdAddress> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// Maps directly with no null check: a null address throws. LocalityType, StreetType,
        /// BuildingType and Township must be loaded. The three type references are sent as codes,
        /// not IDs, while Township is sent as its TownshipID.
        /// </summary>
        public static AddressDto ToDto(this RbdAddress entity)
        {
            return new AddressDto
                       {
                           DtoID = entity.Id,
                           Region = entity.Region,
                           CreateDate = entity.CreateDate,
                           UpdateDate = entity.UpdateDate,
                           ZipCode = entity.ZipCode,
                           LocalityType = entity.LocalityType.Code,
                           LocalityName = entity.LocalityName,
                           StreetType = entity.StreetType.Code,
                           StreetName = entity.StreetName,
                           BuildingType = entity.BuildingType.Code,
                           BuildingNumber = entity.BuildingNumber,
                           Township = entity.Township.TownshipID,
                       };
        }

        /// <summary>
        /// Per-element delegation to the single overload below; null elements throw there.
        /// </summary>
        public static CurrentRegionAddressDto[] ToDto(this IEnumerable<RbdCurrentRegionAddress> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// CurrentRegion, Address and AddressType are required. The first two become Ids and the
        /// address type becomes its code.
        /// </summary>
        public static CurrentRegionAddressDto ToDto(this RbdCurrentRegionAddress entity)
        {
            return new CurrentRegionAddressDto
            {
                DtoID = entity.Id,
                Region = entity.Region,
                CreateDate = entity.CreateDate,
                UpdateDate = entity.UpdateDate,
                CurrentRegion = entity.CurrentRegion.Id,
                Address = entity.Address.Id,
                AddressType = entity.AddressType.Code,
            };
        }

        /// <summary>
        /// Maps each school address through the single overload; there is no null handling.
        /// </summary>
        public static SchoolAddressDto[] ToDto(this IEnumerable<RbdSchoolAddress> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// School, Address and AddressType are required references sent as Id, Id and code.
        /// AddressKind is copied as it is.
        /// </summary>
        public static SchoolAddressDto ToDto(this RbdSchoolAddress entity)
        {
            return new SchoolAddressDto
            {
                DtoID = entity.Id,
                Region = entity.Region,
                CreateDate = entity.CreateDate,
                UpdateDate = entity.UpdateDate,
                School = entity.School.Id,
                Address = entity.Address.Id,
                AddressType = entity.AddressType.Code,
                AddressKind = entity.AddressKind
            };
        }

        /// <summary>
        /// Delegates each address type to the single overload below.
        /// </summary>
        public static AddressTypeDto[] ToDto(this IEnumerable<RbdcAddressTypes> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// Renames the generic Id, Code and Name into AddressType fields. A null entity throws
        /// because the mapping is direct.
        /// </summary>
        public static AddressTypeDto ToDto(this RbdcAddressTypes entity)
        {
            return new AddressTypeDto
            {
                AddressTypeID = entity.Id,
                AddressTypeCode = entity.Code,
                AddressTypeName = entity.Name,
                SortBy = entity.SortBy
            };
        }

        /// <summary>
        /// Per-element delegation for locality types.
        /// </summary>
        public static LocalityTypeDto[] ToDto(this IEnumerable<RbdcLocalityTypes> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// Same renaming as address types, plus ShortName into LocalityTypeShName. Address mappings
        /// refer to these rows by Code.
        /// </summary>
        public static LocalityTypeDto ToDto(this RbdcLocalityTypes entity)
        {
            return new LocalityTypeDto
            {
                LocalityTypeID = entity.Id,
                LocalityTypeCode = entity.Code,
                LocalityTypeName = entity.Name,
                LocalityTypeShName = entity.ShortName,
                SortBy = entity.SortBy
            };
        }

        /// <summary>
        /// Per-element delegation for street types.
        /// </summary>
        public static StreetTypeDto[] ToDto(this IEnumerable<RbdcStreetTypes> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// Id, Code, Name and ShortName become the StreetType fields; the sort order is copied.
        /// </summary>
        public static StreetTypeDto ToDto(this RbdcStreetTypes entity)
        {
            return new StreetTypeDto
            {
                StreetTypeID = entity.Id,
                StreetTypeCode = entity.Code,
                StreetTypeName = entity.Name,
                StreetTypeShName = entity.ShortName,
                SortBy = entity.SortBy
            };
        }

        /// <summary>
        /// Per-element delegation for building types.
        /// </summary>
        public static BuildingTypeDto[] ToDto(this IEnumerable<RbdcBuildingTypes> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// Maps building types the same way as street and locality types, including the short name.
        /// </summary>
        public static BuildingTypeDto ToDto(this RbdcBuildingTypes entity)
        {
            return new BuildingTypeDto
            {
                BuildingTypeID = entity.Id,
                BuildingTypeCode = entity.Code,
                BuildingTypeName = entity.Name,
                BuildingTypeShName = entity.ShortName,
                SortBy = entity.SortBy
            };
        }

        /// <summary>
        /// Per-element delegation for worker roles.
        /// </summary>
        public static SWorkerRoleDto[] ToDto(this IEnumerable<RbdcSWorkerRoles> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// SWorkerPosition is required and sent as its SWorkerPositionID. The role's Code is the
        /// value the station-worker-on-exam mapping sends as SWorkerRoleCode.
        /// </summary>
        public static SWorkerRoleDto ToDto(this RbdcSWorkerRoles entity)
        {
            return new SWorkerRoleDto
            {
                SWorkerRoleID = entity.Id,
                SWorkerRoleCode = entity.Code,
                SWorkerRoleName = entity.Name,
                SWorkerPosition = entity.SWorkerPosition.SWorkerPositionID,
                SortBy = entity.SortBy
            };
        }

        /// <summary>
        /// Per-element delegation for time zones.
        /// </summary>
        public static TimeZonesDto[] ToDto(this IEnumerable<RbdcTimeZones> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// Renames Id, Code and Name and copies TimeZoneNum and sort order. The station and
        /// township mappings send this Id as their time zone.
        /// </summary>
        public static TimeZonesDto ToDto(this RbdcTimeZones entity)
        {
            return new TimeZonesDto
                       {
                           TimeZoneID = entity.Id,
                           TimeZoneCode = entity.Code,
                           TimeZoneName = entity.Name,
                           TimeZoneNum = entity.TimeZoneNum,
                           SortBy = entity.SortBy
                       };
        }

        /// <summary>
        /// Per-element delegation for certificate keys.
        /// </summary>
        public static CertificateKeysDto[] ToDto(this IEnumerable<RbdCertificateKeys> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// CertificateKeyType is cast to int, so the DTO holds the enum's numeric value. The key
        /// itself is copied as it is.
        /// </summary>
        public static CertificateKeysDto ToDto(this RbdCertificateKeys entity)
        {
            return new CertificateKeysDto
            {
                DtoID = entity.Id,
                Region = entity.Region,
                CreateDate = entity.CreateDate,
                UpdateDate = entity.UpdateDate,
                CertificateKeyType = (int)entity.CertificateKeyType,
                CertificateKey = entity.CertificateKey
            };
        }

        /// <summary>
        /// Per-element delegation for code ranges.
        /// </summary>
        public static CodeRangesDto[] ToDto(this IEnumerable<RbdCodeRanges> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// Owner and type enums are cast to int. Start, end and current codes are copied as they
        /// are. CurrentRegion, Government, School and ParentCodeRange are each optional and map to
        /// a null Guid when absent, otherwise to their Id.
        /// </summary>
        public static CodeRangesDto ToDto(this RbdCodeRanges entity)
        {
            return new CodeRangesDto
                       {
                           DtoID = entity.Id,
                           Region = entity.Region,
                           CreateDate = entity.CreateDate,
                           UpdateDate = entity.UpdateDate,
                           CodeRangeOwner = (int)entity.CodeRangeOwner,
                           CodeRangeType = (int)entity.CodeRangeType,
                           CurrentCode = entity.CurrentCode,
                           CurrentRegion = entity.CurrentRegion != null ? entity.CurrentRegion.Id : (Guid?)null,
                           EndCode = entity.EndCode,
                           Government = entity.Government != null ? entity.Government.Id : (Guid?)null,
                           ParentCodeRange = entity.ParentCodeRange != null ? entity.ParentCodeRange.Id : (Guid?)null,
                           StartCode = entity.StartCode,
                           School = entity.School != null ? entity.School.Id : (Guid?)null,
                       };
        }

        /// <summary>
        /// Per-element delegation for report journal entries.
        /// </summary>
        public static ReportJournalDto[] ToDto(this IEnumerable<RbdReportJournal> entity)
        {
            return entity.Select(x => x.ToDto()).ToArray();
        }

        /// <summary>
        /// Exam, StationWorker and Station must be present: they become the exam global ID and the
        /// worker and station Ids. The stored worker name, random code and registration code are
        /// copied alongside them.
        /// </summary>
        public static ReportJournalDto ToDto(this RbdReportJournal entity)
        {
            var res = new ReportJournalDto
                          {
                              DtoID = entity.Id,
                              Region = entity.Region,
                              CreateDate = entity.CreateDate,
                              ExamGlobalID= entity.Exam.ExamGlobalID,
                              RandomCode = entity.RandomCode,
                              Worker = entity.StationWorker.Id,
                              WorkerName = entity.StationWorkerName,
                              RegistrationCode = entity.RegistrationCode,
                              Station = entity.Station.Id
                          };
            return res;
        }

        /// <summary>
        /// Each call mints a new LockId, so two calls for the same participant produce two
        /// different locks. The lock is a participant lock with status UI. ObjectId is the
        /// participant's DtoID, ExamGlobalId keeps its default, and the document number and comment
        /// are empty strings rather than null.
        /// </summary>
        public static LockByDateDto ToLockByDateDto(this ParticipantsDto participant)
        {
            return new LockByDateDto
                       {
                           LockId = Guid.NewGuid(),
                           ObjectTypeCode = ObjectTypeCode.Participant,
                           LockStatusCode = LockStatusType.UI,
                           ObjectId = participant.DtoID,
                           Region = participant.Region,
                           DocumentNumber = string.Empty,
                           LockComment = string.Empty
                       };
        }

        /// <summary>
        /// ObjectId is the participant Id, not a participant-exam Id, and the exam goes into
        /// ExamGlobalId. The pair therefore identifies which exam of which participant is locked,
        /// with status UI.
        /// </summary>
        public static LockByDateDto ToLockByDateDto(this ParticipantsExamsDto participantExam)
        {
            return new LockByDateDto
                       {
                           LockId = Guid.NewGuid(),
                           ObjectTypeCode = ObjectTypeCode.ParticipantExam,
                           LockStatusCode = LockStatusType.UI,
                           ObjectId = participantExam.Participant,
                           ExamGlobalId = participantExam.Exam,
                           Region = participantExam.Region,
                           DocumentNumber = string.Empty,
                           LockComment = string.Empty
                       };
        }

        /// <summary>
        /// Built from a participant-exam DTO but produces a participant-level lock, with ObjectId
        /// set to the participant Id and status Unlocked. No exam is recorded, so ExamGlobalId
        /// keeps its default.
        /// </summary>
        public static LockByDateDto ToLockByDateParticipantDto(this ParticipantsExamsDto participantExam)
        {
            return new LockByDateDto
            {
                LockId = Guid.NewGuid(),
                ObjectTypeCode = ObjectTypeCode.Participant,
                LockStatusCode = LockStatusType.Unlocked,
                ObjectId = participantExam.Participant,
                Region = participantExam.Region,
                DocumentNumber = string.Empty,
                LockComment = string.Empty
            };
        }

        /// <summary>
        /// Station lock with status UI keyed by the station's DtoID and region; a fresh Guid is
        /// generated per call.
        /// </summary>
        public static LockByDateDto ToLockByDateDto(this StationsDto station)
        {
            return new LockByDateDto
                       {
                           LockId = Guid.NewGuid(),
                           ObjectTypeCode = ObjectTypeCode.Station,
                           LockStatusCode = LockStatusType.UI,
                           ObjectId = station.DtoID,
                           Region = station.Region,
                           DocumentNumber = string.Empty,
                           LockComment = string.Empty
                       };
        }

        /// <summary>
        /// Participant, station and exam are reached through several navigation chains, each of
        /// which must be loaded. RegistrationCode and both dates take the first element of
        /// Properties, enumerated separately for each field. Empty Properties gives each field its
        /// default, and a null Properties throws.
        /// </summary>
        public static ParticipantsExamPlacesOnStationDto[] ToDto(this RbdParticipantsExamPlacesOnStation[] entity)
        {
            return entity.Select(p => new ParticipantsExamPlacesOnStationDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region,
                                          AuditoriumCode = p.AuditoriumID.AuditoriumCode,
                                          IsManual = p.IsManual,
                                          Col = p.PlacesID.Col,
                                          Row = p.PlacesID.Row,
                                          Participant = p.ParticipantsExamsOnStation.ParticipantExam.Participant.Id,
                                          Station = p.StationsExams.Station.Id,
                                          Exam = p.StationsExams.Exam.ExamGlobalID,
                                          RegistrationCode = p.Properties.Select(c=>c.RegistrationCode).FirstOrDefault(),
                                          CreateDate = p.Properties.Select(c=>c.CreateDate).FirstOrDefault(),
                                          UpdateDate = p.Properties.Select(c=>c.UpdateDate).FirstOrDefault()
                                      }).ToArray();
        }

        /// <summary>
        /// Null-safe single placement via the array overload.
        /// </summary>
        public static ParticipantsExamPlacesOnStationDto ToDto(this RbdParticipantsExamPlacesOnStation entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Exam and Station come through StationExam, and Participant comes through
        /// ParticipantExam. Both links must be present.
        /// </summary>
        public static ParticipantsExamsOnStationDto[] ToDto(this RbdParticipantsExamsOnStation[] entity)
        {
            return entity.Select(p => new ParticipantsExamsOnStationDto()
                                      {
                                          DtoID = p.Id,
                                          Exam = p.StationExam.Exam.ExamGlobalID,
                                          Region = p.Region,
                                          Participant = p.ParticipantExam.Participant.Id,
                                          Station = p.StationExam.Station.Id,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate
                                      }).ToArray();
        }

        /// <summary>
        /// Single participant-exam-on-station, null preserved.
        /// </summary>
        public static ParticipantsExamsOnStationDto ToDto(this RbdParticipantsExamsOnStation entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// AuditoriumCode comes from Auditorium, Station from the direct Station reference and Exam
        /// from StationExam. PlacesCount, IsPreparation and ExamFormatCode are copied as they are.
        /// </summary>
        public static StationExamAuditoryDto[] ToDto(this RbdStationExamAuditory[] entity)
        {
            return entity.Select(p => new StationExamAuditoryDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region,
                                          AuditoriumCode = p.Auditorium.AuditoriumCode,
                                          PlacesCount = p.PlacesCount,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate,
                                          Station = p.Station.Id,
                                          Exam = p.StationExam.Exam.ExamGlobalID,
                                          IsPreparation = p.IsPreparation,
                                          ExamFormatCode = p.ExamFormatCode
                                      }).ToArray();
        }

        /// <summary>
        /// Null-safe wrap for one station-exam auditorium.
        /// </summary>
        public static StationExamAuditoryDto ToDto(this RbdStationExamAuditory entity)
        {
            return entity == null ? null : new[] {entity}.ToDto()[0];
        }

        /// <summary>
        /// Exam becomes its global ID and Station its Id. LockOnStation and PlacesCount are copied
        /// unchanged.
        /// </summary>
        public static StationsExamsDto[] ToDto(this RbdStationsExams[] entity)
        {
            return entity.Select(p => new StationsExamsDto()
                                      {
                                          DtoID = p.Id,
                                          Exam = p.Exam.ExamGlobalID,
                                          PlacesCount = p.PlacesCount,
                                          Region = p.Region,
                                          Station = p.Station.Id,
                                          LockOnStation = p.LockOnStation,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate
                                      }).ToArray();
        }

        /// <summary>
        /// One station exam through the array overload; null gives null.
        /// </summary>
        public static StationsExamsDto ToDto(this RbdStationsExams entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// StationWorkerOnStation is mapped by the single overload, so an absent link gives a null
        /// nested DTO instead of throwing. Auditorium, OrganizationRole and SWorkerRole are
        /// optional and map to null. WorkerPosition, Station, StationWorker and StationExam.Exam
        /// are required.
        /// </summary>
        public static StationWorkerOnExamDto[] ToDto(this RbdStationWorkerOnExam[] entity)
        {
            return entity.Select(p => new StationWorkerOnExamDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region,
                                          StationWorkerOnStationDto = p.StationWorkerOnStation.ToDto(),
                                          WorkerPositionCode = p.WorkerPosition.SWorkerPositionCode,
                                          AuditoriumCode = p.Auditorium != null?p.Auditorium.AuditoriumCode:null,
                                          Station = p.Station.Id,
                                          OrganizationRoleCode = p.OrganizationRole != null?p.OrganizationRole.OrgRoleCode:(int?)null,
                                          CreateDate = p.CreateDate,
                                          StationWorker = p.StationWorker.Id,
                                          UpdateDate = p.UpdateDate,
                                          Exam = p.StationExam.Exam.ExamGlobalID,
                                          SWorkerRoleCode = p.SWorkerRole != null?p.SWorkerRole.Code:(int?)null
                                      }).ToArray();
        }

        /// <summary>
        /// Single worker-on-exam assignment, null passed through.
        /// </summary>
        public static StationWorkerOnExamDto ToDto(this RbdStationWorkerOnExam entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }

        /// <summary>
        /// Participant and Exam are read through ParticipantExam and School through its own
        /// reference; all of them must be loaded.
        /// </summary>
        public static ParticipantsExamsOnSchoolDto[] ToDto(this RbdParticipantsExamsOnSchool[] entity)
        {
            return entity.Select(p => new ParticipantsExamsOnSchoolDto()
                                      {
                                          DtoID = p.Id,
                                          Region = p.Region,
                                          Participant = p.ParticipantExam.Participant.Id,
                                          Exam = p.ParticipantExam.Exam.ExamGlobalID,
                                          School = p.School.Id,
                                          CreateDate = p.CreateDate,
                                          UpdateDate = p.UpdateDate
                                      }).ToArray();
        }

        /// <summary>
        /// Null-safe single participant-exam-on-school via the array overload.
        /// </summary>
        public static ParticipantsExamsOnSchoolDto ToDto(this RbdParticipantsExamsOnSchool entity)
        {
            return entity == null ? null : new[] { entity }.ToDto()[0];
        }
    }
}
