/*
 * Hosts the planning workspace: a navigation pane on the left, an exam filter control across the
 * top and a content panel that shows one planning view at a time. The constructor sends every
 * active nav item to one click handler. It also sets which groups and items are visible from the
 * Key flags, the config service and the user's access rights. Clicking an item, switching groups
 * or naming a startup item all end in OpenCard_LinkClicked. That method builds a presenter and
 * passes its view to OpenControl, which sets the title, records the selected item and calls
 * CreateContentControl to replace the panel's content. The custom link painter then uses the
 * recorded item name to highlight the current link after each refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Planning;
using Castle.Windsor;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using RBD.Client.Forms.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using TORNETOR.Client.Dto.Interfaces;
using Castle.ActiveRecord.Framework;
using RBD.Common.Interfaces;
using RBD.Common;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentExam;
using RBD.Client.Services;

namespace RBD.Client.Forms
{
    public class PlanningForm : RbdFormBase, IPlanningForm, IView, IChildOfMainForm
    {
        /// <summary>
        /// Name of the nav item whose view was opened last; navBarControl2_CustomDrawLink compares
        /// every link against it, so while it is null no link is highlighted.
        /// </summary>
        private string SelectedItemName { get; set; }

        public PlanningForm()
        {
            components = null;
            InitializeComponent();
            // Replaces the designer caption with one built from Resource.GEK.
            navBarItem25.Caption = String.Format("Автоматическое назначение членов {0}", Resource.GEK);
            // All these items share one handler that dispatches on the item's Name, so an item
            // wired here needs a matching case string there, or clicking it only shows the filter.
            navBarItem1.LinkClicked += OpenCard_LinkClicked;
            navBarItem14.LinkClicked += OpenCard_LinkClicked;
            navBarItem4.LinkClicked += OpenCard_LinkClicked;
            navBarAuditorimAppointment.LinkClicked += OpenCard_LinkClicked;
            navBarItem19.LinkClicked += OpenCard_LinkClicked;
            navBarItem20.LinkClicked += OpenCard_LinkClicked;
            navBarItem24.LinkClicked += OpenCard_LinkClicked;
            navBarItem22.LinkClicked += OpenCard_LinkClicked;
            navBarItem25.LinkClicked += OpenCard_LinkClicked;
            navBarItem26.LinkClicked += OpenCard_LinkClicked;
            navBarItem27.LinkClicked += OpenCard_LinkClicked;
            //Автоматическое назначение членов ГЭК
            navBarItem25.Visible = Key.IsValnoren;
            // Automatic seating needs one of two Key flags and also the seating-stage setting.
            navBarItem24.Visible = (Key.IsValnoren || Key.IsMoyo) && ConfigService.IsSeatingStage;
            navBarItem27.Visible = ConfigService.IsSeatingGve;
            // Each group or item is first gated by the user's view right for its secure object;
            // the principal is resolved from the container again on every call.
            planningExpert.Visible = UserPrincipal().AllowViewAccess(Common.Enums.SecureObjectType.ContrTabPlanningExpert);
            tabSeates.Visible = UserPrincipal().AllowViewAccess(Common.Enums.SecureObjectType.ContrTabSeats) && (ConfigService.IsSeatingStage || ConfigService.IsSeatingGve);
            navBarGroup1.Visible = UserPrincipal().AllowViewAccess(Common.Enums.SecureObjectType.ContrTabPlanningWorkers);
            administrativeTab.Visible = UserPrincipal().AllowViewAccess(Common.Enums.SecureObjectType.ContrTabPlanningAuditorimsDistr);
            navBarAuditorimAppointment.Visible = UserPrincipal().AllowViewAccess(Common.Enums.SecureObjectType.ContrTabPlanningAuditorimsApp);
            navBarItem1.Visible = UserPrincipal().AllowViewAccess(Common.Enums.SecureObjectType.ContrTabPlanningConfPlacesApp);

            // Pops every entry so the thread's scope stack is empty before this form does any
            // work.
            while (CurrentSessionScope.CurrentStack.Count != 0)
            {
                CurrentSessionScope.CurrentStack.Pop();
            }
            // Runs on construction regardless of connection type; OnLoad runs it a second time for
            // local connections.
            ValidatorChecker.CheckData();

            // Runs only once the form's parent form is a mainform: it re-initialises the filter,
            // then copies the filter state of that form's ActiveForm when one exists.
            this.ParentChanged += (a, b) =>
                {
                    mainform frm = this.ParentForm as mainform;
                    if (frm != null)
                    {
                        examMainControl1.Init();
                        IPlanningForm form = frm.ActiveForm;
                        if (form != null) examMainControl1.Set(form.ExamFilter);
                    }

                };
            new ExamFilterValidator(this);

            // These lines AND the permission results above with config switches, so they must stay
            // after the permission assignments; an item stays visible only when both allow it, and
            // the experts group also needs Key.IsValnoren.
            navBarAuditorimAppointment.Visible = navBarAuditorimAppointment.Visible && ConfigService.IsAuditorimAppointmentEnabled;
            navBarGroup1.Visible = navBarGroup1.Visible && ConfigService.IsWorkersAppointmentEnabled;
            planningExpert.Visible = planningExpert.Visible && Key.IsValnoren && ConfigService.IsExpertsPlannigEnabled;
        }

        /// <summary>
        /// CreateContentControl keeps at most one child in pContainer, so the first child is the
        /// current view; this returns null when the panel is empty or that child is not a
        /// UserControl.
        /// </summary>
        public UserControl CurrentPlanningView
        {
            get
            {
                if (pContainer.Controls.Count == 0)
                    return null;
                return pContainer.Controls[0] as UserControl;
            }
        }

        private static IUserPrincipal UserPrincipal()
        {
            return WinsdorContainer.GetContainer.Resolve<IUserPrincipal>();
        }

        /// <summary>
        /// Exposes examMainControl1 through the filter interface; the constructor reads this
        /// property from the main form's ActiveForm to copy its filter state.
        /// </summary>
        public Controls.Planning.MVP.IExamMainControlExt ExamFilter
        {
            get { return examMainControl1; }
        }

        /// <summary>
        /// A StartupItem set before the control is created picks which group opens first, and
        /// OpenSubItem also opens that group's first visible view. With no StartupItem nothing is
        /// opened here.
        /// </summary>
        protected override void OnCreateControl()
        {
            if (StartupItem.HasValue)
            {
                switch (StartupItem.Value)
                {
                    case PlanningFormStartupItem.PPE:
                        OpenSubItem(navBarGroup3);
                        break;
                    case PlanningFormStartupItem.Participants:
                        OpenSubItem(administrativeTab);
                        break;
                    case PlanningFormStartupItem.Workers:
                        OpenSubItem(navBarGroup1);
                        break;
                    case PlanningFormStartupItem.Appointment:
                        OpenSubItem(tabSeates);
                        break;
                    case PlanningFormStartupItem.Experts:
                        OpenSubItem(planningExpert);
                        break;
                }
            }
            base.OnCreateControl();
        }

        /// <summary>
        /// Expands the group, then simulates a click on its first visible link. For example,
        /// Workers opens navBarGroup1, where navBarItem26 is the first visible link, so
        /// WorkersPPEAppointment is shown. A group with no visible links, such as one hidden by
        /// permissions, is only expanded.
        /// </summary>
        void OpenSubItem(NavBarGroup bar)
        {
            bar.Expanded = true;
            if (bar.VisibleItemLinks.Count > 0)
            {
                BreakMenuItemsSelection();
                var link = bar.VisibleItemLinks[0];
                NavBarLinkEventArgs args = new NavBarLinkEventArgs(link);
                OpenCard_LinkClicked(link.Item, args);
            }
            
        }

        /// <summary>
        /// Resolved from the container on every access; nothing is cached, and the same is true of
        /// the service properties below.
        /// </summary>
        protected static IThreadScopeInfo CurrentSessionScope
        {
            get { return WinsdorContainer.GetContainer.Resolve<IThreadScopeInfo>(); }
        }


        public IValidatorChecker  ValidatorChecker
        {
            get { return  WinsdorContainer.GetContainer.Resolve<IValidatorChecker>(); }
        }

        public IKeyCode Key 
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        /// <summary>
        /// Read only in OnCreateControl, so setting it afterwards has no effect.
        /// </summary>
        public PlanningFormStartupItem? StartupItem
        {
            get;
            set;
        }

        /// <summary>
        /// Clears the filter's event subscriptions first, so handlers left by the previous view
        /// stop receiving filter events. It then removes the old view, sizes and docks the new one
        /// to fill the panel, and adds it. A view that is already disposed is not added; a message
        /// asks the user to open the form in a new window.
        /// </summary>
        private void CreateContentControl<U>(U view) where U : UserControl
        {
            ExamFilter.ClearEvents();
            pContainer.Controls.Clear();
            view.Width = pContainer.Width;
            view.Height = pContainer.Height;
            view.Dock = DockStyle.Fill;
            view.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var UIIsDisposed = view.IsDisposed;
            if (!UIIsDisposed)
            {
                pContainer.Controls.Add(view);
            }
            else
            {
                XtraMessageBox.Show("Форма устарела. откройте форму в новом окне.");
            }
            // Repaints the nav bar so the custom draw picks up the SelectedItemName that
            // OpenControl just set.
            BreakMenuItemsSelection();
            // The local is reused here to mean "no subscribers"; the event fires only after the
            // new view is in place.
            UIIsDisposed = OnChangePlanningView == null;
            if (!UIIsDisposed)
            {
                OnChangePlanningView(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Local connections validate data again on load, in addition to the check made in the
        /// constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (ConfigService.ConnectionType == RBD.Common.Enums.ConnectionType.Local)
            {
                ValidatorChecker.CheckData();
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// A sender that is not a NavBarItem leaves the previous name, and so the previous
        /// highlight, unchanged.
        /// </summary>
        private void SetSelectedMenuItem(object sender)
        {
            NavBarItem item = sender as NavBarItem;
            if (item != null)
                SelectedItemName = item.Name;
        }

        /// <summary>
        /// Refresh makes CustomDrawLink run again for each link, so the highlight follows
        /// SelectedItemName.
        /// </summary>
        private void BreakMenuItemsSelection()
        {
            navBarControl2.Refresh();
        }

        /// <summary>
        /// For the link whose item Name matches SelectedItemName, this stretches the skin's group
        /// panel image over the link bounds and draws the caption centred. It sets Handled so the
        /// default painting is skipped; all other links are drawn normally.
        /// </summary>
        private void navBarControl2_CustomDrawLink(object sender, DevExpress.XtraNavBar.ViewInfo.CustomDrawNavBarElementEventArgs e)
        {
            DevExpress.XtraNavBar.ViewInfo.NavLinkInfoArgs args = e.ObjectInfo as DevExpress.XtraNavBar.ViewInfo.NavLinkInfoArgs;
            DevExpress.Skins.Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            string skinGroupName = CommonSkins.SkinGroupPanel;
            DevExpress.Skins.SkinElement select = skin[skinGroupName];

            if (args.Link.Item.Name == SelectedItemName)
            {
                Image image = select.Image.Image;
                e.Graphics.DrawImage(image, args.Bounds);
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;
                e.Appearance.DrawString(e.Cache, args.Link.Caption, args.CaptionRectangle, sf);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Before any view opens, the filter is shown and its government selector is enabled. A
        /// case may then change that: navBarItem20 hides the filter again.
        /// </summary>
        private void OpenCard_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            examMainControl1.Visible = true;
            ExamFilter.GovementSelectorEnabled = true;
            switch (e.Link.ItemName)
            {
                case "navBarItem1":
                    // This case builds its presenter through PresenterFactory; the others
                    // construct the presenter directly from the control type.
                    var presenter = PresenterFactory.Create<PPEAppointmentExamPresenter, UserControlBase>(typeof(PPEAppointmentExamControl));
                    OpenControl(presenter.CurrentView, sender);
                    break;
                case "navBarItem14":
                    ParticipantsPPEAppointmentPresenter participantsPresenter = new ParticipantsPPEAppointmentPresenter(typeof(ParticipantsPPEAppointment));
                    OpenControl(participantsPresenter.CurrentView, sender);
                    break;
                case "navBarItem4":
                    var PPESchedulePresenter = new PPESchedulePresenter(typeof(PPEScheduleControl));
                    OpenControl(PPESchedulePresenter.CurrentView, sender);
                    break;
                case "navBarItem16":
                    var matrixPresenter = new ParticipantsPPEAppointmentMatrixPresenter(typeof(ParticipantsPPEAppointmentMatrix));
                    OpenControl(matrixPresenter.CurrentView, sender);
                    break;
                case "navBarAuditorimAppointment":
                    var appointmentAuditors = new AuditoriumsAppointmentExamPresenter(typeof(AuditoriumsAppointmentExamControl));
                    OpenControl(appointmentAuditors.CurrentView, sender);
                    break;
                case "navBarItem19":
                    var participantsDistributionPlanPresenter = new ParticipantDistributionPlanPresenter(typeof(ParticipantDistributionPlanControl));
                    OpenControl(participantsDistributionPlanPresenter.CurrentView, sender);
                    break;
                case "navBarItem20":
                    examMainControl1.Visible = false;
                    var workerAssignment = new WorkersAppointmentExamPresenter(typeof(WorkersAppointmentExamControl));
                    OpenControl(workerAssignment.CurrentView, sender);
                    break;
                case "navBarItem27":
                    var seatingGvePresenter = new RBD.Client.Forms.Controls.Planning.SeatingGve.MVP.SeatingGvePresenter(
                        typeof(RBD.Client.Forms.Controls.Planning.SeatingGve.SeatingGveControl));
                    
                    OpenControl(seatingGvePresenter.CurrentView, sender);                        
                    break;
                case "navBarItem24":
                    var autopresenter = new AutomaticSeatingPresenter(typeof(AutomaticSeatingControl));
                    var control = autopresenter.CurrentView;
                    OpenControl(control, sender);                        
                    break;
                case "navBarItem22":
                    var exPresenter = new ExpertAppointmentPresenter(typeof(ExpertAppointmentControl));
                    OpenControl(exPresenter.CurrentView, sender);                        
                    break;
                // Opens as a modal dialog instead of a panel view, so the title, selection and
                // content are left unchanged and OnChangePlanningView is not raised.
                case "navBarItem25":
                    var automaitGekAppointmentPresenter = new AutomaitGekAppointmentPresenter(typeof(AutomaticGekAppointment));
                    automaitGekAppointmentPresenter.CurrentView.StartPosition = FormStartPosition.CenterScreen;
                    automaitGekAppointmentPresenter.ShowDialog(this);
                    break;
                case "navBarItem26":
                    var workerPPEAppointmentPresenter = new WorkersPPEAppointmentPresenter(typeof(WorkersPPEAppointment));
                    OpenControl(workerPPEAppointmentPresenter.CurrentView, sender);
                    break;

            }


        }

        /// <summary>
        /// The title becomes the view's Text after a fixed prefix; a view whose Text is "X" gives
        /// "Планирование: X". The selected name is set before CreateContentControl so that its
        /// refresh highlights the new item.
        /// </summary>
        private void OpenControl(UserControl control, object sender)
        {
            this.Text = String.Format("Планирование: {0}", control.Text);
            SetSelectedMenuItem(sender);
            CreateContentControl(control);
        }

        /// <summary>
        /// Switching groups opens the new group's first visible view, so each group change replaces
        /// the content. A group with no visible links keeps the current view.
        /// </summary>
        private void navBarControl2_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            if (e.Group.VisibleItemLinks.Count == 0)
                return;
            BreakMenuItemsSelection();
            var link = e.Group.VisibleItemLinks[0];
            NavBarLinkEventArgs args = new NavBarLinkEventArgs(link);
            OpenCard_LinkClicked(link.Item, args);
        }

        /// <summary>
        /// Key under which this form is removed from GlobalEvents when it closes.
        /// </summary>
        public Guid FormId { get; set; }

        protected override void OnClosed(EventArgs e)
        {
            GlobalEvents.Remove(FormId);
            base.OnClosed(e);
        }

        public static GlobaEventsServiceManager GlobalEvents
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<GlobaEventsServiceManager>();
            }
        }

        /// <summary>
        /// Raised by CreateContentControl after each view swap, and only when it has subscribers.
        /// </summary>
        public event EventHandler OnChangePlanningView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code

        private NavBarItem navBarItem17;
        private NavBarItem navBarItem15;
        private NavBarItem navBarItem18;
        private NavBarItem navBarItem13;
        private NavBarItem navBarItem10;
        private NavBarItem navBarItem12;
        private NavBarItem navBarItem11;
        private NavBarGroup administrativeTab;
        private NavBarGroup navBarGroup3;
        private NavBarItem navBarItem1;
        private Panel panel1;
        /// <summary>
        /// Holds the single active planning view; CreateContentControl clears it before adding the
        /// next view.
        /// </summary>
        private Panel pContainer;
        private NavBarControl navBarControl2;
        private NavBarItem navBarItem3;
        private NavBarItem navBarItem5;
        private NavBarItem navBarItem6;
        private NavBarItem navBarItem7;
        private NavBarItem navBarItem8;
        private NavBarItem navBarItem9;
        private NavBarItem navBarAuditorimAppointment;
        private NavBarItem navBarItem4;
        private NavBarGroup navBarGroup1;
        private NavBarGroup tabSeates;
        private NavBarGroup planningExpert;
        private NavBarItem navBarItem14;
        private NavBarItem navBarItem16;
        private NavBarItem navBarItem19;
        private NavBarItem navBarItem20;
        private NavBarItem navBarItem21;
        private NavBarItem navBarItem23;
        private NavBarItem navBarItem22;
        private NavBarItem navBarItem24;
        private NavBarItem navBarItem27;
        private NavBarItem navBarItem25;
        private DevExpress.XtraNavBar.NavBarItem navBarItem26;
        /// <summary>
        /// Shared exam filter docked above the content panel; exposed as ExamFilter and hidden by
        /// the navBarItem20 case.
        /// </summary>
        private RBD.Client.Forms.Controls.Planning.ExamMainControl examMainControl1;
        /// <summary>
        /// Hidden group whose only link is navBarItem16.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.navBarItem17 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem15 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem18 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem13 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem10 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem12 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem11 = new DevExpress.XtraNavBar.NavBarItem();
            this.administrativeTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem14 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem19 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem16 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarAuditorimAppointment = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pContainer = new System.Windows.Forms.Panel();
            this.examMainControl1 = new RBD.Client.Forms.Controls.Planning.ExamMainControl();
            this.navBarControl2 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem26 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem20 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem21 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem23 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem25 = new DevExpress.XtraNavBar.NavBarItem();
            this.tabSeates = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem24 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem27 = new DevExpress.XtraNavBar.NavBarItem();
            this.planningExpert = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem22 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem5 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem6 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem7 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem8 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem9 = new DevExpress.XtraNavBar.NavBarItem();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl2)).BeginInit();
            this.SuspendLayout();
            // 
            // navBarItem17
            // 
            this.navBarItem17.Caption = "Города и районы";
            this.navBarItem17.Name = "navBarItem17";
            // 
            // navBarItem15
            // 
            this.navBarItem15.Caption = "Категории участников";
            this.navBarItem15.Name = "navBarItem15";
            // 
            // navBarItem18
            // 
            this.navBarItem18.Caption = "Должности работников ППЭ";
            this.navBarItem18.Name = "navBarItem18";
            // 
            // navBarItem13
            // 
            this.navBarItem13.Caption = "Должности работников ППЭ";
            this.navBarItem13.Name = "navBarItem13";
            this.navBarItem13.Visible = false;
            // 
            // navBarItem10
            // 
            this.navBarItem10.Caption = "Ученые степени";
            this.navBarItem10.Name = "navBarItem10";
            // 
            // navBarItem12
            // 
            this.navBarItem12.Caption = "Типы документов";
            this.navBarItem12.Name = "navBarItem12";
            // 
            // navBarItem11
            // 
            this.navBarItem11.Caption = "Уровни профессионального образования";
            this.navBarItem11.Name = "navBarItem11";
            // 
            // administrativeTab
            // 
            this.administrativeTab.Caption = "Распределение участников по ППЭ";
            this.administrativeTab.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.administrativeTab.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem14),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem19)});
            this.administrativeTab.Name = "administrativeTab";
            // 
            // navBarItem14
            // 
            this.navBarItem14.Caption = "Распределение участников";
            this.navBarItem14.Name = "navBarItem14";
            // 
            // navBarItem19
            // 
            this.navBarItem19.Caption = "План распределения участников";
            this.navBarItem19.Name = "navBarItem19";
            // 
            // navBarItem16
            // 
            this.navBarItem16.Caption = "Матрица распределения";
            this.navBarItem16.Enabled = false;
            this.navBarItem16.Name = "navBarItem16";
            this.navBarItem16.Visible = false;
            // 
            // navBarGroup3
            // 
            this.navBarGroup3.Caption = "Планирование работы ППЭ";
            this.navBarGroup3.Expanded = true;
            this.navBarGroup3.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarAuditorimAppointment),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem4)});
            this.navBarGroup3.Name = "navBarGroup3";
            // 
            // navBarItem1
            // 
            this.navBarItem1.Caption = "Назначение ППЭ на экзамены";
            this.navBarItem1.Name = "navBarItem1";
            // 
            // navBarAuditorimAppointment
            // 
            this.navBarAuditorimAppointment.Appearance.Options.UseTextOptions = true;
            this.navBarAuditorimAppointment.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.navBarAuditorimAppointment.Caption = "Назначение аудиторий ППЭ на экзамены";
            this.navBarAuditorimAppointment.Name = "navBarAuditorimAppointment";
            // 
            // navBarItem4
            // 
            this.navBarItem4.Caption = "График работы ППЭ";
            this.navBarItem4.Name = "navBarItem4";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pContainer);
            this.panel1.Controls.Add(this.examMainControl1);
            this.panel1.Controls.Add(this.navBarControl2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(880, 512);
            this.panel1.TabIndex = 3;
            // 
            // pContainer
            // 
            this.pContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.pContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContainer.Location = new System.Drawing.Point(194, 54);
            this.pContainer.Name = "pContainer";
            this.pContainer.Size = new System.Drawing.Size(686, 458);
            this.pContainer.TabIndex = 2;
            // 
            // examMainControl1
            // 
            this.examMainControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.examMainControl1.DisplayButtonVisible = true;
            this.examMainControl1.DisplayText = "";
            this.examMainControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.examMainControl1.Location = new System.Drawing.Point(194, 0);
            this.examMainControl1.Name = "examMainControl1";
            this.examMainControl1.Padding = new System.Windows.Forms.Padding(0, 2, 2, 0);
            this.examMainControl1.Size = new System.Drawing.Size(686, 54);
            this.examMainControl1.TabIndex = 0;
            // 
            // navBarControl2
            // 
            this.navBarControl2.ActiveGroup = this.navBarGroup3;
            this.navBarControl2.Appearance.ItemActive.BackColor = System.Drawing.Color.Red;
            this.navBarControl2.Appearance.ItemActive.Options.UseBackColor = true;
            this.navBarControl2.Appearance.ItemPressed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.navBarControl2.Appearance.ItemPressed.Options.UseBackColor = true;
            this.navBarControl2.ContentButtonHint = null;
            this.navBarControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl2.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup3,
            this.administrativeTab,
            this.navBarGroup1,
            this.tabSeates,
            this.planningExpert,
            this.navBarGroup2});
            this.navBarControl2.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem1,
            this.navBarItem3,
            this.navBarItem5,
            this.navBarItem6,
            this.navBarItem7,
            this.navBarItem8,
            this.navBarItem9,
            this.navBarItem10,
            this.navBarItem11,
            this.navBarItem12,
            this.navBarItem13,
            this.navBarItem15,
            this.navBarItem17,
            this.navBarItem18,
            this.navBarAuditorimAppointment,
            this.navBarItem4,
            this.navBarItem14,
            this.navBarItem16,
            this.navBarItem19,
            this.navBarItem20,
            this.navBarItem21,
            this.navBarItem23,
            this.navBarItem22,
            this.navBarItem24,
            this.navBarItem27,
            this.navBarItem25,
            this.navBarItem26});
            this.navBarControl2.Location = new System.Drawing.Point(0, 0);
            this.navBarControl2.Name = "navBarControl2";
            this.navBarControl2.OptionsNavPane.ExpandedWidth = 174;
            this.navBarControl2.OptionsNavPane.ShowOverflowPanel = false;
            this.navBarControl2.OptionsNavPane.ShowSplitter = false;
            this.navBarControl2.Size = new System.Drawing.Size(194, 512);
            this.navBarControl2.TabIndex = 1;
            this.navBarControl2.Text = "navBarControl2";
            this.navBarControl2.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControl2.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControl2_ActiveGroupChanged);
            this.navBarControl2.CustomDrawLink += new DevExpress.XtraNavBar.ViewInfo.CustomDrawNavBarElementEventHandler(this.navBarControl2_CustomDrawLink);
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Назначение работников ППЭ";
            this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem26),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem20),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem21),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem23),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem25)});
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarItem26
            // 
            this.navBarItem26.Appearance.Options.UseTextOptions = true;
            this.navBarItem26.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.navBarItem26.Caption = "Автоматизированное назначение работников ППЭ";
            this.navBarItem26.Name = "navBarItem26";
            // 
            // navBarItem20
            // 
            this.navBarItem20.Appearance.Options.UseTextOptions = true;
            this.navBarItem20.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.navBarItem20.Caption = "Ручное назначение работников ППЭ ";
            this.navBarItem20.Name = "navBarItem20";
            this.navBarItem20.Visible = false;
            // 
            // navBarItem21
            // 
            this.navBarItem21.Caption = "Списки постоянных работников в ППЭ";
            this.navBarItem21.Name = "navBarItem21";
            this.navBarItem21.Visible = false;
            // 
            // navBarItem23
            // 
            this.navBarItem23.Caption = "График работы работников ППЭ";
            this.navBarItem23.Name = "navBarItem23";
            this.navBarItem23.Visible = false;
            // 
            // navBarItem25
            // 
            this.navBarItem25.Appearance.Options.UseTextOptions = true;
            this.navBarItem25.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.navBarItem25.Caption = "Автоматическое назначение членов ГЭК";
            this.navBarItem25.Name = "navBarItem25";
            this.navBarItem25.Visible = false;
            // 
            // tabSeates
            // 
            this.tabSeates.Appearance.Options.UseTextOptions = true;
            this.tabSeates.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tabSeates.Caption = "Рассадка участников и организаторов в ППЭ";
            this.tabSeates.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem24),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem27)});
            this.tabSeates.Name = "tabSeates";
            // 
            // navBarItem24
            // 
            this.navBarItem24.Caption = "Автоматическая рассадка";
            this.navBarItem24.Name = "navBarItem24";
            this.navBarItem24.Hint = "Автоматическая рассадка";
            // 
            // navBarItem27
            // 
            this.navBarItem27.Caption = "Загрузка результатов ГВЭ (небланковая технология)";
            this.navBarItem27.Appearance.Options.UseTextOptions = true;
            this.navBarItem27.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.navBarItem27.Name = "navBarItem27";
            this.navBarItem27.Hint = "Загрузка результатов ГВЭ (небланковая технология)";
            // 
            // planningExpert
            // 
            this.planningExpert.Caption = "Планирование работы экспертов ПК";
            this.planningExpert.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem22)});
            this.planningExpert.Name = "planningExpert";
            // 
            // navBarItem22
            // 
            this.navBarItem22.Appearance.Options.UseTextOptions = true;
            this.navBarItem22.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.navBarItem22.Caption = "Назначение экспертов на экзамены";
            this.navBarItem22.Name = "navBarItem22";
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Caption = "Мусор";
            this.navBarGroup2.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem16)});
            this.navBarGroup2.Name = "navBarGroup2";
            this.navBarGroup2.Visible = false;
            // 
            // navBarItem3
            // 
            this.navBarItem3.Caption = "Регионы";
            this.navBarItem3.Name = "navBarItem3";
            // 
            // navBarItem5
            // 
            this.navBarItem5.Appearance.BackColor = System.Drawing.Color.White;
            this.navBarItem5.Appearance.Options.UseBackColor = true;
            this.navBarItem5.Caption = "Типы населенных пунктов";
            this.navBarItem5.Name = "navBarItem5";
            // 
            // navBarItem6
            // 
            this.navBarItem6.Caption = "Типы ОО";
            this.navBarItem6.Name = "navBarItem6";
            // 
            // navBarItem7
            // 
            this.navBarItem7.Caption = "Виды ОО";
            this.navBarItem7.Name = "navBarItem7";
            // 
            // navBarItem8
            // 
            this.navBarItem8.Caption = "Типы собственности";
            this.navBarItem8.Name = "navBarItem8";
            // 
            // navBarItem9
            // 
            this.navBarItem9.Caption = "Предметы";
            this.navBarItem9.Name = "navBarItem9";
            // 
            // PlanningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 512);
            this.Controls.Add(this.panel1);
            this.Name = "PlanningForm";
            this.Text = "Планирование";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Explicit IView members that forward to the form's own Enabled property and Load event.
        /// </summary>
        bool IView.Enabled { get { return this.Enabled;}set {this.Enabled = value;} }
        event EventHandler IView.Load { add { this.Load += value; } remove { this.Load -= value; } }
    }
}
