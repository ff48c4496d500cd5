/*
 * Moves the form's navigation trees to a requested record and refreshes the counts shown in tree
 * captions after bulk data changes. Most Open methods expand a navigation tab and search a tree
 * for the node of the wanted type or government. They select that node with treeView1_AfterSelect
 * unhooked, then call SelectNode with the record id so the matching card control is shown.
 * Messages_OnMainTreeUpdateAll starts worker threads that rebuild node captions; edits reach the
 * tree through Invoke. OnClosed detaches the form's Messages handlers and its GlobalEvents entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.MVP;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Interfaces;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;

namespace RBD.Client.Forms
{
    public partial class ContentForm : RbdFormBase, IContentForm
    {
        /// <summary>
        /// Highlights rather than selects: every child of the first workers root whose MoyoCode is
        /// in goverments and whose type is PanelPPEWorker gets SelectedNodeBackColor. The content
        /// area meanwhile shows the workers card filtered to schoolId. Each child of that root must
        /// carry a TreeListDataEntity tag, since data is used without a null check.
        /// </summary>
        public void OpenWorkerList(IEnumerable<Guid?> goverments, Guid schoolId)
        {
            workersTab.Expanded = true;
            // Indexing Nodes[0] requires the workers tree to have at least one root; an empty tree
            // throws ArgumentOutOfRangeException.
            var pNode = PPEworkersTreeView.Nodes[0];
            pNode.Expand();
            var colGov = new List<TreeNode>();
            foreach (TreeNode node in pNode.Nodes)
            {
                var data = node.Tag as TreeListDataEntity;
                if (goverments.Contains(data.MoyoCode))
                {
                    if (data.Type == MainTreeType.PanelPPEWorker)
                    {
                        colGov.Add(node);
                    }
                }
            }
            // The presenter is filtered before its view is placed, and it is kept in
            // _currentPresenter. The highlight colour is applied last, after BreakTreeSelections
            // has run.
            var presenter = PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl));
            presenter.WorkerFilterBySchool(schoolId);
            CreateContentControl<UserControlBase>(presenter.CurrentView);
            _currentPresenter = presenter;
            BreakTreeSelections(this);
            if (colGov.Count > 0)
                colGov.ForEach(x => x.BackColor = SelectedNodeBackColor);
        }

        /// <summary>
        /// Builds an experts card for the school's region and filters it to that school.
        /// ShowClearFilter is called only after the control has been placed in the content area.
        /// </summary>
        public void OnOpenExpertList(RbdSchools school)
        {
            expertsTab.Expanded = true;
            ExpertsTree.Nodes[0].Expand();
            var p = new ExpertsCardPresenter(typeof(ExpertsCardControl), school.Region, null, null, null);
            p.FilterBySchool(school);
            CreateContentControl<UserControlBase>(p.CurrentView);
            p.View.ShowClearFilter();
        }

        public void OpenExpert(Guid expertId)
        {
            // AfterSelect stays unhooked while the tab and first root expand and the expert card
            // is created. Only then is it hooked again.
            ExpertsTree.AfterSelect -= treeView1_AfterSelect;
            expertsTab.Expanded = true;
            ExpertsTree.Nodes[0].Expand();
            var p = new ExpertsCardPresenter(typeof(ExpertsCardControl), Key.RegionCode, expertId);
            CreateContentControl<UserControlBase>(p.CurrentView);
            ExpertsTree.AfterSelect += treeView1_AfterSelect;
        }

        /// <summary>
        /// Depth-first, pre-order search: each node is tested before its children, and untagged
        /// nodes still have their children searched. When oyCode has a value, only OyCode is
        /// compared and MoyoCode is ignored. For example, FindNode(nodes, null, X) returns the
        /// first node in pre-order whose OyCode equals X. Passing neither code returns null at
        /// once.
        /// </summary>
        private TreeNode FindNode(TreeNodeCollection nodes, Guid? MoyoCode, Guid? oyCode)
        {
            if (!MoyoCode.HasValue && !oyCode.HasValue) return null;
            foreach (TreeNode node in nodes)
            {
                var Data = node.Tag as TreeListDataEntity;
                if (Data != null)
                {
                    if (oyCode.HasValue == false && Data.MoyoCode == MoyoCode) return node;
                    if (Data.OyCode == oyCode) return node;
                }
                if (node.Nodes.Count > 0)
                {
                    var n = FindNode(node.Nodes, MoyoCode, oyCode);
                    if (n != null) return n;
                }
            }
            return null;
        }

        public void OpenRbdCertificate(Guid certId)
        {
            // Resolves certificate to participant to school registration. The registration id is
            // then looked up as an OyCode in the certificates tree. When no node matches, nothing
            // is selected or shown.
            var cert = PrnfCertificatePrintMain.Find(certId);
            var participant = RbdParticipants.Find(cert.ParticipantFK);
            var n = FindNode(treeCerts.Nodes, null, participant.SchoolRegistration.Id);
            if (n != null)
            {
                treeCerts.AfterSelect -= treeView1_AfterSelect;
                treeCerts.SelectedNode = n;
                treeCerts.AfterSelect += treeView1_AfterSelect;
                // The selected node gives SelectNode its context, and certId tells it which
                // certificate to open.
                SelectNode(this, n, certId);
                treeCerts.Update();
            }
        }

        /// <summary>
        /// The inner break leaves only the child loop. If several Region roots exist, the first
        /// ATE child of the last one wins (as OpenMOYO; were spelled RegionAte and AteRegion). The
        /// category node is selected, and ateId goes to SelectNode.
        /// </summary>
        public void OpenATE(Guid ateId)
        {
            regionDictTab.Expanded = true;
            TreeNode nNode = null;
            foreach (TreeNode node in regionDictionaryTree.Nodes)
            {
                // Only roots typed Region are scanned; untagged children are skipped.
                if (node.Tag is TreeListDataEntity && ((TreeListDataEntity)node.Tag).Type == MainTreeType.Region)
                {
                    foreach (TreeNode n in node.Nodes)
                    {
                        var Data = n.Tag as TreeListDataEntity;
                        if (Data != null)
                        {
                            if (Data.Type == MainTreeType.ATE)
                            {
                                nNode = n;
                                break;
                            }
                        }
                    }
                }
            }
            // If no Region root has an ATE child, the tab stays expanded and nothing else changes.
            if (nNode != null)
            {
                regionDictionaryTree.AfterSelect -= treeView1_AfterSelect;
                regionDictionaryTree.SelectedNode = nNode;
                regionDictionaryTree.AfterSelect += treeView1_AfterSelect;
                SelectNode(this, nNode, ateId);
                regionDictionaryTree.Update();
            }
        }

        /// <summary>
        /// With moyoId null, the target is the first PanelPPEWorker root itself. Otherwise it is
        /// the first PanelPPEWorker child of that root whose MoyoCode equals moyoId. worker is the
        /// record handed to SelectNode.
        /// </summary>
        public void OpenPPEWorker(Guid worker, Guid? moyoId)
        {
            PPEworkersTreeView.AfterSelect -= treeView1_AfterSelect;

            workersTab.Expanded = true;
            TreeNode nNode = null;
            foreach (TreeNode node in PPEworkersTreeView.Nodes)
            {
                var Data = node.Tag as TreeListDataEntity;
                if (Data == null) continue;
                if (Data.Type == MainTreeType.PanelPPEWorker)
                {
                    if (moyoId == null)
                    {
                        nNode = node;
                        break;
                    }
                    else
                    {
                        foreach (TreeNode n in node.Nodes)
                        {
                            var Data1 = n.Tag as TreeListDataEntity;
                            if (Data1 == null) continue;
                            if (Data1.Type == MainTreeType.PanelPPEWorker)
                            {
                                if (Data1.MoyoCode == moyoId)
                                {
                                    nNode = n;
                                    break;
                                }
                            }
                        }
                    }
                    // The outer break means only the first PanelPPEWorker root is ever examined.
                    // If none of its children match moyoId, nNode stays null and no selection
                    // happens.
                    break;
                }
            }
            PPEworkersTreeView.AfterSelect += treeView1_AfterSelect;
            if (nNode != null)
            {
                // Unhooked again so that setting SelectedNode does not start
                // treeView1_AfterSelect; SelectNode then builds the content explicitly with the
                // worker id.
                PPEworkersTreeView.AfterSelect -= treeView1_AfterSelect;
                PPEworkersTreeView.SelectedNode = nNode;
                PPEworkersTreeView.AfterSelect += treeView1_AfterSelect;
                SelectNode(this, nNode, worker);
                PPEworkersTreeView.Update();
            }
        }

        /// <summary>
        /// The first RegionPpoi root is used (BindVALNORENList builds it as a root; was spelled as a
        /// PCCenter child of a RegionAte root).
        /// </summary>
        public void OpenPpoi(Guid pcCenterId)
        {
            regionDictTab.Expanded = true;
            TreeNode nNode = null;
            foreach (TreeNode node in regionDictionaryTree.Nodes)
            {
                var Data = node.Tag as TreeListDataEntity;
                if (Data == null) continue;
                if (Data.Type == MainTreeType.RegionPpoi)
                {
                    nNode = node;
                    break;
                }
            }
            // Without a RegionPpoi root nothing is selected. Otherwise pcCenterId reaches
            // SelectNode together with that root node.
            if (nNode != null)
            {
                regionDictionaryTree.AfterSelect -= treeView1_AfterSelect;
                regionDictionaryTree.SelectedNode = nNode;
                regionDictionaryTree.AfterSelect += treeView1_AfterSelect;
                SelectNode(this, nNode, pcCenterId);
                regionDictionaryTree.Update();
            }
        }

        /// <summary>
        /// Every MoyOy root is scanned without breaking, so a later MoyOy root overrides an earlier
        /// one. Within a root, the root itself is the fallback and the last child whose MoyoCode
        /// has a value equal to MoyoCode replaces it. school is the record passed to SelectNode.
        /// </summary>
        public void OpenSchool(Guid school, Guid MoyoCode)
        {

            regionDictTab.Expanded = true;
            TreeNode nNode = null;
            foreach (TreeNode node in regionDictionaryTree.Nodes)
            {
                if (node.Tag is TreeListDataEntity && ((TreeListDataEntity)node.Tag).Type == MainTreeType.MoyOy)
                {
                    nNode = node;
                    foreach (TreeNode n in node.Nodes)
                    {
                        if (n.Tag is TreeListDataEntity)
                        {
                            var Data1 = ((TreeListDataEntity)n.Tag);
                            if (Data1.MoyoCode.HasValue && Data1.MoyoCode.Value == MoyoCode)
                                nNode = n;
                        }
                    }
                }
            }
            if (nNode != null)
            {
                regionDictionaryTree.AfterSelect -= treeView1_AfterSelect;
                regionDictionaryTree.SelectedNode = nNode;
                regionDictionaryTree.AfterSelect += treeView1_AfterSelect;
                SelectNode(this, nNode, school);
                regionDictionaryTree.Update();
            }
        }

        /// <summary>
        /// Searches only the children of the first PPE root. With moyoId null it takes the first
        /// Ppe node; otherwise it takes the first Ppe node whose MoyoCode equals moyoId.
        /// </summary>
        public void OpenPPE(Guid ppeId, Guid? moyoId)
        {
            ppeTree.AfterSelect -= treeView1_AfterSelect;
            ppeTab.Expanded = true;
            TreeNode nNode = null;
            foreach (TreeNode node in ppeTree.Nodes[0].Nodes)
            {
                if (node.Tag is TreeListDataEntity && ((TreeListDataEntity)(node.Tag)).Type == MainTreeType.Ppe)
                {
                    if (moyoId == null)
                    {
                        nNode = node;
                        break;
                    }
                    else
                    {
                        var Data = node.Tag as TreeListDataEntity;
                        if (Data != null)
                        {
                            if (Data.MoyoCode == moyoId)
                            {
                                nNode = node;
                                break;
                            }
                        }
                    }
                }
            }
            ppeTree.AfterSelect += treeView1_AfterSelect;
            if (nNode != null)
            {
                // Here SelectNode runs while AfterSelect is still unhooked, and the handler is
                // restored afterwards. No Update call follows.
                ppeTree.AfterSelect -= treeView1_AfterSelect;
                ppeTree.SelectedNode = nNode;
                SelectNode(this, nNode, ppeId);
                ppeTree.AfterSelect += treeView1_AfterSelect;
            }
        }

        /// <summary>
        /// Selects the node found by GetParticipoantNode with AfterSelect unhooked.
        /// treeView1_AfterSelect therefore does not run for this assignment, and SelectNode is not
        /// called, so only the tree's selection changes.
        /// </summary>
        public void ExpandParticipantItem(Guid schoolId)
        {
            participantTab.Expanded = true;
            var n = GetParticipoantNode(hierarhyTree.Nodes, schoolId);
            if(n!= null)
            {
                hierarhyTree.AfterSelect-=treeView1_AfterSelect;
                hierarhyTree.SelectedNode = n;
                hierarhyTree.AfterSelect+=treeView1_AfterSelect;
            }
        }

        /// <summary>
        /// Maps a startup item to the tab to open. Federal also calls OpenFederal, and Region and
        /// School both open the region tab. A value with no case throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void ExpandTab(ContentFormStartup contentFormStartup)
        {
            switch (contentFormStartup)
            {
                case ContentFormStartup.Federal:
                    federalDictionariesTab.Expanded = true;
                    OpenFederal();
                    break;

                case ContentFormStartup.Region:
                    regionDictTab.Expanded = true;
                    break;

                case ContentFormStartup.Participants:
                    participantTab.Expanded = true;
                    break;

                case ContentFormStartup.PPE:
                    ppeTab.Expanded = true;
                    break;

                case ContentFormStartup.PPEWorkers:
                    workersTab.Expanded = true;
                    break;

                case ContentFormStartup.Experts:
                    expertsTab.Expanded = true;
                    break;

                case ContentFormStartup.Admin:
                    administrativeTab.Expanded = true;
                    break;

                case ContentFormStartup.School:
                    regionDictTab.Expanded = true;
                    break;

                case ContentFormStartup.SchoolGovernment:
                    // Goes through OpenSchool so the region tab is expanded and its MoyOy node is
                    // selected and shown.
                    OpenSchool(Guid.Empty, Guid.Empty);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Picks the first root typed Participant and passes it to the tree-based SelectNode
        /// overload, then stops. Every root must carry a TreeListDataEntity tag, since data is used
        /// without a null check.
        /// </summary>
        public void ShowParticipantsTab()
        {
            participantTab.Expanded = true;
            foreach (TreeNode n in hierarhyTree.Nodes)
            {
                var data = n.Tag as TreeListDataEntity;
                if (data.Type == MainTreeType.Participant)
                {
                    SelectNode(hierarhyTree, n);
                    return;
                }
            }
        }

        /// <summary>
        /// Starts three threads: one for participants, PPE and workers together, one for the region
        /// tab and one for experts. Each lock covers only creating and starting a thread, not the
        /// work the thread does.
        /// </summary>
        private void Messages_OnMainTreeUpdateAll(object sender, System.EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            Thread thread;
            lock (locker)
            {
                thread = new Thread(ReCalcPPEWokersParticipantsPPETabThread);
                thread.Start();
            }

            lock (locker)
            {
                // The region tree data is fetched on the calling thread, inside the lock. It is
                // then handed to the worker as its start state, which ReCalcRegionTabThread casts
                // back to RegionTreeEntity[].
                var entity = MainTreeBuilder.GetRegionTree(Key.RegionCode);
                var regionThread = new Thread(ReCalcRegionTabThread);
                regionThread.Start(entity);
            }

            lock (locker)
            {
                thread = new Thread(ReCalcExpertsTabThread);
                thread.Start();
            }
        }

        /// <summary>
        /// state is not read. All three recounts run inside a single Invoke on the UI thread, in
        /// this order: participants, PPE list, workers list.
        /// </summary>
        private void ReCalcPPEWokersParticipantsPPETabThread(object state)
        {
            EventHandler changeLbl = delegate
            {
                ReCalcParticipants();
                BindPPEList();
                BindPPEWorkersList();
            };
            InvokeUnlessClosed(changeLbl);
        }

        /// <summary>
        /// Same pattern for the experts tab: the worker thread only marshals RecalcExpertList onto
        /// the UI thread.
        /// </summary>
        private void ReCalcExpertsTabThread(object state)
        {
            EventHandler changeLbl = delegate
            {
                RecalcExpertList();
            };
            InvokeUnlessClosed(changeLbl);
        }

        /// <summary>
        /// Runs the recount on the UI thread; a window closed meanwhile has nothing to recount.
        /// </summary>
        private void InvokeUnlessClosed(EventHandler changeLbl)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }
            try
            {
                Invoke(changeLbl);
            }
            catch (InvalidOperationException)
            {
                // The form can be disposed between the check above and Invoke, and Invoke then
                // throws InvalidOperationException. That exception is swallowed only when the form
                // is now disposed or disposing; any other InvalidOperationException is rethrown.
                if (!IsDisposed && !Disposing) throw;
            }
        }

        /// <summary>
        /// state must be an ExpertAteTreeEntity array. The recount walks the children of every
        /// experts root, one root at a time.
        /// </summary>
        private void ReCalcExpertsAteTabThread(object state)
        {
            var entity = state as ExpertAteTreeEntity[];
            foreach (TreeNode item in ExpertsTree.Nodes)
            {
                ReCalcExpertsAteTab(item.Nodes, entity);
            }
        }

        /// <summary>
        /// Visits only nodes typed Experts or Regions and recurses into their children; other nodes
        /// and their subtrees are skipped. The caption comes from the entity whose GovernmentId
        /// equals the node's MoyoCode. For example, GovernmentCode 12 with ExpertCount 5 gives "МСУ
        /// 12 (5)".
        /// </summary>
        private void ReCalcExpertsTab(TreeNodeCollection nodes, ExpertTreeEntity[] entity)
        {
            foreach (TreeNode item in nodes)
            {
                var data = item.Tag as TreeListDataEntity;
                if (data.Type == MainTreeType.Experts || data.Type == MainTreeType.Regions)
                {
                    var newTxt = string.Empty;
                    if (data.MoyoCode.HasValue)
                    {
                        var e = entity.FirstOrDefault(x => x.GovernmentId == data.MoyoCode);
                        if (e != null)
                            newTxt = string.Format("МСУ {0} ({1})", e.GovernmentCode, e.ExpertCount);
                    }
                    // An empty caption means no matching entity, so the node keeps its text. When
                    // the text is already equal, nothing is invoked.
                    if (newTxt != item.Text && newTxt != string.Empty)
                    {
                        EventHandler changeLbl = delegate
                        {
                            item.Text = newTxt;
                        };
                        if (InvokeRequired)
                            Invoke(changeLbl);
                        else
                            return;
                    }
                    ReCalcExpertsTab(item.Nodes, entity);
                }
            }
        }

        /// <summary>
        /// Same walk as ReCalcExpertsTab, but over ExpertsAte and Regions nodes, matched on AreaId.
        /// For example, AreaCode 7 with ExpertCount 3 gives "АТЕ 7 (3)".
        /// </summary>
        private void ReCalcExpertsAteTab(TreeNodeCollection nodes, ExpertAteTreeEntity[] entity)
        {
            foreach (TreeNode item in nodes)
            {
                var data = item.Tag as TreeListDataEntity;
                if (data.Type == MainTreeType.ExpertsAte || data.Type == MainTreeType.Regions)
                {
                    var newTxt = string.Empty;
                    if (data.AreaId.HasValue)
                    {
                        var e = entity.FirstOrDefault(x => x.AreaId == data.AreaId);
                        if (e != null)
                            newTxt = string.Format("АТЕ {0} ({1})", e.AreaCode, e.ExpertCount);
                    }
                    if (newTxt != item.Text && newTxt != string.Empty)
                    {
                        EventHandler changeLbl = delegate
                        {
                            item.Text = newTxt;
                        };
                        if (InvokeRequired)
                            Invoke(changeLbl);
                        else
                            return;
                    }
                    ReCalcExpertsAteTab(item.Nodes, entity);
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread and updates the government nodes under every MoyOy root of the
        /// region tree. Nodes are looked up by Name, searching all descendants. The key is
        /// "{(int)RBD_GOVERNMENTS}-{GovernmentID}", the same format used when a node is created
        /// below, so the next recount finds inserted nodes. The HashSet drops duplicate entities,
        /// and iteration follows the set's enumeration order.
        /// </summary>
        private void ReCalcRegionTabThread(object state)
        {
            var regionEntities = new HashSet<RegionTreeEntity>(state as RegionTreeEntity[]);

            foreach (TreeNode item in regionDictionaryTree.Nodes)
            {
                var data = item.Tag as TreeListDataEntity;
                if (data.Type != MainTreeType.MoyOy) continue;

                // count advances for every entity that is found or inserted. It is the insert
                // position, so a missing government lands after those already handled. For
                // example, with entities A found and then B missing, A raises count to 1 and B is
                // inserted at index 1.
                var count = 0;
                foreach (var treeEntity in regionEntities)
                {
                    var node = item.Nodes.Find(string.Format("{0}-{1}", (int)MainTreeType.RBD_GOVERNMENTS, treeEntity.GovernmentID), true);
                    if (node.Length > 0)
                    {
                        var text = string.Format("МСУ {0} ({1})", treeEntity.GovernmentCode, treeEntity.SchoolCount);
                        if (text != node[0].Text)
                        {
                            EventHandler changeLbl = delegate
                            {
                                node[0].Text = text;
                            };
                            // Tree edits are marshalled to the UI thread with Invoke; the captured
                            // node and text are applied there.
                            if (InvokeRequired)
                                Invoke(changeLbl);
                        }
                        count++;
                    }
                    else
                    {
                        var nodes = item.Nodes.Find(string.Format("{0}-{1}", (int)MainTreeType.RBD_GOVERNMENTS, treeEntity.GovernmentID), true);
                        if (nodes.Length == 0)
                        {
                            // The new node's tag joins the region code, the government id and the
                            // RBD_GOVERNMENTS type, so it behaves like the government nodes built
                            // elsewhere.
                            var concreteMoy = new TreeNode
                            {
                                Name = string.Format("{0}-{1}", (int)MainTreeType.RBD_GOVERNMENTS, treeEntity.GovernmentID),
                                Text = string.Format("МСУ {0} ({1})", treeEntity.GovernmentCode, treeEntity.SchoolCount),
                                Tag = new TreeListDataEntity(Key.RegionCode, treeEntity.GovernmentID, MainTreeType.RBD_GOVERNMENTS)
                            };
                            EventHandler addLbl = delegate
                            {
                                item.Nodes.Insert(count, concreteMoy);
                            };
                            if (InvokeRequired)
                                Invoke(addLbl);
                            count++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recounts Participant nodes and their Participant descendants. The entity is matched by
        /// comparing ID.ToString() with the node's Name. A node with only MoyoCode gets an "МСУ"
        /// caption, and one with both MoyoCode and OyCode gets "ОО". A node with neither keeps its
        /// text.
        /// </summary>
        private void ReCalcParticipantsTab(TreeNodeCollection nodes, PartisipantTreeEntity[] entity)
        {
            foreach (TreeNode item in nodes)
            {
                var data = item.Tag as TreeListDataEntity;
                if (data.Type == MainTreeType.Participant)
                {
                    var newTxt = string.Empty;
                    if (data.MoyoCode.HasValue && !data.OyCode.HasValue)
                    {
                        var e = entity.FirstOrDefault(x => x.ID.ToString() == item.Name);
                        if (e != null)
                            newTxt = string.Format("МСУ {0} ({1})", e.Code, e.ItemCount);
                    }
                    else if (data.MoyoCode.HasValue && data.OyCode.HasValue)
                    {
                        var e = entity.FirstOrDefault(x => x.ID.ToString() == item.Name);
                        if (e != null)
                            newTxt = string.Format("ОО {0} ({1})", e.Code, e.ItemCount);
                    }
                    if (newTxt != item.Text && newTxt != string.Empty)
                    {
                        EventHandler changeLbl = delegate
                        {
                            item.Text = newTxt;
                        };
                        if (InvokeRequired)
                            Invoke(changeLbl);
                        else
                            return;
                    }
                    ReCalcParticipantsTab(item.Nodes, entity);
                }
            }
        }

        /// <summary>
        /// Runs when a tree becomes visible and differs from _lastTreeViewVisisble. That field is
        /// not updated here. The cast throws InvalidCastException for a sender that is not a
        /// TreeView; only a null sender reaches the null check.
        /// </summary>
        private void TreeVisibleChanged(object sender, EventArgs e)
        {
            var tv = (TreeView)sender;
            if (tv != null && tv.Visible && _lastTreeViewVisisble != tv)
            {
                // если есть текущий выбор - обновляем значения
                if (tv.SelectedNode != null)
                {
                    var data = tv.SelectedNode.Tag as TreeListDataEntity;
                    if (data != null)
                    {
                        if (_typesWithControls.Contains(data.Type))
                        {
                            // Re-running SelectNode refreshes the content for the kept selection,
                            // but only for node types listed in _typesWithControls.
                            SelectNode(tv, tv.SelectedNode);
                            tv.Update();
                        }
                    }
                }
                else if (tv.SelectedNode == null)//если выбора нет - новый выбор
                    tv.SelectedNode = GetFirstNodeWithData(tv.Nodes);
            }
        }

        /// <summary>
        /// Follows only the first non-null node of each level. It returns that node if its type has
        /// a control; otherwise it returns whatever its subtree yields, even null. Later siblings
        /// are never examined. For example, roots [A without a matching descendant, B with a
        /// control type] yield null.
        /// </summary>
        private TreeNode GetFirstNodeWithData(TreeNodeCollection nodes)
        {
            foreach (TreeNode treeNode in nodes)
            {
                if (treeNode != null)
                {
                    var treeItem = treeNode.Tag as TreeListDataEntity;
                    return treeItem != null && _typesWithControls.Contains(treeItem.Type)
                        ? treeNode : GetFirstNodeWithData(treeNode.Nodes);
                }
            }
            return null;
        }

        /// <summary>
        /// Detaches the five Messages handlers and removes FormId from GlobalEvents before
        /// base.OnClosed runs. After that, those messages no longer call into this form.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Messages.MainTreeDelete -= Messages_MainTreeDelete;
            Messages.MainTreeInsert -= Messages_MainTreeInsert;
            Messages.MainTreeUpdate -= Messages_MainTreeUpdate;
            Messages.MainTreeInsertFlag -= Messages_MainTreeInsertFlag;
            Messages.MainTreeUpdateFlag -= Messages_MainTreeUpdateFlag;
            GlobalEvents.Remove(FormId);

            base.OnClosed(e);
        }

        #region IChildOfMainForm Members

        /// <summary>
        /// Nullable startup item for the form; it is null until set.
        /// </summary>
        public ContentFormStartup? FormStartupItem { get; set; }

        #endregion
    }
}
