/*
 * Holds four fixed pairs of strings, each a name and a string ending in a dot, read through
 * properties.
 */
using System;
using System.Resources;
using DevExpress.UserSkins;

namespace DevExpress.UserSkins
{
    public class TelbetecSkins
    {
        public TelbetecSkins()
        {
        }
		/// <summary>
		/// Each read builds a new two-element array, so a caller changing one array does not change
		/// later reads.
		/// </summary>
		public string[] SkinInfo1 { get { return new String[] { "bradeno", "bradeno." }; } }
		public string[] SkinInfo2 { get { return new String[] { "bradeno1", "bradeno1." }; } }
		public string[] SkinInfo3 { get { return new String[] { "TelbetecBlack", "rbdblack." }; } }
		public string[] SkinInfo4 { get { return new String[] { "TelbetecRose", "rbdrose." }; } }
    }
}
