/*
 * A wrapper type whose behavior comes entirely from its GiaWrapper base.
 */
using RBD.Resources.Wrapper;

namespace TELBETEC.Resources.Wrapper
{
    public class TelbetecUege2016SelvotorAppWrapper : GiaWrapper, IWrapper 
    {
        #region Ctor
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public TelbetecUege2016SelvotorAppWrapper() : base()
        {
        }
        #endregion
    }
}
