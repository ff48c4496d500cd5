/*
 * Keeps the nodes for one government record in step across several tree views by adding,
 * relabelling and removing them. Each view is searched recursively by node Name, built from the
 * integer value of a MainTreeType and the record Id. A view with an RBD_ROOT node gets one node
 * named type-id. A view without it gets up to three nodes named type-section-id, placed under the
 * RBD_ANALYTICS, RBD_CERTIF_FULLTIME_TO_MSU and RBD_COMPLAIN nodes. Update and Delete look for
 * those same names, so they only find nodes that Insert has added.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class TreeListGovernmentTree : BaseTreeList<RbdGovernments>, IBaseTreeList
    {
        public TreeListGovernmentTree(RbdGovernments data, TreeView[] treeViewCollection)
            : base(data, treeViewCollection)
        {
        }

        /// <summary>
        /// Relabels the government's nodes in each view, using the Name argument for the label and
        /// counts taken from Data. Does nothing once the caller form is disposed.
        /// </summary>
        public void Update(Form caller, string Name, int schoolCount)
        {
            if (caller.IsDisposed)
                return;

            foreach (var treeView in TreeViewCollection)
            {
                // Example: with Data.Id 15 the key is the integer value of RBD_GOVERNMENTS, a
                // dash, then 15. A match means this view uses the root layout.
                var schoolTreeNode = treeView.Nodes.Find(string.Format("{0}-{1}", (int)MainTreeType.RBD_GOVERNMENTS, Data.Id), true);
                if (schoolTreeNode.Length > 0)
                {
                    // The RBD_GOVERNMENTS description is used as a format string that takes the
                    // name and the school count.
                    schoolTreeNode[0].Text = string.Format(MainTreeType.RBD_GOVERNMENTS.GetDescription(), Name, Data.SchoolCount);
                }
                else
                {
                    // With no root-layout node, each section node is tried in turn. The analytics
                    // label shows RbdGovernments.GetParticipantsCount for the Id instead of the
                    // stored school count.
                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_ANALYTICS, Data.Id), true);
                    if (schoolTreeNode.Length > 0)
                        schoolTreeNode[0].Text = string.Format(MainTreeType.RBD_GOVERNMENTS.GetDescription(), Name, RbdGovernments.GetParticipantsCount(Data.Id));

                    // Certification and complaint nodes show only the government code, so a new
                    // name does not change them.
                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_CERTIF_FULLTIME_TO_MSU, Data.Id), true);
                    if (schoolTreeNode.Length > 0)
                        schoolTreeNode[0].Text = string.Format("МСУ {0}", Data.GovernmentCode);

                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_COMPLAIN, Data.Id), true);
                    if (schoolTreeNode.Length > 0)
                        schoolTreeNode[0].Text = string.Format("МСУ {0}", Data.GovernmentCode);
                }
            }
        }

        /// <summary>
        /// Adds the government's nodes to each view, choosing the layout by whether an RBD_ROOT
        /// node exists anywhere in that view.
        /// </summary>
        public void Insert(Form caller)
        {
            if (caller.IsDisposed)
                return;

            foreach (var treeView in TreeViewCollection)
            {
                // The root key is just the integer value of RBD_ROOT, with no Id; only the first
                // match receives the child.
                var schoolTreeNode = treeView.Nodes.Find(string.Format("{0}", (int)MainTreeType.RBD_ROOT), true);
                if (schoolTreeNode.Length == 0)
                {
                    // Without a root, each section node that is present gets its own child. A
                    // missing section is skipped, so a view may end up with fewer than three
                    // nodes.
                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}", (int)MainTreeType.RBD_ANALYTICS), true);
                    if (schoolTreeNode.Length != 0)
                    {
                        // This Tag carries the section type, whereas the root-layout Tag carries
                        // RBD_GOVERNMENTS.
                        var node = new TreeNode
                        {
                            Name = string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_ANALYTICS, Data.Id),
                            Text = string.Format(MainTreeType.RBD_GOVERNMENTS.GetDescription(), Data.GovernmentCode, Data.SchoolCount),
                            Tag = new TreeListDataEntity(Data.Region, Data.Id, MainTreeType.RBD_ANALYTICS)
                        };

                        schoolTreeNode[0].Nodes.Add(node);
                    }

                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}", (int)MainTreeType.RBD_CERTIF_FULLTIME_TO_MSU), true);
                    if (schoolTreeNode.Length != 0)
                    {
                        var node = new TreeNode
                        {
                            Name = string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_CERTIF_FULLTIME_TO_MSU, Data.Id),
                            Text = string.Format("МСУ {0}", Data.GovernmentCode),
                            Tag = new TreeListDataEntity(Data.Region, Data.Id, MainTreeType.RBD_CERTIF_FULLTIME_TO_MSU)
                        };

                        schoolTreeNode[0].Nodes.Add(node);
                    }

                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}", (int)MainTreeType.RBD_COMPLAIN), true);
                    if (schoolTreeNode.Length != 0)
                    {
                        var node = new TreeNode
                        {
                            Name = string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_COMPLAIN, Data.Id),
                            Text = string.Format("МСУ {0}", Data.GovernmentCode),
                            Tag = new TreeListDataEntity(Data.Region, Data.Id, MainTreeType.RBD_COMPLAIN)
                        };

                        schoolTreeNode[0].Nodes.Add(node);
                    }
                }
                else
                {
                    var node = new TreeNode()
                    {
                        Name = string.Format("{0}-{1}", (int)MainTreeType.RBD_GOVERNMENTS, Data.Id),
                        Text = string.Format(MainTreeType.RBD_GOVERNMENTS.GetDescription(), Data.GovernmentCode, Data.SchoolCount),
                        Tag = new TreeListDataEntity(Data.Region, Data.Id, MainTreeType.RBD_GOVERNMENTS)
                    };

                    schoolTreeNode[0].Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Leaves every view unchanged.
        /// </summary>
        public void Insert(Form caller, bool flag)
        {
            if (caller.IsDisposed)
            { }
        }

        /// <summary>
        /// Leaves every view unchanged.
        /// </summary>
        public void Update(Form caller, int count, bool flag)
        {
            if (caller.IsDisposed)
            { }
        }

        /// <summary>
        /// Removes the government's nodes from each view by the names Insert gave them.
        /// </summary>
        public void Delete(Form caller)
        {
            if (caller.IsDisposed)
                return;

            foreach (var treeView in TreeViewCollection)
            {
                var schoolTreeNode = treeView.Nodes.Find(string.Format("{0}-{1}", (int)MainTreeType.RBD_GOVERNMENTS, Data.Id), true);
                if (schoolTreeNode.Length > 0)
                {
                    // Every match is removed, not just the first, so duplicates are cleared too.
                    foreach (var treeNode in schoolTreeNode)
                    {
                        treeNode.Remove();
                    }
                }
                else
                {
                    // Find returns an empty array when nothing matches, so each section name can
                    // be removed without a length check.
                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_ANALYTICS, Data.Id), true);
                    foreach (var treeNode in schoolTreeNode)
                    {
                        treeNode.Remove();
                    }

                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_CERTIF_FULLTIME_TO_MSU, Data.Id), true);
                    foreach (var treeNode in schoolTreeNode)
                    {
                        treeNode.Remove();
                    }

                    schoolTreeNode = treeView.Nodes.Find(string.Format("{0}-{1}-{2}", (int)MainTreeType.RBD_GOVERNMENTS, (int)MainTreeType.RBD_COMPLAIN, Data.Id), true);
                    foreach (var treeNode in schoolTreeNode)
                    {
                        treeNode.Remove();
                    }
                }
            }
        }
    }
}
