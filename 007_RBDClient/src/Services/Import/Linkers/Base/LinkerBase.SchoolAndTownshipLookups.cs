/*
 * Resolves reference records (citizenship, school property, township, school kind and education
 * type) for an entity being imported, and picks the lookup key from the wizard's sender. For
 * senders _rui and _rio the lookup matches a code column; for every other sender it matches an ID
 * column. Each lookup hands GetDto the items of the matching shared cache list, the key, the
 * entity by ref, an in-memory predicate and an NHibernate restriction on the same column. When the
 * result's X1 is set, X1 is added to that cache list only if X2 is true, and X1 is then passed to
 * a populate callback from the caller. Most methods also run a not-found callback when X1 is null.
 */
#region

using System;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;
using RBD.Client.Services.Import.ImportWizard.Base;

#endregion

namespace RBD.Client.Services.Import.Linkers.Base
{
    public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType> : ILinker where TEntity : ImportEntity<TEntityDto>, new()
                                                                                  where TEntityDto : DtoBase
    {
        #region Helper methods

        /// <summary>
        /// Only one key is used per call: citizenshipCode with categoryCodePopulateAction for
        /// sender _rui or _rio, otherwise citizenshipId with categoryIdPopulateAction, and the
        /// other key and callback are ignored. There is no not-found callback here, so a miss runs
        /// neither callback.
        /// </summary>
        public void TryFindCitizenship(ref TEntity entity, int citizenshipCode, int citizenshipId, Action<CitizenshipDto> categoryCodePopulateAction,
            Action<CitizenshipDto> categoryIdPopulateAction)
        {
            if (WizardSettings.Sender == ImportSenderType._rui || WizardSettings.Sender == ImportSenderType._rio)
            {
                // The predicate and the Restrictions.Eq criterion both test CitizenshipCode
                // against citizenshipCode. The fourth argument is false here, as in every lookup
                // except the education-type ones.
                var citizenship = GetDto<CitizenshipDto, RbdcCitizenship>(Citizenships.Select(c => c.Item),
                    citizenshipCode,
                    ref entity,
                    false,
                    action: null,
                    predicate: c => c.CitizenshipCode == citizenshipCode,
                    Restrictions.Eq("CitizenshipCode", citizenshipCode));

                if (citizenship.X1 != null)
                {
                    // The cache list grows only when X2 is true, but the populate callback runs
                    // whenever X1 is set, whether it was added or not.
                    if (citizenship.X2) Citizenships.Add(citizenship.X1.ToImportEntity());

                    categoryCodePopulateAction(citizenship.X1);
                }
            }
            else
            {
                // Same lookup, but on CitizenshipID, for every sender other than _rui and _rio.
                var citizenship = GetDto<CitizenshipDto, RbdcCitizenship>(Citizenships.Select(c => c.Item),
                    citizenshipId,
                    ref entity,
                    false,
                    action: null,
                    predicate: c => c.CitizenshipID == citizenshipId,
                    Restrictions.Eq("CitizenshipID", citizenshipId));

                if (citizenship.X1 != null)
                {
                    if (citizenship.X2) Citizenships.Add(citizenship.X1.ToImportEntity());

                    categoryIdPopulateAction(citizenship.X1);
                }
            }
        }

        /// <summary>
        /// Follows the pattern of TryFindCitizenship with short keys. Sender _rui or _rio matches
        /// SchoolPropertyCode and other senders match SchoolPropertyID, and a miss again calls
        /// neither callback.
        /// </summary>
        public void TryFindSchoolProperty(ref TEntity entity, short schoolPropertyCode, short schoolPropertyId,
            Action<SchoolPropertiesDto> schoolPropertyCodePopulateAction, Action<SchoolPropertiesDto> schoolPropertyIdPopulateAction)
        {
            if (WizardSettings.Sender == ImportSenderType._rui || WizardSettings.Sender == ImportSenderType._rio)
            {
                var schoolProperty = GetDto<SchoolPropertiesDto, RbdcSchoolProperties>(SchoolProperties.Select(c => c.Item),
                    schoolPropertyCode,
                    ref entity,
                    false,
                    action: null,
                    predicate: c => c.SchoolPropertyCode == schoolPropertyCode,
                    Restrictions.Eq("SchoolPropertyCode", schoolPropertyCode));

                if (schoolProperty.X1 != null)
                {
                    // Only X1 is added to SchoolProperties, through ToImportEntity, and only when
                    // X2 is true.
                    if (schoolProperty.X2) SchoolProperties.Add(schoolProperty.X1.ToImportEntity());

                    schoolPropertyCodePopulateAction(schoolProperty.X1);
                }
            }
            else
            {
                // ID branch: schoolPropertyCode and its callback are not used on this path.
                var schoolProperty = GetDto<SchoolPropertiesDto, RbdcSchoolProperties>(SchoolProperties.Select(c => c.Item),
                    schoolPropertyId,
                    ref entity,
                    false,
                    action: null,
                    predicate: c => c.SchoolPropertyID == schoolPropertyId,
                    Restrictions.Eq("SchoolPropertyID", schoolPropertyId));

                if (schoolProperty.X1 != null)
                {
                    if (schoolProperty.X2) SchoolProperties.Add(schoolProperty.X1.ToImportEntity());

                    schoolPropertyIdPopulateAction(schoolProperty.X1);
                }
            }
        }

        /// <summary>
        /// Example: for sender _rui with OCATO 45000, townshipId is ignored and only OCATO is
        /// looked up. For any other sender the call goes to the ID-only overload with townshipId
        /// and the two townshipId callbacks, so the OCATO callbacks never run.
        /// </summary>
        public void TryFindTownship(ref TEntity entity, int OCATO, int townshipId, Action<TownshipsDto> OCATOPopulateAction, Action OCATONotFoundAction,
            Action<TownshipsDto> townshipIdPopulateAction,
            Action townshipIdNotFoundAction)
        {
            if (WizardSettings.Sender == ImportSenderType._rui || WizardSettings.Sender == ImportSenderType._rio)
            {
                // The in-memory predicate compares OCATO as an int, while the criterion passes
                // OCATO.ToString(), so 45000 is given to the restriction as "45000".
                var township = GetDto<TownshipsDto, RbdTownships>(Townships.Select(c => c.Item),
                    OCATO,
                    ref entity,
                    false,
                    action: null,
                    predicate: c => c.OCATO == OCATO,
                    Restrictions.Eq("OCATO", OCATO.ToString()));

                if (township.X1 != null)
                {
                    if (township.X2) Townships.Add(township.X1.ToImportEntity());

                    OCATOPopulateAction(township.X1);
                }
                else
                {
                    // Unlike the citizenship and school-property lookups, a miss here is reported
                    // to the caller through OCATONotFoundAction.
                    OCATONotFoundAction();
                }
            }
            else
            {
                // Delegates rather than repeating the lookup, so the ID path behaves exactly like
                // a direct call to the three-argument overload.
                TryFindTownship(ref entity, townshipId, townshipIdPopulateAction, townshipIdNotFoundAction);
            }
        }

        /// <summary>
        /// Does the same work as the OCATO branch of TryFindTownship but does not check
        /// WizardSettings.Sender, so the OCATO key is used for every sender.
        /// </summary>
        public void TryFindTownshipByOcato(ref TEntity entity, int OCATO, Action<TownshipsDto> OCATOPopulateAction, Action OCATONotFoundAction)
        {
            var township = GetDto<TownshipsDto, RbdTownships>(Townships.Select(c => c.Item),
                OCATO,
                ref entity,
                false,
                action: null,
                predicate: c => c.OCATO == OCATO,
                Restrictions.Eq("OCATO", OCATO.ToString()));

            if (township.X1 != null)
            {
                if (township.X2) Townships.Add(township.X1.ToImportEntity());

                OCATOPopulateAction(township.X1);
            }
            else
            {
                OCATONotFoundAction();
            }
        }

        /// <summary>
        /// ID-only overload. It is also the target of the non-_rui/_rio branch of TryFindTownship,
        /// and it ignores the sender.
        /// </summary>
        public void TryFindTownship(ref TEntity entity, int townshipId, Action<TownshipsDto> townshipIdPopulateAction,
            Action townshipIdNotFoundAction)
        {
            var township = GetDto<TownshipsDto, RbdTownships>(Townships.Select(c => c.Item),
                townshipId,
                ref entity,
                false,
                action: null,
                predicate: c => c.TownshipID == townshipId,
                Restrictions.Eq("TownshipID", townshipId));

            if (township.X1 != null)
            {
                if (township.X2) Townships.Add(township.X1.ToImportEntity());

                townshipIdPopulateAction(township.X1);
            }
            else
            {
                townshipIdNotFoundAction();
            }
        }

        /// <summary>
        /// The code key is an int while the ID key is a short. Each branch reports a miss through
        /// its own not-found callback, so only the two callbacks for the chosen key can ever run.
        /// </summary>
        public void TryFindSchoolKind(ref TEntity entity, int schoolKindCode, short schoolKindId, Action<SchoolKindsDto> schoolKindCodePopulateAction,
            Action schoolKindCodeNotFoundAction,
            Action<SchoolKindsDto> schoolKindIdPopulateAction, Action schoolKindIdNotFoundAction)
        {
            if (WizardSettings.Sender == ImportSenderType._rui || WizardSettings.Sender == ImportSenderType._rio)
            {
                var schoolKind = GetDto<SchoolKindsDto, RbdcSchoolKinds>(SchoolKinds.Select(c => c.Item),
                    schoolKindCode,
                    ref entity,
                    false,
                    action: null,
                    predicate: c => c.SchoolKindCode == schoolKindCode,
                    Restrictions.Eq("SchoolKindCode", schoolKindCode));

                if (schoolKind.X1 != null)
                {
                    if (schoolKind.X2) SchoolKinds.Add(schoolKind.X1.ToImportEntity());

                    schoolKindCodePopulateAction(schoolKind.X1);
                }
                else
                {
                    schoolKindCodeNotFoundAction();
                }
            }
            else
            {
                var schoolKind = GetDto<SchoolKindsDto, RbdcSchoolKinds>(SchoolKinds.Select(c => c.Item),
                    schoolKindId,
                    ref entity,
                    false,
                    action: null,
                    predicate: c => c.SchoolKindID == schoolKindId,
                    Restrictions.Eq("SchoolKindID", schoolKindId));

                if (schoolKind.X1 != null)
                {
                    if (schoolKind.X2) SchoolKinds.Add(schoolKind.X1.ToImportEntity());

                    schoolKindIdPopulateAction(schoolKind.X1);
                }
                else
                {
                    schoolKindIdNotFoundAction();
                }
            }
        }

        /// <summary>
        /// Both keys are nullable. Unlike the other lookups, GetDto receives true as its fourth
        /// argument in both branches.
        /// </summary>
        public void TryFindEducationType(ref TEntity entity, int? educationTypeCode, int? eduTypeId, Action<EducationTypesDto> educationTypeCodePopulateAction,
            Action educationTypeCodeNotFoundAction, Action<EducationTypesDto> eduTypeIdPopulateAction,
            Action eduTypeIdNotFoundAction)
        {
            if (WizardSettings.Sender == ImportSenderType._rui || WizardSettings.Sender == ImportSenderType._rio)
            {
                // With sender _rui or _rio only educationTypeCode feeds the predicate and the
                // EduTypeCode restriction; eduTypeId is ignored even when it has a value.
                var educationType = GetDto<EducationTypesDto, RbdcEducationTypes>(EducationTypes.Select(c => c.Item), educationTypeCode, ref entity, true,
                    action: null, predicate: c => c.EduTypeCode == educationTypeCode, Restrictions.Eq("EduTypeCode", educationTypeCode));
                if (educationType.X1 != null)
                {
                    if (educationType.X2) EducationTypes.Add(educationType.X1.ToImportEntity());

                    educationTypeCodePopulateAction(educationType.X1);
                }
                else
                {
                    educationTypeCodeNotFoundAction();
                }
            }
            else
            {
                // Non-_rui/_rio senders match EduTypeID instead, and educationTypeCode is ignored
                // even when it has a value.
                var educationType = GetDto<EducationTypesDto, RbdcEducationTypes>(EducationTypes.Select(c => c.Item), eduTypeId, ref entity, true,
                    action: null, predicate: c => c.EduTypeID == eduTypeId, Restrictions.Eq("EduTypeID", eduTypeId));
                if (educationType.X1 != null)
                {
                    if (educationType.X2) EducationTypes.Add(educationType.X1.ToImportEntity());

                    eduTypeIdPopulateAction(educationType.X1);
                }
                else
                {
                    // A miss on the ID path runs only eduTypeIdNotFoundAction; the code-path
                    // callbacks are never touched here.
                    eduTypeIdNotFoundAction();
                }
            }
        }

        #endregion
    }
}
