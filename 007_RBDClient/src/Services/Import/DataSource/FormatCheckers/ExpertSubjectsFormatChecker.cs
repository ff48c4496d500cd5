/*
 * Validates expert subject specialisations, but only for imports whose sender is Rcoit. Offending
 * entries are marked broken with an explanatory message rather than removed, so one entry can
 * collect both messages.
 */
using System.Linq;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Common.Enums;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    public class ExpertSubjectsFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            // For any other sender Check leaves every entry untouched.
            if (WizardSettings.Sender == ImportSenderType.Rcoit)
            {
                // Third-verification flag on a first-category expert is rejected; only second and
                // third categories may carry it.
                foreach (var entity in DataSourceManager.DataSource.ExpertsSubjects.Where(x => x.Item.ThirdVerifyAcc &&
                    (x.Item.ExpertCategoryId == RbdcExpertCategories.FistCategory)))
                {
                    entity.IsBroken = true;
                    entity.AddInfo("Признак третьей проверки проставляется только 2 и 3 категории экспертов");
                }

                // Oral-part flag is allowed only when the subject code is in the foreign-language
                // code set from DatSubjectsExtensions.
                foreach (var entity in DataSourceManager.DataSource.ExpertsSubjects.Where(x => x.Item.VoiceCheckForm && !DatSubjectsExtensions.VoiceAndQuasiSubjectCodes.Contains(x.Item.SubjectCode)))
                {
                    entity.IsBroken = true;
                    entity.AddInfo("Признак устной части проставляется только на предметы иностранных языков");
                }
            }
        }

        public override string Name
        {
            get
            {
                // Count covers all specialisations, broken or not.
                return string.Format("Спецализации экспертов (Кол-во: {0})",
                                     DataSourceManager.DataSource.ExpertsSubjects.Count);
            }
        }
    }
}
