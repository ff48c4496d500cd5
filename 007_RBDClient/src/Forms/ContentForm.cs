/*
 * The form is a navigation shell: a left nav bar of tabs, each holding a tree, and a content area
 * that shows whatever a selected tree node stands for. FormStartupItem puts it in one of three
 * modes: the admin form, a results/appeals form, or the main form. The constructor chooses which
 * global Messages events to subscribe and which tabs access rights allow. OnCreateControl then
 * hides tabs, binds trees and wires the select and double-click handlers for that mode. OnClosing
 * removes the Messages subscriptions, and the Open* methods select nodes with AfterSelect briefly
 * detached, calling SelectNode themselves.
 */
using CommonComponents.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Helpers;
using RBD.Client.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Common.Extensions;
using RBD.Client.Forms.Import.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Enums;
using RBD.Client.Common.Enums;
using RBD.AbbyyAuthorizer;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Castle.ActiveRecord;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.ActiveRecord.Framework;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.ControlCommon;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Interfaces;
using RBD.Resources;
using RBD.Client.Forms.MVP;
using RBD.Client.Common;

namespace RBD.Client.Forms
{
    public partial class ContentForm : FormCommon.RbdFormBase, IContentForm, RBD.Client.MVP.IView, IChildOfMainForm
    {
        #region ѕолЄ и свойства

        private object _currentPresenter;

        private object locker = new object();

        /// <summary>
        /// ѕоле примен€емое в Combobox с VALNOREN дл€ хранени€ того в котором ыли выполнены последние присвоени€ свойва Selected
        /// </summary>
        private String SelectedItemName
        {
            get;
            set;
        }

        /// <summary>
        /// Outside code can set the list, but only this class can read it, through the private
        /// getter.
        /// </summary>
        public RbdCurrentRegion[] VALNORENList
        {
            private get;
            set;
        }

        /// <summary>
        /// —сылка на последний дерево в табе администрировани€ что была выбрана
        /// </summary>
        private TreeView _lastTreeViewVisisble = null;

        /// <summary>
        /// Backing field of FormId.
        /// </summary>
        private Guid _formId;

        /// <summary>
        /// Back colour of the node whose content is shown (SelectNode sets it, GetSelectedNode finds it).
        /// </summary>
        private static readonly Color SelectedNodeBackColor = Color.FromArgb(183, 210, 235);

        /// <summary>
        /// Node types that SelectNode shows as a control in the content area (the dialog nodes
        /// Updater, Connection and Backup are left out, so that showing a tree opens no dialog).
        /// </summary>
        private static readonly HashSet<MainTreeType> _typesWithControls = new HashSet<MainTreeType>
        {
            MainTreeType.Region, MainTreeType.Moyo, MainTreeType.ATE, MainTreeType.OrgRoles, MainTreeType.RegionPpoi,
            MainTreeType.RBD_GOVERNMENTS, MainTreeType.MoyOy, MainTreeType.ActadRegionContent, MainTreeType.RegionAte,
            MainTreeType.Participant, MainTreeType.Appeals, MainTreeType.Results,
            MainTreeType.ResultsOpus, MainTreeType.CertResults, MainTreeType.Blanks,
            MainTreeType.BlanksOpus, MainTreeType.Ppe, MainTreeType.PanelPPEWorker,
            MainTreeType.ExpertBySubject, MainTreeType.ExpertByMoyo, MainTreeType.ExpertByAte,
            MainTreeType.SearchExpertEge, MainTreeType.UsersKeys, MainTreeType.Role, MainTreeType.Audit,
            MainTreeType.RestoreData, MainTreeType.DeletedIis, MainTreeType.DeletedObject, MainTreeType.Controls,
            MainTreeType.TechPortal, MainTreeType.AppSettings, MainTreeType.BigBrother, MainTreeType.CertificatePrint
        };
        #endregion

