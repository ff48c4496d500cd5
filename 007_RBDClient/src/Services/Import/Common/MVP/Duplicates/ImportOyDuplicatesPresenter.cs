/*
 * Saves the school duplicate choices and merges references to them. For each school picked as
 * main, records in the wizard's data source that point to one of its duplicate schools are
 * repointed to the main school, with both the id and the linked school object updated.
 * Participants (by registration and by outgoing school), school participants, station workers,
 * experts and stations are covered. Afterwards each main school in a group is flagged as changed
 * together with its duplicates.
 */
using System;
using System.Linq;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;
namespace RBD.Client.Services.Import.Common.MVP.Duplicates
{
    public class ImportOyDuplicatesPresenter : ImportDuplicatesPresenterBase<ImportSchoolEntity>
    {
        public ImportOyDuplicatesPresenter(Type form)
            : base(form)
        {
        }

        public override void Save()
        {
            foreach (var school in Items)
            {
                // A school is main only while its grid row is ticked; every other school is reset
                // to false here.
                school.IsMainEntity = SelectedIds.Contains(school.DtoId);

                if (school.IsMainEntity)
                {
                    var mainSchoolId = school.DtoId;
                    // Example: main school A with duplicates B and C gives the ids B and C, so a
                    // participant registered at B is moved to A and its SchoolRegistrationDto
                    // becomes A's item.
                    var duplicatesOyIds = school.Duplicates.Select(c => ((IImportEntity)c).DtoId);

                    // Records already on the main school are skipped.
                    foreach (var participant in DataSourceManager.DataSource.Participants.Where(c => duplicatesOyIds.Contains(c.Item.SchoolRegistration) && c.Item.SchoolRegistration != mainSchoolId))
                    {
                        participant.Item.SchoolRegistration = mainSchoolId;
                        participant.Item.SchoolRegistrationDto = school.Item;
                    }

                    // The outgoing school is optional, so only records that have a value are
                    // considered; station workers, experts and stations below follow the same
                    // rule.
                    foreach (var participant in DataSourceManager.DataSource.Participants.Where(c => c.Item.SchoolOutcoming.HasValue && duplicatesOyIds.Contains(c.Item.SchoolOutcoming.Value) && c.Item.SchoolOutcoming.Value != mainSchoolId))
                    {
                        participant.Item.SchoolOutcoming = mainSchoolId;
                        participant.Item.SchoolOutcomingDto = school.Item;
                    }

                    foreach (var schoolParticipant in DataSourceManager.DataSource.SchoolParticipants.Where(c => duplicatesOyIds.Contains(c.Item.School) && c.Item.School != mainSchoolId))
                    {
                        schoolParticipant.Item.School = mainSchoolId;
                        schoolParticipant.Item.SchoolDto = school.Item;
                    }


                    foreach (var stationWorker in DataSourceManager.DataSource.StationWorkers.Where(c => c.Item.School.HasValue && duplicatesOyIds.Contains(c.Item.School.Value) && c.Item.School.Value != mainSchoolId))
                    {
                        stationWorker.Item.School = mainSchoolId;
                        stationWorker.Item.SchoolDto = school.Item;
                    }


                    foreach (var expert in DataSourceManager.DataSource.Experts.Where(c => c.Item.School.HasValue && duplicatesOyIds.Contains(c.Item.School.Value) && c.Item.School.Value != mainSchoolId))
                    {
                        expert.Item.School = mainSchoolId;
                        expert.Item.SchoolDto = school.Item;
                    }

                    foreach (var station in DataSourceManager.DataSource.Stations.Where(c => c.Item.School.HasValue && duplicatesOyIds.Contains(c.Item.School.Value) && c.Item.School.Value != mainSchoolId))
                    {
                        station.Item.School = mainSchoolId;
                        station.Item.SchoolDto = school.Item;
                    }
                }
            }


            // Only grouped rows (non-empty GroupId) are marked; items in no group keep their
            // IsChanged flag.
            foreach (var item in Items.Where(c => c.GroupId != Guid.Empty && c.IsMainEntity))
            {
                item.IsChanged = true;
                foreach (IImportEntity dup in item.Duplicates)
                    dup.IsChanged = true;
            }
        }
    }
}
