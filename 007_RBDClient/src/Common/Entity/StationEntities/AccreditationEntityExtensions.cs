/*
 * Converts worker accreditations between the stored ActiveRecord class and the form-side entity.
 * ToEntity reads AccreditationName and AccreditationAnother, while ToStoreEntity needs the owning
 * worker and writes the name into NotGovernmentAccreditation.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.WorkerControls;
using Castle.ActiveRecord;

namespace RBD.Client.Common.Entity.StationEntities
{
    public static class AccreditationEntityExtensions
    {
        public static WorkerAccreditationEntity ToEntity(this RbdStationWorkersAccreditation accreditation)
        {
            // IsFamily becomes true only for 1, and any other number gives false; a missing
            // Government gives a null GovernmentId.
            return new WorkerAccreditationEntity
                       {
                           Id = accreditation.Id,
                           DateFrom = accreditation.DateFrom,
                           DateTo = accreditation.DateTo,
                           IsFamily = accreditation.IsFamily == 1,
                           DocumentNumber = accreditation.DocumentNumber,
                           GovernmentId = accreditation.Government == null ? (Guid?)null : accreditation.Government.Id,
                           AccreditationName = accreditation.AccreditationName,
                           AccreditationAnother = accreditation.AccreditationAnother
                       };

        }

        public static RbdStationWorkersAccreditation ToStoreEntity(
    this WorkerAccreditationEntity accreditation, RbdStationWorkers worker)
        {
            // DateFrom must have a value, since .Value on a null DateTime? throws
            // InvalidOperationException. For an accreditation marked AccreditationAnother,
            // Government stays null and the name is kept; otherwise the name is dropped and the
            // government is loaded from the store by GovernmentId.
            return new RbdStationWorkersAccreditation()
            {
                Id = accreditation.Id,
                DateFrom = accreditation.DateFrom.Value,
                DateTo = accreditation.DateTo,
                IsFamily = accreditation.IsFamily ? 1 : 0,
                DocumentNumber = accreditation.DocumentNumber,
                Government = accreditation.AccreditationAnother ? null : ActiveRecordBase<RbdGovernments>.Find(accreditation.GovernmentId),
                Worker = worker,
                NotGovernmentAccreditation = accreditation.AccreditationAnother ? accreditation.AccreditationName : null
            };
        }
    }
}
