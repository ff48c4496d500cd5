using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Services.Import.Common.Entities.UIEntities;

namespace RBD.Client.Services.Import.Common.MVP
{
    /// <summary>
    /// A dialog over import objects of one kind: shows them and hands back the ids the user checked
    /// (Selections) and unchecked (Unselections).
    /// </summary>
    public interface IImportCommonViewPresenter<T> where T : IImportEntity
    {
        DialogResult ShowDialog(IEnumerable<T> items, ViewObjectsParamsEntity parms);

        HashSet<object> Selections { get; }

        HashSet<object> Unselections { get; }
    }
}
