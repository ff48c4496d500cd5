/*
 * Gives typed, read-only access to the strings and icon stored in the GiaAppResource resource set
 * embedded in this assembly. Every property asks the one shared ResourceManager for its entry by
 * key, passing the Culture value, so setting Culture once changes what all later reads return. A
 * key absent from the set yields null rather than an exception.
 */
namespace RBD.Resources.Properties {
    /// <summary>
    ///   A strongly-typed resource class for GiaAppResource.resx: the texts and the icon of the GIA
    ///   application, read through GiaWrapper.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GiaAppResource {
        
        /// <summary>
        /// Created on first use by the ResourceManager getter and reused afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until set. A null culture makes the ResourceManager use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal GiaAppResource() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the full name of the embedded resource, or every
                    // lookup fails with MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RBD.Resources.Properties.GiaAppResource", typeof(GiaAppResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The key string must stay identical to the entry name, spelling included, because a
        /// mismatch returns null.
        /// </summary>
        internal static string AplicationName {
            get {
                return ResourceManager.GetString("AplicationName", resourceCulture);
            }
        }
        
        internal static string AplicationShortName {
            get {
                return ResourceManager.GetString("AplicationShortName", resourceCulture);
            }
        }
        
        internal static string GEK {
            get {
                return ResourceManager.GetString("GEK", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon Icon {
            get {
                object obj = ResourceManager.GetObject("Icon", resourceCulture);
                // The cast passes a missing entry through as null, while an entry of another type
                // throws InvalidCastException.
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string MainFormPlanTab {
            get {
                return ResourceManager.GetString("MainFormPlanTab", resourceCulture);
            }
        }
        
        internal static string OpusAltName {
            get {
                return ResourceManager.GetString("OpusAltName", resourceCulture);
            }
        }
        
        internal static string OpusName {
            get {
                return ResourceManager.GetString("OpusName", resourceCulture);
            }
        }
        
        internal static string OrderName {
            get {
                return ResourceManager.GetString("OrderName", resourceCulture);
            }
        }
        
        internal static string SkinName {
            get {
                return ResourceManager.GetString("SkinName", resourceCulture);
            }
        }
    }
}
