/*
 * Links imported report journal DTOs. The constructor hands the source's ReportJournal collection
 * to the base LinkerFill, LinkItem tries to attach each entity to a stored database item, and
 * FillExists adds all stored report journals to the source.
 */
using System.Collections.Generic;
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Linkers.Base;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class ReportJournalLinker : LinkerBase<ImportEntity<ReportJournalDto>, ReportJournalDto, Guid>
    {
        #region Constructors

        public ReportJournalLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.ReportJournal);
        }

        #endregion

        #region Public methods

        protected override void LinkItem(ImportEntity<ReportJournalDto> entity)
        {
            TryToAttachDbItem(ref entity);
        }

        public override void FillExists()
        {
            // When the rbd_ReportJournal table is absent, loading stops here, so FindAll never
            // queries a missing table.
            if (!SqlUtils.CheckExistTable("rbd_ReportJournal")) return;
            HashSet<ReportJournalDto> existReportJournals = new HashSet<ReportJournalDto>();
            // The HashSet collapses DTOs that compare equal under the DTO's equality before they
            // go to InsertExistentsInSource.
            existReportJournals.UnionWith(
                ActiveRecordBase<RbdReportJournal>.FindAll().ToDto()
                );
            InsertExistentsInSource(existReportJournals, false, false);
        }
        #endregion
    }
}
