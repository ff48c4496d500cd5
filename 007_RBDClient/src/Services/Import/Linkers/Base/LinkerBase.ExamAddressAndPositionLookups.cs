/*
 * Resolves reference records (education kinds, exams, subjects, waves, address, locality, street
 * and building types, worker positions, scheme versions, school types and document types) for an
 * entity being imported, each through the shared GetDto lookup. Each call hands GetDto the DTOs
 * already held in the matching collection, the key, the entity by reference, an isNull flag, a
 * predicate over the DTOs and an NHibernate equality restriction on a property name. GetDto
 * returns a pair whose X1 is the DTO or null. When X1 is present and X2 is true, the DTO is
 * converted with ToImportEntity and appended to that collection, so the next call passes it to
 * GetDto among the held items. The entity is passed by ref, so any change GetDto makes to it
 * reaches the caller.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Common.Exceptions;
using RBD.Common.Enums;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Services.Import.Linkers.Base
{
    public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType> : ILinker
        where TEntity : ImportEntity<TEntityDto>, new()
        where TEntityDto : DtoBase
    {
        /// <summary>
        /// Searches on one key, chosen by sender: the AISGIARP and AISGIARPMother senders match on
        /// the education kind code, and every other sender matches on the education kind id. Only
        /// the two callbacks of the chosen branch can run. Example: with sender AISGIARPMother,
        /// code 5 and id 12, only code 5 is searched; if nothing is found,
        /// educationKindCodeNotFoundAction runs and the id callbacks are never called.
        /// </summary>
        public void TryFindEducationKind(
            ref TEntity entity,
            int? educationKindCode,
            int? eduKindId,
            Action<EducationKindsDto> educationKindCodePopulateAction,
            Action educationKindCodeNotFoundAction,
            Action<EducationKindsDto> eduKindIdPopulateAction,
            Action eduKindIdNotFoundAction)
        {
            if (WizardSettings.Sender == ImportSenderType.AISGIARP ||
                WizardSettings.Sender == ImportSenderType.AISGIARPMother)
            {
                // isNull is fixed to true here, unlike the single-key lookups below, which pass
                // false; the nullable key goes unchanged to both the predicate and the
                // restriction.
                var r = GetDto<EducationKindsDto, RbdcEducationKinds>(EducationKinds.Select(c => c.Item),
                    educationKindCode, ref entity, isNull: true,
                    predicate: eKind => eKind.EduKindCode == educationKindCode,
                    criteria: Restrictions.Eq("EduKindCode", educationKindCode));

                // The populate callback receives the DTO whether or not it was just appended; only
                // a null X1 leads to the not-found callback.
                if (r.X1 != null)
                {
                    // Appending comes before the callback, so EducationKinds already holds the
                    // kind when the populate action runs.
                    if(r.X2)
                        EducationKinds.Add(r.X1.ToImportEntity());
                    educationKindCodePopulateAction(r.X1);
                }
                else
                    educationKindCodeNotFoundAction();
            }
            else
            {
                // The same lookup keyed on EduKindID, used for every sender not listed in the
                // condition above.
                var r = GetDto<EducationKindsDto, RbdcEducationKinds>(EducationKinds.Select(c => c.Item),
                    eduKindId, ref entity, isNull: true,
                    predicate: eKind => eKind.EduKindID == eduKindId,
                    criteria: Restrictions.Eq("EduKindID", eduKindId));

                if (r.X1 != null)
                {
                    if (r.X2)
                        EducationKinds.Add(r.X1.ToImportEntity());
                    eduKindIdPopulateAction(r.X1);
                }
                else
                    eduKindIdNotFoundAction();
            }
        }

        /// <summary>
        /// Returns the exam with the given global id, or null; unlike the two-key methods, it
        /// leaves not-found handling to the caller's null check on the result.
        /// </summary>
        public ExamsDto TryFindExam(ref TEntity entity, int examId)
        {
            var r = GetDto<ExamsDto, DatExams>(Exams.Select(c => c.Item),
                examId, ref entity, isNull: false,
                predicate: exam => exam.ExamGlobalID == examId,
                criteria: Restrictions.Eq("ExamGlobalID", examId));
            // The null check is evaluated first, so X2 is only consulted when a DTO was actually
            // returned.
            if (r.X1 != null && r.X2)
                Exams.Add(r.X1.ToImportEntity());
            return r.X1;
        }

        /// <summary>
        /// Subjects follow the same pattern, keyed on SubjectCode, with isNull false.
        /// </summary>
        public SubjectsDto TryFindSubject(ref TEntity entity, int subjectCode)
        {
            var r = GetDto<SubjectsDto, DatSubjects>(Subjects.Select(c => c.Item),
                subjectCode, ref entity, isNull: false,
                predicate: subject => subject.SubjectCode == subjectCode,
                criteria: Restrictions.Eq("SubjectCode", subjectCode));
            if (r.X1 != null && r.X2)
                Subjects.Add(r.X1.ToImportEntity());
            return r.X1;
        }

        public WavesDto TryFindWave(ref TEntity entity, int waveCode)
        {
            // The restriction names "Code" while the predicate reads WaveCode. The predicate tests
            // the DTO, and the restriction names a property of DatWaves, so the two names need not
            // match.
            var r = GetDto<WavesDto, DatWaves>(Waves.Select(c => c.Item),
                waveCode, ref entity, isNull: false,
                predicate: wave => wave.WaveCode == waveCode,
                criteria: Restrictions.Eq("Code", waveCode));
            if (r.X1 != null && r.X2)
                Waves.Add(r.X1.ToImportEntity());
            return r.X1;
        }

        /// <summary>
        /// Address, locality, street and building types are found by id, and their restrictions all
        /// name "Id" rather than the DTO's own ...TypeID property used in the predicate.
        /// </summary>
        public AddressTypeDto TryFindAddressType(ref TEntity entity, int addressTypeId)
        {
            var r = GetDto<AddressTypeDto, RbdcAddressTypes>(AddressTypes.Select(c => c.Item),
                addressTypeId, ref entity, isNull: false,
                predicate: addressType => addressType.AddressTypeID == addressTypeId,
                criteria: Restrictions.Eq("Id", addressTypeId));
            if (r.X1 != null && r.X2)
            {
                AddressTypes.Add(r.X1.ToImportEntity());
            }
            return r.X1;
        }
        /// <summary>
        /// Same lookup as TryFindAddressType, applied to locality types.
        /// </summary>
        public LocalityTypeDto TryFindLocalityType(ref TEntity entity, int localityTypeId)
        {
            var r = GetDto<LocalityTypeDto, RbdcLocalityTypes>(LocalityTypes.Select(c => c.Item),
                localityTypeId, ref entity, isNull: false,
                predicate: localityType => localityType.LocalityTypeID == localityTypeId,
                criteria: Restrictions.Eq("Id", localityTypeId));
            if (r.X1 != null && r.X2)
            {
                LocalityTypes.Add(r.X1.ToImportEntity());
            }
            return r.X1;
        }

        /// <summary>
        /// Same lookup as TryFindAddressType, applied to street types.
        /// </summary>
        public StreetTypeDto TryFindStreetType(ref TEntity entity, int streetTypeId)
        {
            var r = GetDto<StreetTypeDto, RbdcStreetTypes>(StreetTypes.Select(c => c.Item),
                streetTypeId, ref entity, isNull: false,
                predicate: streetType => streetType.StreetTypeID == streetTypeId,
                criteria: Restrictions.Eq("Id", streetTypeId));
            if (r.X1 != null && r.X2)
            {
                StreetTypes.Add(r.X1.ToImportEntity());
            }
            return r.X1;
        }
        /// <summary>
        /// Same lookup as TryFindAddressType, applied to building types.
        /// </summary>
        public BuildingTypeDto TryFindBuildingType(ref TEntity entity, int buildingTypeId)
        {
            var r = GetDto<BuildingTypeDto, RbdcBuildingTypes>(BuildingTypes.Select(c => c.Item),
                buildingTypeId, ref entity, isNull: false,
                predicate: buildingType => buildingType.BuildingTypeID == buildingTypeId,
                criteria: Restrictions.Eq("Id", buildingTypeId));
            if (r.X1 != null && r.X2)
            {
                BuildingTypes.Add(r.X1.ToImportEntity());
            }
            return r.X1;
        }

        /// <summary>
        /// Matches the code branch of TryFindSWorkerPosition but returns the DTO instead of
        /// invoking callbacks, and lets the caller choose isNull rather than fixing it.
        /// </summary>
        public SWorkerPositionsDto TryFindWorkerPositionByCode(ref TEntity entity, int workerPositionCode, bool isNull)
        {
            var r = GetDto<SWorkerPositionsDto, RbdcSWorkerPositions>(WorkerPositions.Select(c => c.Item),
                workerPositionCode, ref entity, isNull: isNull,
                predicate: wp => wp.SWorkerPositionCode == workerPositionCode,
                criteria: Restrictions.Eq("SWorkerPositionCode", workerPositionCode));
            if (r.X1 != null && r.X2)
                WorkerPositions.Add(r.X1.ToImportEntity());
            return r.X1;
        }
        /// <summary>
        /// Has the same shape as TryFindEducationKind, but here only AISGIARP selects the code, so
        /// AISGIARPMother falls into the id branch. Example: with sender AISGIARPMother,
        /// positionCode 3 and positionId 40, the lookup uses SWorkerPositionID 40, and positionCode
        /// is ignored.
        /// </summary>
        public void TryFindSWorkerPosition(
            ref TEntity entity,
            int? positionCode,
            int? positionId,
            Action<SWorkerPositionsDto> positionCodePopulateAction,
            Action positionCodeNotFoundAction,
            Action<SWorkerPositionsDto> positionIdPopulateAction,
            Action positionIdNotFoundAction)
        {
            // Comparing only against AISGIARP is what routes every other sender, AISGIARPMother
            // included, to the id search below.
            if (WizardSettings.Sender == ImportSenderType.AISGIARP)
            {
                var r = GetDto<SWorkerPositionsDto, RbdcSWorkerPositions>(WorkerPositions.Select(c => c.Item),
                    positionCode, ref entity, isNull: true,
                    predicate: wp => wp.SWorkerPositionCode == positionCode,
                    criteria: Restrictions.Eq("SWorkerPositionCode", positionCode));

                if (r.X1 != null)
                {
                    if (r.X2)
                        WorkerPositions.Add(r.X1.ToImportEntity());

                    positionCodePopulateAction(r.X1);
                }
                else
                    positionCodeNotFoundAction();
            }
            else
            {
                // Both branches pass isNull true and append to the same WorkerPositions
                // collection, so a position found by id is later among the held items for a code
                // search too.
                var r = GetDto<SWorkerPositionsDto, RbdcSWorkerPositions>(WorkerPositions.Select(c => c.Item),
                    positionId, ref entity,
                    isNull: true,
                    predicate: wp => wp.SWorkerPositionID == positionId,
                    criteria: Restrictions.Eq("SWorkerPositionID", positionId));

                if (r.X1 != null)
                {
                    if (r.X2)
                        WorkerPositions.Add(r.X1.ToImportEntity());

                    positionIdPopulateAction(r.X1);
                }
                else
                    positionIdNotFoundAction();
            }
        }

        /// <summary>
        /// The key is a Decimal, so the predicate compares SchemeVersionID as a decimal value and
        /// the restriction receives it as one.
        /// </summary>
        public SchemeVersionsDto TryFindSchemeVersion(ref TEntity entity, Decimal versionId)
        {
            var r = GetDto<SchemeVersionsDto, DatSchemeVersions>(SchemeVersions.Select(c => c.Item),
                versionId, ref entity, isNull: false,
                predicate: v => v.SchemeVersionID == versionId,
                criteria: Restrictions.Eq("SchemeVersionID", versionId));
            if (r.X1 != null && r.X2)
                SchemeVersions.Add(r.X1.ToImportEntity());
            return r.X1;
        }

        /// <summary>
        /// School types are matched on SchoolTypeID in both the predicate and the restriction, with
        /// isNull false.
        /// </summary>
        public SchoolTypesDto TryFindSchoolType(ref TEntity entity, int schoolTypeId)
        {
            var r = GetDto<SchoolTypesDto, RbdcSchoolTypes>(SchoolTypes.Select(c => c.Item),
                schoolTypeId, ref entity, isNull: false,
                predicate: st => st.SchoolTypeID == schoolTypeId,
                criteria: Restrictions.Eq("SchoolTypeID", schoolTypeId));
            if (r.X1 != null && r.X2)
                SchoolTypes.Add(r.X1.ToImportEntity());
            return r.X1;
        }

        /// <summary>
        /// The capitalised IsNull parameter is forwarded as isNull, so, as with worker positions,
        /// the caller decides how GetDto treats the lookup.
        /// </summary>
        public DocumentTypesDto TryFindDocumentType(ref TEntity entity, int documentTypeCode, bool IsNull)
        {
            var r = GetDto<DocumentTypesDto, RbdcDocumentTypes>(DocumentTypes.Select(c => c.Item),
                documentTypeCode, ref entity, isNull: IsNull,
                predicate: st => st.DocumentTypeCode == documentTypeCode,
                criteria: Restrictions.Eq("DocumentTypeCode", documentTypeCode));
            if (r.X1 != null && r.X2)
                DocumentTypes.Add(r.X1.ToImportEntity());
            return r.X1;
        }
    }
}
