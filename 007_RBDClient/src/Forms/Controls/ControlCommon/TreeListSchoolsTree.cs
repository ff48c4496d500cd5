/*
 * Mirrors one RbdSchools record, held in Data, as a labelled node in the tree views of
 * TreeViewCollection. A school node carries one of two keys. Insert(Form) gives it
 * "SchoolPPEContainerCount-Id" and places it under the region's school container. Insert(Form,
 * bool) gives it "SchoolPPEContainerCount-SchoolNode-Id" and places it under the government's
 * category node. Update and Delete try the two-part key first and fall back to the three-part one,
 * so nodes from either placement can be relabelled or removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Common;
using RBD.Client.Domain;
using System.Linq;
using RBD.Client.Properties;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class TreeListSchoolsTree : BaseTreeList<RbdSchools>, IBaseTreeList
    {
        public TreeListSchoolsTree(RbdSchools data, TreeView[] treeViewCollection)
            : base(data, treeViewCollection)
        {
        }

        /// <summary>
        /// Relabels the school's node with a new count. When the region-less key is tried, the
        /// label uses Data.SchoolCode rather than Name.
        /// </summary>
        public void Update(Form caller, string Name, int schoolCount)
        {
            if (caller.IsDisposed) return;
            foreach (TreeView tree in TreeViewCollection)
            {
                // Only the first node found is relabelled, and the count is the value passed by
                // the caller, not a recomputed one.
                TreeNode[] nodeList = tree.Nodes.Find(string.Format("{0}-{1}", (int)MainTreeType.SchoolPPEContainerCount, Data.Id), true);
                if (nodeList.Length == 0)
                {
                    // This branch labels the node with Data.SchoolCode.
                    nodeList = tree.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.SchoolPPEContainerCount, (int)MainTreeType.SchoolNode, Data.Id), true);
                    if (nodeList.Length > 0)
                    {
                        nodeList[0].Text = string.Format(MainTreeType.SchoolPPEContainerCount.GetDescription(),
                                                     Data.SchoolCode,
                                                     schoolCount);
                    }
                }
                else if (nodeList.Length > 0)
                {
                    // In this two-part-key case the label takes the Name argument, so the caller
                    // supplies the text shown.
                    nodeList[0].Text = string.Format(MainTreeType.SchoolPPEContainerCount.GetDescription(),
                                                     Name,
                                                     schoolCount);
                }
            }
        }

        /// <summary>
        /// Adds the school under its region's school container. Trees without a node for the
        /// region are skipped.
        /// </summary>
        public void Insert(Form caller)
        {
            if (caller.IsDisposed) return;
            foreach (TreeView tree in TreeViewCollection)
            {
                // The region node is found by the bare region number as its Name.
                TreeNode[] nodeList = tree.Nodes.Find(Data.Government.Region.ToString(), true);
                if (nodeList.Length == 0)
                    continue;
                // The school container's key is the region node's Name followed by the integer of
                // SchoolNode, for example "5-" plus that integer for region 5.
                TreeNode[] nodeContainerPPE = tree.Nodes.Find(string.Format("{0}-{1}", nodeList[0].Name, (int)MainTreeType.SchoolNode), true);
                if (nodeContainerPPE.Length == 0)
                    continue;

                // The count in the label is taken from RbdSchools.ParticipantsCountInSchool for
                // this Id at insertion time. The Tag records the region, government Id, school Id
                // and the SchoolNode type.
                TreeNode newNode = new TreeNode
                {
                    Name = string.Format("{0}-{1}", (int)MainTreeType.SchoolPPEContainerCount, Data.Id),
                    Text = string.Format(MainTreeType.SchoolPPEContainerCount.GetDescription(),
                                                 Data.SchoolCode,
                                                 RbdSchools.ParticipantsCountInSchool(Data.Id)),
                    Tag = new TreeListDataEntity(Data.Government.Region, Data.Government.Id, Data.Id, MainTreeType.SchoolNode)
                };

                // Unlike the area tree, each tree that has the container gets its own node,
                // appended at the end without ordering.
                nodeContainerPPE[0].Nodes.Add(newNode);
            }

        }

        public void Insert(Form caller, bool flag)
        {
            if (caller.IsDisposed) return;
            foreach (TreeView tree in TreeViewCollection)
            {
                // The parent is the category node keyed by CategoryNode, SchoolNode and the
                // government Id, and trees without it are skipped.
                TreeNode[] nodeList = tree.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.CategoryNode, (int)MainTreeType.SchoolNode, Data.Government.Id), true);
                if (nodeList.Length == 0)
                    continue;

                // This three-part Name is the fallback key that Update and Delete search for when
                // the two-part key is absent.
                TreeNode newNode = new TreeNode
                {
                    Name = string.Format("{0}-{1}-{2}", (int)MainTreeType.SchoolPPEContainerCount, (int)MainTreeType.SchoolNode, Data.Id),
                    Text = string.Format(MainTreeType.SchoolPPEContainerCount.GetDescription(),
                                                 Data.SchoolCode,
                                                 RbdSchools.ParticipantsCountInSchool(Data.Id)),
                    Tag = new TreeListDataEntity(Data.Government.Region, Data.Government.Id, Data.Id, MainTreeType.SchoolNode)
                };

                // Only the first matching category node receives the school.
                nodeList[0].Nodes.Add(newNode);
            }
        }

        public void Delete(Form caller)
        {
            if (caller.IsDisposed) return;
            foreach (TreeView tree in TreeViewCollection)
            {
                // The three-part key is searched only when the two-part search finds nothing, so a
                // tree that holds both forms loses only the two-part nodes.
                TreeNode[] nodeList = tree.Nodes.Find(string.Format("{0}-{1}", (int)MainTreeType.SchoolPPEContainerCount, Data.Id), true);
                if (nodeList.Length == 0)
                    nodeList = tree.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.SchoolPPEContainerCount, (int)MainTreeType.SchoolNode, Data.Id), true);
                // Every node found under the chosen key is removed, not just the first.
                foreach (TreeNode node in nodeList)
                {
                    node.Remove();
                }
            }
        }


        public void Update(Form caller, int count, bool flag)
        {
            if (caller.IsDisposed) return;
        }
    }
}
