/*
 * Copies the state of current-region address links onto the address records they point to,
 * matching a link's Item.Address against an address's Item.DtoID. ProcessDeletedBlockedHidden
 * first collects three Guid sets from the links: deleted but not hidden, broken, and hidden. It
 * then marks addresses in a fixed order: deleted by parent, permanently deleted (only when the
 * wizard setting allows it), broken, and finally hidden. Later passes filter on flags that earlier
 * passes can set, so this order decides which marks an address ends up with.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    public class CurrentRegionAddressRefresher : DataSourceRefresherBase
    {
        /// <summary>
        /// Marks each address whose DtoID belongs to a permanently deleted link, skipping addresses
        /// that already carry that mark. It changes the given source in place and returns that same
        /// instance.
        /// </summary>
        public ImportDataSource ProcessDeletedPermanently( ImportDataSource source )
        {
            var permanentlyDeletedAddressIds =
                new HashSet<System.Guid>();
            // The HashSet removes duplicates when several links share one address, and it keeps
            // the Contains lookups in the loop below cheap.
            permanentlyDeletedAddressIds.UnionWith( source.CurrentRegionAddress.Where( c => c.IsDeletedPermanently ).Select( c => c.Item.Address ) );

            var dtoTypeName = typeof ( CurrentRegionAddressDto ).GetDescription();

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
            // Links that are both deleted and hidden are left out here, so they reach their
            // addresses only through the hidden pass.
            deletedAddressIds.UnionWith( DataSource.CurrentRegionAddress.Where( c => c.IsDeleted && !c.IsHidden ).Select( c => c.Item.Address ) );

            var brokenAddressIds =
                new HashSet<System.Guid>();
            brokenAddressIds.UnionWith( DataSource.CurrentRegionAddress.Where( c => c.IsBroken ).Select( c => c.Item.Address ) );

            var hiddenAddressIds =
                new HashSet<System.Guid>();
            hiddenAddressIds.UnionWith( DataSource.CurrentRegionAddress.Where( c => c.IsHidden ).Select( c => c.Item.Address ) );

            var dtoTypeName = typeof ( CurrentRegionAddressDto ).GetDescription();

            // Locked addresses and addresses deleted by an expert keep their state and are never
            // marked deleted by parent.
            foreach ( var address in DataSource.Address.Where( c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByExpert && deletedAddressIds.Contains( c.Item.DtoID ) ) )
            {
                RefreshActions.MarkDeletedByParent( address, dtoTypeName );
            }

            if ( WizardSettings.AllowPermanentDeletion )
                DataSource = ProcessDeletedPermanently( DataSource );

            // Addresses already marked deleted by parent or permanently deleted above are skipped,
            // which is why this pass runs after them.
            foreach ( var address in DataSource.Address.Where( c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenAddressIds.Contains( c.Item.DtoID ) ) )
            {
                RefreshActions.MarkBroken( address, dtoTypeName );
            }

            foreach ( var address in DataSource.Address.Where( c => !c.IsDeletedPermanently && !c.IsHidden && hiddenAddressIds.Contains( c.Item.DtoID ) ) )
            {
                RefreshActions.MarkHidden( address, dtoTypeName );
            }
        }
    }
}
