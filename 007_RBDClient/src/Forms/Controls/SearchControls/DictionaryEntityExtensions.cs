using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls
{
    public static class DictionaryEntityExtensions
    {
        /// <summary>
        /// Dictionary entries as the look-up items of the search sections (value: the code,
        /// description: the name), in the given order.
        /// </summary>
        public static List<EnumDescription> ToEnumList(this IEnumerable<IDictionaryEntity> entities)
        {
            return entities.Select(x => new EnumDescription(x.Code, x.Name)).ToList();
        }
    }
}