        /// <summary>
        /// FormStartupItem is read here and read again in OnCreateControl, so a value that changes
        /// between the two calls can leave the subscriptions and the bound trees in different
        /// modes.
        /// </summary>
        public ContentForm()
        {
            InitializeComponent();
            // The admin tree holds only the nodes BindAdminTree builds (the designer's placeholder
            // nodes carry no tag), in every form, bound or not, as BindDataList clears its tree.
            adminTree.Nodes.Clear();

            // The admin form hooks only adminTree's visibility. It subscribes to no Messages
            // events and skips the access checks, so main-tree insert, update and delete messages
            // never reach it.
            if (FormStartupItem.HasValue && FormStartupItem.Value == ContentFormStartup.Admin)
            {
                adminTree.VisibleChanged += TreeVisibleChanged;
            }
            else
            {
                // These nine subscriptions match the nine removals in OnClosing. A handler added
                // here without a removal there stays attached to the Messages service after the
                // form closes, and keeps the form reachable through it.
                Messages.MainTreeDelete += Messages_MainTreeDelete;
                Messages.MainTreeInsert += Messages_MainTreeInsert;
                Messages.MainTreeUpdate += Messages_MainTreeUpdate;
                Messages.MainTreeInsertFlag += Messages_MainTreeInsertFlag;
                Messages.MainTreeUpdateFlag += Messages_MainTreeUpdateFlag;
                Messages.OnMainTreeUpdateAll += Messages_OnMainTreeUpdateAll;
                Messages.OpenParticipantsDoubles += Messages_OpenParticipantsDoubles;
                Messages.OpenParticipantsRegister += Messages_OpenParticipantsRegister;
                Messages.OpenParticipantsReregisterCheck += Messages_OpenParticipantsReregisterCheck;

                // OnCreateControl repeats these access checks to decide which trees to bind, so
                // changing a SecureObjectType here needs the same change there. regionDictTab and
                // administrativeTab have no check here.
                federalDictionariesTab.Visible = AllowViewAccess(SecureObjectType.FederalDictionarisTab);
                participantTab.Visible = AllowViewAccess(SecureObjectType.ParticipatnTab);
                ppeTab.Visible = AllowViewAccess(SecureObjectType.PointTab);
                workersTab.Visible = AllowViewAccess(SecureObjectType.WorkersTab);
                expertsTab.Visible = AllowViewAccess(SecureObjectType.ExpertsTab);
                // Both export items, to ФИС ФРДО and to Opus, depend on the one ToolsActions
                // right.
                ExportNavBarItem.Visible = AllowViewAccess(SecureObjectType.ToolsActions);
                navBarItem2.Visible = AllowViewAccess(SecureObjectType.ToolsActions);
                navBarItem14.Visible = AllowViewAccess(SecureObjectType.FedExternalReSerivce);
                // These two items are gated by configuration and Key.IsValnoren, not by access rights.
                navBarDatLockDates.Visible = ConfigService.BlockByDateEnabled && Key.IsValnoren;
                navBarItem16.Visible = !ConfigService.IsDistribGia9 && Key.IsValnoren;

                // This hooks VisibleChanged on eleven trees but not on adminTree, which only the
                // admin branch above hooks.
                AtachTreeEvents();

                // Toolbar actions are wired only for forms that are not the admin form.
                Toolbar.OnAction += Toolbar_OnAction;
            }
        }

