/*
 * Picks a tree-list handler by the runtime type of a record and hands it the tree views it will
 * edit.
 */
using System.Windows.Forms;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class TreeListAbstractMethod
    {
        /// <summary>
        /// The first matching type check wins. A record of any other type, or null, yields null, so
        /// callers must check the result.
        /// </summary>
        public IBaseTreeList GetFactory(Castle.ActiveRecord.ActiveRecordBase type, params TreeView[] treeViewCollection)
        {
            if (type is RbdGovernments)
            {
                return new TreeListGovernmentTree(type as RbdGovernments, treeViewCollection);
            }

            if (type is RbdSchools)
            {
                return new TreeListSchoolsTree(type as RbdSchools, treeViewCollection);
            }

            if (type is RbdAreas)
            {
                return new TreeListAreasTree(type as RbdAreas, treeViewCollection);
            }

            return null;
        }
    }
}
