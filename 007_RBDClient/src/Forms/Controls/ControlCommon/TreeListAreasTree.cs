/*
 * Keeps the area («ATE») nodes of the tree views in TreeViewCollection in step with one RbdAreas
 * record held in Data. Insert places a node for the area under the region's area list, ordered by
 * the first number in the sibling labels. Delete removes the nodes found by the same type-and-Id
 * key that Insert gives them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Properties;
using RBD.Common.Enums;
using System.Text.RegularExpressions;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class TreeListAreasTree : BaseTreeList<RbdAreas>, IBaseTreeList
    {
        public TreeListAreasTree(RbdAreas areas, TreeView[] collection)
            : base(areas, collection)
        { }

        public void Update(Form caller, string Name, int schoolCount)
        {
            if (caller.IsDisposed) return;
        }

        public void Insert(Form caller)
        {
            // Each method returns at once when the calling form is already disposed, so no tree is
            // changed once that form has closed.
            if (caller.IsDisposed) return;

            foreach (TreeView tree in TreeViewCollection)
            {
                // The area list («ОО по АТЕ») key puts the region first, "region-RegionAte", unlike the
                // type-first keys of area nodes.
                TreeNode[] nodeList = tree.Nodes.Find(string.Format("{0}-{1}", Data.Region, (int)MainTreeType.RegionAte), true);
                // A tree with no area list for the region is skipped, and the next tree is tried.
                if (nodeList.Length == 0)
                    continue;
                // The Name "ActadRegionContent-Id" is the key that Delete searches for, and the
                // Tag records the region, Id and type.
                var newNode = new TreeNode
                        {
                            Name = string.Format("{0}-{1}", (int)MainTreeType.ActadRegionContent, Data.Id),
                            Text = string.Format("ATE {0}", Data.AreaCode),
                            Tag = new TreeListDataEntity(Data.Region, Data.Id, MainTreeType.ActadRegionContent)
                        };
                // index counts the children already passed, so the new node goes before the first
                // sibling whose first number is greater than AreaCode. Example: siblings "ATE 3"
                // and "ATE 7" with AreaCode 5: 3 is not greater, so index becomes 1; 7 is greater,
                // so the node is inserted at position 1.
                int index = 0;
                foreach (var node in nodeList)
                {
                    foreach (TreeNode innerNode in node.Nodes)
                    {
                        var regEx = new Regex(@"\d{1,}");
                        if (regEx.IsMatch(innerNode.Text))
                        {
                            Match m = regEx.Match(innerNode.Text);
                            int value;
                            if (int.TryParse(m.Value, out value))
                            {
                                if (value > Data.AreaCode)
                                {
                                    nodeList[0].Nodes.Insert(index, newNode);
                                    // return ends the whole method, so only this one tree receives
                                    // the node.
                                    return;
                                }
                            }
                        }
                        // Siblings with no digits, or with a number that is not greater, still
                        // advance index.
                        index = index + 1;
                    }
                }
                // With no greater sibling, the node is appended at the end, and break likewise
                // stops after the first tree that has the area list.
                nodeList[0].Nodes.Add(newNode);
                break;
            }
        }

        public void Insert(Form caller, bool flag)
        {
            if (caller.IsDisposed) return;
        }

        public void Delete(Form caller)
        {
            if (caller.IsDisposed) return;
            foreach (TreeView tree in TreeViewCollection)
            {
                // Every node with this key is removed in every tree, not just the first match.
                TreeNode[] nodeList = tree.Nodes.Find(string.Format("{0}-{1}", (int)MainTreeType.ActadRegionContent, Data.Id), true);
                nodeList.ToList().ForEach(x => x.Remove());
            }
        }


        public void Update(Form caller, int count, bool flag)
        {
            if (caller.IsDisposed) return;
        }
    }
}
