using System;
using System.Resources;
using RBD.Resources.Wrapper;

namespace TELBETEC.Resources.Wrapper
{
    /// <summary>
    /// Local list of String/Value, specific to the Gia App.
    /// Inherits GiaWrapper and supplies it with the GiaAppResource resources.
    /// </summary>
    public class GiaAppWrapper : GiaWrapper
    {
        /// <summary>
        /// Returns the resource manager of GiaAppResource, so that the strings of the
        /// Gia (Gazetteer, Image, Application) resource file are looked up through GiaWrapper.
        /// </summary>
        /// <returns>The GiaAppResource resource manager.</returns>
        protected override ResourceManager Manager()
        {
            // The generated resource class creates this manager once and caches it, so every
            // lookup through the base class shares one instance.
            return RBD.Resources.Properties.GiaAppResource.ResourceManager;
        }
    }
}
