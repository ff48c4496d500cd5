/*
 * Extension methods that set the status flags of an import entity (excluded, broken, deleted,
 * hidden, locked, cross-municipal) and record a matching info message through AddInfo, or undo
 * them through RemoveInfo. Several take a second entity and copy or pass its state onto the
 * receiver, so a state on one object spreads to objects linked to it. MarkDeletedBroken chains
 * into MarkBroken, MarkDeletedByParent and MarkHidden. The un-mark methods rebuild the exact
 * message text their mark counterparts added, so each pair must be changed together.
 */
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    public static class RefreshActions
    {
        public static void MarkAsExcluded(this IImportEntity c, IImportEntity entity)
        {
            c.IsExcluded = entity.IsExcluded;
 
        }

        /// <summary>
        /// Both flags take the other entity's IsExcluded value, so a false from the parent clears
        /// IsExcludedByParent as well as IsExcluded.
        /// </summary>
        public static void MarkAsExcludedByParent(this IImportEntity c, IImportEntity entity)
        {
            c.IsExcluded = entity.IsExcluded;
            c.IsExcludedByParent = entity.IsExcluded;
        }


        /// <summary>
        /// Copies the other entity's database id into DtoId and touches nothing else.
        /// </summary>
        public static void ReFillItentity(this IImportEntity c, IImportEntity entity)
        {
            c.DtoId = entity.IdInDb;
        }

        /// <summary>
        /// Each state is passed on only when the other entity has it and the receiver does not yet,
        /// so once the receiver carries that state its info message is not added again. Deletion
        /// goes through MarkDeletedByParent and is therefore skipped for locked entities.
        /// </summary>
        public static void MarkDeletedBroken(this IImportEntity c, IImportEntity entity)
        {
            if (!c.IsBroken && entity.IsBroken)
                MarkBroken(c, entity.Name);
            if (!c.IsDeleted && entity.IsDeleted)
                MarkDeletedByParent(c, entity.Name, DeletionType.DeletionByRelation);
            if (!c.IsHidden && entity.IsHidden)
                MarkHidden(c, entity.Name);
        }

        /// <summary>
        /// Sets locked, broken and hidden together; IsLocked also makes later MarkDeletedByParent
        /// and UmMarkDeletedByParent calls return without any effect.
        /// </summary>
        public static void MarkExcludedFromImport(this IImportEntity c, string info)
        {
            c.IsLocked = true;
            c.IsBroken = true;
            c.IsHidden = true;
            c.AddInfo(info);
        }

        public static void MarkBroken(this IImportEntity c, string name)
        {
            c.IsBroken = true;
            c.AddInfo("Связан с некорректным объектом - " + name);
        }

        /// <summary>
        /// Resets forced, locked, hidden and broken, and clears exclusion and cross-municipal type,
        /// so the entity counts only as changed and permanently deleted. IsLockedInInterface is set
        /// on top of that.
        /// </summary>
        public static void MarkPermanentlyDeleted(this IImportEntity c, string name)
        {
            c.Forced = false;
          
            c.IsLocked = false;
            c.IsHidden = false;
            c.IsBroken = false;

            c.IsChanged = true;
            c.IsDeleted = true;


            c.IsDeletedCorrection = false;
            c.IsDeletedPermanently = true;
           
            c.IsLockedInInterface = true;
            c.Exclusion = ExclusionType.None;
            c.CrossmunitipalType = CrossmunitipalType.None;

            c.AddInfo("Коррекция устаревших данных");
        }

        /// <summary>
        /// Unlike MarkPermanentlyDeleted, leaves IsLocked, IsDeletedPermanently and
        /// IsLockedInInterface as they are, and flags the deletion as a correction.
        /// </summary>
        public static void MarkCorrectionDeleted(this IImportEntity c, string name)
        {
            c.Forced = false;
        

            c.IsHidden = false;
            c.IsBroken = false;

            c.IsChanged = true;
            c.IsDeleted = true;


            c.IsDeletedCorrection = true;
         
            c.Exclusion = ExclusionType.None;
            c.CrossmunitipalType = CrossmunitipalType.None;

            c.AddInfo("Коррекция аудиторного фонда ППЭ");
        }

        public static void MarkLockedInInterface(this IImportEntity c, string message)
        {
            c.IsLockedInInterface = true;
            c.AddInfo(message);
        }

        /// <summary>
        /// Deleted along with the object it is linked to (a deletion by relation).
        /// </summary>
        public static void MarkDeletedByParent(IImportEntity c, string name)
        {
            MarkDeletedByParent(c, name, DeletionType.DeletionByRelation);
        }

        /// <summary>
        /// Locked entities are left untouched. Otherwise the deletion kind is OR-ed into Deletion
        /// and the message is added even when the flag changes are then skipped. A new entity
        /// already marked deleted keeps its other states. Any other entity becomes changed and
        /// deleted, with hidden, broken, exclusion and cross-municipal state cleared.
        /// </summary>
        public static void MarkDeletedByParent(this IImportEntity c, string name, DeletionType deletion)
        {
            if (c.IsLocked)
                return;

            c.Deletion |= deletion;
            c.AddInfo("Связан с удаленным объектом - " + name);

            if (c.IsNew && c.IsDeleted)
                return;

            c.IsChanged = c.IsDeleted = true;
            c.IsHidden = false;
            c.IsBroken = false;
            c.Exclusion = ExclusionType.None;
            c.CrossmunitipalType = CrossmunitipalType.None;

          
        }

        /// <summary>
        /// Reverses MarkDeletedByParent for one deletion kind: its bit is cleared from Deletion and
        /// the same message text is removed. Locked entities are skipped, as in
        /// MarkDeletedByParent.
        /// </summary>
        public static void UmMarkDeletedByParent(this IImportEntity c, string name, DeletionType deletion)
        {
            if (c.IsLocked)
                return;

            c.Deletion &= ~deletion;
            c.RemoveInfo("Связан с удаленным объектом - " + name);
            c.IsDeleted = false;
            c.IsHidden = false;
            c.IsChanged = false;
            c.Exclusion = ExclusionType.None;
           
        }

        public static void MarkHidden(this IImportEntity c, string name)
        {
            c.IsHidden = true;
            c.AddInfo("Связан с исключенным объектом - " + name);
        }

        public static void UnMarkHidden(this IImportEntity c, string name)
        {
            c.IsHidden = false;
            c.RemoveInfo("Связан с исключенным объектом - " + name);
        }

        /// <summary>
        /// Cross-municipal kinds accumulate by OR, so marking two kinds in turn keeps both. The
        /// message names the kind through GetDescription.
        /// </summary>
        public static void MarkCrossExcluded(this IImportEntity c, CrossmunitipalType crossmunitipalType)
        {
            c.IsHidden = true;
            c.CrossmunitipalType |= crossmunitipalType;
            c.AddInfo("Наличие межмуниципального планирования - " + crossmunitipalType.GetDescription());
        }

        /// <summary>
        /// Replaces rather than merges the cross-municipal type, taking the other entity's whole
        /// value.
        /// </summary>
        public static void MarkCrossExcluded(this IImportEntity c, IImportEntity entity)
        {
            c.IsHidden = true;            
            c.CrossmunitipalType = entity.CrossmunitipalType;
            c.AddInfo("Наличие межмуниципального планирования");
        }

    }
}
