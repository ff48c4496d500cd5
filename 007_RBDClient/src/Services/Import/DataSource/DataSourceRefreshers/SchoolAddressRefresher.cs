/*
 * Copies the state of school address links onto the addresses they reference, matching
 * Item.Address to Item.DtoID. The passes run in the same order as for current-region links:
 * deleted by parent, optional permanent deletion, broken, then hidden. The difference lies in the
 * deleted set: an address still used by any non-deleted school link is removed from that set, so
 * it stays alive.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    public class SchoolAddressRefresher : DataSourceRefresherBase
    {
        /// <summary>
        /// Marks addresses behind permanently deleted school links and returns the same source,
        /// changed in place.
        /// </summary>
        public ImportDataSource ProcessDeletedPermanently( ImportDataSource source )
        {
            var permanentlyDeletedAddressIds =
                new HashSet<System.Guid>();
            permanentlyDeletedAddressIds.UnionWith( source.SchoolAddress.Where( c => c.IsDeletedPermanently ).Select( c => c.Item.Address ) );

            var dtoTypeName = typeof ( SchoolAddressDto ).GetDescription();

            foreach ( var address in source.Address.Where( c => !c.IsDeletedPermanently && permanentlyDeletedAddressIds.Contains( c.Item.DtoID ) ) )
            {
                RefreshActions.MarkPermanentlyDeleted( address, dtoTypeName );
            }

            return source;
        }

        public override void ProcessDeletedBlockedHidden( )
        {
            var deletedAddressIds =
                new HashSet<System.Guid>();
            deletedAddressIds.UnionWith( DataSource.SchoolAddress.Where( c => c.IsDeleted && !c.IsHidden ).Select( c => c.Item.Address ) );
            // This query is lazy and is only evaluated when the intersection on the next line
            // reads it.
            var notDeletedAddressIds = DataSource.SchoolAddress.Where( c => !c.IsDeleted ).Select( c => c.Item.Address );
            // ToArray is required here. Intersect reads deletedAddressIds lazily, so calling
            // ExceptWith on that set while the query is still being read would throw. Example:
            // address A has link L1 (deleted) and link L2 (not deleted). The deleted set is {A}
            // and the intersection is {A}, so the deleted set becomes empty and A is not marked.
            var permanentlyDeletedAddressIds = deletedAddressIds.Intersect( notDeletedAddressIds ).ToArray();
            deletedAddressIds.ExceptWith( permanentlyDeletedAddressIds );

            var brokenAddressIds =
                new HashSet<System.Guid>();
            brokenAddressIds.UnionWith( DataSource.SchoolAddress.Where( c => c.IsBroken ).Select( c => c.Item.Address ) );

            var hiddenAddressIds =
                new HashSet<System.Guid>();
            hiddenAddressIds.UnionWith( DataSource.SchoolAddress.Where( c => c.IsHidden ).Select( c => c.Item.Address ) );

            var dtoTypeName = typeof ( SchoolAddressDto ).GetDescription();

            // Locked addresses and those deleted by an expert are not overridden.
            foreach ( var address in DataSource.Address.Where( c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByExpert && deletedAddressIds.Contains( c.Item.DtoID ) ) )
            {
                RefreshActions.MarkDeletedByParent( address, dtoTypeName );
            }

            if ( WizardSettings.AllowPermanentDeletion )
                DataSource = ProcessDeletedPermanently( DataSource );

            // This pass runs after the deletion passes so that it can skip addresses those passes
            // just marked.
            foreach ( var address in DataSource.Address.Where( c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenAddressIds.Contains( c.Item.DtoID ) ) )
            {
                RefreshActions.MarkBroken( address, dtoTypeName );
            }

            // The hidden pass does not check for deletion by parent, so an address can be both
            // deleted by parent and hidden.
            foreach ( var address in DataSource.Address.Where( c => !c.IsDeletedPermanently && !c.IsHidden && hiddenAddressIds.Contains( c.Item.DtoID ) ) )
            {
                RefreshActions.MarkHidden( address, dtoTypeName );
            }
        }
    }
}
