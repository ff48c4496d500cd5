/*
 * Builds and refreshes the content form's three navigation trees: the admin tree, the participant
 * hierarchy tree and the region dictionary tree. Most nodes are shown only when the user's view
 * rights or configuration flags allow it. Each node carries a TreeListDataEntity tag that
 * identifies its type and ids, and a Name built from enum values and ids. ReCalcParticipants
 * relies on those names: it rebuilds the same strings to find existing nodes, then updates their
 * captions or inserts missing ones through Invoke, under the same locker lock that BindDataList
 * holds. A node counts as selected when its BackColor matches SelectedNodeBackColor, and selection
 * is cleared by resetting the colour.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.MVP;
using RBD.Common.Enums;


namespace RBD.Client.Forms
{
    public partial class ContentForm : RbdFormBase, IContentForm
    {
        /// <summary>
        /// Adds one child under treeNode for each object type whose secure access attribute allows
        /// restore, sorted by description with duplicates removed, and only if the user may view
        /// that type. The child's tag keeps the type's integer value in Data, so a handler can tell
        /// which deleted-object list to open.
        /// </summary>
        private void FillDeletedObjects(TreeNode treeNode)
        {
            var so = SecureObjectHelper.SecureAccessAttributes
                           .Where(secureAccess => secureAccess.CanRestore)
                           .Select(secureAccess => secureAccess.ObjectType);
            foreach (SecureObjectType so1 in so
                .OrderBy(x=>x.GetDescription())
                .Distinct())
            {
                if (AllowViewAccess(so1))
                {
                var newNode = new TreeNode
                {
                    Name = so1.GetDescription(),
                    Text = so1.GetDescription(),
                    Tag = new TreeListDataEntity(MainTreeType.DeletedObject) { Data = (int)so1 },
                };
                    treeNode.Nodes.Add(newNode);
                }
            }

        }

        /// <summary>
        /// Gives an admin node the tree type's description as both Name and Text, so each admin
        /// entry is found by its description.
        /// </summary>
        private TreeNode CreateAdminNode(MainTreeType treeType)
        {
            return new TreeNode
            {
                Name = treeType.GetDescription(),
                Text = treeType.GetDescription(),
                Tag = new TreeListDataEntity(treeType),
            };
        }

        /// <summary>
        /// The deleted-objects group is added only when FillDeletedObjects gave it at least one
        /// child, so users who may restore nothing never see an empty group. Every other type is
        /// added as a single leaf.
        /// </summary>
        private void AddAdminTreeNode(MainTreeType treeType)
        {
            var newNode = CreateAdminNode(treeType);
            switch (treeType)
            {
                case MainTreeType.DeletedObject:
                    FillDeletedObjects(newNode);
                    if(newNode.Nodes.Count>0)
                        adminTree.Nodes.Add(newNode);
                    break;
                default:
                    adminTree.Nodes.Add(newNode);
                    break;
            }
        }

        private void BindAdminTree()
        {
            // WorkTime had no screen: the roles, the first screen left in SelectNode's order.
            if (AllowViewAccess(SecureObjectType.Calendar))
                AddAdminTreeNode(MainTreeType.Role);

            // School had no screen: the data restore, the next one left in SelectNode's order.
            if (AllowViewAccess(SecureObjectType.School))
                AddAdminTreeNode(MainTreeType.RestoreData);

            // Gated by the DeletedObject view right; AddAdminTreeNode may still drop the node if
            // no restorable type is visible.
            if (AllowViewAccess(SecureObjectType.DeletedObject))
                AddAdminTreeNode(MainTreeType.DeletedObject);

            // DeletedObjectHistory had no screen: the dropped-out participants, a deleted-objects
            // list, gated by the same DeletedObject right as restore.
            if (AllowViewAccess(SecureObjectType.DeletedObject))
                AddAdminTreeNode(MainTreeType.DeletedIis);

            // The call order here is the display order of the admin tree.
            // AdminSubject had no screen: the update, the next one left in SelectNode's order.
            AddAdminTreeNode(MainTreeType.Updater);
            AddAdminTreeNode(MainTreeType.Audit); // the audit screen (was spelled Aud)

            // UsersKeys and Backup are mutually exclusive: non-local users get the first, local
            // users the second.
            if (!UserPrincipal().Local)
                AddAdminTreeNode(MainTreeType.UsersKeys);

            if (UserPrincipal().Local)
                AddAdminTreeNode(MainTreeType.Backup); // the local database's backup (was spelled Index)

            // The technical portal and BigBrother entries depend on configuration flags, not on
            // the user's rights.
            if (ConfigService.TechPortalEnabled)
                AddAdminTreeNode(MainTreeType.TechPortal);

            if (ConfigService.BigBrother)
                AddAdminTreeNode(MainTreeType.BigBrother);

            // Documentation had no screen: the integrity view, which ShowAdministrativeTab_ReportValidator selects.
            AddAdminTreeNode(MainTreeType.Controls);
        }

        /// <summary>
        /// Rebuilds the hierarchy tree from scratch: a region root, one MSU node per participant
        /// with no parent, and beneath each MSU node the participants whose Parent equals its ID.
        /// Participants whose Parent matches no root entry get no node.
        /// </summary>
        private void BindDataList()
        {
            // Holding locker keeps ReCalcParticipants from walking the tree while it is being
            // cleared and refilled.
            lock (locker)
            {
                hierarhyTree.Nodes.Clear();

                // For region code 77, the root is named "77-" followed by the Participant value,
                // the same pattern CreateRegionNode uses.
                var regionNode = CreateNode(Key.RegionCode.ToString(), Key.RegionCode, MainTreeType.Participant);

                var participantList = MainTreeBuilder.GetPartisipantsTree(Key.RegionCode);

                foreach (var item in participantList.Where(p => p.Parent == null))
                {
                    // The name is "<RBD_GOVERNMENTS>-<EssentialAteUnion>-<ID>". For ID 15 it
                    // ends in "-15". ReCalcParticipants rebuilds this exact string to find the
                    // node again.
                    var moyNode = new TreeNode
                    {
                        Name = String.Format("{0}-{1}-{2}",
                            (int)MainTreeType.RBD_GOVERNMENTS,
                            (int)MainTreeType.EssentialAteUnion,
                            item.ID),
                        Text = String.Format("МСУ {0} ({1})",
                            item.Code,
                            item.ItemCount),
                        Tag = new TreeListDataEntity(Key.RegionCode, item.ID, MainTreeType.Participant),
                        ToolTipText = item.ToolTipText,
                    };

                    // This scans the whole list once for every root, so the cost grows with roots
                    // times participants.
                    var nodePartisipants = participantList.Where(p => p.Parent == item.ID);
                    foreach (var partisipant in nodePartisipants)
                    {
                        // The OO name starts with EssentialAteUnionBimMoyMse rather than
                        // RBD_GOVERNMENTS, so an OO and an MSU that share an ID still get
                        // different names for the recursive Find calls.
                        var subNode = new TreeNode
                        {
                            Name = String.Format("{0}-{1}-{2}",
                                (int)MainTreeType.EssentialAteUnionBimMoyMse,
                                (int)MainTreeType.EssentialAteUnion,
                                partisipant.ID),
                            Text = String.Format("ОО {0} ({1})",
                                partisipant.Code,
                                partisipant.ItemCount),
                            Tag = new TreeListDataEntity(Key.RegionCode, item.ID, partisipant.ID, MainTreeType.Participant),
                            ToolTipText = partisipant.ToolTipText,
                        };
                        moyNode.Nodes.Add(subNode);
                    }

                    regionNode.Nodes.Add(moyNode);
                }

                hierarhyTree.Nodes.Add(regionNode);
            }
        }

        /// <summary>
        /// Updates the hierarchy in place rather than rebuilding it, so expansion state is kept.
        /// The tree is read from the calling thread, but every change to a node goes through
        /// Invoke, which runs it on the UI thread.
        /// </summary>
        private void ReCalcParticipants()
        {
            lock (locker)
            {
                foreach (TreeNode participantsNode in hierarhyTree.Nodes)
                {
                    var entity = participantsNode.Tag as TreeListDataEntity;
                    // Top-level nodes whose tag has another type are skipped; the participant list
                    // is fetched once for each Participant node.
                    if (entity.Type != MainTreeType.Participant)
                        continue;

                    var participantList = MainTreeBuilder.GetPartisipantsTree(Key.RegionCode);

                    // Counts the roots already matched or inserted, so a missing root is inserted
                    // where it falls in the list order. With list A, B, C and tree A, C: A is
                    // found and the index becomes 1, B is inserted at 1 and the index becomes 2,
                    // then C is found and the index becomes 3.
                    int rootNodeIndex = 0;
                    foreach (var rootParticipant in participantList.Where(p => p.Parent == null))
                    {
                        // The true argument searches all descendants. Finding the node depends on
                        // this name matching the one BindDataList gave it.
                        var rootNode = participantsNode.Nodes.Find(String.Format("{0}-{1}-{2}",
                            (int)MainTreeType.RBD_GOVERNMENTS,
                            (int)MainTreeType.EssentialAteUnion,
                            rootParticipant.ID), true);
                        if (rootNode.Length > 0)
                        {
                            var text = String.Format("МСУ {0} ({1})",
                                rootParticipant.Code,
                                rootParticipant.ItemCount);
                            // Invoke is skipped when the caption, including its count, has not
                            // changed.
                            if (text != rootNode[0].Text)
                            {
                                Invoke(new EventHandler(delegate
                                {
                                    rootNode[0].Text = text;
                                }));
                            }
                            rootNodeIndex += 1;
                            // Sub-nodes are reconciled against this MSU node's children in the
                            // same way.
                            RecalcParticipantsSubNodes(participantList, rootParticipant, rootNode[0]);
                        }
                        else if (rootNode.Length == 0)
                        {
                            var newNode = new TreeNode
                            {
                                Name = String.Format("{0}-{1}-{2}",
                                 (int)MainTreeType.RBD_GOVERNMENTS,
                                 (int)MainTreeType.EssentialAteUnion,
                                 rootParticipant.ID),
                                Text = String.Format("МСУ {0} ({1})",
                                 rootParticipant.Code,
                                 rootParticipant.ItemCount),
                                Tag = new TreeListDataEntity(Key.RegionCode, rootParticipant.ID, MainTreeType.Participant),
                                ToolTipText = rootParticipant.ToolTipText,
                            };
                            Invoke(new EventHandler(delegate
                            {
                                // Insert runs inside the Invoke call, so the node is added before
                                // the sub-node pass below starts inserting into it.
                                participantsNode.Nodes.Insert(rootNodeIndex, newNode);
                            }));
                            rootNodeIndex += 1;
                            RecalcParticipantsSubNodes(participantList, rootParticipant, newNode);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Does for the OO children of one MSU node what ReCalcParticipants does for the roots: it
        /// updates changed captions and inserts missing children. subNodeIndex keeps each insertion
        /// in the list's order among the children already present.
        /// </summary>
        private void RecalcParticipantsSubNodes(PartisipantTreeEntity[] treeEntities, PartisipantTreeEntity treeEntity, TreeNode msuNode)
        {
            int subNodeIndex = 0;
            foreach (var participant in treeEntities.Where(child => child.Parent == treeEntity.ID)) 
            {
                var participantNode = msuNode.Nodes.Find(String.Format("{0}-{1}-{2}",
                 (int)MainTreeType.EssentialAteUnionBimMoyMse,
                 (int)MainTreeType.EssentialAteUnion,
                 participant.ID),
                true);
                if (participantNode.Length > 0)
                {
                    var text = String.Format("ОО {0} ({1})",
                        participant.Code,
                        participant.ItemCount);
                    if (text != participantNode[0].Text)
                    {
                        Invoke(new EventHandler(delegate
                        {
                            participantNode[0].Text = text;
                        }));
                    }
                    subNodeIndex += 1;
                }
                else if (participantNode.Length == 0)
                {
                    var newNode = new TreeNode
                    {
                        Name = String.Format("{0}-{1}-{2}",
                                (int)MainTreeType.EssentialAteUnionBimMoyMse,
                                (int)MainTreeType.EssentialAteUnion,
                                participant.ID),
                        Text = String.Format("ОО {0} ({1})",
                            participant.Code,
                            participant.ItemCount),
                        Tag = new TreeListDataEntity(Key.RegionCode, treeEntity.ID, participant.ID, MainTreeType.Participant),
                        ToolTipText = participant.ToolTipText,
                    };
                    Invoke(new EventHandler(delegate
                    {
                        msuNode.Nodes.Insert(subNodeIndex, newNode);
                    }));
                    subNodeIndex += 1;
                }
            }
        }

        /// <summary>
        /// parentName is used as given in the Name, so callers that pass the region code get names
        /// matching CreateRegionNode's.
        /// </summary>
        private static TreeNode CreateNode(string parentName, int regionCode, MainTreeType type)
        {
            TreeNode tnRoot = new TreeNode
            {
                Name = String.Format("{0}-{1}", parentName, (int)type),
                Text = type.GetDescription(),
                Tag = new TreeListDataEntity(regionCode, type),
            };
            return tnRoot;
        }

        /// <summary>
        /// Picks the caption and tooltip for a region dictionary node. The tooltip is empty except
        /// for OrgRoles, which appends an explanatory note to its description.
        /// </summary>
        private TreeNode CreateRegionNode(MainTreeType treeType)
        {
            string nodeName;
            string tooltip = string.Empty;
            switch (treeType)
            {
                case MainTreeType.OrgRoles:
                    var textTreeListMenuItem2 = treeType.GetDescription();
                    tooltip = textTreeListMenuItem2 +
                                    "\nСправочник заполняется, если требуется уточнение ролей организаторов вне аудитории (помощник руководителя, тех. специалист и т.п.)";
                    nodeName = textTreeListMenuItem2;
                    break;
                case MainTreeType.MoyOy:
                    nodeName = "ОО по МСУ";
                    break;
                case MainTreeType.RegionAte:
                    nodeName = "ОО по АТЕ";
                    break;
                case MainTreeType.Region:
                    var textTreeListMenuItem1 = treeType.GetDescription();
                    // The Region type's description is used as a format string, and Resource.GEK
                    // fills its {0} placeholder.
                    nodeName = String.Format(textTreeListMenuItem1, Resource.GEK);
                    break;
                default:
                    nodeName = treeType.GetDescription();
                    break;
            }

            return new TreeNode
            {
                Name = String.Format("{0}-{1}", Key.RegionCode, (int)treeType),
                Text = nodeName,
                Tag = new TreeListDataEntity(Key.RegionCode, treeType),
                ToolTipText = tooltip,
            };
        }

        /// <summary>
        /// Fills the region dictionary tree: a Region root with up to three card children, then the
        /// OO-by-MSU and OO-by-ATE groups, which are added together under one right, then the PPOI
        /// node.
        /// </summary>
        private void BindVALNORENList()
        {
            TreeNode regionNode = CreateRegionNode(MainTreeType.Region);
            // The MSU and ATE cards (were spelled Gek and Subject), where OpenMOYO and OpenATE look.
            if (AllowViewAccess(SecureObjectType.Gek))
            {
                regionNode.Nodes.Add(CreateRegionNode(MainTreeType.Moyo));
            }
            if (AllowViewAccess(SecureObjectType.Subject))
            {
                regionNode.Nodes.Add(CreateRegionNode(MainTreeType.ATE));
            }
            if (AllowViewAccess(SecureObjectType.OrganizerRole))
            {
                regionNode.Nodes.Add(CreateRegionNode(MainTreeType.OrgRoles));
            }
            regionDictionaryTree.Nodes.Add(regionNode);
            if (AllowViewAccess(SecureObjectType.MoyOy))
            {
                regionDictionaryTree.Nodes.Add(CreateOyByMoyoNode());
                regionDictionaryTree.Nodes.Add(CreateOyByAteNode());
            }
            // The processing centres' (PPOI) node, where OpenPpoi looks (was spelled DistribProcess), is
            // shown only for an VALNOREN key, and only when the GIA-9 distribution mode is off.
            if(Key.IsValnoren && !ConfigService.IsDistribGia9)
            {
                var helpNode = CreateRegionNode(MainTreeType.RegionPpoi);
                regionDictionaryTree.Nodes.Add(helpNode);				
            }          

        }

        /// <summary>
        /// Builds one child per MSU returned for the region. The caption shows the MSU code and its
        /// school count, and the tag is typed RBD_GOVERNMENTS with the government ID.
        /// </summary>
        private TreeNode CreateOyByMoyoNode()
        {
            TreeNode treeNodeByMoy = CreateRegionNode(MainTreeType.MoyOy);
            RegionTreeEntity[] regionTreeEntity = MainTreeBuilder.GetRegionTree(Key.RegionCode);
            foreach (var allCode in regionTreeEntity)
            {
                var newNode = new TreeNode
                {
                    Name = string.Format("{0}-{1}", (int)MainTreeType.RBD_GOVERNMENTS,
                        allCode.GovernmentID),
                    Text = string.Format("МСУ {0} ({1})",
                        allCode.GovernmentCode,
                        allCode.SchoolCount),
                    Tag = new TreeListDataEntity(Key.RegionCode,allCode.GovernmentID,
                    MainTreeType.RBD_GOVERNMENTS),
                    ToolTipText = allCode.ToolTipText,
                };
                treeNodeByMoy.Nodes.Add(newNode);
            }
            return treeNodeByMoy;
        }

        /// <summary>
        /// Builds one child per ATE returned for the region. Its caption shows only the area code,
        /// with no count, and its tag is typed ActadRegionContent with the ATE ID.
        /// </summary>
        private TreeNode CreateOyByAteNode()
        {
            TreeNode treeNodeByAte = CreateRegionNode(MainTreeType.RegionAte);
            ATETreeEntity[] ateTreeEntities = MainTreeBuilder.GetRegionTreeByATE(Key.RegionCode);
            foreach(var allCode in ateTreeEntities)
            {
                var newNode = new TreeNode
                {
                    Name = string.Format("{0}-{1}", (int)MainTreeType.ActadRegionContent
                        , allCode.ATEID),
                    Text = string.Format("ATE {0}", allCode.AreaCode),
                    Tag = new TreeListDataEntity(Key.RegionCode, allCode.ATEID, MainTreeType.ActadRegionContent),
                    ToolTipText = allCode.ToolTipText,
                };
                treeNodeByAte.Nodes.Add(newNode);
            }
            return treeNodeByAte;
        }

        /// <summary>
        /// Clears the colour-marked selection in every node of the given tree. The argument is
        /// typed object, and anything that is not a TreeView is ignored.
        /// </summary>
        private void BreakTreeSelections(object objTree)
        {
            var tree = objTree as TreeView;
            if (tree != null)
            {
                foreach (TreeNode tn in tree.Nodes)
                    BreakNode(tn);
                // Refresh repaints the tree so the cleared colours show at once.
                tree.Refresh();
            }
        }

        /// <summary>
        /// Walks the subtree depth first and resets each node's BackColor to Color.Empty, the
        /// default that FindSelectedNode does not treat as selected.
        /// </summary>
        private static void BreakNode(TreeNode node)
        {
            node.BackColor = Color.Empty;

            foreach (TreeNode subnode in node.Nodes)
                BreakNode(subnode);
        }

        /// <summary>
        /// Pre-order depth-first search that returns the first node whose BackColor equals
        /// SelectedNodeBackColor, or null if no node has that colour. A parent is checked before
        /// its children.
        /// </summary>
        private TreeNode FindSelectedNode(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.BackColor == SelectedNodeBackColor) return node;

                if (node.Nodes.Count > 0)
                {
                    var result = FindSelectedNode(node.Nodes);
                    if (result != null) return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Forwards to the three-argument overload with null as the third argument.
        /// </summary>
        private void SelectNode(object sender, TreeNode node)
        {
            SelectNode(sender, node, null);
        }
    }
}
