/*
 * Event handlers for the main content form. They open a content view for each navigation-bar link,
 * navigation-bar group and tree message, and keep the navigation trees in sync with inserted,
 * updated and deleted records. Most menu handlers follow one sequence: build a presenter, record
 * the clicked item in SelectedItemName, store the presenter in _currentPresenter, then pass the
 * presenter's CurrentView to CreateContentControl. Tree selection, navigation-bar mouse clicks and
 * toolbar actions are first checked through GlobalEvents[FormId].CallOnVerifyGridItemEvent(); when
 * it returns false, the action is cancelled. Record messages go through TreeListMethod.GetFactory,
 * which picks one of the five trees and returns an IBaseTreeList to apply the change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.Skins;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Dictionaries;
using RBD.Client.Forms.Dictionaries.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.MVP;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.EventArgs;



namespace RBD.Client.Forms
{
    /// <summary>
    /// Основная форма приложения
    /// </summary>
    public partial class ContentForm : RbdFormBase, IContentForm, IChildOfMainForm
    {
        /// <summary>
        /// Представление, отображаемое в данный момент
        /// </summary>
        public object CurrentActiveView
        {
            // Returns the presenter of the open view, not the view control. It stays whatever was
            // last assigned to _currentPresenter.
            get { return _currentPresenter; }
        }

        /// <summary>
        /// Уникальный идентификатор окна
        /// </summary>
        public Guid FormId
        {
            // FormId is the key into GlobalEvents, so the verification checks in this file use
            // whichever value is set here at the time they run.
            get { return _formId; }
            set { _formId = value; }
        }
        /// <summary>
        /// Runs before a tree node changes. If the grid-item verification returns false, the
        /// selection is cancelled and the current node and view stay in place.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (!GlobalEvents[FormId].CallOnVerifyGridItemEvent())
                e.Cancel = true;
        }
        /// <summary>
        /// A double-click passes the clicked tree and node to SelectNode, the same call
        /// SelectFirstNode makes after a programmatic selection.
        /// </summary>
        private void Tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            SelectNode(sender, e.Node);
        }
        /// <summary>
        /// Получение доступа к глобальным событиям GlobalEvents
        /// </summary>
        public static GlobaEventsServiceManager GlobalEvents
        {
            get
            {
                // Resolved from the container on every access; no instance is cached in this
                // class.
                return WinsdorContainer.GetContainer.Resolve<GlobaEventsServiceManager>();
            }
        }

        private void navBarControl2_MouseUp(object sender, MouseEventArgs e)
        {
            // Only DevExpress DXMouseEventArgs carry a Handled flag. A plain MouseEventArgs passes
            // through without any verification.
            var args = e as DevExpress.Utils.DXMouseEventArgs;
            if (args != null)
            {
                // Marking the event handled when verification fails stops the navigation bar from
                // acting on the click.
                if (!GlobalEvents[FormId].CallOnVerifyGridItemEvent())
                    args.Handled = true;
            }
        }
        #region IContentForm Members

        /// <summary>
        /// Ссылка на безопасный объект тулбара
        /// </summary>
        public IContentToolbar Toolbar
        {
            // Exposes the designer's toolbar control through the IContentToolbar interface.
            get { return contentFormToolBar1; }
        }

        /// <summary>
        /// Метод обёртка для событий, происходящих при выборе различных элементов меню
        /// </summary>
        /// <param name="eventHandler">делегат EventHandler</param>
        private void Toolbar_OnAction(EventHandler eventHandler)
        {
            // Действие выполняется только после успешной проверки записи в гриде текущего представления
            if (GlobalEvents[FormId].CallOnVerifyGridItemEvent())
            {
                // Verification runs even when no handler is supplied; a null handler is then
                // skipped.
                if (eventHandler != null)
                {
                    eventHandler.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion
#region Designer
        private void navBarControl2_CustomDrawLink(object sender, CustomDrawNavBarElementEventArgs e)
        {
            // Custom painting for navigation-bar links. Only the link whose item name equals
            // SelectedItemName is drawn here; every other link keeps default drawing because
            // e.Handled stays false.
            NavLinkInfoArgs drawArgs = e.ObjectInfo as NavLinkInfoArgs;
            Skin skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);

            string skinGroupPanel = CommonSkins.SkinGroupPanel;

            SkinElement panStyle = skin[skinGroupPanel];
            // Paints the skin's group-panel image over the link bounds as a highlight, then draws
            // the caption centred both ways on top of it.
            if (drawArgs.Link.Item.Name == SelectedItemName)
            {
                Image img = panStyle.Image.Image;
                e.Graphics.DrawImage(img, drawArgs.Bounds);
                StringFormat drawFormat = new StringFormat();
                drawFormat.LineAlignment = StringAlignment.Center;
                drawFormat.Alignment = StringAlignment.Center;
                e.Appearance.DrawString(e.Cache, drawArgs.Link.Caption, drawArgs.CaptionRectangle, drawFormat);
                // Setting Handled stops the default painter from drawing over the highlight.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reached from a group change, not a link click, so there is no sender and navBarItem3 is
        /// marked as the selected item explicitly.
        /// </summary>
        private void OpenFederal()
        {
            var presenter = new RegionsDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(navBarItem3);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        /// <summary>
        /// The title is fixed in Admin startup mode and otherwise includes the group caption. The
        /// federal group always rebuilds its view. Each tree group selects its first node only when
        /// that tree's Visible is false; for example, activating regionDictTab while
        /// regionDictionaryTree is visible changes only the title.
        /// </summary>
        private void navBarControl2_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            this.Text = FormStartupItem == ContentFormStartup.Admin ? "Администрирование" :
                                                        string.Format("Сбор РБД: {0}",
                                                                      e.Group.Caption);
            if (e.Group == federalDictionariesTab)
            {
                OpenFederal();
            }
            else if (e.Group == regionDictTab && !regionDictionaryTree.Visible)
            {
                SelectFirstNode(regionDictionaryTree);
            }
            else if (e.Group == administrativeTab && !adminTree.Visible)
            {
                SelectFirstNode(adminTree);
            }
            else if (e.Group == participantTab && !hierarhyTree.Visible)
            {
                SelectFirstNode(hierarhyTree);
            }
            else if (e.Group == expertsTab && !ExpertsTree.Visible)
            {
                SelectFirstNode(ExpertsTree);
            }
            else if (e.Group == ppeTab && !ppeTree.Visible)
            {
                SelectFirstNode(ppeTree);
            }
            else if (e.Group == workersTab && !PPEworkersTreeView.Visible)
            {
                SelectFirstNode(PPEworkersTreeView);
            }
            else if (e.Group == ApealsTab && !treeAppeals.Visible)
            {
                SelectFirstNode(treeAppeals);
            }
            else if (e.Group == blanksTab && !treeBlanks.Visible)
            {
                SelectFirstNode(treeBlanks);
            }
            else if (e.Group == blanksOpusTab && !treeBlanksOpus.Visible)
            {
                SelectFirstNode(treeBlanksOpus);
            }
            else if (e.Group == resultsTab && !treeViewResults.Visible)
            {
                SelectFirstNode(treeViewResults);
            }
            else if (e.Group == resultsOpusTab && !treeViewResultsOpus.Visible)
            {
                SelectFirstNode(treeViewResultsOpus);
            }
            else if (e.Group == certsTab && !treeCerts.Visible)
            {
                SelectFirstNode(treeCerts);
            }
        }

        // Select first node if exist in specified TreeView.
        private void SelectFirstNode(TreeView tree)
        {
            // If the tree has no node with data, nothing is selected and the content view is left
            // as it was.
            var firstNodeWithData = this.GetFirstNodeWithData(tree.Nodes);
            if (firstNodeWithData != null)
            {
                // Setting SelectedNode raises the tree's BeforeSelect/AfterSelect events.
                // SelectNode then receives tree.SelectedNode, so if BeforeSelect cancelled the
                // change, the node that was already selected is passed instead.
                tree.SelectedNode = firstNodeWithData;
                this.SelectNode(tree, tree.SelectedNode);
            }
        }

        private IUserPrincipal UserPrincipal()
        {
            // Resolved from the container on each call.
            return WinsdorContainer.GetContainer.Resolve<IUserPrincipal>();
        }

        /// <summary>
        /// Delegates the view-permission check for a secure object type to the current user
        /// principal.
        /// </summary>
        private bool AllowViewAccess(SecureObjectType secureObject)
        {
            return UserPrincipal().AllowViewAccess(secureObject);
        }

        private void navBarItem17_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Same presenter/select/store/create sequence as the other dictionary links, here for
            // the townships dictionary.
            var presenter = new TownshipsDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }
        private void SetSelectedMenuItem(object sender)
        {
            // A sender that is not a NavBarItem leaves SelectedItemName unchanged, so the previous
            // highlight remains.
            var item = sender as NavBarItem;
            if (item != null)
                SelectedItemName = item.Name;
        }

        private void BreakMenuItemsSelection()
        {
            // Refresh repaints the navigation bar, and CustomDrawLink redraws the highlight from
            // the current SelectedItemName; the name itself is not changed here.
            navBarControl2.Refresh();
        }

        private void Messages_MainTreeUpdateFlag(object sender, CustomEventArgsMessage<ActiveRecordBase> e)
        {
            // The factory chooses the tree and list helper from the record's type. The count
            // carried by the message is passed to Update, with the flag set to true.
            IBaseTreeList item = TreeListMethod.GetFactory(e.Argument, regionDictionaryTree, hierarhyTree, ppeTree, ExpertsTree, PPEworkersTreeView);
            item.Update(this, e.Count, true);
        }

        private void Messages_MainTreeInsertFlag(object sender, CustomEventArgs<ActiveRecordBase> e)
        {
            IBaseTreeList item = TreeListMethod.GetFactory(e.Argument, regionDictionaryTree, hierarhyTree, ppeTree, ExpertsTree, PPEworkersTreeView);
            // Same insert as Messages_MainTreeInsert, but with the extra flag set to true.
            item.Insert(this, true);
        }

        private void Messages_MainTreeUpdate(object sender, CustomEventArgs<ActiveRecordBase> e)
        {
            MainTreeUpdate(e.Argument);
        }

        /// <summary>
        /// Updates a tree node's title and count. A school node gets its code and participant
        /// count; the method then recurses for the school's government so that node's school count
        /// is refreshed too, and clears the participants tree. Records of any other type return
        /// without updating, although the tree helper has already been resolved.
        /// </summary>
        private void MainTreeUpdate(ActiveRecordBase item)
        {
            IBaseTreeList treeItem = TreeListMethod.GetFactory(item, regionDictionaryTree,
                                                               hierarhyTree, ppeTree, ExpertsTree, PPEworkersTreeView);
            string title;
            int count;
            if (item is RbdSchools)
            {
                var school = item as RbdSchools;
                title = school.SchoolCode.ToString();
                // The participant count is fetched by school Id rather than read from the school
                // object.
                count = RbdSchools.ParticipantsCountInSchool(school.Id);
                MainTreeUpdate(school.Government);
                MainTreeBuilder.ClearPartisipantsTree();
            }
            else if (item is RbdGovernments)
            {
                var government = item as RbdGovernments;
                title = government.GovernmentCode.ToString();
                // SchoolCount is cast to int before being passed to the tree update.
                count = (int)government.SchoolCount;
            }
            else return;

            // Shared by the school and government branches; reached only after title and count are
            // both set.
            treeItem.Update(this, title, count);
        }

        private void Messages_MainTreeInsert(object sender, CustomEventArgs<ActiveRecordBase> e)
        {
            IBaseTreeList item = TreeListMethod.GetFactory(e.Argument, regionDictionaryTree, hierarhyTree, ppeTree, ExpertsTree, PPEworkersTreeView);
            item.Insert(this);
        }

        private void Messages_MainTreeDelete(object sender, CustomEventArgs<ActiveRecordBase> e)
        {
            // Отключение обработчиков событий дерева
            regionDictionaryTree.AfterSelect -= treeView1_AfterSelect;
            // AfterSelect and BeforeSelect are detached on all five trees so that selection
            // changes caused by removing nodes do not trigger verification or open views. There is
            // no try/finally, so if Delete throws, the handlers stay detached.
            regionDictionaryTree.BeforeSelect -= treeView1_BeforeSelect;
            hierarhyTree.AfterSelect -= treeView1_AfterSelect;
            hierarhyTree.BeforeSelect -= treeView1_BeforeSelect;
            ExpertsTree.AfterSelect -= treeView1_AfterSelect;
            ExpertsTree.BeforeSelect -= treeView1_BeforeSelect;
            ppeTree.AfterSelect -= treeView1_AfterSelect;
            ppeTree.BeforeSelect -= treeView1_BeforeSelect;
            PPEworkersTreeView.AfterSelect -= treeView1_AfterSelect;
            PPEworkersTreeView.BeforeSelect -= treeView1_BeforeSelect;

            IBaseTreeList item = TreeListMethod.GetFactory(e.Argument, regionDictionaryTree, hierarhyTree, ppeTree, ExpertsTree, PPEworkersTreeView);
            item.Delete(this);

            // Включение обработчиков событий дерева
            regionDictionaryTree.AfterSelect += treeView1_AfterSelect;
            regionDictionaryTree.BeforeSelect += treeView1_BeforeSelect;
            hierarhyTree.AfterSelect += treeView1_AfterSelect;
            hierarhyTree.BeforeSelect += treeView1_BeforeSelect;
            ExpertsTree.AfterSelect += treeView1_AfterSelect;
            ExpertsTree.BeforeSelect += treeView1_BeforeSelect;
            ppeTree.AfterSelect += treeView1_AfterSelect;
            ppeTree.BeforeSelect += treeView1_BeforeSelect;
            PPEworkersTreeView.AfterSelect += treeView1_AfterSelect;
            PPEworkersTreeView.BeforeSelect += treeView1_BeforeSelect;
        }

        /// <summary>
        /// Views opened by message do not call SetSelectedMenuItem, so the highlighted navigation
        /// link stays as it was.
        /// </summary>
        private void Messages_OpenParticipantsReregisterCheck(object sender, EventArgs e)
        {
            var presenter = new ReregistrationCheckPresenter(typeof(ReregistrationCheck));
            _currentPresenter = presenter;
            // These views are created as UserControlBase, while the dictionary views use
            // UserControl.
            CreateContentControl<UserControlBase>(presenter.CurrentView);
        }

        private void Messages_OpenParticipantsRegister(object sender, EventArgs e)
        {
            var presenter = new ExamRegistratorPresenter(typeof(ExamRegistratorControl));
            _currentPresenter = presenter;
            CreateContentControl<UserControlBase>(presenter.CurrentView);
        }

        private void Messages_OpenParticipantsDoubles(object sender, EventArgs e)
        {
            var presenter = new ParticipantDublicationExPresenter(typeof(ParticipantDublicationControl));
            _currentPresenter = presenter;
            CreateContentControl<UserControlBase>(presenter.CurrentView);
        }
        
        /// <summary>
        /// Переформирует набор кнопок на тулбаре для текущего активного представления
        /// </summary>
        /// <param name="view"></param>
        private void RebuDtoBaseolbar(UserControl view)
        {
            // Only views that implement IContentToolbarDispatcher replace the toolbar
            // subscriptions. The old subscriptions are removed first so the previous view's
            // handlers do not fire with the new ones. Other views keep the existing subscriptions,
            // but button visibility is adjusted in every case.
            var contentFormToolbarDispatcher = view as IContentToolbarDispatcher;
            if (contentFormToolbarDispatcher != null)
            {
                Toolbar.UnsubscribeToolbar();
                contentFormToolbarDispatcher.SubscribeToEvents();
            }

            Toolbar.FixToolbarbuttonVisibility();
        }

        private void navBarItem4_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Every dictionary link builds its own presenter type but shows it in
            // CommonDictionaryControl.
            var presenter = new StudyDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void navBarItem20_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the exams dictionary and highlights the clicked link.
            var presenter = new ExamsDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void nbiStreetTypes_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the street types dictionary; the presenter replaces any previous one in
            // _currentPresenter.
            var presenter = new StreetTypesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void nbiBuildingTypes_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the building types dictionary with the shared dictionary control.
            var presenter = new BuildingTypesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void nbiAdressTypes_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the address types dictionary with the shared dictionary control.
            var presenter = new AdressTypesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void navBarItem21_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the waves dictionary and marks the clicked item for CustomDrawLink.
            var presenter = new WavesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void citizenshipNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the citizenship dictionary using the same sequence.
            var presenter = new CitizenshipDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void sWorkerRolesNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the worker roles dictionary using the same sequence.
            var presenter = new SWorkerRolesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void navBarItem1_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the expert categories dictionary using the same sequence.
            var presenter = new ExpertCategoriesDictionaryPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        private void navBarItem16_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the certificate statuses dictionary. SelectedItemName is set before the view
            // is created, so the next repaint highlights this link.
            var presenter = new CertificateStatusesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = presenter;
            CreateContentControl<UserControl>(presenter.CurrentView);
        }

        // Dispose(bool) is the designer's (ContentForm.Designer.cs).

        #endregion
    }
}
