using System.Drawing;
using System.Resources;

namespace RBD.Resources.Wrapper
{
    /// <summary>
    /// The texts and the icon of an application, looked up by name in the resource set that Manager() gives.
    /// </summary>
    public abstract class AbstractWrapper : AbstractMainFormWrapper
    {
        protected abstract ResourceManager Manager();

        public string AplicationName => Manager().GetString("AplicationName");
        public string AplicationShortName => Manager().GetString("AplicationShortName");
        public string OpusName => Manager().GetString("OpusName");
        public string OpusAltName => Manager().GetString("OpusAltName");
        public string GEK => Manager().GetString("GEK");
        public string OrderName => Manager().GetString("OrderName");

        public Icon Icon()
        {
            return (Icon) Manager().GetObject("Icon");
        }
    }
}
