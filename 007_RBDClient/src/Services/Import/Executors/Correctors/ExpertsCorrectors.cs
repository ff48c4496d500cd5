/*
 * Adjusts experts imported from CSV during an ImportFst import. The third-check flag is cleared
 * for experts whose category code is not in RbdcExpertCategories.ThirdCheckAllowedIds. Experts
 * with no category object are then given FistCategory. Both passes are skipped for any other
 * sender.
 */
using System.Linq;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class ExpertsCorrectors
    {
        public static void CheckCategoryAndThirdCheckAllowed(this ImportDataSource dataSource)
        {
            if (WizardSettings.Sender != ImportSenderType.ImportFst) 
                return;

            // A null ExpertCategoryCode is compared as 0, so an expert without a code keeps the
            // flag only if 0 is an allowed id. The matches are put into a list before any flag is
            // changed.
            var item = 
                dataSource
                    .Experts
                    .Where(x => 
                        x.ImportSource.SourceType == SourceType.CVS &&
                        x.Item.ThirdVerifyAcc &&
                        !RbdcExpertCategories
                            .ThirdCheckAllowedIds
                            .ToList()
                            .Contains(x.Item.ExpertCategoryCode ?? 0))
                    .ToList();

            item.Do(x => x.Item.ThirdVerifyAcc = false);

            // This pass tests the category object, not the code checked above, so an expert can
            // fail one test and pass the other.
            dataSource.Experts.Where(
                            x => 
                                x.ImportSource.SourceType == SourceType.CVS &&
                                x.Item.ExpertCategory == null)
                .Do(x => x.Item.ExpertCategory = RbdcExpertCategories.FistCategory);
        }

        /// <summary>
        /// Resolved through the wizard manager on every access rather than cached.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }
    }
}
