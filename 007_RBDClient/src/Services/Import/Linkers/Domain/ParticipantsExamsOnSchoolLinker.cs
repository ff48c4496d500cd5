using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Links the package's assignments of participants to a school-held exam (credit) to the stored ones.
    /// </summary>
    public class ParticipantsExamsOnSchoolLinker : LinkerBase<ImportEntity<ParticipantsExamsOnSchoolDto>, ParticipantsExamsOnSchoolDto, Guid>
    {
        public ParticipantsExamsOnSchoolLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantsExamsOnSchool);
        }

        protected override void LinkItem(ImportEntity<ParticipantsExamsOnSchoolDto> entity)
        {
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(HashSet<ImportEntity<ParticipantsExamsOnSchoolDto>> items, bool replace)
        {
            if (replace)
                Source.ParticipantsExamsOnSchool = Items.ToList();
        }

        public override void FillExists()
        {
            // The stored records of the participants the package carries (and of those its records
            // name); stored records the package no longer has are marked deleted.
            var ownerIds = new HashSet<Guid>(Source.Participants.Where(c => !c.Forced).Select(c => c.DtoId));
            ownerIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant));
            ownerIds.Remove(Guid.Empty);

            var founds = new HashSet<ParticipantsExamsOnSchoolDto>();
            founds.UnionWith(RbdParticipantsExamsOnSchool.FindDtoByParticipantIds(ownerIds));
            InsertExistentsInSource(founds, true);
        }
    }
}
