/*
 * Flags existing participant-exam records of an import as changed when related data changed, and
 * records the reason in their exam pass status flags. One extension method on ImportDataSource
 * runs three passes in order. Exams whose station assignments are ready and changed or deleted get
 * ImportStation. Exams of participants whose personal data or school registration changed get
 * ImportParticipants. Exams on stations whose code or address changed get BDStations, after any
 * such exams that are missing are loaded from the database and appended to the source. Records
 * marked as new are never flagged.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;
#endregion
namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class ExamPassStatusCorrector
    {
        public static void CorrectExamPassStatus(this ImportDataSource source)
        {
            // When no import sender is set, the source is left untouched.
            if (WizardSettings.Sender == ImportSenderType.None) return;

            var changed_peos = new HashSet<ParticipantsExamsDto>();
            changed_peos.UnionWith(source.ParticipantsExamsOnStation
                .Where(c => c.ReadyToProcess && (c.IsDeleted || c.IsChanged))
                .Select(c => c.Item.ParticipantExamDto));

            foreach (var item in source.ParticipantsExams
                .Where(c => !c.IsNew && changed_peos.Contains(c.Item)))
            {
                item.IsChanged = true;
                // If ExamPassStatus has a value, the new flag is OR-ed onto the existing flags;
                // otherwise the flags are replaced by this one flag. The later loops follow the
                // same rule.
                item.Item.ExamPassStatusFlag = item.Item.ExamPassStatus.HasValue
                    ? item.Item.ExamPassStatusFlag | ExamPassType.ImportStation
                    : ExamPassType.ImportStation;
            }

            var changed_p = new HashSet<Guid>();
            // Only participants that already exist in the database (DbItem not null) are compared.
            changed_p.UnionWith(source.Participants
                .Where(c => c.ReadyToProcess &&
                    c.DbItem != null &&
                    (c.ParticipantPersonalDataChanged || c.Item.SchoolRegistration != c.DbItem.SchoolRegistration))
                .Select(c => c.DtoId));

            foreach (var item in source.ParticipantsExams
                .Where(c => !c.IsNew && changed_p.Contains(c.Item.Participant)))
            {
                item.IsChanged = true;
                item.Item.ExamPassStatusFlag = item.Item.ExamPassStatus.HasValue
                    ? item.Item.ExamPassStatusFlag | ExamPassType.ImportParticipants
                    : ExamPassType.ImportParticipants;
            }

            var changed_s = new HashSet<Guid>();
            // Station changes count only for stations that exist in the database and differ in
            // code or address.
            changed_s.UnionWith(source.Stations
                .Where(c => c.ReadyToProcess &&
                    c.DbItem != null &&
                    (c.Item.StationCode != c.DbItem.StationCode ||
                    c.Item.StationAddress != c.DbItem.StationAddress))
                .Select(c => c.DtoId));

            var changed_pe = new HashSet<ParticipantsExamsDto>();
            // Exams assigned to a changed station in the import's own station records are
            // collected here, whether or not those records are ready.
            changed_pe.UnionWith(source.ParticipantsExamsOnStation
                .Where(c => changed_s.Contains(c.Item.Station)).Select(c => c.Item.ParticipantExamDto));

            var peItems = new HashSet<ParticipantsExamsDto>();
            peItems.UnionWith(source.ParticipantsExams.Select(c => c.Item));

            var res = new HashSet<ParticipantsExamsDto>();
            // Exams found in the database for the changed stations are merged in, so exams absent
            // from this import are covered too.
            res.UnionWith(RbdParticipantsExams.FindDtoWithPassportsAllByStations(changed_s));
            changed_pe.UnionWith(res);

            // Database exams whose dto is already in the source are skipped, so no dto is added a
            // second time.
            source.ParticipantsExams.AddRange(res.Where(c => !peItems.Contains(c))
                .ToImportEntity<ParticipantsExamsDto, ImportEntity<ParticipantsExamsDto>>());

            foreach (var item in source.ParticipantsExams
                .Where(c => !c.IsNew && changed_pe.Contains(c.Item)))
            {
                item.IsChanged = true;
                item.Item.ExamPassStatusFlag = item.Item.ExamPassStatus.HasValue
                    ? item.Item.ExamPassStatusFlag | ExamPassType.BDStations
                    : ExamPassType.BDStations;
            }
        }

        /// <summary>
        /// Resolved through WizardManagers on every access.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }
    }
}
