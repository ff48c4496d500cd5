/*
 * Builds and refreshes the form's navigation trees (experts, certificates, blanks, appeals, answer
 * recordings, PPE and PPE workers) for the region in Key.RegionCode, using data from
 * MainTreeBuilder. Most builders make one region root from CreateNode, add a node per parentless
 * item, and nest under it the items whose Parent equals that item's ID. Each node's Name is a
 * dash-joined key of tree-type numbers and an ID, and the Recalc methods later use that key with
 * Nodes.Find to locate nodes, so the Name formats in the builders and the Recalc methods must stay
 * identical. The Recalc methods change nodes through Invoke, so they can run off the UI thread
 * after the expert tree has been built by BindExpertsList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Interfaces;
using RBD.Client.Forms.MVP;
using RBD.Client.Services;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Client.Helpers;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms {
    public partial class ContentForm : RbdFormBase, IContentForm {
        #region Свойства
        /// <summary>
        /// Resolved from the container on every access rather than cached in a field.
        /// </summary>
        protected static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }
        #endregion

        #region Экспертные комиссии
        /// <summary>
        /// Builds the expert-by-local-government root: one child per ExpertTreeEntity, in the order
        /// MainTreeBuilder returns them, with the expert count in brackets in the text.
        /// </summary>
        private TreeNode CreateExpertByMoyoNode() {
            var regionNode = CreateRegionNode(MainTreeType.ExpertByMoyo);
            ExpertTreeEntity[] expertTrees = MainTreeBuilder.GetExpertTreeByMoyo(Key.RegionCode);
            foreach (ExpertTreeEntity etree in expertTrees) {
                // Entities with a GovernmentId are keyed "type-GovernmentId". RecalcExpertMsuList
                // looks nodes up by this exact key.
                if (etree.GovernmentId.HasValue) { 
                    var expertNode = new TreeNode {
                        Name = string.Format("{0}-{1}", (int)MainTreeType.ExpertByMoyo, etree.GovernmentId),
                        Text = string.Format("МСУ {0} ({1})", etree.GovernmentCode, etree.ExpertCount),
                        Tag = new TreeListDataEntity(Key.RegionCode, etree.GovernmentId, MainTreeType.ExpertByMoyo),
                        ToolTipText = etree.GovernmentName
                    };
                    regionNode.Nodes.Add(expertNode);
                }
                else {
                    // The entity with no government is keyed with Guid.Empty in place of an ID,
                    // and its Tag carries Guid.Empty as the government ID. RecalcExpertMsuList
                    // finds this node by the same Guid.Empty key.
                    var expertNode = new TreeNode() {
                        Name = string.Format("{0}-{1}", (int)(MainTreeType.ExpertByMoyo), Guid.Empty),
                        Text = string.Format("БЕЗ МСУ ({0})", etree.ExpertCount),
                        Tag = new TreeListDataEntity(Key.RegionCode, Guid.Empty, MainTreeType.ExpertByMoyo),
                        ToolTipText = "эксперт ППЭ без МСУ"
                    };
                    regionNode.Nodes.Add(expertNode);
                }
            }
            return regionNode;
        }
       

        /// <summary>
        /// Same shape as CreateExpertByMoyoNode, but grouped by administrative area. The Tag
        /// carries the area in AreaId rather than in the government slot.
        /// </summary>
        private TreeNode CreateExpertByAteNode() {
            var regionNode = CreateRegionNode(MainTreeType.ExpertByAte);
            var expertTreesAte = MainTreeBuilder.GetExpertTreeByAte(Key.RegionCode);
            foreach (ExpertAteTreeEntity eaTree in expertTreesAte) {
                if (eaTree.AreaId.HasValue) {
                    var expertNode = new TreeNode {
                        Name = string.Format("{0}-{1}", (int)(MainTreeType.ExpertByAte), eaTree.AreaId),
                        Text = string.Format("АТЕ {0} ({1})", eaTree.AreaCode, eaTree.ExpertCount),
                        Tag = new TreeListDataEntity(Key.RegionCode, MainTreeType.ExpertByAte) { AreaId = eaTree.AreaId },
                        ToolTipText = eaTree.AreaName
                    };
                    regionNode.Nodes.Add(expertNode);
                }
                else {
                    // The no-area node is keyed with the literal 0 rather than Guid.Empty, so its
                    // Name ends in "-0". RecalcExpertAteList searches for that key. Its Tag sets
                    // no AreaId and passes Guid.Empty through the government-ID constructor.
                    var expertNode = new TreeNode() {
                        Name = string.Format("{0}-{1}", (int)(MainTreeType.ExpertByAte), 0),
                        Text = string.Format("БЕЗ АТЕ ({0})", eaTree.ExpertCount),
                        Tag = new TreeListDataEntity(Key.RegionCode, Guid.Empty, MainTreeType.ExpertByAte),
                        ToolTipText = "Эксперты без АТЕ"
                    };
                    regionNode.Nodes.Add(expertNode);
                }
            }
            return regionNode;
        }

        /// <summary>
        /// Rebuilds the whole expert tree from scratch: a by-subject root, then the
        /// local-government and area roots. The Recalc methods expect this layout and these node
        /// Names to exist already.
        /// </summary>
        private void BindExpertsList() {
            ExpertsTree.Nodes.Clear();
            var regionNode = CreateNode(Key.RegionCode.ToString(), Key.RegionCode, MainTreeType.ExpertBySubject);
            // Subjects are merged by SpecializationName, and each group takes the smallest
            // SubjectCode. For example, codes 5 and 7 that share one specialization give a single
            // node with code 5. The nodes are then sorted by that code.
            var subjects = DatSubjects.FindAllWithoutVoice()
                .Where(DatSubjects.NotOpusSubject)
                .GroupBy(c => c.SpecializationName)
                .Select(c => new { 
                    SubjectCode = c.Min(x=>x.SubjectCode),
                    SubjectName = c.Key 
                })
                .OrderBy(c=>c.SubjectCode).ToArray();
            foreach (var subject in subjects) {
                // The Name starts with PartisipantResults and then ExpertBySubject, so it cannot
                // collide with the two-part keys that the Recalc methods search for.
                var node = new TreeNode {
                    Name = string.Format("{0}-{1}-{2}", (int)MainTreeType.PartisipantResults, (int)(MainTreeType.ExpertBySubject), subject.SubjectCode),
                    Text = subject.SubjectName,
                    Tag = new TreeListDataEntity(Key.RegionCode, MainTreeType.ExpertBySubject) {
                        Subject = subject.SubjectCode
                    }
                };
                regionNode.Nodes.Add(node);
            }
            // Root order is fixed: subjects, local governments, areas. RecalcExpertList tells the
            // roots apart by their Tag type, not by position.
            ExpertsTree.Nodes.AddRange(new TreeNode[] { regionNode, CreateExpertByMoyoNode(), CreateExpertByAteNode() });
        }

        /// <summary>
        /// Refreshes counts in the existing expert tree without rebuilding it. Each root's Tag must
        /// be a TreeListDataEntity. Roots of any other Type, including the by-subject root, are
        /// left untouched.
        /// </summary>
        private void RecalcExpertList()
        {
            foreach (TreeNode rootNode in ExpertsTree.Nodes)
            {
                if ((rootNode.Tag as TreeListDataEntity).Type == MainTreeType.ExpertByAte)
                    RecalcExpertAteList(rootNode);
                else if ((rootNode.Tag as TreeListDataEntity).Type == MainTreeType.ExpertByMoyo)
                    RecalcExpertMsuList(rootNode);
                
            }
        }

        /// <summary>
        /// Updates or inserts area nodes from fresh data. Nodes whose areas no longer appear in the
        /// data stay in the tree. The no-area node is only updated, never created here.
        /// </summary>
        private void RecalcExpertAteList(TreeNode rootNode)
        {
            ExpertAteTreeEntity[] expertTreesAte = MainTreeBuilder.GetExpertTreeByAte(Key.RegionCode);
            // Position counter. It counts every entity with an area that has been handled so far,
            // so a new node is inserted at the same index as its entity's place in the returned
            // order. For example, if the third entity is new, it goes to index 2.
            int i = 0;
            foreach (ExpertAteTreeEntity treeEntity  in expertTreesAte.Where(x => x.AreaId != null))
            {
                // Searches all descendants by Name, so the key must match the format used in
                // CreateExpertByAteNode.
                TreeNode[] whereNodes = rootNode.Nodes.Find(string.Format("{0}-{1}", (int)(MainTreeType.ExpertByAte), treeEntity.AreaId), true);
                if (whereNodes.Length > 0)
                { //Если нода уже есть                    
                    string text = string.Format("АТЕ {0} ({1})", treeEntity.AreaCode, treeEntity.ExpertCount);
                    // Text is compared before calling Invoke, so unchanged counts cost no round
                    // trip to the UI thread. Invoke blocks until the UI thread has applied the
                    // change.
                    if (text != whereNodes[0].Text)
                        Invoke(new EventHandler(delegate
                        {
                            whereNodes[0].Text = text;
                        }));                   
                    i++;
                    continue;
                }
                else if (whereNodes.Length == 0)
                { //Если нода новая
                    var expertNodeConcrete = new TreeNode()
                    {
                        Name = string.Format("{0}-{1}", (int)(MainTreeType.ExpertByAte), treeEntity.AreaId),
                        Text = string.Format("АТЕ {0} ({1})", treeEntity.AreaCode, treeEntity.ExpertCount),
                        Tag = new TreeListDataEntity(Key.RegionCode, MainTreeType.ExpertByAte) { AreaId = treeEntity.AreaId },
                        ToolTipText = treeEntity.AreaName
                    };
                    // The insert runs on the UI thread because the TreeView owns these nodes.
                    // Because Invoke is synchronous, the node is in place before the next Find
                    // runs.
                    Invoke(new EventHandler(delegate
                    {
                        rootNode.Nodes.Insert(i, expertNodeConcrete);
                    }));                    
                    i++;
                    continue;
                }
            }

            //Изменяем для Без АТЕ
            var treeEntityWithOutAte = expertTreesAte.FirstOrDefault(x => x.AreaId == null);
            // Uses the "-0" key given to the no-area node in CreateExpertByAteNode.
            TreeNode[] whereNodeWithoutAte = rootNode.Nodes.Find(string.Format("{0}-{1}", (int)(MainTreeType.ExpertByAte), 0), true);
            // Both the entity and the node must exist. A no-area node is not added here if the
            // tree was built without one.
            if (treeEntityWithOutAte != null && whereNodeWithoutAte.Length > 0)
            {
                string text = string.Format("БЕЗ АТЕ ({0})", treeEntityWithOutAte.ExpertCount);
                if (text != whereNodeWithoutAte[0].Text)
                    Invoke(new EventHandler(delegate
                    {
                        whereNodeWithoutAte[0].Text = text;
                    }));                
                i++;
            }            
        }

        /// <summary>
        /// Mirror of RecalcExpertAteList for local governments. Nodes are keyed by GovernmentId,
        /// and the no-government node is keyed by Guid.Empty.
        /// </summary>
        private void RecalcExpertMsuList(TreeNode rootNode)
        {
            ExpertTreeEntity[] expertTrees = MainTreeBuilder.GetExpertTreeByMoyo(Key.RegionCode);
            // Insert position, counted the same way as in RecalcExpertAteList.
            int i = 0;
            foreach (ExpertTreeEntity treeEntity in expertTrees.Where(x => x.GovernmentId != null))
            {
                // The key must match the format used in CreateExpertByMoyoNode.
                TreeNode[] whereNodes = rootNode.Nodes.Find(string.Format("{0}-{1}", (int)(MainTreeType.ExpertByMoyo), treeEntity.GovernmentId), true);
                if (whereNodes.Length > 0)
                { //Если нода уже есть                    
                    string text = string.Format("МСУ {0} ({1})", treeEntity.GovernmentCode, treeEntity.ExpertCount);
                    // Same guard as in the area method: Invoke is called only when the displayed
                    // text differs.
                    if (text != whereNodes[0].Text)
                        Invoke(new EventHandler(delegate
                        {
                            whereNodes[0].Text = text;
                        }));
                    i++;
                    continue;                    
                }
                else if (whereNodes.Length == 0)
                { //Если нода новая
                    var expertNodeConcrete = new TreeNode()
                    {
                        Name = string.Format("{0}-{1}", (int)(MainTreeType.ExpertByMoyo), treeEntity.GovernmentId),
                        Text = string.Format("МСУ {0} ({1})", treeEntity.GovernmentCode, treeEntity.ExpertCount),
                        Tag = new TreeListDataEntity(Key.RegionCode, treeEntity.GovernmentId, MainTreeType.ExpertByMoyo),
                        ToolTipText = treeEntity.GovernmentName
                    };
                    // The new node is inserted at index i on the UI thread. Its Tag uses the
                    // government-ID constructor, as in CreateExpertByMoyoNode.
                    Invoke(new EventHandler(delegate
                    {
                        rootNode.Nodes.Insert(i, expertNodeConcrete);
                    }));
                    i++;
                    continue;
                }
            }

            //Изменяем для Без МСУ
            var treeEntityWithoutMsu = expertTrees.FirstOrDefault(x => x.GovernmentId == null);
            // Uses the Guid.Empty key given to the no-government node in CreateExpertByMoyoNode.
            TreeNode[] nodeWithoutMsu = rootNode.Nodes.Find(string.Format("{0}-{1}", (int)(MainTreeType.ExpertByMoyo), Guid.Empty), true);
            if (treeEntityWithoutMsu != null && nodeWithoutMsu.Length > 0)
            {
                string text = string.Format("БЕЗ МСУ ({0})", treeEntityWithoutMsu.ExpertCount);
                if (text != nodeWithoutMsu[0].Text)
                    Invoke(new EventHandler(delegate
                    {
                        nodeWithoutMsu[0].Text = text;
                    }));            
                i++;
            }           
        }


        #endregion

        #region УОУ
        /// <summary>
        /// Builds the certificate tree: local-government nodes, each holding the organisations
        /// whose Parent is that government's ID. A child whose Parent matches no parentless item
        /// does not appear.
        /// </summary>
        private void BindCertsList() {
            TreeNode regionNode = CreateNode(Key.RegionCode.ToString(), Key.RegionCode, MainTreeType.CertResults);
            List<PartisipantTreeEntity> items = MainTreeBuilder.GetCerts();
            foreach (
                PartisipantTreeEntity item in
                    items.Where(p => !p.Parent.HasValue))
            {
                // The Name starts with Partisipant here, while children start with Ppe, so a
                // government and an organisation with the same ID still get different keys.
                TreeNode governmentNode = new TreeNode
                {
                    Name = string.Format("{0}-{1}-{2}", (int)(
                        MainTreeType.Partisipant), (int)(
                        MainTreeType.CertResults), item.ID),
                    Text = string.Format("МСУ {0}", item.Code),
                    Tag = new TreeListDataEntity(Key.RegionCode, item.ID
                        , MainTreeType.CertResults),
                    ToolTipText = item.ToolTipText
                };

                // Scans the full list once for each government node, so the cost grows with
                // governments times items.
                foreach (
                    PartisipantTreeEntity ppe in
                        items.Where(p => p.Parent.HasValue && p.Parent.Value == item.ID))
                {
                    TreeNode ppeNode = new TreeNode
                    {
                        Name = string.Format("{0}-{1}-{2}", (int)(
                            MainTreeType.Ppe), (int)(
                            MainTreeType.CertResults), ppe.ID),
                        Text = string.Format("ОО {0}", ppe.Code),
                        Tag = new TreeListDataEntity(Key.RegionCode, item.ID, ppe.ID, MainTreeType.CertResults),
                        ToolTipText = ppe.ToolTipText
                    };
                    governmentNode.Nodes.Add(ppeNode);
                }
                regionNode.Nodes.Add(governmentNode);
            }
            treeCerts.Nodes.Add(regionNode);
        }

        #endregion

        #region Бланки

        /// <summary>
        /// Serves two tree types. BindBlanksList with BlanksOpus reads the opus blanks and fills
        /// treeBlanksOpus. Any other type reads the regular blanks and fills treeBlanks. The chosen
        /// type is used in every node Name and Tag.
        /// </summary>
        private void BindBlanksList(MainTreeType mainTreeType) {
            var regionNode = CreateNode(Key.RegionCode.ToString(), Key.RegionCode, mainTreeType);
            var isOpus = mainTreeType == MainTreeType.BlanksOpus;
            // isOpus picks both the data source here and the target tree below, so the two always
            // agree.
            var items = MainTreeBuilder.GetBlanks(isOpus);
            foreach (var item in items.Where(p => !p.Parent.HasValue)) {
                var governmentNode = new TreeNode {
                    Name = string.Format("{0}-{1}-{2}", (int)(MainTreeType.Partisipant), (int)(mainTreeType), item.ID),
                    Text = string.Format("МСУ {0}", item.Code),
                    Tag = new TreeListDataEntity(Key.RegionCode, item.ID, mainTreeType),
                    ToolTipText = item.ToolTipText
                };

                // Children are matched by Parent equal to the government ID, as in BindCertsList.
                foreach (
                    PartisipantTreeEntity ppe in
                        items.Where(p => p.Parent.HasValue && p.Parent.Value == item.ID)) {
                    var ppeNode = new TreeNode {
                        Name = string.Format("{0}-{1}-{2}", (int)(MainTreeType.Ppe), (int)(mainTreeType), ppe.ID),
                        Text = string.Format("ОО {0}", ppe.Code),
                        Tag = new TreeListDataEntity(Key.RegionCode, item.ID, ppe.ID, mainTreeType),
                        ToolTipText = ppe.ToolTipText
                    };
                    governmentNode.Nodes.Add(ppeNode);
                }
                regionNode.Nodes.Add(governmentNode);
            }

            // Nothing is cleared first, so the target tree's existing nodes stay in place.
            if (isOpus) {
                treeBlanksOpus.Nodes.Add(regionNode);
            }
            else {
                treeBlanks.Nodes.Add(regionNode);
            }


        }
        #endregion

        #region Aпелляции
        /// <summary>
        /// Same two-level government/organisation layout as BindCertsList, fixed to the Appeals
        /// type and filling treeAppeals.
        /// </summary>
        private void BindAppeals() {
            TreeNode regionNode = CreateNode(Key.RegionCode.ToString(), Key.RegionCode, MainTreeType.Appeals);
            List<PartisipantTreeEntity> items = MainTreeBuilder.GetAppeals();
            foreach (
                PartisipantTreeEntity item in
                    items.Where(p => !p.Parent.HasValue))
            {
                // Keys follow the same Partisipant/Ppe prefix scheme as the other two-level trees,
                // with Appeals as the second part.
                TreeNode governmentNode = new TreeNode
                {
                    Name = string.Format("{0}-{1}-{2}", (int)(
                        MainTreeType.Partisipant), (int)(
                        MainTreeType.Appeals), item.ID),
                    Text = string.Format("МСУ {0}", item.Code),
                    Tag = new TreeListDataEntity(Key.RegionCode, item.ID
                        , MainTreeType.Appeals),
                    ToolTipText = item.ToolTipText
                };

                foreach (
                    PartisipantTreeEntity ppe in
                        items.Where(p => p.Parent.HasValue && p.Parent.Value == item.ID))
                {
                    TreeNode ppeNode = new TreeNode
                    {
                        Name = string.Format("{0}-{1}-{2}", (int)(
                            MainTreeType.Ppe), (int)(
                            MainTreeType.Appeals), ppe.ID),
                        Text = string.Format("ОО {0}", ppe.Code),
                        Tag = new TreeListDataEntity(Key.RegionCode, item.ID, ppe.ID, MainTreeType.Appeals),
                        ToolTipText = ppe.ToolTipText
                    };
                    governmentNode.Nodes.Add(ppeNode);
                }
                regionNode.Nodes.Add(governmentNode);
            }
            treeAppeals.Nodes.Add(regionNode);
        }
        #endregion

        #region Видеозаписи ответов
        /// <summary>
        /// Both the data set passed to GetAnswers and the target tree depend on whether the type is
        /// ResultsOpus.
        /// </summary>
        private void BindAnswers(MainTreeType mainTreeType) {
            var regionNode = CreateNode(Key.RegionCode.ToString(), Key.RegionCode, mainTreeType);
            // Same layout as the blanks tree. Any type other than ResultsOpus goes to
            // treeViewResults.
            var isOpus = mainTreeType == MainTreeType.ResultsOpus; 
            var items = MainTreeBuilder.GetAnswers(isOpus);
            foreach (var item in items.Where(p => !p.Parent.HasValue)) {
                var governmentNode = new TreeNode {
                    Name = string.Format("{0}-{1}-{2}", (int)(MainTreeType.Partisipant), (int)(mainTreeType), item.ID),
                    Text = string.Format("МСУ {0}", item.Code),
                    Tag = new TreeListDataEntity(Key.RegionCode, item.ID, mainTreeType),
                    ToolTipText = item.ToolTipText
                };

                // Children whose Parent equals the government ID are nested under it, as in the
                // blanks tree.
                foreach (var ppe in items.Where(p => p.Parent.HasValue && p.Parent.Value == item.ID)) {
                    var ppeNode = new TreeNode {
                        Name = string.Format("{0}-{1}-{2}", (int)(MainTreeType.Ppe), (int)(mainTreeType), ppe.ID),
                        Text = string.Format("ОО {0}", ppe.Code),
                        Tag = new TreeListDataEntity(Key.RegionCode, item.ID, ppe.ID, mainTreeType),
                        ToolTipText = ppe.ToolTipText
                    };
                    governmentNode.Nodes.Add(ppeNode);
                }
                regionNode.Nodes.Add(governmentNode);
            }
            if (mainTreeType == MainTreeType.ResultsOpus) {
                treeViewResultsOpus.Nodes.Add(regionNode);
            }
            else {
                treeViewResults.Nodes.Add(regionNode);
            }
        
        }
        #endregion

        #region ППЭ

        /// <summary>
        /// Builds only the first level, one node per local government. Items that have a Parent are
        /// ignored here.
        /// </summary>
        private void BindPPEList()
        {
            // The rebuild is serialized on locker, so no other code holding the same lock can
            // interleave while the tree is empty.
            lock (locker)
            {
                // Clearing first makes repeated calls replace the tree rather than add a second
                // region root.
                ppeTree.Nodes.Clear();
                TreeNode regionNode = CreateNode(Key.RegionCode.ToString(), Key.RegionCode, MainTreeType.Ppe);
                // BindPPEWorkersList uses the same partisipant tree data.
                PartisipantTreeEntity[] items = MainTreeBuilder.GetPartisipantsTree(Key.RegionCode);
                foreach (
                    PartisipantTreeEntity item in
                        items.Where(p => !p.Parent.HasValue))
                {
                    TreeNode governmentNode = new TreeNode
                    {
                        Name = string.Format("{0}-{1}-{2}", (int)(
                            MainTreeType.Partisipant), (int)(
                            MainTreeType.Ppe), item.ID),
                        Text = string.Format("МСУ {0}", item.Code),
                        Tag = new TreeListDataEntity(Key.RegionCode, item.ID
                            , MainTreeType.Ppe),
                        ToolTipText = item.ToolTipText
                    };
                    regionNode.Nodes.Add(governmentNode);
                }
                ppeTree.Nodes.Add(regionNode);
            }
        }
        #endregion

        /// <summary>
        /// Same one-level government list as BindPPEList, for PPE workers, under the same lock,
        /// plus one extra node for workers with no local government.
        /// </summary>
        private void BindPPEWorkersList()
        {
            lock (locker)
            {
                PPEworkersTreeView.Nodes.Clear();
                TreeNode regionNode = CreateNode(Key.RegionCode.ToString(), Key.RegionCode, MainTreeType.PanelPPEWorker);
                PartisipantTreeEntity[] items = MainTreeBuilder.GetPartisipantsTree(Key.RegionCode);
                foreach (
                    PartisipantTreeEntity item in
                        items.Where(p => !p.Parent.HasValue))
                {
                    TreeNode governmentNode = new TreeNode
                    {
                        Name = string.Format("{0}-{1}-{2}", (int)(
                            MainTreeType.Partisipant), (int)(
                            MainTreeType.PanelPPEWorker), item.ID),
                        Text = string.Format("МСУ {0}", item.Code),
                        Tag = new TreeListDataEntity(Key.RegionCode, item.ID
                            , MainTreeType.PanelPPEWorker),
                        ToolTipText = item.ToolTipText
                    };
                    regionNode.Nodes.Add(governmentNode);
                }
                // Added after all government nodes, so it is always the last child. Its Name ends
                // in 0, but its Tag uses Guid.Empty, as the no-government expert node does.
                regionNode.Nodes.Add(new TreeNode
                {
                    Name = string.Format("{0}-{1}-{2}", (int)(MainTreeType.Partisipant), (int)(MainTreeType.PanelPPEWorker), 0),
                    Text = string.Format("Без МСУ"),
                    Tag = new TreeListDataEntity(Key.RegionCode, Guid.Empty, MainTreeType.PanelPPEWorker),
                    ToolTipText = "Работники ППЭ без МСУ"
                });
                PPEworkersTreeView.Nodes.Add(regionNode);
            }
        }

        /// <summary>
        /// Resolved from the container on each access, like ConfigService.
        /// </summary>
        private ISecureObjectHelper SecureObjectHelper
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ISecureObjectHelper>();
            }
        }

    }
}