        /// <summary>
        /// —оздать элемент управлени€ главного окна.
        /// </summary>
        protected override void OnCreateControl()
        {
            // DoEvents pumps pending window messages, so other queued handlers may run before any
            // tree is bound or wired below.
            System.Windows.Forms.Application.DoEvents();
            // MouseUp on the nav bar is hooked in every mode.
            navBarControl2.MouseUp += navBarControl2_MouseUp;
           
#region ƒл€ формы администрировани€
            
            if (FormStartupItem.HasValue && FormStartupItem.Value == ContentFormStartup.Admin)
            {
                // This lambda is subscribed before treeView1_BeforeSelect, and multicast delegates
                // run in subscription order, so every scope on CurrentStack is popped before that
                // handler runs. With two scopes stacked, it pops twice and stops at zero.
                // CurrentSessionScope is resolved again on each check and each pop.
                adminTree.BeforeSelect += (sender, e) => { while (CurrentSessionScope.CurrentStack.Count != 0) CurrentSessionScope.CurrentStack.Pop(); };
                adminTree.AfterSelect += treeView1_AfterSelect;
                adminTree.BeforeSelect += treeView1_BeforeSelect;

                // Binding must come before SelectFirstAdminTree. The constructor cleared the
                // designer nodes, so an unbound tree has no nodes and nothing would be selected.
                BindAdminTree();

                //«акрываем лищние вкладки
                federalDictionariesTab.Visible = false;
                regionDictTab.Visible = false;
                participantTab.Visible = false;
                ppeTab.Visible = false;
                workersTab.Visible = false;
                expertsTab.Visible = false;

                // ќстаЄтс€ видимой админ за каким-то лешим
                administrativeTab.Visible = true;
                // Expanded is set here as well as Visible, because this is the only tab the admin
                // form shows.
                administrativeTab.Expanded = true;

                ApealsTab.Visible = false;
                blanksTab.Visible = false;
                resultsTab.Visible = false;
                blanksOpusTab.Visible = false;
                resultsOpusTab.Visible = false;
                certsTab.Visible = false;
                treeViewResults.Visible = false;
                treeViewResultsOpus.Visible = false;
                treeBlanksOpus.Visible = false;

                // The AfterSelect and BeforeSelect handlers are already attached, so this first
                // selection runs through the same path as a user click, popping the scope stack
                // first.
                SelectFirstAdminTree();
            }
#endregion
            //форма проверки ответов и апелла€ций
            else if (FormStartupItem.HasValue && (
                     FormStartupItem.Value == ContentFormStartup.Appeals || 
                     FormStartupItem.Value == ContentFormStartup.Results ||
                     FormStartupItem.Value == ContentFormStartup.Blanks ||
                     FormStartupItem.Value == ContentFormStartup.Certificates ||
                     FormStartupItem.Value == ContentFormStartup.ResultsOpus || 
                     FormStartupItem.Value == ContentFormStartup.BlanksOpus ))
            {
                //отображаем только форму просмотра дополнительных данных
                federalDictionariesTab.Visible = false;
                regionDictTab.Visible = false;
                participantTab.Visible = false;
                ppeTab.Visible = false;
                workersTab.Visible = false;
                expertsTab.Visible = false;
                administrativeTab.Visible = false;
                administrativeTab.Expanded = false;
                certsTab.Visible = false;
                // This pumps pending messages so the tab changes above are processed before the
                // six binds.
                Application.DoEvents();

                // All six trees are bound whatever startup value chose this branch. Only the tab
                // expanded by the switch below differs.
                BindAppeals();
                BindAnswers(MainTreeType.Results);
                BindAnswers(MainTreeType.ResultsOpus);
                BindBlanksList(MainTreeType.Blanks);
                BindBlanksList(MainTreeType.BlanksOpus);
                BindCertsList();
                Application.DoEvents();

                // The default case can only be reached if the if-condition above and this switch
                // drift apart. A startup value added to the condition without a case here throws
                // when the form is created.
                switch (FormStartupItem.Value)
                {
                    case ContentFormStartup.Appeals:
                        ApealsTab.Expanded = true;
                        break;
                    case ContentFormStartup.Results:
                        resultsTab.Expanded = true;
                        break;
                    case ContentFormStartup.ResultsOpus:
                        resultsOpusTab.Expanded = true;
                        break;
                    case ContentFormStartup.Blanks:
                        blanksTab.Expanded = true;
                        break;
                    case ContentFormStartup.BlanksOpus:
                        blanksOpusTab.Expanded = true;
                        break;
                    case ContentFormStartup.Certificates:
                        certsTab.Expanded = true;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Select handlers are attached only after binding and expanding, so any selection
                // made during binding reaches no handler.
                treeBlanks.AfterSelect += treeView1_AfterSelect;
                treeBlanks.BeforeSelect += treeView1_BeforeSelect;
                treeAppeals.AfterSelect += treeView1_AfterSelect;
                treeAppeals.BeforeSelect += treeView1_BeforeSelect;
                treeCerts.AfterSelect += treeView1_AfterSelect;
                treeCerts.BeforeSelect += treeView1_BeforeSelect;
                treeViewResults.AfterSelect += treeView1_AfterSelect;
                treeViewResults.BeforeSelect += treeView1_BeforeSelect;
                treeViewResultsOpus.AfterSelect += treeView1_AfterSelect;
                treeViewResultsOpus.BeforeSelect += treeView1_BeforeSelect;
                treeBlanksOpus.AfterSelect += treeView1_AfterSelect;
                treeBlanksOpus.BeforeSelect += treeView1_BeforeSelect;
            }
#region дл€ главной формы
            else
            {
                // The main form hides the six result, blank, appeal and certificate tabs, and also
                // hides the two result trees themselves.
                ApealsTab.Visible = false;
                blanksTab.Visible = false;
                resultsTab.Visible = false;
                blanksOpusTab.Visible = false;
                resultsOpusTab.Visible = false;
                certsTab.Visible = false;
                treeViewResults.Visible = false;
                treeViewResultsOpus.Visible = false;

                // The VALNOREN list is always bound. The other trees are bound only when the same
                // access check that hid their tab in the constructor allows it.
                BindVALNORENList();
                if (AllowViewAccess(SecureObjectType.ParticipatnTab)) BindDataList();
                if (AllowViewAccess(SecureObjectType.ExpertsTab)) BindExpertsList();
                if (AllowViewAccess(SecureObjectType.PointTab)) BindPPEList();
                if (AllowViewAccess(SecureObjectType.WorkersTab)) BindPPEWorkersList();

                // With no startup value, ExpandTab is not called and no tab is expanded from this
                // branch.
                if (FormStartupItem.HasValue)
                {
                    ExpandTab(FormStartupItem.Value);
                }

                // As in the other branches, handlers are attached after binding and ExpandTab, so
                // those steps run no selection or double-click handler. Only these five trees get
                // double-click handling.
                regionDictionaryTree.AfterSelect += treeView1_AfterSelect;
                regionDictionaryTree.BeforeSelect += treeView1_BeforeSelect;
                regionDictionaryTree.NodeMouseDoubleClick += Tree_NodeMouseDoubleClick;

                hierarhyTree.AfterSelect += treeView1_AfterSelect;
                hierarhyTree.BeforeSelect += treeView1_BeforeSelect;
                hierarhyTree.NodeMouseDoubleClick += Tree_NodeMouseDoubleClick;

                ExpertsTree.NodeMouseDoubleClick += Tree_NodeMouseDoubleClick;
                ppeTree.NodeMouseDoubleClick += Tree_NodeMouseDoubleClick;
                PPEworkersTreeView.NodeMouseDoubleClick += Tree_NodeMouseDoubleClick;

                ExpertsTree.AfterSelect += treeView1_AfterSelect;
                ExpertsTree.BeforeSelect += treeView1_BeforeSelect;

                ppeTree.AfterSelect += treeView1_AfterSelect;
                ppeTree.BeforeSelect += treeView1_BeforeSelect;

                PPEworkersTreeView.AfterSelect += treeView1_AfterSelect;
                PPEworkersTreeView.BeforeSelect += treeView1_BeforeSelect;
            }
            #endregion
            
            // The base call comes last, after every mode-specific handler is in place.
            base.OnCreateControl();
        }

        /// <summary>
        /// ƒл€ формы администрировани€
        /// </summary>
        private void SelectFirstAdminTree()
        {
            // An empty admin tree, which is what remains if binding adds nothing, selects nothing.
            // The third argument is null here, where the Open* methods pass an id.
            if (adminTree.Nodes.Count > 0)
            {
                TreeNode node = adminTree.Nodes[0];
                SelectNode(adminTree, node, null);
            }
        }

        /// <summary>
        /// ‘ункци€ подключени€ событий к деревь€м
        /// </summary>
        public void AtachTreeEvents()
        {
            // The same handler is added to each of the eleven trees. Calling this twice without
            // DeAtachTreeEvents between adds it twice, and TreeVisibleChanged would then run twice
            // per change.
            hierarhyTree.VisibleChanged += TreeVisibleChanged;
            regionDictionaryTree.VisibleChanged += TreeVisibleChanged;
            ExpertsTree.VisibleChanged += TreeVisibleChanged;
            ppeTree.VisibleChanged += TreeVisibleChanged;
            PPEworkersTreeView.VisibleChanged += TreeVisibleChanged;
            treeAppeals.VisibleChanged += TreeVisibleChanged;
            treeBlanks.VisibleChanged += TreeVisibleChanged;
            treeCerts.VisibleChanged += TreeVisibleChanged;
            treeViewResults.VisibleChanged += TreeVisibleChanged;
            treeViewResultsOpus.VisibleChanged += TreeVisibleChanged;
            treeBlanksOpus.VisibleChanged += TreeVisibleChanged;

        }

        /// <summary>
        /// ‘ункци€ о отсоединени€ событий от деревьев
        /// </summary>
        public void DeAtachTreeEvents()
        {
            // Removing a handler that was never added is a no-op, so this is harmless in the admin
            // form, where AtachTreeEvents is not called by the constructor.
            hierarhyTree.VisibleChanged -= TreeVisibleChanged;
            regionDictionaryTree.VisibleChanged -= TreeVisibleChanged;
            ExpertsTree.VisibleChanged -= TreeVisibleChanged;
            ppeTree.VisibleChanged -= TreeVisibleChanged;
            PPEworkersTreeView.VisibleChanged -= TreeVisibleChanged;
            treeAppeals.VisibleChanged -= TreeVisibleChanged;
            treeBlanks.VisibleChanged -= TreeVisibleChanged;
            treeCerts.VisibleChanged -= TreeVisibleChanged;
            treeViewResults.VisibleChanged -= TreeVisibleChanged;
            treeViewResultsOpus.VisibleChanged -= TreeVisibleChanged;
            treeBlanksOpus.VisibleChanged -= TreeVisibleChanged;
        }

        /// <summary>
        /// Show без событий
        /// </summary>
        public void ShowWithDetachEvents()
        {
            // While the form is shown, child trees raise VisibleChanged. Detaching first keeps
            // TreeVisibleChanged out of that step. In the admin form, the reattach afterwards
            // leaves the eleven trees hooked, although the constructor did not hook them.
            DeAtachTreeEvents();
            base.Show();
            AtachTreeEvents();

        }

        /// <summary>
        /// The admin form never made these subscriptions, so there the removals are no-ops. This
        /// list must stay the same as the one in the constructor.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            Messages.MainTreeDelete -= Messages_MainTreeDelete;
            Messages.MainTreeInsert -= Messages_MainTreeInsert;
            Messages.MainTreeUpdate -= Messages_MainTreeUpdate;
            Messages.MainTreeInsertFlag -= Messages_MainTreeInsertFlag;
            Messages.MainTreeUpdateFlag -= Messages_MainTreeUpdateFlag;
            Messages.OnMainTreeUpdateAll -= Messages_OnMainTreeUpdateAll;
            Messages.OpenParticipantsDoubles -=Messages_OpenParticipantsDoubles;
            Messages.OpenParticipantsRegister -= Messages_OpenParticipantsRegister;
            Messages.OpenParticipantsReregisterCheck -= Messages_OpenParticipantsReregisterCheck;
            base.OnClosing(e);
        }

