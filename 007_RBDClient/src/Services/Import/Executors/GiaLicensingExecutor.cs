/*
 * Import step that, only when ConfigService.IsDistribGia9 is true, generates a license through
 * GiaService and saves it to the license path given by the folder service.
 */
using RBD.Client.Services.Import.Executors.Base;
using RBD.Common.Interfaces;
using RBD.Client.Interfaces;

namespace RBD.Client.Services.Import.Executors
{
    public class GiaLicensingExecutor : StepExecutorBase
    {
        public override void Execute()
        {
            if (ConfigService.IsDistribGia9)
            {
                GiaService.GenerateLicense().Save(FolderService.GiaLicense);
            }
        }

        /// <summary>
        /// Resolved from the container on every read, not cached.
        /// </summary>
        private static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }
        private static IFolderService FolderService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IFolderService>();
            }
        }
    }
}
