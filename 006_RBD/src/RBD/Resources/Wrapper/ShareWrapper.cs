/*
 * Reads shared objects from the main resource table using the current culture; the members below
 * return fixed empty strings or false.
 */
using System;
using System.Globalization;
using System.Resources;
using RBD.Resources.Properties;

namespace RBD.Resources.Wrapper
{
    public class ShareWrapper : AbstractWrapper, IWrapper
    {
        protected override ResourceManager Manager()
        {
            return Resources.Properties.Resources.ResourceManager;
        }


        public T GetResorses<T>(string objectName)
        {
            // The cast throws if the stored object is not a T, and a missing name returns null.
            return (T) Manager().GetObject(objectName, CultureInfo.CurrentCulture);
        }

        #region Неактивные методы

        public string SkinName => "";
        public string MainFormPlanTab => "";

        public void MainFormSetupMenu()
        {
        }

        public bool CheckLicense(Func<bool> validFunction)
        {
            return false;
        }

        #endregion
    }
}
