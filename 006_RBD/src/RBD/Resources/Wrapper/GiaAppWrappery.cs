using System.Resources;
using RBD.Resources.Properties;

namespace RBD.Resources.Wrapper
{
    /// <summary>
    /// Обертка для основных ресурсов зависимых от ГИА и ЕГЕ сборок.
    /// </summary>
    public class GiaAppWrappery : GiaWrapper
    {
        /// <summary>
        /// Lookups through this wrapper read the GiaAppResource resource set.
        /// </summary>
        protected override ResourceManager Manager()
        {
            return GiaAppResource.ResourceManager;
        }
    }
}
