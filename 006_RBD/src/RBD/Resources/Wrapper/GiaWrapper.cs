using System;
using System.Resources;
using RBD.Resources.Properties;

namespace RBD.Resources.Wrapper
{
    /// <summary>
    /// Обертка ресурсов приложения ГИА: тексты и значок из GiaAppResource, меню ГИА главного окна,
    /// проверка лицензии ГИА.
    /// </summary>
    public class GiaWrapper : AbstractWrapper, IWrapper
    {
        protected override ResourceManager Manager()
        {
            return GiaAppResource.ResourceManager;
        }

        public string SkinName => Manager().GetString("SkinName");
        public string MainFormPlanTab => Manager().GetString("MainFormPlanTab");

        public void MainFormSetupMenu()
        {
            MainFormSetupMenuGia();
        }

        /// <summary>
        /// The answer is the check's own: without a check there is no licence.
        /// </summary>
        public bool CheckLicense(Func<bool> validFunction)
        {
            if (validFunction == null)
                return false;
            return validFunction();
        }
    }
}
