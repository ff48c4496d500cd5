/*
 * Holds the import wizard's saved window and path preferences, along with the session rules that
 * decide what the wizard may import and show. WizardSettings is the serializable record kept in a
 * file named wizard.settings in the settings folder, and WizardSettingsManager loads and saves it.
 * The manager also derives visibility and permission flags from the chosen Sender combined with
 * the key type resolved from the container. Container lookups run on every property access, so the
 * flags follow the current registration rather than a cached value.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.ImportWizard.Base
{
    #region Model

    /// <summary>
    /// Serializable so that SaveSettings and LoadSettings can round-trip it through the resolved
    /// serializer; the geometry fields default to zero and IncludeSubfolders defaults to true.
    /// </summary>
    [Serializable]
    public class WizardSettings
    {
        public WizardSettings()
        {
            IncludeSubfolders = true;
        }

        public string ImportFilePath { get; set; }

        public string ImportFolderPath { get; set; }

        public bool IncludeSubfolders { get; set; }

        public int WizardSplitterPosition { get; set; }

        public int WizardWidth { get; set; }

        public int WizardHeight { get; set; }

        public int WizardX { get; set; }

        public int WizardY { get; set; }

        public bool WizardMaximized { get; set; }

        public int ObjectViewDialogWidth { get; set; }

        public int ObjectViewDialogHeight { get; set; }

        public int ObjectViewDialogX { get; set; }

        public int ObjectViewDialogY { get; set; }

        public bool ObjectViewDialogMaximized { get; set; }

        public Guid ImportTemplateId { get; set; }

        public bool DeleteImportedFilesAfterComplete { get; set; }
    }

    #endregion

    #region Interface

    public class WizardSettingsManager : IWizardSettingsManager
    {
        public ImportSenderType Sender { get; set; }

        public bool BlockTypeSelections { get; set; }

        public bool AllowImportDictionaries { get; set; }

        public bool AllowImportSbor { get; set; }

        public bool AllowImportPlanning { get; set; }

        public bool AllowAuditoriumsCorrection { get; set; }

        public HashSet<Int32> ImportPlanningWavesIds { get; set; }

        public HashSet<Int32> ImportPlanningExamsIds { get; set; }

        public HashSet<Guid> ImportStationsIds { get; set; }

        public HashSet<int> ExcludedPlanningExamsIds { get; set; }

        /// <summary>
        /// Every id set starts empty rather than null, so callers can add to a set or test it
        /// without a null check.
        /// </summary>
        public WizardSettingsManager()
        {
            ImportPlanningWavesIds = new HashSet<int>();
            ImportPlanningExamsIds = new HashSet<int>();
            ExcludedPlanningExamsIds = new HashSet<int>();
            ImportStationsIds = new HashSet<Guid>();
        }

        /// <summary>
        /// Requires both a matching sender and a down import. For example, MoyoCreateUsers under a
        /// Moyo key makes IsDownImport true, so deletion is allowed, while ValnorenPreparePeps is
        /// neither Dictionaries nor MoyoCreateUsers and qualifies only under a school key.
        /// </summary>
        public bool AllowPermanentDeletion
        {
            get
            {
                return (Sender == ImportSenderType.MoyoCreateUsers || Sender == ImportSenderType.ValnorenPreparePeps)
                    && IsDownImport;
            }
        }

        public bool IsCrossExclusionsEnabled
        {
            get
            {
                if (Sender == ImportSenderType.ValnorenParticipants) return false;

                if (Sender == ImportSenderType.ValnorenPepPvep) return false;

                return true;
            }
        }

        /// <summary>
        /// A school key makes any sender a down import; otherwise only Dictionaries, or
        /// MoyoCreateUsers under a Moyo key, counts.
        /// </summary>
        public bool IsDownImport
        {
            get
            {
                return (Sender == ImportSenderType.Dictionaries
                    || (Key.IsMoyo && Sender == ImportSenderType.MoyoCreateUsers))
                    || Key.IsSchool;
            }
        }

        public bool ExpertsIsVisible
        {
            get
            {
                // Experts show only for an Valnoren or Moyo key with one of the listed senders; every
                // other key hides them.
                return
                    (Key.IsValnoren
                        && (Sender == ImportSenderType.ValnorenParticipants || Sender == ImportSenderType.Dictionaries))
                      ||
                     (Key.IsValnoren && Sender == ImportSenderType.ValnorenPreparePeps)
                      ||
                     (Key.IsMoyo && Sender == ImportSenderType.MoyoCreateUsers)
                      ||
                     (Key.IsMoyo && Sender == ImportSenderType.Dictionaries);
            }
        }

        /// <summary>
        /// PepsIsVisible and PvepsIsVisible apply the same test, so both are shown or hidden
        /// together.
        /// </summary>
        public bool PepsIsVisible
        {
            get
            {
                return
                    (Key.IsValnoren && Sender == ImportSenderType.ValnorenPepPvep);
            }
        }
        public bool PvepsIsVisible
        {
            get
            {
                return
                    (Key.IsValnoren && Sender == ImportSenderType.ValnorenPepPvep);
            }
        }

        /// <summary>
        /// A missing file, or any exception raised while deserializing, yields fresh defaults
        /// instead of an error.
        /// </summary>
        public WizardSettings LoadSettings()
        {
            var path = System.IO.Path.Combine(FolderService.SettingsFolder.FullName, "wizard.settings");

            if (!System.IO.File.Exists(path)) return new WizardSettings();

            try
            {
                return Serializer.Deserialize<WizardSettings>(path);
            }
            catch (Exception)
            {
                return new WizardSettings();
            }
        }

        /// <summary>
        /// Writes to the same path that LoadSettings reads; unlike loading, any serializer
        /// exception is not caught here.
        /// </summary>
        public void SaveSettings(WizardSettings settings)
        {
            var path = System.IO.Path.Combine(FolderService.SettingsFolder.FullName, "wizard.settings");

            Serializer.Serialize(path, settings);
        }

        public bool SingleFileMode { get; set; }

        public string ImportSourcePath { get; set; }

        static IFolderService FolderService
        {
            get { return RBD.WinsdorContainer.GetContainer.Resolve<IFolderService>(); }
        }

        static ISerializer Serializer
        {
            get { return RBD.WinsdorContainer.GetContainer.Resolve<ISerializer>(); }
        }

        /// <summary>
        /// Resolved anew on each use and drives the key-dependent flags above.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return RBD.WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        public static WizardMessageManager MessageManager
        {
            get
            {
                return WizardManagers.GetManager.Resolve<WizardMessageManager>();
            }
        }
    }

    #endregion
}
