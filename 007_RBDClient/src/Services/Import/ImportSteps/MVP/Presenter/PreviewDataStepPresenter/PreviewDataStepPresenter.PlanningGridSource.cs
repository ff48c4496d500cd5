/*
 * Builds the rows of the planning grid shown in the import preview step. GetPlanningSource gathers
 * the planning collections into one PlanningSource, then groups the rows by school when the sender
 * is a school, or by government otherwise. Each grouping method walks its parent entities and
 * calls InsertPlanning, which receives the shared result list by ref. It passes both the
 * PlanningSource filtered to that parent and the data source's own planning set for it. A progress
 * indicator is set up before the loop only when the import has more than 5000 participants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Resources;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {

        #region source
        /// <summary>
        /// The force flag is passed to each GetSeparated call; PVEPS and PEPS are taken from the
        /// data source as they are.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> GetPlanningSource(bool force)
        {
            var source = new PlanningSource
            {
                PVEPS = DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation,         
                PEPS = DataSourceManager.DataSource.ParticipantsExamPlacesOnStation,
                PEOS = GetSeparatedPEOSCollection(force),
                SEA = GetSeparatedSEACollection(force),
                SWOE = GetSeparatedSWOECollection(force),
                SE = GetSeparatedSECollection(force),
                EE = GetSeparatedEECollection(force)
            };
            // Only a School sender gets per-school grouping; every other sender type falls through
            // to grouping by government.
            if (WizardSettings.Sender == ImportSenderType.School) 
                    return PlanningGrouppedByOY(source);
            return PlanningGrouppedByGovernments(source);
        }

        List<ImportEntityGridItem> PlanningGrouppedByOY(PlanningSource source)
        {
            List<ImportSchoolEntity> schools = DataSourceManager.DataSource.Schools.ToList();

            // The progress range equals the number of schools, which is the number of loop
            // iterations below.
            if (DataSourceManager.DataSource.Participants.Count > 5000)
                MessageManager.SetUpProgress(schools.Count);                

            View.ProcessEvents();
            List<ImportEntityGridItem> result = new List<ImportEntityGridItem>();
            foreach (ImportSchoolEntity school in schools)
            {
                // The flag argument is true only for a school that is new and not ready to import.
                InsertPlanning(ref result, 
                    source.GetPlanningSourceByOY(school.DtoId),
                    DataSourceManager.DataSource.GetPlanningSourceByOY(school.DtoId), 
                    school.DtoId,
                    (!school.ReadyToImport && school.IsNew),
                    school.Item.SchoolCode.ToString(), 
                    school.Item.SchoolName);
            }

            // This adds one extra group, keyed by Guid.Empty and labelled "---", for planning not
            // tied to a school. It is added only if at least one ready-to-process station exam has
            // a station whose School has no value; null is passed to both lookups.
            if (DataSourceManager.DataSource.StationsExams.Where(c => c.Item.StationDto != null)
                      .Where(c => c.ReadyToProcess && !c.Item.StationDto.School.HasValue).Count() > 0)
            {
                InsertPlanning(ref result,
                    source.GetPlanningSourceByOY(null),
                    DataSourceManager.DataSource.GetPlanningSourceByOY(null),
                    System.Guid.Empty,
                    false,
                    "---",
                    "---");
            }
            return result;
        }
        /// <summary>
        /// Unlike the school grouping, no extra row is added here for entries without a parent.
        /// </summary>
        List<ImportEntityGridItem> PlanningGrouppedByGovernments(PlanningSource source)
        {
            var governments= DataSourceManager.DataSource.Governments.ToList();

            if (DataSourceManager.DataSource.Participants.Count > 5000)
                MessageManager.SetUpProgress(governments.Count);            

            View.ProcessEvents();
            List<ImportEntityGridItem> result = new List<ImportEntityGridItem>();
            foreach (var government in governments)
            {
                InsertPlanning(ref result,
                    source.GetPlanningSourceByMOYO(government.DtoId),
                    DataSourceManager.DataSource.GetPlanningSourceByMOYO(government.DtoId), 
                    government.DtoId,
                    (!government.ReadyToImport && government.IsNew),
                    government.Item.GovernmentCode.ToString(), 
                    government.Item.GovernmentName);
            }
            return result;
        }
        #endregion
    }
}
