/*
 * Search control base that holds a SearchTemplate, binds itself, clears its data and runs Search
 * with TreeParams.
 */
#region

using RBD.Client.Common.Entity;

#endregion

namespace RBD.Client.Forms.Controls.SearchControls
{
    public interface ISeachControlBase
    {
        SearchTemplate Template { get; set; }
        void BindControl();
        void ClearData();
        void Search(TreeParams appealView);
    }
}
