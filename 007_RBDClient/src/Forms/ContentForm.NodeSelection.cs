/*
 * Turns a selection in the navigation tree, or a click on a side-menu link, into the content shown
 * in the form's container panel. SelectNode reads the TreeListDataEntity tag of the chosen node
 * and switches on its Type. Depending on the case it builds a new presenter and view, reuses the
 * current presenter of the same class with the node's codes, or opens a modal dialog. The
 * form-wide _currentPresenter field carries the active presenter from one selection to the next
 * and decides whether a new view is needed. CreateContentControl swaps a view into pContainer, and
 * the menu handlers send a freshly built presenter's view through it. GetParticipoantNode finds a
 * participant node in the tree by its OyCode.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Controls;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Forms.Controls.MVP;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using RBD.Client.Forms.Dictionaries;
using RBD.Client.Forms.Dictionaries.MVP;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Common.Enums;
using RBD.Common;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.Export.MVP;
using RBD.Client.Forms.Dialogs.Export;
using RBD.Client.Forms.Import;
using RBD.Client.Forms.Import.MVP;

namespace RBD.Client.Forms
{
    /// <summary>
    /// Форма с грифом (оболочка для контента)
    /// </summary>
    public partial class ContentForm : FormCommon.RbdFormBase, MVP.IContentForm
    {
        #region Методы

        /// <summary>
        /// Обработка выбора узла дерева
        /// </summary>
        private void SelectNode(object sender, TreeNode node, object param = null)
        {
            // Tree highlighting is reset first and then the chosen node is painted. This happens
            // even when the tag is missing or its Type has no case below; the content panel then
            // stays as it was.
            BreakTreeSelections(sender);
            node.BackColor = SelectedNodeBackColor;
            // A node whose Tag is not a TreeListDataEntity, including a null Tag, leaves tag null
            // and skips the whole switch.
            var tag = node.Tag as TreeListDataEntity;
            // view stays null when an existing presenter is reused, when a dialog is shown, or
            // when no case matches. Only a non-null view reaches CreateContentControl at the end,
            // so a reused presenter keeps the control already in the panel.
            UserControl view = null;

            if (tag != null)
            {
                switch (tag.Type)
                {
                    // The Region, Moyo, ATE, OrgRoles and RegionPpoi cases build a new presenter
                    // and view on every selection, even when the current presenter is of the same
                    // class.
                    case MainTreeType.Region:
                        var regPresenter = new RegionCardPresenter(typeof(RegionCardControl), tag.Region);
                        _currentPresenter = regPresenter;
                        view = regPresenter.CurrentView;
                        break;
                    case MainTreeType.Moyo:
                        var moyoPresenter = new MOYOCardPresenter(typeof(RBD.Client.Forms.Controls.MOYOCardControl), tag.Region);
                        view = moyoPresenter.CurrentView;
                        // param as Guid? yields null for a null param or any non-Guid value. A
                        // plain tree click, which passes no param, therefore sets FocusedRowId to
                        // null here.
                        moyoPresenter.FocusedRowId = param as Guid?;
                        _currentPresenter = moyoPresenter;
                        break;
                    case MainTreeType.ATE:
                        var atePresenter = new ATECardPresenter(typeof(RBD.Client.Forms.Controls.ATECardControl), tag.Region);
                        _currentPresenter = atePresenter;
                        view = atePresenter.CurrentView;
                        atePresenter.FocusedRowId = param as Guid?;
                        break;
                    case MainTreeType.OrgRoles:
                        var orgRolesPresenter = new OrganizationRolesCardPresenter(typeof(RBD.Client.Forms.Controls.OrganizationRolesCardControl));
                        _currentPresenter = orgRolesPresenter;
                        view = orgRolesPresenter.CurrentView;
                        orgRolesPresenter.FocusedRowId = param as Guid?;
                        break;
                    case MainTreeType.RegionPpoi:
                        var ppoiPresenter = new PPOICardPresenter(typeof(PPOICardControl), tag.Region);
                        _currentPresenter = ppoiPresenter;
                        // Unlike the neighbouring cases, FocusedRowId is not touched when param is
                        // null.
                        if (param != null)
                            ppoiPresenter.FocusedRowId = param as Guid?;
                        view = ppoiPresenter.CurrentView;
                        break;
                    case MainTreeType.RBD_GOVERNMENTS:
                    case MainTreeType.MoyOy:
                        // Both node types share one YOCardPresenter. A current YOCardPresenter is
                        // reinitialized in place, even one that was built for a RegionAte or
                        // ActadRegionContent node, and the panel keeps its control.
                        var yoPresenter = _currentPresenter as YOCardPresenter;
                        if (yoPresenter == null)
                        {
                            // MoyoCode goes in the third constructor argument here. The RegionAte
                            // branch below passes null there and puts MoyoCode fourth, and its
                            // ReInitialize call follows the same layout.
                            yoPresenter = new YOCardPresenter(typeof(RBD.Client.Forms.Controls.YOCardControl), tag.Region, tag.MoyoCode);
                            _currentPresenter = yoPresenter;
                            view = yoPresenter.CurrentView;
                            yoPresenter.FocusedRowId = param as Guid?;
                        }
                        else
                        {
                            // FocusedRowId is assigned before ReInitialize, so the new value is
                            // already set while ReInitialize runs.
                            yoPresenter.FocusedRowId = param as Guid?;
                            yoPresenter.ReInitialize(tag.Region, tag.MoyoCode);
                        }

                        break;
                    case MainTreeType.ActadRegionContent:
                    case MainTreeType.RegionAte:
                        yoPresenter = _currentPresenter as YOCardPresenter;
                        if (yoPresenter == null)
                        {
                            // This group sets no FocusedRowId, so param has no effect for these
                            // nodes.
                            yoPresenter = new YOCardPresenter(typeof(RBD.Client.Forms.Controls.YOCardControl), tag.Region, null, tag.MoyoCode);
                            _currentPresenter = yoPresenter;
                            view = yoPresenter.CurrentView;
                        }
                        else
                        {
                            yoPresenter.ReInitialize(tag.Region, null, tag.MoyoCode);
                        }
                        break;
                    case MainTreeType.Participant:
                        // While a doubles-merge presenter is current, a participant node only
                        // hands its MoyoCode and OyCode to that presenter and leaves the switch
                        // with view null. The merge view stays on screen and is not replaced by
                        // the participants list.
                        var mergePresenter = _currentPresenter as ParticipantsDoublesMergePresenter;
                        if (mergePresenter != null)
                        {
                            mergePresenter.SetParameters(tag.MoyoCode, tag.OyCode);
                            break;
                        }

                        var yoParticipantsPresenter = _currentPresenter as ParticipantsPresenter;
                        if (yoParticipantsPresenter == null)
                        {
                            // FullPreview is hidden only when a new view is built. The reuse
                            // branch leaves the toolbar as it is, and the same pattern repeats in
                            // the cases below.
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            // The focused row goes in as a constructor argument here, and the same
                            // Guid? is passed to ReInitialize on reuse.
                            yoParticipantsPresenter = new ParticipantsPresenter(typeof(RBD.Client.Forms.Controls.ParticipantsControl), tag.Region, tag.MoyoCode, tag.OyCode, param as Guid?);
                            _currentPresenter = yoParticipantsPresenter;
                            view = yoParticipantsPresenter.CurrentView;
                        }
                        else
                        {
                            yoParticipantsPresenter.ReInitialize(tag.Region, tag.MoyoCode, tag.OyCode, param as Guid?);
                        }

                        break;
                    case MainTreeType.Appeals:
                        // Appeals need only MoyoCode and OyCode. Region is not passed either to
                        // the constructor or to ReInitialize.
                        var appealPresenter = _currentPresenter as ParticipantsAppealPresenter;
                        if (appealPresenter == null)
                        {
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            appealPresenter = new ParticipantsAppealPresenter(typeof(RBD.Client.Forms.Controls.ParticipantsAppealControl), tag.MoyoCode, tag.OyCode);
                            _currentPresenter = appealPresenter;
                            view = appealPresenter.CurrentView;
                        }
                        else
                        {
                            appealPresenter.ReInitialize(tag.MoyoCode, tag.OyCode);
                        }
                        break;
                    case MainTreeType.Results:
                        var orgRolesAnswersPresenter = _currentPresenter as ParticipantsAnswerPresenter;
                        // Subject and essay (Opus) answers share one presenter class and are told
                        // apart by TestTypeCode. A current presenter is reused here unless it is
                        // the essay one, so moving between the two answers nodes always builds
                        // a new view.
                        if (orgRolesAnswersPresenter == null
                            || orgRolesAnswersPresenter.TestTypeCode == TestTypeCode.Opus)
                        {
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            // The test type is fixed at construction and ReInitialize takes only
                            // MoyoCode and OyCode. For that reason a presenter with the wrong test
                            // type is replaced rather than reinitialized.
                            orgRolesAnswersPresenter = new ParticipantsAnswerPresenter(typeof(ParticipantsAnswersControl), tag.MoyoCode, tag.OyCode, TestTypeCode.Ege);
                            _currentPresenter = orgRolesAnswersPresenter;
                            view = orgRolesAnswersPresenter.CurrentView;
                        }
                        else
                        {
                            orgRolesAnswersPresenter.ReInitialize(tag.MoyoCode, tag.OyCode);
                        }
                        break;
                    case MainTreeType.ResultsOpus: // the essay results (was spelled OrgRolesAnswersMathLevel)
                        orgRolesAnswersPresenter = _currentPresenter as ParticipantsAnswerPresenter;
                        // The presenter is reused only when it already shows the essay; any other
                        // answers presenter is replaced, so the view's test type always matches
                        // the node.
                        if (orgRolesAnswersPresenter == null
                            || orgRolesAnswersPresenter.TestTypeCode != TestTypeCode.Opus)
                        {
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            orgRolesAnswersPresenter = new ParticipantsAnswerPresenter(typeof(ParticipantsAnswersControl), tag.MoyoCode, tag.OyCode, TestTypeCode.Opus);
                            _currentPresenter = orgRolesAnswersPresenter;
                            view = orgRolesAnswersPresenter.CurrentView;
                        }
                        else
                        {
                            orgRolesAnswersPresenter.ReInitialize(tag.MoyoCode, tag.OyCode);
                        }
                        break;
                    case MainTreeType.CertResults:
                        // Example: with a certs presenter already current, selecting another
                        // CertResults node calls ReInitialize with that node's MoyoCode, OyCode
                        // and param. view stays null and the same control remains in the panel.
                        var certsPresenter = _currentPresenter as ParticipantsCertsPresenter;
                        if (certsPresenter == null)
                        {
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            certsPresenter = new ParticipantsCertsPresenter(typeof(ParticipantsCertsControl),
                                                                            tag.MoyoCode, tag.OyCode, param as Guid?);
                            _currentPresenter = certsPresenter;
                            view = certsPresenter.CurrentView;
                        }
                        else
                        {
                            certsPresenter.ReInitialize(tag.MoyoCode, tag.OyCode, param as Guid?);
                        }
                        break;
                    case MainTreeType.Blanks:
                        var orgBlankCodesPresenter = _currentPresenter as ParticipantsBlanksPresenter;
                        // Same rule as the answers nodes: an essay blanks presenter is never
                        // reused for this node, so moving between the two blanks nodes builds a
                        // new view.
                        if (orgBlankCodesPresenter == null
                            || orgBlankCodesPresenter.TestTypeCode == TestTypeCode.Opus)
                        {
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            // As with answers, TestTypeCode.Ege is fixed at construction, and the
                            // reuse branch passes only the two codes.
                            orgBlankCodesPresenter = new ParticipantsBlanksPresenter(typeof(ParticipantsBlanksControl),
                                                                                     tag.MoyoCode, tag.OyCode, TestTypeCode.Ege);
                            _currentPresenter = orgBlankCodesPresenter;
                            view = orgBlankCodesPresenter.CurrentView;
                        }
                        else
                        {
                            orgBlankCodesPresenter.ReInitialize(tag.MoyoCode, tag.OyCode);
                        }
                        break;
                    case MainTreeType.BlanksOpus: // the essay blanks (was spelled OrgRolesBlanksMathLevel)
                        orgBlankCodesPresenter = _currentPresenter as ParticipantsBlanksPresenter;
                        // The presenter is reused only when the current blanks presenter is the
                        // essay one.
                        if (orgBlankCodesPresenter == null
                            || orgBlankCodesPresenter.TestTypeCode != TestTypeCode.Opus)
                        {
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            orgBlankCodesPresenter = new ParticipantsBlanksPresenter(typeof(ParticipantsBlanksControl),
                                                                                     tag.MoyoCode, tag.OyCode, TestTypeCode.Opus);
                            _currentPresenter = orgBlankCodesPresenter;
                            view = orgBlankCodesPresenter.CurrentView;
                        }
                        else
                        {
                            orgBlankCodesPresenter.ReInitialize(tag.MoyoCode, tag.OyCode);
                        }
                        break;
                    case MainTreeType.Ppe:
                        // Follows the YO pattern: a current PPECardPresenter gets FocusedRowId
                        // first and ReInitialize second, otherwise a new one is built with Region
                        // and MoyoCode.
                        var ppePresenter = _currentPresenter as PPECardPresenter;
                        if (ppePresenter == null)
                        {
                            ppePresenter = new PPECardPresenter(typeof(RBD.Client.Forms.Controls.PPECardControl), tag.Region, tag.MoyoCode);
                            _currentPresenter = ppePresenter;
                            view = ppePresenter.CurrentView;
                            ppePresenter.FocusedRowId = param as Guid?;
                        }
                        else
                        {
                            ppePresenter.FocusedRowId = param as Guid?;
                            ppePresenter.ReInitialize(tag.Region, tag.MoyoCode);
                        }
                        break;
                    case MainTreeType.PanelPPEWorker:
                        var ppePersPresenter = _currentPresenter as PPEWorkersCardPresenter;
                        if (ppePersPresenter == null)
                        {
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            // Built through the static Create method rather than a constructor. On
                            // reuse the Guid? from param goes to ReInitialize along with Region
                            // and MoyoCode.
                            ppePersPresenter = PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl), tag.Region, tag.MoyoCode, param as Guid?);
                            _currentPresenter = ppePersPresenter;
                            view = ppePersPresenter.CurrentView;
                        }
                        else
                        {
                            ppePersPresenter.ReInitialize(tag.Region, tag.MoyoCode, param as Guid?);
                        }
                        break;
                    case MainTreeType.ExpertBySubject:
                    case MainTreeType.ExpertByMoyo:
                    case MainTreeType.ExpertByAte:
                    case MainTreeType.SearchExpertEge:
                        // Four expert node types share one ExpertsCardPresenter. Moving among them
                        // reinitializes it with the node's Region, Subject, MoyoCode and AreaId
                        // instead of rebuilding the view.
                        var expertsPresenter = _currentPresenter as ExpertsCardPresenter;
                        if (expertsPresenter == null)
                        {
                            expertsPresenter = new ExpertsCardPresenter(typeof(RBD.Client.Forms.Controls.ExpertsCardControl), tag.Region, tag.Subject, tag.MoyoCode, tag.AreaId);
                            _currentPresenter = expertsPresenter;
                            view = expertsPresenter.CurrentView;
                        }
                        else
                        {
                            expertsPresenter.ReInitialize(tag.Region, tag.Subject, tag.MoyoCode, tag.AreaId);
                        }
                        break;
                    case MainTreeType.UsersKeys: // built by BindAdminTree as the UsersKeys node (network users)
                        // The users view comes from a factory, and a new presenter is created on
                        // every selection.
                        var usersPresenter =
                            RBD.Client.Forms.Controls.MVP.Administrative.UsersViewPresenterFactory.CreatePresenter(
                                typeof(RBD.Client.Forms.Controls.UsersViewControl));
                        _currentPresenter = usersPresenter;
                        view = usersPresenter.CurrentView;
                        break;
                    case MainTreeType.Role:
                        var rolesPresenter = new RolesViewPresenter(typeof(RBD.Client.Forms.Controls.RolesViewSborControl));
                        _currentPresenter = rolesPresenter;
                        view = rolesPresenter.CurrentView;
                        break;
                    case MainTreeType.Audit:
                        var auditPresenter = new AuditViewPresenter(typeof(RBD.Client.Forms.Controls.AuditViewControl));
                        _currentPresenter = auditPresenter;
                        view = auditPresenter.CurrentView;
                        break;
                    case MainTreeType.RestoreData:
                        // RestoreDataPresenter is taken from the form rather than built here. Its
                        // View goes into the panel directly and view stays null, so
                        // CreateContentControl is not called a second time below.
                        CreateContentControl(RestoreDataPresenter.View);
                        _currentPresenter = RestoreDataPresenter;

                        break;
                    case MainTreeType.DeletedIis:
                        // This variable is shared with the DeletedObject case below, because all
                        // switch sections share one scope. Here the object type is fixed to
                        // SecureObjectType.LocalIi.
                        RBD.Client.MVP.Presenter<IDeletedObjectsView, UserControl> presenter = new Forms.Controls.MVP.DeletedObjects.DropoutParticipantPresenter(typeof(RBD.Client.Forms.Controls.DropoutParticipantControl), SecureObjectType.LocalIi);
                        if (presenter != null)
                        {
                            view = presenter.CurrentView;
                            _currentPresenter = presenter;
                        }
                        break;
                    case MainTreeType.DeletedObject: // built by BindAdminTree as the restorable object types under the DeletedObject node
                        // When tag.Data has a value it is cast to SecureObjectType, otherwise null
                        // is passed. If the factory returns null, view and _currentPresenter stay
                        // unchanged and the panel keeps its previous content.
                        presenter = Forms.Controls.MVP.DeletedObjects.DeletedObjectsPresenterFactory.Create(
                            typeof(RBD.Client.Forms.Controls.DeletedObjectsControl), tag.Data.HasValue ? (SecureObjectType?)tag.Data.Value : null);
                        if (presenter != null)
                        {
                            view = presenter.CurrentView;
                            _currentPresenter = presenter;
                        }
                        break;
                    case MainTreeType.Updater:
                        // Updater and Backup show modal dialogs owned by this form and set neither
                        // view nor _currentPresenter. The panel and the active presenter are the
                        // same after the dialog closes.
                        var updaterPresenter = new UpdaterDialogPresenter(typeof(UpdaterDialog));
                        updaterPresenter.CurrentView.ShowDialog(this);
                        break;
                    case MainTreeType.Controls:
                        var integrityPresenter = new RBD.Client.Forms.Controls.MVP.IntegrityViewPresenter(typeof(RBD.Client.Forms.Controls.IntegrityViewControl));
                        _currentPresenter = integrityPresenter;
                        view = integrityPresenter.CurrentView;
                        break;
                    case MainTreeType.Connection:
                        // The connection editor becomes _currentPresenter but yields no view, and
                        // the panel keeps its previous control. Because it replaces the current
                        // presenter, the next selection of a reusable node type finds no presenter
                        // of its class and builds a new view.
                        var connPresenter = new ConnectionEditorPresenter(typeof(ConnectionEditorDialog));
                        _currentPresenter = connPresenter;
                        connPresenter.ShowForm(Parent);
                        break;
                    case MainTreeType.Backup:
                        var backupPresenter = new LocalBackupPresenter(typeof(LocalBackupDialog));
                        backupPresenter.CurrentView.ShowDialog(this);
                        break;
                    case MainTreeType.TechPortal: // built by BindAdminTree as the TechPortal node
                        var updateSettingsPresenter = new RBD.Client.Forms.Controls.AutomaticUpdate.MVP.TechPortalSettingsPresenter(typeof(RBD.Client.Forms.Controls.AutomaticUpdate.TechPortalSettingsControl));
                        _currentPresenter = updateSettingsPresenter;
                        view = updateSettingsPresenter.CurrentView;
                        break;
                    case MainTreeType.AppSettings:
                        var appSettingsPresenter = new RBD.Client.Forms.Controls.MVP.AppSettingsViewPresenter(typeof(RBD.Client.Forms.Controls.AppSettingsViewControl));
                        _currentPresenter = appSettingsPresenter;
                        view = appSettingsPresenter.CurrentView;
                        break;
                    case MainTreeType.BigBrother: // built by BindAdminTree as the BigBrother node
                            // A new action-log presenter and view are built on each selection.
                            var action = new RBD.Client.Forms.Controls.MVP.UserActionLogViewPresenter(
                                typeof(UserActionLogViewControl));
                            _currentPresenter = action;
                            view = action.CurrentView;
                        break;
                    case MainTreeType.CertificatePrint:
                        // Reuse here does nothing: an existing CertificateCardPresenter is neither
                        // reinitialized nor shown again, so selecting the node a second time
                        // leaves the view untouched.
                        var certificacePresenter = _currentPresenter as CertificateCardPresenter;
                        if (certificacePresenter == null)
                        {
                            Toolbar.HideElement(ContentToolbarActions.FullPreview);
                            certificacePresenter = new CertificateCardPresenter(typeof(RBD.Client.Forms.Controls.CertificatesCardControl));
                            _currentPresenter = certificacePresenter;
                            view = certificacePresenter.CurrentView;
                        }
                        break;
                }
            }
            if (view != null)
            {
                CreateContentControl(view);
            }
        }

       

        /// <summary>
        /// AfterSelect passes no param, so a user's click never carries a row to focus. Focusing a
        /// row needs a direct SelectNode call with a Guid.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectNode(sender, e.Node);
        }

        /// <summary>
        /// Generic over UserControl so that any view type can be shown. After it runs the panel
        /// holds at most one content control, or none if the view was disposed.
        /// </summary>
        public void CreateContentControl<TU>(TU view) where TU : UserControl
        {

            // Clearing first keeps only one view in the panel. Controls.Clear detaches the old
            // control without disposing it.
            pContainer.Controls.Clear();

            // The panel's size is copied before Dock = Fill takes over, so the view starts out at
            // the panel's dimensions.
            view.Width = pContainer.Width;
            view.Height = pContainer.Height;

            view.Dock = DockStyle.Fill;

            view.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // A disposed view is not added. A message box is shown instead, and the panel stays
            // empty because it was already cleared above.
            var isDisposed = view.IsDisposed;


            if (!isDisposed)
            {
                pContainer.Controls.Add(view);
                // RebuDtoBaseolbar is called with the view only after the view has been added to
                // the panel.
                RebuDtoBaseolbar(view);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "Форма устарела. откройте форму в новом окне.");

            }

            // Runs in both branches, so tree selections as well as menu clicks end by clearing the
            // menu selection state.
            BreakMenuItemsSelection();
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first matching node. It checks each node
        /// before descending into that node's children, then moves on to the next sibling.
        /// </summary>
        private static TreeNode GetParticipoantNode(TreeNodeCollection nodes, Guid school)
        {
            foreach (TreeNode node in nodes)
            {
                if (node != null)
                {
                    var entity = node.Tag as TreeListDataEntity;
                    // Children are searched only under nodes whose Tag is a TreeListDataEntity. A
                    // node with any other tag is skipped together with its whole subtree.
                    if (entity != null)
                    {
                        // Example: for Region > Moyo > Participant(OyCode = X) with school = X,
                        // the Region and Moyo nodes fail the test, the recursion reaches the
                        // participant, and that node is returned up through both levels.
                        if (entity.Type == MainTreeType.Participant && entity.OyCode == school)
                            return node;

                        var childNode = GetParticipoantNode(node.Nodes, school);
                        if (childNode != null)
                            return childNode;
                    }
                }

            }
            // Reached for an empty collection or when no Participant node with this OyCode exists
            // anywhere below.
            return null;
        }

        #region Справочники

        private void navBarItem3_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Each dictionary link builds a new presenter over the shared CommonDictionaryControl
            // view type. Nothing is reused between clicks, so every click rebuilds the view.
            var regionsDictPresenter = new RegionsDictionaryControlPresenter(typeof(CommonDictionaryControl));
            // SetSelectedMenuItem runs before CreateContentControl, and CreateContentControl ends
            // by calling BreakMenuItemsSelection, so both act on the menu in that order.
            SetSelectedMenuItem(sender);
            // Replacing _currentPresenter means a later tree selection of a reusable node type
            // finds no presenter of its class and builds a new view rather than reinitializing.
            _currentPresenter = regionsDictPresenter;
            CreateContentControl(regionsDictPresenter.CurrentView);
        }
        private void navBarItem5_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var townTypesPresenter = new TownTypesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = townTypesPresenter;
            CreateContentControl(townTypesPresenter.CurrentView);
        }

        private void navBarDatLockDates_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Same build, mark, set-current and show sequence as the other dictionary links, with
            // the dates dictionary presenter.
            var DatLockDatesPresenter = new DatLockDatesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = DatLockDatesPresenter;
            CreateContentControl(DatLockDatesPresenter.CurrentView);
        }

        private void navBarItem6_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var schoolTypesPresenter = new SchoolTypesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = schoolTypesPresenter;
            CreateContentControl(schoolTypesPresenter.CurrentView);
        }
        private void navBarItem7_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var schoolKindsPresenter = new SchoolKindsDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = schoolKindsPresenter;
            CreateContentControl(schoolKindsPresenter.CurrentView);
        }
        private void navBarItem8_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var schoolPropertiesPresenter = new SchoolPropertiesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = schoolPropertiesPresenter;
            CreateContentControl(schoolPropertiesPresenter.CurrentView);
        }
        private void navBarItem9_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var subjectsPresenter = new SubjectsDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = subjectsPresenter;
            CreateContentControl(subjectsPresenter.CurrentView);
        }
        private void navBarItem10_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var educationKindsPresenter = new EducationKindsDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = educationKindsPresenter;
            CreateContentControl(educationKindsPresenter.CurrentView);
        }
        private void navBarItem11_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var educationTypesPresenter = new EducationTypesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = educationTypesPresenter;
            CreateContentControl(educationTypesPresenter.CurrentView);
        }
        private void navBarItem12_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var documentTypesPresenter = new DocumentTypesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = documentTypesPresenter;
            CreateContentControl(documentTypesPresenter.CurrentView);
        }

        private void navBarItem13_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The worker-positions dictionary also uses CommonDictionaryControl; only the
            // presenter class differs from the links above.
            var sWorkerPositionsPresenter = new SWorkerPositionsDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = sWorkerPositionsPresenter;
            CreateContentControl(sWorkerPositionsPresenter.CurrentView);
        }
        #endregion

        private void navBarItem2_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The export and import journals use their own control types rather than
            // CommonDictionaryControl, but they follow the same sequence and build a new presenter
            // per click.
            var exportJournalPresenter = new ExportJournalPresenter(typeof(ExportJournalControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = exportJournalPresenter;
            CreateContentControl(exportJournalPresenter.CurrentView);
        }
        private void navBarItem14_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var importJournalPresenter = new ImportJournalPresenter(typeof(ImportJournalControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = importJournalPresenter;
            CreateContentControl(importJournalPresenter.CurrentView);
        }

        private void navBarItem15_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The participant categories dictionary sits outside the dictionaries region yet is
            // built like the others, over CommonDictionaryControl.
            var participantCategoriesPresenter = new ParticipantCategoriesDictionaryControlPresenter(typeof(CommonDictionaryControl));
            SetSelectedMenuItem(sender);
            _currentPresenter = participantCategoriesPresenter;
            CreateContentControl(participantCategoriesPresenter.CurrentView);
        }

        #endregion
    }
}
