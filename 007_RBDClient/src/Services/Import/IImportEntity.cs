/*
 * Lets import code treat records of any DTO type through one type. The record's DTO is reached as
 * IDto through IItem, and its origin through ImportSource. Its kinds of exclusion, deletion and
 * crossmunitipal state are enum values. Members with only a getter are computed by the
 * implementing class, so callers read them but cannot set them directly. The others are plain
 * settable flags. Messages are added through AddInfo and AddCsvError, and the exclusion and forced
 * processing go through the ExcludeLeafs and ProcessParentsForced overloads.
 */
using System;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Exceptions;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import
{
    /// <summary>
    /// An import record whatever its DTO type (ImportEntity&lt;T&gt;): its ids and source, its state flags
    /// (new, changed, deleted, broken, hidden, excluded, locked) and the exclusion walk through its
    /// dependent and parent records.
    /// </summary>
    public interface IImportEntity : IExceptionHolder
    {
        string Name { get; }

        /// <summary>
        /// DtoId and IdInDb are separate settable Guids, so a record keeps both ids.
        /// </summary>
        Guid DtoId { get; set; }

        Guid IdInDb { get; set; }

        /// <summary>The duplicate group the record belongs to (Guid.Empty when it has no duplicates).</summary>
        Guid GroupId { get; set; }

        /// <summary>
        /// Settable, so an implementation can swap the DTO object behind a record.
        /// </summary>
        IDto IItem { get; set; }

        ImportSourceFile ImportSource { get; set; }

        ExclusionType Exclusion { get; set; }

        DeletionType Deletion { get; set; }

        CrossmunitipalType CrossmunitipalType { get; set; }

        bool IsNew { get; set; }

        bool IsDeleted { get; set; }

        bool IsDeletedPermanently { get; set; }

        bool IsDeletedCorrection { get; set; }

        /// <summary>
        /// The get-only members from here on are computed by the implementation, and callers cannot
        /// assign them.
        /// </summary>
        bool IsDeletedBySbor { get; }

        bool IsDeletedByParent { get; }

        bool Forced { get; set; }

        bool IsChanged { get; set; }

        bool IsHidden { get; set; }

        bool IsLockedInInterface { get; set; }

        bool IsBroken { get; set; }

        bool IsExportedToPPE { get; set; }

        bool DbEqualented { get; }

        bool ReadyToImport { get; }

        bool ReadyToProcess { get; }

        bool ReadyToExclude { get; }

        bool IsDisabled { get; }

        bool IsExcluded { get; set; }

        bool IsLocked { get; set; }

        bool IsExcludedByParent { get; set; }

        bool IsExcludedByType { get; }

        bool IsExcludedByExams { get; set; }

        bool IsMustBeLoad { get; }

        bool IsReadyForExclusionsByObjectsTypes { get; }

        bool IsAnyExcluded { get; }

        bool IsAnyBroken { get; }

        bool IsNotBrokenHidden { get; }

        bool IsCryticalFormat { get; set; }

        bool IsObsolete { get; set; }

        bool IsCodeChanged { get; set; }

        bool IsCodeNonUnique { get; set; }

        bool CryticalPlanningChanges { get; set; }

        void AddInfo(string message);

        void RemoveInfo(string message);

        /// <summary>
        /// Takes the CSV line number along with the text, so the error can point at its line.
        /// </summary>
        void AddCsvError(string message, int line);

        void ExcludeLeafs(ExclusionType exclusion, string message, bool boobled, bool exclude);

        /// <summary>
        /// Same as the overload above, with an extra filter that takes a record and returns bool.
        /// </summary>
        void ExcludeLeafs(ExclusionType exclusion, string message, bool boobled, bool exclude, Func<IImportEntity, bool> query);

        void ProcessParentsForced(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query);

        /// <summary>
        /// Adds lockInInterface to the overload above; IsLockedInInterface is the settable flag of
        /// that name.
        /// </summary>
        void ProcessParentsForced(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query, bool lockInInterface);
    }
}