        #region —войства

        /// <summary>
        /// This and the properties below resolve from the container on every get and cache nothing,
        /// so each use can cost a resolve.
        /// </summary>
        protected static IThreadScopeInfo CurrentSessionScope
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IThreadScopeInfo>();
            }
        }
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }
        /// <summary>
        /// The removals in OnClosing reach the constructor's subscriptions only if the container
        /// returns the same instance both times.
        /// </summary>
        private static RBD.Client.Interfaces.IMessages Messages
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<RBD.Client.Interfaces.IMessages>();
            }
        }

        
        private static RestoreDataContainer RestoreDataPresenter
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<RestoreDataContainer>();
            }
        }


    
        private static TreeListAbstractMethod TreeListMethod
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<TreeListAbstractMethod>();
            }
        }

        protected static IMainTreeBuilder MainTreeBuilder
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IMainTreeBuilder>();
            }
        }

        #endregion

        /// <summary>
        /// ”станавливает фокус на узел администрировани€
        /// </summary>
        public void ShowAdministrativeTab_ReportValidator()
        {
            // The tab is expanded before the search, so it opens even when no node matches.
            administrativeTab.Expanded = true;

            // The validator's report is the integrity view (Controls, was spelled ReportValidator).
            // With no such node (the admin tree is bound for the admin form only) the tab is
            // still expanded but nothing is selected.
            foreach (TreeNode node in adminTree.Nodes)
            {
                TreeListDataEntity tag = node.Tag as TreeListDataEntity;
                if (tag.Type == MainTreeType.Controls)
                {
                    // The loop returns at the first Controls node, so only that one is selected.
                    SelectNode(adminTree, node);
                    return;
                }
            }
        }

        /// <summary>
        /// ќткрывает узелы с указанным в идентификатором
        /// </summary>
        /// <param name="participantItem"></param>
        /// <param name="schoolId"></param>
        public void OpenParticipant(Guid? participantItem, Guid schoolId)
        {
            // The tab stays expanded even when no node matches schoolId.
            participantTab.Expanded = true;

            var node = GetParticipoantNode(hierarhyTree.Nodes, schoolId);
            if (node != null)
            {
                // AfterSelect is detached so that setting SelectedNode does not also run
                // treeView1_AfterSelect. SelectNode is called directly instead, with the
                // participant id that the handler would not have.
                hierarhyTree.AfterSelect -= treeView1_AfterSelect;
                hierarhyTree.SelectedNode = node;
                // The form, not the tree, is passed as the first argument, unlike
                // SelectFirstAdminTree, which passes adminTree.
                SelectNode(this, node, participantItem);
                // Update repaints any invalidated part of the tree at once, before the handler is
                // reattached.
                hierarhyTree.Update();
                hierarhyTree.AfterSelect += treeView1_AfterSelect;
            }
        }

        /// <summary>
        /// ќткрывает узелы с указанным в идентификатором
        /// </summary>
        /// <param name="moyoId"></param>
        public void OpenMOYO(Guid moyoId)
        {
            regionDictTab.Expanded = true;
            // If no Region node has a Moyo child, parentNode stays null and nothing is selected,
            // but the tab stays expanded.
            TreeNode parentNode = null;

            foreach (TreeNode rootNode in regionDictionaryTree.Nodes)
            {
                // The break leaves only the inner loop. With several Region nodes (was spelled
                // Root), the Moyo child of the last one that has one wins.
                if (rootNode.Tag is TreeListDataEntity && (rootNode.Tag as TreeListDataEntity).Type == MainTreeType.Region)
                {
                    foreach (TreeNode node in rootNode.Nodes)
                    {
                        TreeListDataEntity tag = node.Tag as TreeListDataEntity;
                        if (tag != null)
                        {
                            if (tag.Type == MainTreeType.Moyo)
                            {
                                parentNode = node;
                                break;
                            }
                        }
                    }
                }
            }

            if (parentNode != null)
            {
                // Unlike OpenParticipant, the handler is reattached before SelectNode, so any
                // selection SelectNode itself makes does reach treeView1_AfterSelect.
                regionDictionaryTree.AfterSelect -= treeView1_AfterSelect;
                regionDictionaryTree.SelectedNode = parentNode;
                regionDictionaryTree.AfterSelect += treeView1_AfterSelect;
                // moyoId is not used to find the node. The Moyo group node is selected, and the id
                // is only passed on to SelectNode.
                SelectNode(this, parentNode, moyoId);
                regionDictionaryTree.Update();
            }
        }
    }
}
