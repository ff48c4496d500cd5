/*
 * Hosts the application's MDI shell: a menu strip, a status strip and a tabbed MDI manager.
 * Reference, planning, reporting, order and search windows open in it as tabs, while import,
 * export, journal and report dialogs open modally. The constructor relabels items, subscribes to
 * message bus and validator events and wires the export items. OnShown then disables the window
 * behind a loading form, runs LoadDialogs (license check, menu setup, first content tab, logging)
 * and raises MainFormLoadComplete, which runs the data check and the order highlighting. Handlers
 * for FBS and template events post their work with BeginInvoke, so controls are touched on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Dialogs.PrintingHouseCodes;
using RBD.Client.Forms.StuffOrder.AddOrder;
using RBD.Client.Forms.StuffOrder.Detail;
using RBD.Client.Forms.StuffOrder.OrderList;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Extensions;
using RBD.Fbs;

namespace RBD.Client
{
    using Castle.ActiveRecord.Queries;

    using RBD.Client.Common.Entity;
    using RBD.Client.Common.Enums;
    using NHibernate.Transform;
    
    using Castle.ActiveRecord.Framework;

    using TORNETOR.Client.Components;
    using TORNETOR.Client.Dto.Interfaces;

    using DevExpress.XtraBars.Alerter;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTabbedMdi;
    using DevExpress.XtraTab;

    using RBD.Client.Forms;
    using RBD.Client.Forms.Controls.AutomaticUpdate.MVP;
    using RBD.Client.Forms.Controls.ControlCommon;
    using RBD.Client.Forms.Controls.MVP;
    using RBD.Client.Forms.Controls.SearchControls;
    using RBD.Client.Forms.Controls.SearchControls.MVP;
    using RBD.Client.Forms.Dialogs.Export.MVP;
    using RBD.Client.Forms.Dialogs.MVP.Import;
    using RBD.Client.Forms.Import.MVP;
    using RBD.Client.Forms.Reporting.FormatControl.MVP;
    using RBD.Client.Forms.Reporting.MVP;
    using RBD.Client.Forms.Reporting.Planing;
    using RBD.Client.Forms.Reporting.Planing.MVP;
    using RBD.Client.Forms.MVP;
    using RBD.Client.Forms.Import;
    using RBD.Client.Forms.Dialogs.Export;
    using RBD.Client.Forms.Dialogs.Import;
    using RBD.Client.Forms.Reporting;
    using RBD.Client.Forms.Reporting.FormatControl;
    using RBD.Client.Forms.Controls;
    using RBD.Client.Forms.Reporting.Collect;    
    using RBD.Client.Forms.Reporting.Collect.MVP;
    using RBD.Client.Forms.Reporting.StationsReport;
    using RBD.Client.Interfaces;
    using RBD.Client.Services;
    using RBD.Common.Enums;
    using RBD.Common.EventArgs;
    using RBD.Common.Interfaces;
    using RBD.Common.Extensions;

    /// <summary>
    /// The top-level window. Order detail tabs are found again through the object or Guid stored in
    /// each MDI child's Tag. A second request for the same order therefore selects the existing tab
    /// instead of opening a duplicate.
    /// </summary>
    public class mainform : RbdFormBase
    {
        /// <summary>
        /// Text of the latest alert passed to ShowAlert. A Shift-click on the red flag shows it,
        /// and any click on the flag empties it.
        /// </summary>
        private string _alertMsg;

        /// <summary>
        /// Background that marks order-list menu items needing confirmation. The confirmation
        /// handlers compare an item's BackColor with this value to learn whether that item is
        /// marked, so the menu color doubles as stored state.
        /// </summary>
        private readonly Color _orderMarkColor = Color.Moccasin;

        /// <summary>
        /// Raised at the end of OnShown. Starting with an empty handler means invoking it never
        /// meets a null delegate, even before anything subscribes.
        /// </summary>
        private event Action MainFormLoadComplete = (() => { });

        private IContainer components = null;

        private StatusStrip statusStrip1;
        private RibbonPageGroup ribbonPageGroup2;
        private RibbonPageGroup ribbonPageGroup3;
        private XtraTabbedMdiManager tabMDI;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem данныеЕГЭToolStripMenuItem;
        private ToolStripMenuItem обменДаннымиToolStripMenuItem;
        private ToolStripMenuItem ExportDataToolStripMenuItem;
        private ToolStripMenuItem ExportJournalToolStripMenuItem;
        private ToolStripMenuItem ImportJournalToolStripMenuItem;
        private ToolStripMenuItem SettingsToolStripMenuItem;
        private ToolStripDropDownButton errorInDbMenu;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem импортToolStripMenuItem;
        private ToolStripMenuItem участникиToolStripMenuItem;
        private ToolStripMenuItem региональныеСправочникиToolStripMenuItem;
        private ToolStripMenuItem участникиToolStripMenuItem1;
        private ToolStripMenuItem пПЭToolStripMenuItem;
        private ToolStripMenuItem работникиППЭToolStripMenuItem;
        private ToolStripMenuItem экспертыToolStripMenuItem;
        private ToolStripMenuItem администрированиеToolStripMenuItem1;
        protected ToolStripMenuItem отчетыToolStripMenuItem1;
        private ToolStripMenuItem mi_ImportVALNOREN;
        private ToolStripMenuItem mi_ImportCSV;
        private ToolStripMenuItem mi_ImportPPE;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        private ToolStripStatusLabel alertError;
        private ToolStripMenuItem планированиеРаботыППЭToolStripMenuItem;
        private ToolStripMenuItem распределениеУчастниковПоППЭToolStripMenuItem;
        private ToolStripMenuItem назначениеРаботниковППЭToolStripMenuItem;
        private ToolStripMenuItem seatingToolStripMenuItem;
        private ToolStripMenuItem tabExpertMenuItem;
        protected ToolStripMenuItem сборРБДToolStripMenuItem;
        protected ToolStripMenuItem контрольToolStripMenuItem1;
        protected ToolStripMenuItem планированиеToolStripMenuItem1;
        protected ToolStripMenuItem проверкаФорматаToolStripMenuItem1;
        private ToolStripMenuItem отчетностьППЭToolStripMenuItem;
        private ToolStripMenuItem mi_ImportMOYO;
        private ToolStripMenuItem mi_ImportOY;
        private ToolStripMenuItem поискToolStripMenuItem;
        private ToolStripMenuItem поискУчастниковToolStripMenuItem;
        private ToolStripMenuItem findSchool;
        private ToolStripMenuItem поискДублейУчастниковToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem поискРаботниковToolStripMenuItem;
        private ToolStripMenuItem поискДублейРаботниковToolStripMenuItem;
        private ToolStripMenuItem tt_ExportValnoren;
        private ToolStripMenuItem tt_ExportMoyo;
        private ToolStripMenuItem tt_ExportOY;
        private ToolStripMenuItem созданиеДистрибутиваToolStripMenuItem;
        private ToolStripMenuItem апелляцииToolStripMenuItem;
        private ToolStripMenuItem результатыЕГЭToolStripMenuItem;
        private ToolStripMenuItem бланкиToolStripMenuItem;
        private ToolStripMenuItem сертификатыToolStripMenuItem;
        private ToolStripMenuItem searchTemplateToolTip;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tt_ExportPPE;
        private ToolStripMenuItem поискДубрейЭкспертовToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private AlertControl alertErrorInfo;
        private ToolStripMenuItem mi_FindParticipantsByCSV;
        private ToolStripMenuItem doublesMergeMenuItem;
        protected ToolStripMenuItem zayavkiValnorenMenuItem;
        private ToolStripMenuItem menuItemLastRegParticipants;
        private ToolStripStatusLabel toolStripStatusLabelVersion;
        private ToolStripDropDownButton toolStripDropDownButton1;
        protected ToolStripMenuItem ConsolidationItem;
        protected ToolStripMenuItem tsmPlanning;
        private ToolStripMenuItem toolStripMenuItem3;
        public DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private ToolStripMenuItem поискЭкспертовToolStripMenuItem;
        private ToolStripMenuItem tt_ExportXML;
        private ToolStripMenuItem итоговоеСочинениеизложениеToolStripMenuItem;
        private ToolStripMenuItem exportOpusNumbersToPrintHouseToolStripMenuItem;
        private ToolStripMenuItem resultsOpusToolStripMenuItem;
        private ToolStripMenuItem blanksOpusToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem stuffOrderToolStripMenuItem;
        private ToolStripMenuItem stuffOrderListToolStripMenuItem;
        private ToolStripMenuItem stuffOrderNewToolStripMenuItem;
        private ToolStripMenuItem бланкиГВЭToolStripMenuItem;
        private ToolStripMenuItem заявкиЭМToolStripMenuItem;
        private ToolStripMenuItem заявкиДБО2ИВДПToolStripMenuItem;
        private ToolStripMenuItem заказЭМToolStripMenuItem;
        private ToolStripMenuItem заказДБО2ИВДПToolStripMenuItem;
        private ToolStripMenuItem reportResultsToolStripMenuItem;
        private ToolStripMenuItem экспортГВЭКодовРаботыДляТипографииToolStripMenuItem;
        private ToolStripMenuItem poiskStationsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem interviewToolStripMenuItem;

        /// <summary>
        /// Like the other service properties in this class, this resolves from the container on
        /// every read instead of caching the instance.
        /// </summary>
        protected static IFolderService FolderService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); }
        }

        protected static IThreadScopeInfo CurrentSessionScope
        {
            get { return WinsdorContainer.GetContainer.Resolve<IThreadScopeInfo>(); }
        }

        protected static NHSessionFactory SessionFactory
        {
            get { return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>(); }
        }

        /// <summary>
        /// Builds the controls, then overrides designer texts, icon, title and skin from Resource.
        /// It also subscribes to message bus, validator and local events and attaches click
        /// handlers to the export items that the designer leaves unwired.
        /// </summary>
        public mainform()
        {
            InitializeComponent();

            // These replace the designer texts with labels built from the Gve test type
            // description and Resource.OrderName.
            результатыЕГЭToolStripMenuItem.Text = string.Format("Результаты {0}", TestTypeCode.Gve.GetDescription());
            бланкиToolStripMenuItem.Text = string.Format("Бланки {0}", TestTypeCode.Gve.GetDescription());
            stuffOrderToolStripMenuItem.Text = string.Format("Заказ {0}", Resource.OrderName);
            заявкиЭМToolStripMenuItem.Text = string.Format("Заявки {0}", Resource.OrderName);
            заказЭМToolStripMenuItem.Text = string.Format("Заявки на {0}", Resource.OrderName);
            // Attached before OnShown raises the event, so the data check, start messages and
            // order highlighting run when the startup sequence finishes.
            MainFormLoadComplete += mainform_MainFormLoadComplete;

            // Icon and Text set here replace the designer's values, so the window title comes from
            // Resource.AplicationName.
            Icon = (Icon)Resource.Icon();
            Text = Resource.AplicationName;
            defaultLookAndFeel1.LookAndFeel.SkinName = Resource.SkinName;
            tsmPlanning.Text = Resource.MainFormPlanTab;
            
            // Resource raises these to choose the menu variant; the form only supplies the two
            // setup routines. SetupMenuGia runs SetupMenuEge first, so either event applies the
            // full visibility rules.
            Resource.OnMainFormSetupMenuEge += ((a, b) => SetupMenuEge());
            Resource.OnMainFormSetupMenuGia += ((a, b) => SetupMenuGia());

            // Message bus requests from other windows: close all children, open participant info,
            // open the merge window, and open or create stuff order and wave order tabs.
            Messages.CloseAllParentWindow += Messages_CloseAllParentWindow;
            Messages.OpenParticipantInfo += Messages_OpenParticipantInfo;
            Messages.OpenParticipantsMerge += Messages_OpenParticipantsMerge;

            Messages.OpenStuffOrderDetail += Messages_OpenStuffOrderDetail;
            Messages.OnCreateStuffOrderDetail += Messages_OnCreateStuffOrderDetail;

            Messages.OpenWaveOrderDetail += MessagesOnOpenWaveOrderDetail;
            Messages.OnCreateWaveOrderDetail += MessagesOnOnCreateWaveOrderDetail;

            // FBS check lifecycle. OnFbsInit shows a pending alert tagged with the batch Guid, and
            // the key error and import done handlers later close that alert by matching the same
            // Guid.
            Messages.OnFbsInit += Messages_OnFbsInit;
            Messages.OnFbsError += Messages_OnFbsError;
            Messages.OnFbsKeyError += Messages_OnFbsKeyError;
            Messages.OnFbsImportDone += Messages_OnFbsImportDone;

            // Each confirmation handler takes its own mark from the event and reads the other mark
            // back from the menu color.
            Messages.OnWaveOrderWaitingForConfirmation += Messages_OnWaveOrderWaitingForConfirmation;
            Messages.OnStuffOrderWaitingForConfirmation += Messages_OnStuffOrderWaitingForConfirmation;
            // OnCloseChild is the delegate that Messages_CloseAllParentWindow passes to Invoke for
            // children whose InvokeRequired is true.
            OnCloseChild += mainform_OnCloseChild;

            ValidatorChecker.HasError += ValidatorChecker_HasError;
            Messages.OnSearchTemplateChange += Messages_OnSearchTemplateChange;
            // Each export pairs a target type with a source type. The OY and PPE exports take the
            // source from the key (Valnoren or Moyo).
            tt_ExportValnoren.Click += (a, b) => ((Action) (() => {var pr = new ExportPresenter(typeof(ExportControl));
                pr.SetExportType(MainTreeType.Region, MainTreeType.Moyo);ShowDialog(null, pr.CurrentView);}))();

            tt_ExportMoyo.Click += (a, b) => ((Action) (() => {var pr = new ExportPresenter(typeof(ExportControl));
                pr.SetExportType(MainTreeType.Moyo, MainTreeType.Region);ShowDialog(null, pr.CurrentView);}))();

            tt_ExportOY.Click += (a, b) => ((Action) (() => {var pr = new ExportPresenter(typeof(ExportControl));
                pr.SetExportType(MainTreeType.School, Key.IsValnoren ? MainTreeType.Region : MainTreeType.Moyo);ShowDialog(null, pr.CurrentView);}))();
            
            tt_ExportPPE.Click += (a, b) => ((Action) (() => {var pr = new ExportPresenter(typeof(ExportControl));
                pr.SetExportType(MainTreeType.FederalPPEExport, Key.IsValnoren ? MainTreeType.Region : MainTreeType.Moyo);ShowDialog(null, pr.CurrentView);}))();
            
            // The XML export, like the four export lambdas above, passes a null sender to
            // ShowDialog, so its host window gets an empty caption.
            tt_ExportXML.Click += DoExportRegionDataToXML;

            // Fills the template submenu during construction, so the template query runs before
            // the form is shown. Messages_OnSearchTemplateChange rebuilds the menu later.
            BindTemplateSearchToolTip();
        }

        /// <summary>
        /// Takes the stuff-order mark from the event and keeps the wave-order mark as the wave
        /// item's current color shows it. Example: the wave item is already Moccasin and the
        /// argument is false. The call is then MarkStuffOrderMenuItems(false, true), so only the
        /// wave entry and its owner menus stay colored.
        /// </summary>
        private void Messages_OnStuffOrderWaitingForConfirmation(object sender, CustomEventArgs<bool> e)
        {
            var needConfirm = e.Argument;
            var needWaveConfirm = заявкиДБО2ИВДПToolStripMenuItem.BackColor == _orderMarkColor; 
            MarkStuffOrderMenuItems(needConfirm, needWaveConfirm);
        }

        /// <summary>
        /// Mirror of the handler above: the wave mark comes from the event, and the stuff-order
        /// mark is read back from заявкиЭМToolStripMenuItem's color.
        /// </summary>
        private void Messages_OnWaveOrderWaitingForConfirmation(object sender, CustomEventArgs<bool> e)
        {
            var needConfirm = заявкиЭМToolStripMenuItem.BackColor == _orderMarkColor;
            var needWaveConfirm = e.Argument;
            MarkStuffOrderMenuItems(needConfirm, needWaveConfirm);
        }


        /// <summary>
        /// Opens a tab for a new wave order unless a tab's child Tag is a WaveOrderEntity with the
        /// same WaveCode. In that case the tab is selected and nothing new is created. Children
        /// tagged with other types are skipped by the as-cast.
        /// </summary>
        private void MessagesOnOnCreateWaveOrderDetail
            (object sender, CustomEventArgs<WaveOrderEntity> customEventArgs)
        {
            var waveOrder = customEventArgs.Argument;
            foreach (XtraMdiTabPage page in tabMDI.Pages)
            {
                var tabOrder = page.MdiChild.Tag as WaveOrderEntity;

                if (tabOrder != null && tabOrder.WaveCode == waveOrder.WaveCode)
                {
                    tabMDI.SelectedPage = page;
                    return;
                }
            }

            new WaveOrderFormPresenter(waveOrder, this).Show();
        }

        /// <summary>
        /// Guid.Equals on the child's Tag is true only when the Tag is a boxed Guid with the same
        /// value. Tabs tagged with entities or null never match, and a new WaveOrderFormPresenter
        /// opens for the id.
        /// </summary>
        private void MessagesOnOpenWaveOrderDetail(object sender, CustomEventArgs<Guid> customEventArgs)
        {
            var waveId = customEventArgs.Argument;
            foreach (XtraMdiTabPage page in tabMDI.Pages)
            {
                if (waveId.Equals(page.MdiChild.Tag))
                {
                    tabMDI.SelectedPage = page;
                    return;
                }
            }

            new WaveOrderFormPresenter(waveId, this).Show();
        }

        /// <summary>
        /// A new stuff order counts as already open when a tab's StuffOrderListEntity has the same
        /// ExamGlobalId, TechnologyCode and RegionQueryType. All three must match, so two orders
        /// that differ only in technology get separate tabs.
        /// </summary>
        private void Messages_OnCreateStuffOrderDetail(object sender, CustomEventArgs<StuffOrderListEntity> e)
        {
            var newOrder = e.Argument;
            foreach (XtraMdiTabPage page in tabMDI.Pages)
            {
                var tabOrder = page.MdiChild.Tag as StuffOrderListEntity;

                if (tabOrder != null && (tabOrder.ExamGlobalId == newOrder.ExamGlobalId
                                         && tabOrder.TechnologyCode == newOrder.TechnologyCode
                                         && tabOrder.RegionQueryType == newOrder.RegionQueryType))
                {
                    tabMDI.SelectedPage = page;
                    return;
                }
            }

            new StuffOrderDetailFormPresenter(newOrder, this).Show();
        }

        /// <summary>
        /// Opens an existing stuff order by id and reuses any tab whose child is tagged with that
        /// Guid.
        /// </summary>
        private void Messages_OpenStuffOrderDetail(object sender, CustomEventArgs<Guid> e)
        {
            var orderListEntityId = e.Argument;
            foreach (XtraMdiTabPage page in tabMDI.Pages)
            {
                if (orderListEntityId.Equals(page.MdiChild.Tag))
                {
                    tabMDI.SelectedPage = page;
                    return;
                }
            }

            new StuffOrderDetailFormPresenter(orderListEntityId, this).Show();
        }

        /// <summary>
        /// The IsDisposed check keeps this handler from touching controls if the checker raises the
        /// event after the form has been closed.
        /// </summary>
        void ValidatorChecker_HasError(object sender, CustomHandler<bool> e)
        {
            if (IsDisposed)
                return;

            // ValidatorChecker reports whether the validator found mismatches (its Validator.txt);
            // none hides the mismatch menu, any shows it.
            var hasError = e.Argument;

            // On false the menu is only hidden. On true it is also re-enabled and its text is
            // reset, replacing the in-progress text that toolStripMenuItem1_Click sets.
            errorInDbMenu.Visible = hasError;

            if (hasError)
            {
                errorInDbMenu.Enabled = true;
                errorInDbMenu.Text = "Найдены расхождения в данных";
            }
        }

        /// <summary>
        /// Opens the region XML export in the modal host window built by ShowDialog.
        /// </summary>
        private void DoExportRegionDataToXML(object sender, EventArgs e)
        {
            var regWindow = new RegionXmlExporterPresenter(typeof(ExportDistributiveControl));
            ShowDialog(null, regWindow.CurrentView);
        }

        /// <summary>
        /// Runs after LoadDialogs and after the window is enabled again: first the validator check,
        /// then the start messages, then the order highlighting.
        /// </summary>
        private void mainform_MainFormLoadComplete()
        {
            ValidatorChecker.CheckData();
            StartMessages.Show();
            BacklightStuffOrders();
        }

        /// <summary>
        /// Marks the order-list menu items when orders with status code 30 exist. Both queries run
        /// inside the try block. An exception from either is logged, MarkStuffOrderMenuItems is
        /// never reached, and the menu colors stay as they were.
        /// </summary>
        private void BacklightStuffOrders()
        {
            // Order highlighting applies only to the Valnoren key. For other keys, the menu colors
            // stay as the designer set them.
            if (!Key.IsValnoren) return;

            try
            {
                var stuffOrderCount = new StuffOrderCounts().Execute();
                // One order with status 30 is enough to mark the entry; an empty result leaves it
                // unmarked.
                var needConfirm = stuffOrderCount.Any(x => x.OrderStatusCode == 30);

                var waveOrderCount = new WaveQueriesOrderCounts().Execute();
                var needWaveConfirm = waveOrderCount.Any(x => x.OrderStatusCode == 30);

                MarkStuffOrderMenuItems(needConfirm, needWaveConfirm);
            }
            catch (Exception e)
            {
                Logger.GetLogger().Error(e);
            }
        }

        /// <summary>
        /// Resets both order items to the color of stuffOrderNewToolStripMenuItem, a sibling that
        /// the recoloring never touches, and then applies the marks. The reset must come first
        /// because ChangeToolStripBackColor also recolors the shared parents. A reset run after a
        /// mark would wipe the mark from stuffOrderListToolStripMenuItem and
        /// stuffOrderToolStripMenuItem. With (true, false), заявкиЭМ and both parents end Moccasin
        /// and the wave item keeps the normal color.
        /// </summary>
        private void MarkStuffOrderMenuItems(bool markStuffOrders, bool markWaveOrders)
        {
            ChangeToolStripBackColor(заявкиЭМToolStripMenuItem, stuffOrderNewToolStripMenuItem.BackColor);
            ChangeToolStripBackColor(заявкиДБО2ИВДПToolStripMenuItem, stuffOrderNewToolStripMenuItem.BackColor);
            if (markStuffOrders)
            {
                ChangeToolStripBackColor(заявкиЭМToolStripMenuItem, _orderMarkColor);
            }

            if (markWaveOrders)
            {
                ChangeToolStripBackColor(заявкиДБО2ИВДПToolStripMenuItem, _orderMarkColor);
            }
        }

        /// <summary>
        /// Rebuilds the template submenu on the UI thread. The menu must be cleared first because
        /// BindTemplateSearchToolTip only appends; without the clear, every entry and the
        /// management button would be duplicated. The MainTreeType argument is not used.
        /// </summary>
        void Messages_OnSearchTemplateChange(object sender, CustomEventArgs<MainTreeType> e)
        {
            var mi = new EventHandler((are, s) =>
            {
                searchTemplateToolTip.DropDownItems.Clear();
                BindTemplateSearchToolTip();
            });
            BeginInvoke(mi);
        }

        /// <summary>
        /// Runs when an FBS batch check fails. On the UI thread it closes each pending alert in
        /// alertControl1 whose Tag equals this batch Guid, then shows the error in alertErrorInfo.
        /// That alert has no Tag, so clicking it sends SaveFbsResults down its no-data path.
        /// </summary>
        void Messages_OnFbsKeyError(Guid batchid, string error)
        {
            EventHandler ie = (a, b) =>
            {
                foreach (var frm in alertControl1.AlertFormList)
                {
                    if (frm.AlertInfo.Tag != null)
                    {
                        if (frm.AlertInfo.Tag is Guid)
                        {
                            var guid = (Guid)frm.AlertInfo.Tag;
                            if (guid == batchid) frm.Close();
                        }
                    }
                }
                var al = new AlertInfo("Проверка пакета ФБС завершена с ошибкой", error);
                alertErrorInfo.Show(this, al);
            };
            BeginInvoke(ie);
        }

        /// <summary>
        /// Payloads that are not checkResults are ignored before any UI work. The pending alert
        /// with the matching batchId is closed, and the loop stops at the first match. A summary
        /// alert is then shown whose Tag carries the results for SaveFbsResults.
        /// </summary>
        void Messages_OnFbsImportDone(object obj)
        {
            var checkResults = obj as checkResults;
            if (checkResults == null) return;
            EventHandler ie = (a, b) =>
            {
                foreach (var frm in alertControl1.AlertFormList)
                {
                    if (frm.AlertInfo.Tag != null && frm.AlertInfo.Tag is Guid)
                    {
                        var guid = (Guid)frm.AlertInfo.Tag;
                        if (guid == checkResults.batchId)
                        {
                            frm.Close();
                            break;
                        }
                    }
                }

                // The first figure is the total certificate count and the second is the number
                // whose StatusCode is "0". Example: four certificates with codes "0", "1", "0",
                // "0" give 4 and 3.
                var al = new AlertInfo("Проверка пакета ФБС",
                    String.Format(
                        "Проверка завершена. Проверено {0} свидетельств, из них {1} действующие. Нажмите на кнопку сохранить, чтобы изменения вступили в силу ",
                        checkResults.certificate.Length,
                        checkResults.certificate.Count(x => x.StatusCode == "0")));
                al.Tag = checkResults;
                alertErrorInfo.Show(this, al);
            };
            BeginInvoke(ie);
        }

        /// <summary>
        /// FBS errors go to alertControl1, whose button copies the alert text to the clipboard.
        /// </summary>
        void Messages_OnFbsError(string error)
        {
            EventHandler ie = (a, b) =>
            {
                alertControl1.Show(this, "Ошибка ФБС", error);
            };
            BeginInvoke(ie);
        }

        /// <summary>
        /// Shows the pending alert. Its Tag holds the batch Guid that the error and done handlers
        /// match on to close it.
        /// </summary>
        void Messages_OnFbsInit(Guid fbsKey)
        {
            EventHandler ie = (a, b) =>
                {
                    var alert = new AlertInfo("Проверка пакета ФБС", "Идет проверка");
                    alert.Tag = fbsKey;
                    alertControl1.Show(this, alert);
                };
            BeginInvoke(ie);
        }

        /// <summary>
        /// Returns the selected tab's child as an IPlanningForm. It returns null when no tab is
        /// selected or when the child is a different kind of form.
        /// </summary>
        public IPlanningForm ActiveForm
        {
            get
            {
                return tabMDI.SelectedPage == null ? null : tabMDI.SelectedPage.MdiChild as IPlanningForm;
            }
        }

        /// <summary>
        /// Fills searchTemplateToolTip with one fixed-size button per participant search template,
        /// ordered by template type and then by code. A separator and the template management
        /// button follow. The method only appends, so any caller that rebuilds the menu must clear
        /// it first.
        /// </summary>
        private void BindTemplateSearchToolTip()
        {
            var query =
                new SimpleQuery<Tuple<string, string, Guid>>(
                    typeof(Domain.RbdSearchTemplatesParticipant),
                    "select SearchTemplateCode as X1, SearchTemplateName as X2, Id as X3 from RbdSearchTemplatesParticipant order by SearchTemplateType, SearchTemplateCode");
            // AliasToBean fills the tuple's X1, X2 and X3 properties from the column aliases, so
            // the aliases in the query must keep matching those property names.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<string, string, Guid>)));
            var menuItems = query.Execute();

            // All buttons share one size so the dropdown lines up; GetMaxLengthMenu supplies it.
            var size = GetMaxLengthMenu(menuItems);

            foreach (var item in menuItems)
            {
                // Button text is "code - name" and Tag is the template Id. AutoSize is off so that
                // the common size applies.
                var menuItem = new ToolStripButton(string.Format("{0} - {1}", item.X1, item.X2))
                {
                    Tag = item.X3,
                    AutoSize = false,
                    TextAlign = ContentAlignment.TopLeft,
                    Size = size
                };

                searchTemplateToolTip.DropDownItems.Add(menuItem);

                menuItem.Click += (sender, e) =>
                {
                    var btn = sender as ToolStripButton;

                    // The Tag is turned back into a Guid by parsing its string form. When
                    // GetTemplate finds nothing, an error box tells the user that no template is
                    // set, and nothing is applied.
                    if (btn.Tag != null)
                    {
                        var tagid = new Guid(btn.Tag.ToString());
                        var searchControl = new SearchTemplateParticipant();
                        var template = searchControl.GetTemplate(tagid);

                        if (template != null)
                        {
                            searchControl.ApplayTemplate(template);
                        }
                        else
                        {
                            XtraMessageBox.Show(this, "Шаблон не задан.", "Отсутствует шаблон",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                };
            }

            searchTemplateToolTip.DropDownItems.Add(new ToolStripSeparator());

            // The management entry gets the same size and opens the participant template manager
            // through TemplateSearchParticipant_Click.
            var manageTemplates = new ToolStripButton("Управление шаблонами", null, TemplateSearchParticipant_Click)
                {
                    AutoSize = false,
                    Size = size
                };

            searchTemplateToolTip.DropDownItems.Add(manageTemplates);
        }

        /// <summary>
        /// Picks the first template whose name has the greatest length and compares it with the
        /// 20-character management text. The longer string is measured in Segoe UI 10 pt on a 1×1
        /// bitmap's Graphics. Example: names of 12 and 35 characters measure the 35-character name.
        /// If every name has 20 characters or fewer, the management text is measured. With no
        /// templates, FirstOrDefault returns null without evaluating Max, and the management text
        /// is used.
        /// </summary>
        private static Size GetMaxLengthMenu(IEnumerable<Tuple<string, string, Guid>> menuItems)
        {
            var tuple = menuItems.FirstOrDefault(x => x.X2.Length == menuItems.Max(y => y.X2.Length));
            var f = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Point);
            var bm = new Bitmap(1,1);
            var newFontStringLenght = "Управление шаблонами";

            if (tuple != null) newFontStringLenght = tuple.X2.Length > "Управление шаблонами".Length ? tuple.X2 : "Управление шаблонами";
            using (var g = Graphics.FromImage(bm))
            {
                return g.MeasureString(newFontStringLenght, f).ToSize();
            }
        }
        

        /// <summary>
        /// Closes the form passed in the event. Any exception is logged rather than rethrown.
        /// </summary>
        static void mainform_OnCloseChild(object sender, CustomEventArgs<Form> e)
        {
            try
            {
                e.Argument.Close();
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error(ex);
            }
        }

        /// <summary>
        /// Shows the red flag in the status strip and stores its message. A later call replaces the
        /// stored text.
        /// </summary>
        public void ShowAlert(string alertMsg)
        {
            _alertMsg = alertMsg;
            alertError.Visible = true;
        }

        private event EventHandler<CustomEventArgs<Form>> OnCloseChild = ((a, b) => { });

        private event EventHandler<CustomEventArgs<bool>> OnValidatorCheck = ((a, b) => { });

        /// <summary>
        /// Closes every MDI child. Children whose InvokeRequired is true are closed by invoking
        /// OnCloseChild through this form; the rest are closed directly. The catch sits outside the
        /// loop, so an exception ends the pass with the remaining children left open and logs the
        /// error.
        /// </summary>
        void Messages_CloseAllParentWindow(object sender, EventArgs e)
        {
            try
            {
                foreach (var child in MdiChildren)
                {

                    if (child.InvokeRequired)
                    {
                        Invoke(OnCloseChild, this, new CustomEventArgs<Form>(child));
                        continue;
                    }

                    child.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error(ex);
            }
        }


        /// <summary>
        /// Attaches the tab manager and the F1 help handler before base.OnLoad raises Load. Close
        /// buttons appear on every tab header.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            tabMDI.MdiParent = this;
            tabMDI.ClosePageButtonShowMode = ClosePageButtonShowMode.InAllTabPageHeaders;

            HelpRequested += mainform_HelpRequested;

            base.OnLoad(e);
        }

        /// <summary>
        /// Opens the user guide PDF from the Doc folder. Any failure shows a message box instead of
        /// propagating.
        /// </summary>
        private void mainform_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                Help.ShowHelp(this,"Doc\\Руководство пользователя Подсистемы Планирование ГИА (ЕГЭ).pdf");
            }
            catch (Exception)
            {
                XtraMessageBox.Show(this, @"Не удаетя запустить справку");
            }
        }

        /// <summary>
        /// Startup work run from OnShown while the form is disabled. If the GiaLicense check fails,
        /// it returns at once: menus keep their designer state and no content tab opens. Otherwise
        /// it wires the school export, hands menu setup to Resource and opens the first content tab
        /// on the Federal section. It then hooks tab changes, sets the version text, starts the
        /// auto-update manager when the tech portal is enabled, and logs key details.
        /// </summary>
        private void LoadDialogs()
        {
            if(!Resource.CheckLicense(GiaLicense.Check))
                return;

            // The school key gets an export handler on the top-level export item, which sends data
            // from school to Valnoren.
            if (Key.IsSchool)
            {
                ExportDataToolStripMenuItem.Click +=
                    ((a, b) => { var pr = new ExportPresenter(typeof(ExportControl));
                    pr.SetExportType(MainTreeType.Region, MainTreeType.School); ShowDialog(null, pr.CurrentView); });
            }

            // The constructor subscribed SetupMenuEge and SetupMenuGia to Resource events; this
            // call hands menu setup to Resource.
            Resource.MainFormSetupMenu();

            // The first tab opens before SelectedPageChanged is hooked, so its FormId is stored in
            // GlobalEvents.ActiveFormId by hand. tabMDI_MouseDown looks up GlobalEvents by that
            // id, so the id must be set before the user clicks a tab.
            var contentPresenter = new ContentFormPresenter(typeof(ContentForm)){ CurrentView = { MdiParent = this } };
            GlobalEvents.ActiveFormId = contentPresenter.FormId;

            var form = contentPresenter.CurrentView as IContentForm;
            if (form != null)
            {
                form.FormStartupItem = ContentFormStartup.Federal;
            }
            contentPresenter.CurrentView.Show();

            tabMDI.SelectedPageChanged += tabMDI_SelectedPageChanged;

            // The status bar shows the key's full version name.
            StatusText = Key.VersionFullName();

            if (ConfigService.TechPortalEnabled)
            {
                new AutoUpdateManager(toolStripDropDownButton1);
            }

            // School keys get the longer import label; other keys keep the designer's text.
            mi_ImportVALNOREN.Text = Key.IsSchool ? "Импорт из РЦОИ, МСУ" : "Импорт из РЦОИ";

            Logger.GetLogger().Info("Start Application");
            Logger.GetLogger().Info("/////////////////");
            Key.Do(x =>
                       {
                           Logger.GetLogger().Info(string.Format("RegionCode {0}", Key.RegionCode));
                           Logger.GetLogger().Info(string.Format("Region {0}", Key.Region));
                           Logger.GetLogger().Info(string.Format("MOYOId {0}", Key.MOYOId));
                           Logger.GetLogger().Info(string.Format("OYId {0}", Key.OYId));
                       });
            Logger.GetLogger().Info("/////////////////");
            RbdParticipants.CorrectAuthCode();
        }

        /// <summary>
        /// The GIA menu is the EGE menu with extra items hidden. It must run after SetupMenuEge,
        /// because that method can make zayavkiValnorenMenuItem visible.
        /// </summary>
        protected void SetupMenuGia()
        {
            // Hides the CSV participant search regardless of the stage and certificate flags that
            // SetupMenuEge used for it.
            SetupMenuEge();
            zayavkiValnorenMenuItem.Visible = false;
            
            tt_ExportXML.Visible = false;

            mi_FindParticipantsByCSV.Visible = false;
        }

        /// <summary>
        /// Version text in the status strip, written by LoadDialogs.
        /// </summary>
        private string StatusText
        {
            get
            {
                return toolStripStatusLabelVersion.Text;
            }
            set
            {
                toolStripStatusLabelVersion.Text = value;
            }
        }

        /// <summary>
        /// Sets menu visibility from the key type, configuration flags and the user's view rights.
        /// Each line overwrites the item's earlier visibility, so a second run, as in SetupMenuGia,
        /// fully reapplies the rules.
        /// </summary>
        private void SetupMenuEge()
        {
            импортToolStripMenuItem.Visible = ImportJournalToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.ImportTab);
            ExportDataToolStripMenuItem.Visible = ExportJournalToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.ExportTab); 
            // Import sources follow the key. Example: a key with IsValnoren true and IsMoyo and
            // IsSchool false hides the Valnoren import and shows the Moyo, school and CSV imports.
            // The PPE import stays hidden.
            mi_ImportVALNOREN.Visible = !Key.IsValnoren;
            mi_ImportMOYO.Visible = !Key.IsMoyo && !Key.IsSchool;
            mi_ImportOY.Visible = !Key.IsSchool;
            mi_ImportPPE.Visible = false;
            tt_ExportPPE.Visible = false;
            mi_ImportCSV.Visible = Key.IsValnoren;

            // Export targets follow the same pattern: the Moyo export for Valnoren keys, the
            // Valnoren export for Moyo keys, and the school export for either. The PPE and XML
            // exports stay hidden.
            tt_ExportMoyo.Visible = Key.IsValnoren;
            tt_ExportValnoren.Visible = Key.IsMoyo;
            tt_ExportOY.Visible = Key.IsMoyo || Key.IsValnoren;
            
            tt_ExportXML.Visible = false;

            распределениеУчастниковПоППЭToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.SeatingParticipants);
            назначениеРаботниковППЭToolStripMenuItem.Visible = ConfigService.IsWorkersAppointmentEnabled && UserPrincipal().AllowViewAccess(SecureObjectType.SeatingWorkers);
            // Seating shows for a Valnoren key in the seating stage or with GVE seating, or for a
            // Moyo key only in the seating stage. In every case it also needs SeatingAll view
            // rights. Example: a Valnoren key with IsSeatingGve true and IsSeatingStage false
            // shows it; a Moyo key under the same settings does not.
            seatingToolStripMenuItem.Visible = ((Key.IsValnoren && (ConfigService.IsSeatingStage || ConfigService.IsSeatingGve)) || (Key.IsMoyo && ConfigService.IsSeatingStage)) && UserPrincipal().AllowViewAccess(SecureObjectType.SeatingAll);
            tabExpertMenuItem.Visible = ConfigService.IsExpertsPlannigEnabled && Key.IsValnoren && UserPrincipal().AllowViewAccess(SecureObjectType.ExpertPlanning);

            планированиеРаботыППЭToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.PlanningPpe);
            участникиToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.FederalBook);
            участникиToolStripMenuItem1.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.Participants);
            пПЭToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.PPEBook);
            работникиППЭToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.WorkerPPEBook);
            региональныеСправочникиToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.RegionBook);
            findSchool.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.SchoolBook);

            поискУчастниковToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.Participants);
            searchTemplateToolTip.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.Participants);
            поискДублейУчастниковToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.Participants);
            // Merging duplicates also needs the feature flag and an MSSQL connection, on top of
            // participant view rights.
            doublesMergeMenuItem.Visible = ConfigService.IsDoublesMerge && ConfigService.MssqlConnection && UserPrincipal().AllowViewAccess(SecureObjectType.Participants);

            поискРаботниковToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.WorkerPPEBook);
            поискДублейРаботниковToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.WorkerPPEBook);

            poiskStationsToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.PPEBook);

            сборРБДToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.Participants);
            контрольToolStripMenuItem1.Visible = (Key.IsMoyo || Key.IsValnoren) && ConfigService.IsPlanningStage && UserPrincipal().AllowViewAccess(SecureObjectType.Participants);
            планированиеToolStripMenuItem1.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.SeatingParticipants);
            проверкаФорматаToolStripMenuItem1.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.SeatingParticipants);
            отчетностьППЭToolStripMenuItem.Visible = Key.IsValnoren && ConfigService.IsSeatingStage && UserPrincipal().AllowViewAccess(SecureObjectType.SeatingParticipants);
            
            // One chained assignment shows or hides the experts item, its separator and both
            // expert searches together, based on the Workers view right.
            экспертыToolStripMenuItem.Visible = toolStripSeparator1.Visible = поискДубрейЭкспертовToolStripMenuItem.Visible = поискЭкспертовToolStripMenuItem.Visible = UserPrincipal().AllowViewAccess(SecureObjectType.Workers);
            interviewToolStripMenuItem.Visible = ConfigService.IsInterreviewEnabled;
            ConsolidationItem.Visible = ConfigService.IsConsolidationEnabled;
            // This assignment replaces the access-based value given to the same item above, so the
            // item's final visibility depends only on IsPlanningStage.
            планированиеToolStripMenuItem1.Visible = ConfigService.IsPlanningStage;
            отчетыToolStripMenuItem1.Visible = true;
            zayavkiValnorenMenuItem.Visible = Key.IsValnoren && ConfigService.ZayavkiValnorenEnabled;
            сертификатыToolStripMenuItem.Visible = ConfigService.CertificateEnabled;
            // The planning menu needs a resolved key that is not a school key, plus the planning
            // stage.
            tsmPlanning.Visible = Key != null && !Key.IsSchool && ConfigService.IsPlanningStage;
            mi_FindParticipantsByCSV.Visible = ConfigService.IsSecondWaveStage && ConfigService.CertificateEnabled;
            
            exportOpusNumbersToPrintHouseToolStripMenuItem.Visible = ConfigService.ExportOpusNumbersVisible && Key.IsValnoren;
            созданиеДистрибутиваToolStripMenuItem.Visible = Key.IsValnoren || Key.IsMoyo;

            stuffOrderToolStripMenuItem.Visible = Key.IsValnoren && ConfigService.StuffOrderVisible;
            бланкиГВЭToolStripMenuItem.Visible = Key.IsValnoren && ConfigService.GveReportVisible;
            экспортГВЭКодовРаботыДляТипографииToolStripMenuItem.Visible = Key.IsValnoren && ConfigService.GveReportVisible;

            // The separator shows only when both opus items are visible. This method leaves those
            // two items as the designer set them.
            toolStripSeparator4.Visible = resultsOpusToolStripMenuItem.Visible && blanksOpusToolStripMenuItem.Visible;
            итоговоеСочинениеизложениеToolStripMenuItem.Visible = ConfigService.OpusReportVisible;
        }

        /// <summary>
        /// Runs the startup sequence after the window first appears. It shows a loading form owned
        /// by this window, disables input and pumps messages so both windows paint. It then runs
        /// LoadDialogs, pumps again, closes the loading form, re-enables and focuses the window,
        /// and raises MainFormLoadComplete.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var show = new LoadingFormPresenter(typeof(LoadingForm));
            var loadingForm = (Form)show.CurrentView;
            loadingForm.Show(this);
            Enabled = false;
            
            Application.DoEvents();
            LoadDialogs();
            Application.DoEvents();
            
            loadingForm.Close();
            Enabled = true;
            Focus();

            MainFormLoadComplete();
        }

        /// <summary>
        /// Resolved on every call; SetupMenuEge calls it once per visibility rule.
        /// </summary>
        private static IUserPrincipal UserPrincipal()
        {
            return WinsdorContainer.GetContainer.Resolve<IUserPrincipal>();
        }

        private static IUserKeyService UserKeyService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IUserKeyService>(); }
        }

        /// <summary>
        /// Resolved on each access, so the export lambdas read the key that is in effect when they
        /// are clicked.
        /// </summary>
        protected IKeyCode Key{
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        protected static IMessages Messages{
            get { return WinsdorContainer.GetContainer.Resolve<Interfaces.IMessages>(); }
        }

        /// <summary>
        /// Hosts a UserControl in a new modal window centered on screen, sized to the control and
        /// using that size as its minimum. The caption is the clicked menu item's text when sender
        /// is a ToolStripMenuItem, and empty otherwise. A MessagesService.OnClose handler closes
        /// this window, going through Invoke when called off the UI thread. f.ShowDialog blocks
        /// until the window closes.
        /// </summary>
        private void ShowDialog<U>(object sender, U view)
            where U : UserControl
        {
            var caption = "";

            if (sender is ToolStripMenuItem)
            {
                caption = ((ToolStripMenuItem)sender).Text;
            }

            var f = new Form
                        {
                            ShowIcon = true,
                            ShowInTaskbar = true,
                            AutoScroll = false,
                            AutoSize = false,
                            Icon = (Icon)Resource.Icon(),
                            Width = view.Width,
                            Height = view.Height,
                            MinimumSize = new Size(view.Width, view.Height),
                            StartPosition = FormStartPosition.CenterScreen
                        };

            MessagesService.OnClose += () =>
                                           {
                                               EventHandler del = (o, args) => f.Close();

                                               if (InvokeRequired)
                                                   Invoke(del);
                                               else
                                                   f.Close();

                                           };

            view.Dock = DockStyle.Fill;
            f.Text = caption;
            f.Controls.Add(view);
            f.ShowDialog(this);
        }

        protected static IMessages MessagesService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IMessages>(); }
        }

        private static IValidatorChecker ValidatorChecker
        {
            get { return WinsdorContainer.GetContainer.Resolve<IValidatorChecker>(); }
        }

        /// <summary>
        /// Flags are read when SetupMenuEge runs, so a configuration change reaches the menus only
        /// when that method runs again.
        /// </summary>
        private static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        /// <summary>
        /// Shared by both alert controls: before an alert appears, it turns on AutoSize and adds 25
        /// pixels to its height.
        /// </summary>
        private void alertErrorInfo_BeforeFormShow(object sender, AlertFormEventArgs e)
        {
            e.AlertForm.AutoSize = true;
            e.AlertForm.Size = new Size(e.AlertForm.Size.Width, e.AlertForm.Size.Height + 25);
        }
        
        /// <summary>
        /// A Shift-click shows the stored text and leaves the flag visible; a plain click hides the
        /// flag. Both clear the text, so a second Shift-click shows an empty box.
        /// </summary>
        private void alertError_Click(object sender, EventArgs e)
        {
            if (Control.ModifierKeys == Keys.Shift)
            {
                XtraMessageBox.Show(this, _alertMsg);
            }
            else alertError.Visible = false; 
            _alertMsg = string.Empty;    
        }

        /// <summary>
        /// Opens the distributive creation dialog in the modal host, with an empty caption because
        /// the sender is null.
        /// </summary>
        private void созданиеДистрибутиваToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var regWindow = new DistributivePresenter(typeof(ExportDistributiveControl));
            ShowDialog(null, regWindow.CurrentView);
        }

        /// <summary>
        /// Opens the participant search template manager modally.
        /// </summary>
        private void TemplateSearchParticipant_Click(object sender, EventArgs e)
        {
            var scTemplate = new SearchTemplatePresenter(typeof(SearchTemplateDialog), MainTreeType.Participant);
            scTemplate.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// On a DevExpress mouse press, asks the active form's GlobalEvents entry to verify its
        /// grid item. A false answer marks the event handled, so the tab manager does not act on
        /// the press. Other event types pass through untouched.
        /// </summary>
        private void tabMDI_MouseDown(object sender, MouseEventArgs e)
        {
            if (e is DXMouseEventArgs)
                if (!GlobalEvents[GlobalEvents.ActiveFormId].CallOnVerifyGridItemEvent())
                    (e as DXMouseEventArgs).Handled = true; 
        }

        /// <summary>
        /// A middle click closes the tab under the pointer by closing its MDI child. Clicks on a
        /// tab's close button or outside any page are ignored.
        /// </summary>
        private void tabMDI_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                var hitInfo = tabMDI.CalcHitInfo(e.Location);
                if (hitInfo.InPageCloseButton) return;

                var page = hitInfo.Page as XtraMdiTabPage;
                if (page == null) return;

                page.MdiChild.Close();
            }
        }

        /// <summary>
        /// Moves GlobalEvents.ActiveFormId to the selected tab when its child implements
        /// IChildOfMainForm. For other children the previous id stays in place.
        /// </summary>
        private void tabMDI_SelectedPageChanged(object sender, EventArgs e)
        {
            var contentForm = tabMDI.SelectedPage != null ? tabMDI.SelectedPage.MdiChild as IChildOfMainForm : null;
            if (contentForm != null) GlobalEvents.ActiveFormId = contentForm.FormId;
        }

        public static GlobaEventsServiceManager GlobalEvents
        {
            get { return WinsdorContainer.GetContainer.Resolve<GlobaEventsServiceManager>(); }
        }

        /// <summary>
        /// The copy button on alertControl1 puts the alert text on the clipboard and keeps it there
        /// after the application exits.
        /// </summary>
        private void alertControl1_ButtonClick(object sender, AlertButtonClickEventArgs e)
        {
            Clipboard.SetDataObject(e.Info.Text, true);
        }

        private void alertErrorInfo_ButtonClick(object sender, AlertButtonClickEventArgs e)
        {
            SaveFbsResults(e.AlertForm);
        }

        private void alertErrorInfo_AlertClick(object sender, AlertClickEventArgs e)
        {
            SaveFbsResults(e.AlertForm);
        }

        /// <summary>
        /// Saves FBS results held in an alert's Tag. RbdParticipants.SetFbsCertificate runs through
        /// a modal WaitWindow, and result is read after ShowDialog returns. If no checkResults is
        /// found or the save returns false, the alert loses its Tag and buttons and shows a request
        /// to check again. It then hides after 5 seconds via a pool thread that posts back with
        /// BeginInvoke. A successful save hides the alert at once.
        /// </summary>
        private void SaveFbsResults(AlertForm frm)
        {
            bool result = false;
            EventHandler eh = (a, b) =>
            {
                if (frm.AlertInfo == null) return;
                var check = frm.AlertInfo.Tag as checkResults;
                if (check != null)
                {
                    result = RbdParticipants.SetFbsCertificate(check);
                }
            };
            var win = new WaitWindow();
            win.Add(WaitWindow.CallDelegateMethod.Asynh, eh);
            win.ShowDialog(this);
            if (!result)
            {
                frm.AlertInfo.Tag = null;
                frm.AlertInfo.Text = "Нет данных. Проведите проверку повторно";
                frm.Buttons.Clear();
                WaitCallback wc = a =>
                    {
                        Thread.Sleep(5000);
                        EventHandler m = (a1, b) => frm.Hide();
                        BeginInvoke(m);
                    };
                ThreadPool.QueueUserWorkItem(wc);
            }
            else
            {
                frm.Hide();
            }
        }

        /// <summary>
        /// The opus and GVE code exports use the same exporter and differ only in CodeRangeType.
        /// </summary>
        private void exportOpusNumbersToPrintHouseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintingHouseCodesExporterPresenter.ExportCodes(CodeRangeType.Opus);
        }

        /// <summary>
        /// Opens a new stuff order list tab; the wave pair below does the same for wave orders.
        /// </summary>
        private void stuffOrderListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new StuffOrderFormPresenter(this).Show();
        }

        private void stuffOrderNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddStuffOrderFormPresenter.CreateNewOrder(this);
        }

        private void заявкиДБО2ИВДПToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new WaveOrderFormPresenter(this).Show();
        }

        private void заказДБО2ИВДПToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddWaveOrderPresenter.CreateNewOrder(this);
        }

        /// <summary>
        /// Recolors an item and then each owner up to the top-level menu, so a mark on a nested
        /// item also shows on the menus that contain it. Example: заявкиЭМ, then
        /// stuffOrderListToolStripMenuItem, then stuffOrderToolStripMenuItem, three items in all.
        /// </summary>
        private void ChangeToolStripBackColor(ToolStripItem toolStrip, Color color)
        {
            toolStrip.BackColor = color;

            if (toolStrip.OwnerItem != null)
            {
                ChangeToolStripBackColor(toolStrip.OwnerItem, color);
            }
        }

        private void экспортГВЭКодовРаботыДляТипографииToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintingHouseCodesExporterPresenter.ExportCodes(CodeRangeType.Gve);
        }
        /// <summary>
        /// The journal and settings dialogs pass the menu item as sender, so ShowDialog captions
        /// their window with the item's text.
        /// </summary>
        private void ExportJournalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ExportJournalPresenter(typeof(ExportJournalControl));
            ShowDialog(sender, pr.CurrentView);
        }

        private void ImportJournalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ImportJournalPresenter(typeof(ImportJournalControl));
            ShowDialog(sender, pr.CurrentView);
        }

        private void SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new SettingsPresenter(typeof(SettingsControl));
            ShowDialog(sender, pr.CurrentView);
        }

        /// <summary>
        /// Each report handler from here on builds its presenter and shows its view modally over
        /// the main window.
        /// </summary>
        private void mi_Materials_Click(object sender, EventArgs e)
        {
            var pr = new MaterialsPresenter(typeof(MaterialsReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_participantDublication_Click(object sender, EventArgs e)
        {
            var pr = new ParticipantDublicationPresenter(typeof(ParticipantDublicationDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_sWorkerDublication_Click(object sender, EventArgs e)
        {
            var pr = new SWorkerDublicationPresenter(typeof(SWorkerDublicationDialog));
            pr.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// Behind a wait cursor, corrects the database and runs a fresh check, then hides the
        /// mismatch menu and sets its in-progress text. ValidatorChecker_HasError shows the menu
        /// again with its normal text when a later check reports errors.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                ValidatorChecker.DoCorrectDB();
                ValidatorChecker.CheckData();
                errorInDbMenu.Visible = false;
                errorInDbMenu.Text = "Идет устранение расхождений";
            }
        }

        /// <summary>
        /// Opens a new content tab on the administration section and switches it to the validator
        /// report. The tab is shown before the switch.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm)) { CurrentView = { MdiParent = this } };
            var form = pr.CurrentView as IContentForm;
            if (form != null) {
                form.FormStartupItem = ContentFormStartup.Admin;
                pr.CurrentView.Show();
                form.ShowAdministrativeTab_ReportValidator();
            }
        }

        /// <summary>
        /// Opens a content tab and, once it has been shown, opens the given participant. Deferring
        /// OpenParticipant to the Shown event lets the form finish appearing first. A view that is
        /// not an IContentForm is neither shown nor used.
        /// </summary>
        private void Messages_OpenParticipantInfo(object sender, CustomEventArgsSecondArgument<Guid, Guid> e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm)) { CurrentView = { MdiParent = this } };
            var form = pr.CurrentView as IContentForm;

            if (form != null)
            {
                EventHandler del = (a, b) => form.OpenParticipant(e.Argument, e.SecondArgument);
                pr.CurrentView.Shown += del;
                pr.CurrentView.Show();
            }
        }

        /// <summary>
        /// Either id may be null; doublesMergeMenuItem_Click passes null for both.
        /// </summary>
        private void Messages_OpenParticipantsMerge(object sender, CustomEventArgsSecondArgument<Guid?, Guid?> e)
        {
            new ParticipantsMergePresenter(this,e.Argument, e.SecondArgument).Show();    
        }

        private void mi_SchoolToStation_Click(object sender, EventArgs e)
        {
            var pr = new SchoolToStationPresenter(typeof(SchoolToStationReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_SWorkerEx_Click(object sender, EventArgs e)
        {
            var pr = new SWorkerExPresenter(typeof(SWorkerExReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_ParticipantByStation_Click(object sender, EventArgs e)
        {
            var pr = new ParticipantByStationPresenter(typeof(ParticipantByStationReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_PatricipantCountByExam_Click(object sender, EventArgs e)
        {
            var pr = new ParticipantCountByExamPresenter(typeof(ParticipantCountByExamReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_examDate_Click(object sender, EventArgs e)
        {
            var pr = new ExamDatePresenter(typeof(ExamDateReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_stations_Click(object sender, EventArgs e)
        {
            var pr = new StationsReportPresenter(typeof(StationsReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_Pass_Click(object sender, EventArgs e)
        {
            var pr = new PassPresenter(typeof(PassReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_OpusPass_Click(object sender, EventArgs e)
        {
            var pr = new OpusPassPresenter(typeof(OpusPassReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_SWorkerSetting_Click(object sender, EventArgs e)
        {
            var pr = new SWorkerSettingPresenter(typeof(SWorkerSettingDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_plan_Click(object sender, EventArgs e)
        {
            var pr = new SWorkerPlanPresenter(typeof(SWorkerPlanDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_registration_Click(object sender, EventArgs e)
        {
            var pr = new RegistrationReportPresenter(typeof(RegistrationReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        #region EgeMenuCommon

        /// <summary>
        /// Each reference-data item opens a new content tab on its own startup section; existing
        /// tabs are not reused.
        /// </summary>
        private void участникиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Federal) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
        }

        private void региональныеСправочникиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Region) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
        }

        private void участникиToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Participants) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
        }

        private void пПЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.PPE) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
        }

        private void работникиППЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.PPEWorkers) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
        }

        private void экспертыToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Experts) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
        }

        private void администрированиеToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Admin) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
        }
        /// <summary>
        /// The section is passed to the presenter and set again on the form before the validator
        /// report tab is shown. Show is also called after the block, so the form appears even when
        /// the view is not an IContentForm. The three consolidation handlers below follow the same
        /// steps.
        /// </summary>
        private void ConsolidationAppelsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Appeals) { CurrentView = { MdiParent = this } };
            var form = pr.CurrentView as IContentForm;
            if (form != null)
            {
                form.FormStartupItem = ContentFormStartup.Appeals;
                pr.CurrentView.Show();
                form.ShowAdministrativeTab_ReportValidator();
            }
            pr.CurrentView.Show();
        }

        private void ConsolidationBlanksToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Blanks) { CurrentView = { MdiParent = this } };
            var form = pr.CurrentView as IContentForm;
            if (form != null)
            {
                form.FormStartupItem = ContentFormStartup.Blanks;
                pr.CurrentView.Show();
                form.ShowAdministrativeTab_ReportValidator();
            }
            pr.CurrentView.Show();
        }

        private void ConsolidationCertificatesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Certificates) { CurrentView = { MdiParent = this } };
            var form = pr.CurrentView as IContentForm;
            if (form != null)
            {
                form.FormStartupItem = ContentFormStartup.Certificates;
                pr.CurrentView.Show();
                form.ShowAdministrativeTab_ReportValidator();
            }
            pr.CurrentView.Show();
        }

        private void ConsolidationResultsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Results) { CurrentView = { MdiParent = this } };
            var form = pr.CurrentView as IContentForm;
            if (form != null)
            {
                form.FormStartupItem = ContentFormStartup.Results;
                pr.CurrentView.Show();
                form.ShowAdministrativeTab_ReportValidator();
            }
            pr.CurrentView.Show();
        }


        /// <summary>
        /// Each search entry opens a new content tab and then triggers the toolbar action, which
        /// needs the form shown first.
        /// </summary>
        private void поискУчастниковToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Participants) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.Search);
        }

        private void поискРаботниковППЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.PPEWorkers) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.Search);
        }

        private void поискДубрейЭкспертовToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Experts) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.FindDuplicates);
        }

        /// <summary>
        /// The CSV and PPE imports share ImportDialog and differ only in ImportSenderType.
        /// </summary>
        private void mi_ImportCSV_Click(object sender, EventArgs e)
        {
            var pr = new ImportDialogPresenter(ImportSenderType.CSV, typeof(ImportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_ImportPPE_Click(object sender, EventArgs e)
        {
            var pr = new ImportDialogPresenter(ImportSenderType.Ppe, typeof(ImportDialog));
            pr.CurrentView.ShowDialog(this);
        }
        #endregion

        #region Planning Menu

        /// <summary>
        /// Each planning entry opens a PlanningForm tab on the requested section.
        /// </summary>
        private void планированиеРаботыППЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var planningFormPresenter = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.PPE) { CurrentView = { MdiParent = this } };

            planningFormPresenter.CurrentView.Show();
        }

        private void распределениеУчастниковПоППЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var planningFormPresenter = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.Participants) { CurrentView = { MdiParent = this } };

            planningFormPresenter.CurrentView.Show();
        }

        private void назначениеРаботниковППЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var planningFormPresenter = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.Workers) { CurrentView = { MdiParent = this } };

            planningFormPresenter.CurrentView.Show();
        }

        private void рассадкаУчастниковИОрганизаторовВППЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var planningFormPresenter = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.Appointment) { CurrentView = { MdiParent = this } };

            planningFormPresenter.CurrentView.Show();
        }       

        private void планированиеРаботыЭкспертовПКToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var planningFormPresenter = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.Experts) { CurrentView = { MdiParent = this } };

            planningFormPresenter.CurrentView.Show();
        }

        #endregion

        #region ReportingMenu

        /// <summary>
        /// Each reporting entry opens a ReportForm tab on the requested section.
        /// </summary>
        private void сборРБДToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm), ReportingFormStartupItem.Sbor) { CurrentView = { MdiParent = this } };

            reportFormPresenter.CurrentView.Show();
        }

        private void контрольToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm),
                                                                  ReportingFormStartupItem.Control)
                { CurrentView = { MdiParent = this } };

            reportFormPresenter.CurrentView.Show();
        }

        private void планированиеToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm),
                            ReportingFormStartupItem.Planning) { CurrentView = { MdiParent = this } };

            reportFormPresenter.CurrentView.Show();
        }

        private void итоговоеСочинениеизложениеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm),
                            ReportingFormStartupItem.OpusReport) { CurrentView = { MdiParent = this } };

            reportFormPresenter.CurrentView.Show();
        }

        private void interviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm),
                            ReportingFormStartupItem.Interview) { CurrentView = { MdiParent = this } };

            reportFormPresenter.CurrentView.Show();
        }
        
        private void проверкаФорматаToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm),
                                                                  ReportingFormStartupItem.Check)
                { CurrentView = { MdiParent = this } };

            reportFormPresenter.CurrentView.Show();
        }

        private void отчетностьППЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm), ReportingFormStartupItem.PPE) { CurrentView = { MdiParent = this } };

            reportFormPresenter.CurrentView.Show();
        }

        private void бланкиГВЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm), ReportingFormStartupItem.Gve) { CurrentView = { MdiParent = this } };

            reportFormPresenter.CurrentView.Show();
        }

        #endregion

        #region EgeImportMenu
        /// <summary>
        /// The import entries share ImportDialog; the ImportSenderType passed in selects the
        /// source.
        /// </summary>
        private void mi_ImportOY_Click(object sender, EventArgs e)
        {
            var pr = new ImportDialogPresenter(ImportSenderType.School, typeof(ImportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_ImportMOYO_Click(object sender, EventArgs e)
        {
            var pr = new ImportDialogPresenter(ImportSenderType.Moyo, typeof(ImportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void mi_ImportVALNOREN_Click(object sender, EventArgs e)
        {
            var pr = new ImportDialogPresenter(ImportSenderType.Valnoren, typeof(ImportDialog));
            pr.CurrentView.ShowDialog(this);
        }
        #endregion

        /// <summary>
        /// The duplicate searches open a tab and run FindDuplicates on it.
        /// </summary>
        private void поискДубликатовУчастниковToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Participants) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.FindDuplicates);
        }

        private void поискДублейРаботниковToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.PPEWorkers) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.FindDuplicates);
        }

        private void регистрацияНаЭкаменыВыверкаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new VerifyReportPresenter(typeof(ResultReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void summaryPreparationMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new SummaryPreparationReportPresenter(typeof(SummaryPreparationReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void stationWorkersMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new StationWorkersReportPresenter(typeof(StationWorkersReportDialog));
            pr.CurrentView.ShowDialog(this);
        }
        
        private void peopleCountMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new PeopleCountReportPresenter(typeof(PeopleCountReportDialog));
            pr.CurrentView.ShowDialog(this);
        }
        
        private void distributionControlMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new DistributedControlReportPresenter(typeof(DisiributionControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }
        
        private void roomControlMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new RoomControlReportPresenter(typeof(RoomControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }
        
        private void workerControlMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new WorkerControlReportPresenter(typeof(WorkerControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void readyToExamMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ReadyToExamReportPresenter(typeof(ReadyToExamReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void totalMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new TotalReportPresenter(typeof(TotalReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void examPreparationMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ExamPreparationReportPresenter(typeof(ExamPreparationReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void stationReservingMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new StationReservingReportPresenter(typeof(StationReservingReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void totalWorkerControlMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new TotalWorkerControlReportPresenter(typeof(TotalWorkerControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void peopleCategoriesMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new PeopleCategoriesReportPresenter(typeof(PeopleCategoriesReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void StationPlacesMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new StationPlacesReportPresenter(typeof(StationPlacesReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void regionMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new RegionControlPresenter(typeof(NoFilterReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void governmentMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new GovernmentControlPresenter(typeof(NoFilterReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void areaMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new AreaControlPresenter(typeof(NoFilterReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void schoolMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new SchoolControlPresenter(typeof(SchoolControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void pCenterMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new PCenterControlPresenter(typeof(NoFilterReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void sWorkerMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new SWorkersControlPresenter(typeof(SWorkersControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void expertMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ExpertsControlPresenter(typeof(NoFilterReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void StationsMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new StationsControlPresenter(typeof(StationsControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void SAudMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new SAudControlPresenter(typeof(SAudControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        private void participantsMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ParticipantControlPresenter(typeof(ParticipantControlReportDialog));
            pr.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// The school search uses the SchoolGovernment startup section.
        /// </summary>
        private void findSchool_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.SchoolGovernment) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.Search);
        }

        /// <summary>
        /// Opens the participants section and starts the CSV-based search. SetupMenuEge shows this
        /// item only in the second wave stage with certificates enabled.
        /// </summary>
        private void mi_FindParticipantsByCSV_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Participants)
                         {
                             CurrentView = { MdiParent = this }
                         };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.FindParticipantByCsv);
        }

        /// <summary>
        /// Starts the merge window through the message bus with no preselected ids.
        /// </summary>
        private void doublesMergeMenuItem_Click(object sender, EventArgs e)
        {
            Messages.CallOpenParticipantsMerge(null,null);
        }

        /// <summary>
        /// Opens the late registration request window.
        /// </summary>
        private void menuItemLastRegParticipants_Click(object sender, EventArgs e)
        {
            var presenter = new ExamRequestFormPresenter(this);
            presenter.Show();
        }

        private void поискЭкспертовToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Experts) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.Search);
        }

        /// <summary>
        /// Passes Results to the presenter but switches the form to ResultsOpus before showing it.
        /// blanksOpusToolStripMenuItem_Click does the same with Blanks and BlanksOpus.
        /// </summary>
        private void resultsOpusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Results) { CurrentView = { MdiParent = this } };
            var form = pr.CurrentView as IContentForm;
            if (form != null)
            {
                form.FormStartupItem = ContentFormStartup.ResultsOpus;
                pr.CurrentView.Show();
                form.ShowAdministrativeTab_ReportValidator();
            }
            pr.CurrentView.Show();
        }

        private void blanksOpusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Blanks) { CurrentView = { MdiParent = this } };
            var form = pr.CurrentView as IContentForm;
            if (form != null)
            {
                form.FormStartupItem = ContentFormStartup.BlanksOpus;
                pr.CurrentView.Show();
                form.ShowAdministrativeTab_ReportValidator();
            }
            pr.CurrentView.Show();
        }

        /// <summary>
        /// Opens ReportForm on the Results section.
        /// </summary>
        private void reportResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var reportFormPresenter = new ReportingFormPresenter(typeof(ReportForm),
                                                                  ReportingFormStartupItem.Results)
                                          {
                                              CurrentView = {MdiParent = this}
                                          };

            reportFormPresenter.CurrentView.Show();
        }

        /// <summary>
        /// Opens the PPE section and starts a search.
        /// </summary>
        private void poiskStationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var pr = new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.PPE) { CurrentView = { MdiParent = this } };
            pr.CurrentView.Show();
            pr.View.Toolbar.Call(ContentToolbarActions.Search);
        }

        /// <summary>
        /// Disposes the designer's component container first. The container owns the tab manager,
        /// both alert controls and the look-and-feel component; the form itself is disposed after.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. Several items start hidden here, including the mismatch menu, update
        /// button, planning, consolidation, reports, settings, zayavkiValnorenMenuItem and the CSV
        /// and PPE imports; only code elsewhere changes them. The tt_Export items get no Click here
        /// because the constructor attaches them. Both alert controls share
        /// alertErrorInfo_BeforeFormShow, and only alertErrorInfo saves FBS results when its alert
        /// or button is clicked.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(mainform));
            var alertButton1 = new AlertButton();
            var alertButton2 = new AlertButton();
            statusStrip1 = new StatusStrip();
            errorInDbMenu = new ToolStripDropDownButton();
            toolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            alertError = new ToolStripStatusLabel();
            toolStripStatusLabelVersion = new ToolStripStatusLabel();
            toolStripDropDownButton1 = new ToolStripDropDownButton();
            ribbonPageGroup2 = new RibbonPageGroup();
            ribbonPageGroup3 = new RibbonPageGroup();
            tabMDI = new XtraTabbedMdiManager(components);
            menuStrip1 = new MenuStrip();
            данныеЕГЭToolStripMenuItem = new ToolStripMenuItem();
            участникиToolStripMenuItem = new ToolStripMenuItem();
            региональныеСправочникиToolStripMenuItem = new ToolStripMenuItem();
            участникиToolStripMenuItem1 = new ToolStripMenuItem();
            пПЭToolStripMenuItem = new ToolStripMenuItem();
            работникиППЭToolStripMenuItem = new ToolStripMenuItem();
            экспертыToolStripMenuItem = new ToolStripMenuItem();
            tsmPlanning = new ToolStripMenuItem();
            планированиеРаботыППЭToolStripMenuItem = new ToolStripMenuItem();
            распределениеУчастниковПоППЭToolStripMenuItem = new ToolStripMenuItem();
            назначениеРаботниковППЭToolStripMenuItem = new ToolStripMenuItem();
            seatingToolStripMenuItem = new ToolStripMenuItem();
            tabExpertMenuItem = new ToolStripMenuItem();
            обменДаннымиToolStripMenuItem = new ToolStripMenuItem();
            ExportDataToolStripMenuItem = new ToolStripMenuItem();
            tt_ExportValnoren = new ToolStripMenuItem();
            tt_ExportMoyo = new ToolStripMenuItem();
            tt_ExportOY = new ToolStripMenuItem();
            tt_ExportPPE = new ToolStripMenuItem();
            tt_ExportXML = new ToolStripMenuItem();
            exportOpusNumbersToPrintHouseToolStripMenuItem = new ToolStripMenuItem();
            экспортГВЭКодовРаботыДляТипографииToolStripMenuItem = new ToolStripMenuItem();
            импортToolStripMenuItem = new ToolStripMenuItem();
            mi_ImportVALNOREN = new ToolStripMenuItem();
            mi_ImportMOYO = new ToolStripMenuItem();
            mi_ImportOY = new ToolStripMenuItem();
            mi_ImportCSV = new ToolStripMenuItem();
            mi_ImportPPE = new ToolStripMenuItem();
            ExportJournalToolStripMenuItem = new ToolStripMenuItem();
            ImportJournalToolStripMenuItem = new ToolStripMenuItem();
            созданиеДистрибутиваToolStripMenuItem = new ToolStripMenuItem();
            stuffOrderToolStripMenuItem = new ToolStripMenuItem();
            stuffOrderListToolStripMenuItem = new ToolStripMenuItem();
            заявкиЭМToolStripMenuItem = new ToolStripMenuItem();
            заявкиДБО2ИВДПToolStripMenuItem = new ToolStripMenuItem();
            stuffOrderNewToolStripMenuItem = new ToolStripMenuItem();
            заказЭМToolStripMenuItem = new ToolStripMenuItem();
            заказДБО2ИВДПToolStripMenuItem = new ToolStripMenuItem();
            ConsolidationItem = new ToolStripMenuItem();
            апелляцииToolStripMenuItem = new ToolStripMenuItem();
            результатыЕГЭToolStripMenuItem = new ToolStripMenuItem();
            бланкиToolStripMenuItem = new ToolStripMenuItem();
            сертификатыToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            resultsOpusToolStripMenuItem = new ToolStripMenuItem();
            blanksOpusToolStripMenuItem = new ToolStripMenuItem();
            поискToolStripMenuItem = new ToolStripMenuItem();
            findSchool = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            поискУчастниковToolStripMenuItem = new ToolStripMenuItem();
            searchTemplateToolTip = new ToolStripMenuItem();
            поискДублейУчастниковToolStripMenuItem = new ToolStripMenuItem();
            mi_FindParticipantsByCSV = new ToolStripMenuItem();
            doublesMergeMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            poiskStationsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            поискРаботниковToolStripMenuItem = new ToolStripMenuItem();
            поискДублейРаботниковToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            поискЭкспертовToolStripMenuItem = new ToolStripMenuItem();
            поискДубрейЭкспертовToolStripMenuItem = new ToolStripMenuItem();
            отчетыToolStripMenuItem1 = new ToolStripMenuItem();
            сборРБДToolStripMenuItem = new ToolStripMenuItem();
            итоговоеСочинениеизложениеToolStripMenuItem = new ToolStripMenuItem();
            interviewToolStripMenuItem = new ToolStripMenuItem();
            контрольToolStripMenuItem1 = new ToolStripMenuItem();
            планированиеToolStripMenuItem1 = new ToolStripMenuItem();
            проверкаФорматаToolStripMenuItem1 = new ToolStripMenuItem();
            отчетностьППЭToolStripMenuItem = new ToolStripMenuItem();
            бланкиГВЭToolStripMenuItem = new ToolStripMenuItem();
            reportResultsToolStripMenuItem = new ToolStripMenuItem();
            SettingsToolStripMenuItem = new ToolStripMenuItem();
            zayavkiValnorenMenuItem = new ToolStripMenuItem();
            menuItemLastRegParticipants = new ToolStripMenuItem();
            администрированиеToolStripMenuItem1 = new ToolStripMenuItem();
            alertControl1 = new AlertControl(components);
            alertErrorInfo = new AlertControl(components);
            toolStripMenuItem3 = new ToolStripMenuItem();
            defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
            statusStrip1.SuspendLayout();
            ((ISupportInitialize)tabMDI).BeginInit();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] {
                errorInDbMenu,
                alertError,
                toolStripStatusLabelVersion,
                toolStripDropDownButton1});
            statusStrip1.Location = new Point(0, 585);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(977, 22);
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = "statusStrip1";
            // 
            // errorInDbMenu
            // 
            errorInDbMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
            errorInDbMenu.DropDownItems.AddRange(new ToolStripItem[] {
                toolStripMenuItem1,
                toolStripMenuItem2});
            errorInDbMenu.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            errorInDbMenu.ForeColor = Color.Maroon;
            errorInDbMenu.Image = (Image)resources.GetObject("errorInDbMenu.Image");
            errorInDbMenu.ImageTransparentColor = Color.Magenta;
            errorInDbMenu.Name = "errorInDbMenu";
            errorInDbMenu.Size = new Size(237, 20);
            errorInDbMenu.Text = "Найдены расхождения в данных";
            errorInDbMenu.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Checked = true;
            toolStripMenuItem1.CheckState = CheckState.Checked;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(238, 22);
            toolStripMenuItem1.Text = "Устранить расхождения";
            toolStripMenuItem1.Click += toolStripMenuItem1_Click;
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(238, 22);
            toolStripMenuItem2.Text = "Просмотреть отчет";
            toolStripMenuItem2.Click += toolStripMenuItem2_Click;
            // 
            // alertError
            // 
            alertError.Image = global::RBD.Client.Properties.Resources.flag_red;
            alertError.Name = "alertError";
            alertError.Size = new Size(16, 17);
            alertError.Visible = false;
            alertError.Click += alertError_Click;
            // 
            // toolStripStatusLabelVersion
            // 
            toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            toolStripStatusLabelVersion.Size = new Size(962, 17);
            toolStripStatusLabelVersion.Spring = true;
            toolStripStatusLabelVersion.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripDropDownButton1
            // 
            toolStripDropDownButton1.Image = global::RBD.Client.Properties.Resources.gvHeaderFilterActive;
            toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
            toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            toolStripDropDownButton1.Size = new Size(154, 20);
            toolStripDropDownButton1.Text = "Загрузка обновления";
            toolStripDropDownButton1.Visible = false;
            // 
            // ribbonPageGroup2
            // 
            ribbonPageGroup2.Name = "ribbonPageGroup2";
            ribbonPageGroup2.Text = "ribbonPageGroup2";
            // 
            // ribbonPageGroup3
            // 
            ribbonPageGroup3.Name = "ribbonPageGroup3";
            ribbonPageGroup3.Text = "ribbonPageGroup3";
            // 
            // tabMDI
            // 
            tabMDI.MdiParent = this;
            tabMDI.MouseDown += tabMDI_MouseDown;
            tabMDI.MouseUp += tabMDI_MouseUp;
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                данныеЕГЭToolStripMenuItem,
                tsmPlanning,
                stuffOrderToolStripMenuItem,
                обменДаннымиToolStripMenuItem,
                ConsolidationItem,
                поискToolStripMenuItem,
                отчетыToolStripMenuItem1,
                SettingsToolStripMenuItem,
                zayavkiValnorenMenuItem,
                администрированиеToolStripMenuItem1});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(977, 24);
            menuStrip1.TabIndex = 2;
            menuStrip1.Text = "menuStrip1";
            // 
            // данныеЕГЭToolStripMenuItem
            // 
            данныеЕГЭToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                участникиToolStripMenuItem,
                региональныеСправочникиToolStripMenuItem,
                участникиToolStripMenuItem1,
                пПЭToolStripMenuItem,
                работникиППЭToolStripMenuItem,
                экспертыToolStripMenuItem});
            данныеЕГЭToolStripMenuItem.Name = "данныеЕГЭToolStripMenuItem";
            данныеЕГЭToolStripMenuItem.Size = new Size(73, 20);
            данныеЕГЭToolStripMenuItem.Text = "Сбор РБД";
            // 
            // участникиToolStripMenuItem
            // 
            участникиToolStripMenuItem.Name = "участникиToolStripMenuItem";
            участникиToolStripMenuItem.Size = new Size(230, 22);
            участникиToolStripMenuItem.Text = "Федеральные справочники";
            участникиToolStripMenuItem.Click += участникиToolStripMenuItem_Click;
            // 
            // региональныеСправочникиToolStripMenuItem
            // 
            региональныеСправочникиToolStripMenuItem.Name = "региональныеСправочникиToolStripMenuItem";
            региональныеСправочникиToolStripMenuItem.Size = new Size(230, 22);
            региональныеСправочникиToolStripMenuItem.Text = "Региональные справочники";
            региональныеСправочникиToolStripMenuItem.Click += региональныеСправочникиToolStripMenuItem_Click;
            // 
            // участникиToolStripMenuItem1
            // 
            участникиToolStripMenuItem1.Name = "участникиToolStripMenuItem1";
            участникиToolStripMenuItem1.Size = new Size(230, 22);
            участникиToolStripMenuItem1.Text = "Участники";
            участникиToolStripMenuItem1.Click += участникиToolStripMenuItem1_Click;
            // 
            // пПЭToolStripMenuItem
            // 
            пПЭToolStripMenuItem.Name = "пПЭToolStripMenuItem";
            пПЭToolStripMenuItem.Size = new Size(230, 22);
            пПЭToolStripMenuItem.Text = "ППЭ";
            пПЭToolStripMenuItem.Click += пПЭToolStripMenuItem_Click;
            // 
            // работникиППЭToolStripMenuItem
            // 
            работникиППЭToolStripMenuItem.Name = "работникиППЭToolStripMenuItem";
            работникиППЭToolStripMenuItem.Size = new Size(230, 22);
            работникиППЭToolStripMenuItem.Text = "Работники ППЭ";
            работникиППЭToolStripMenuItem.Click += работникиППЭToolStripMenuItem_Click;
            // 
            // экспертыToolStripMenuItem
            // 
            экспертыToolStripMenuItem.Name = "экспертыToolStripMenuItem";
            экспертыToolStripMenuItem.Size = new Size(230, 22);
            экспертыToolStripMenuItem.Text = "Эксперты";
            экспертыToolStripMenuItem.Click += экспертыToolStripMenuItem_Click;
            // 
            // tsmPlanning
            // 
            tsmPlanning.DropDownItems.AddRange(new ToolStripItem[] {
                планированиеРаботыППЭToolStripMenuItem,
                распределениеУчастниковПоППЭToolStripMenuItem,
                назначениеРаботниковППЭToolStripMenuItem,
                seatingToolStripMenuItem,
                tabExpertMenuItem});
            tsmPlanning.Name = "tsmPlanning";
            tsmPlanning.Size = new Size(127, 20);
            tsmPlanning.Text = "Планирование ГИА";
            tsmPlanning.Visible = false;
            // 
            // планированиеРаботыППЭToolStripMenuItem
            // 
            планированиеРаботыППЭToolStripMenuItem.Name = "планированиеРаботыППЭToolStripMenuItem";
            планированиеРаботыППЭToolStripMenuItem.Size = new Size(321, 22);
            планированиеРаботыППЭToolStripMenuItem.Text = "Планирование работы ППЭ";
            планированиеРаботыППЭToolStripMenuItem.Click += планированиеРаботыППЭToolStripMenuItem_Click;
            // 
            // распределениеУчастниковПоППЭToolStripMenuItem
            // 
            распределениеУчастниковПоППЭToolStripMenuItem.Name = "распределениеУчастниковПоППЭToolStripMenuItem";
            распределениеУчастниковПоППЭToolStripMenuItem.Size = new Size(321, 22);
            распределениеУчастниковПоППЭToolStripMenuItem.Text = "Распределение участников по ППЭ";
            распределениеУчастниковПоППЭToolStripMenuItem.Click += распределениеУчастниковПоППЭToolStripMenuItem_Click;
            // 
            // назначениеРаботниковППЭToolStripMenuItem
            // 
            назначениеРаботниковППЭToolStripMenuItem.Name = "назначениеРаботниковППЭToolStripMenuItem";
            назначениеРаботниковППЭToolStripMenuItem.Size = new Size(321, 22);
            назначениеРаботниковППЭToolStripMenuItem.Text = "Назначение работников ППЭ";
            назначениеРаботниковППЭToolStripMenuItem.Click += назначениеРаботниковППЭToolStripMenuItem_Click;
            // 
            // seatingToolStripMenuItem
            // 
            seatingToolStripMenuItem.Name = "seatingToolStripMenuItem";
            seatingToolStripMenuItem.Size = new Size(321, 22);
            seatingToolStripMenuItem.Text = "Рассадка участников и организаторов в ППЭ";
            seatingToolStripMenuItem.Click += рассадкаУчастниковИОрганизаторовВППЭToolStripMenuItem_Click;
            // 
            // tabExpertMenuItem
            // 
            tabExpertMenuItem.Name = "tabExpertMenuItem";
            tabExpertMenuItem.Size = new Size(321, 22);
            tabExpertMenuItem.Text = "Планирование работы экспертов ПК";
            tabExpertMenuItem.Click += планированиеРаботыЭкспертовПКToolStripMenuItem_Click;
            // 
            // обменДаннымиToolStripMenuItem
            // 
            обменДаннымиToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                ExportDataToolStripMenuItem,
                импортToolStripMenuItem,
                ExportJournalToolStripMenuItem,
                ImportJournalToolStripMenuItem,
                созданиеДистрибутиваToolStripMenuItem});
            обменДаннымиToolStripMenuItem.Name = "обменДаннымиToolStripMenuItem";
            обменДаннымиToolStripMenuItem.Size = new Size(111, 20);
            обменДаннымиToolStripMenuItem.Tag = "ImportGroup";
            обменДаннымиToolStripMenuItem.Text = "Обмен данными";
            // 
            // ExportDataToolStripMenuItem
            // 
            ExportDataToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                tt_ExportValnoren,
                tt_ExportMoyo,
                tt_ExportOY,
                tt_ExportPPE,
                tt_ExportXML,
                exportOpusNumbersToPrintHouseToolStripMenuItem,
                экспортГВЭКодовРаботыДляТипографииToolStripMenuItem});
            ExportDataToolStripMenuItem.Name = "ExportDataToolStripMenuItem";
            ExportDataToolStripMenuItem.Size = new Size(204, 22);
            ExportDataToolStripMenuItem.Text = "Экспорт данных";
            // 
            // tt_ExportValnoren
            // 
            tt_ExportValnoren.Name = "tt_ExportValnoren";
            tt_ExportValnoren.Size = new Size(444, 22);
            tt_ExportValnoren.Text = "Экспорт для РЦОИ";
            // 
            // tt_ExportMoyo
            // 
            tt_ExportMoyo.Name = "tt_ExportMoyo";
            tt_ExportMoyo.Size = new Size(444, 22);
            tt_ExportMoyo.Text = "Экспорт для МСУ";
            // 
            // tt_ExportOY
            // 
            tt_ExportOY.Name = "tt_ExportOY";
            tt_ExportOY.Size = new Size(444, 22);
            tt_ExportOY.Text = "Экспорт для ОО";
            // 
            // tt_ExportPPE
            // 
            tt_ExportPPE.Name = "tt_ExportPPE";
            tt_ExportPPE.Size = new Size(444, 22);
            tt_ExportPPE.Text = "Экспорт для ППЭ";
            // 
            // tt_ExportXML
            // 
            tt_ExportXML.Name = "tt_ExportXML";
            tt_ExportXML.Size = new Size(444, 22);
            tt_ExportXML.Text = "Экспорт в XML";
            // 
            // exportOpusNumbersToPrintHouseToolStripMenuItem
            // 
            exportOpusNumbersToPrintHouseToolStripMenuItem.Name = "exportOpusNumbersToPrintHouseToolStripMenuItem";
            exportOpusNumbersToPrintHouseToolStripMenuItem.Size = new Size(444, 22);
            exportOpusNumbersToPrintHouseToolStripMenuItem.Text = "Экспорт кодов работы по сочинению/изложению для типографии";
            exportOpusNumbersToPrintHouseToolStripMenuItem.Click += exportOpusNumbersToPrintHouseToolStripMenuItem_Click;
            // 
            // экспортГВЭКодовРаботыДляТипографииToolStripMenuItem
            // 
            экспортГВЭКодовРаботыДляТипографииToolStripMenuItem.Name = "экспортГВЭКодовРаботыДляТипографииToolStripMenuItem";
            экспортГВЭКодовРаботыДляТипографииToolStripMenuItem.Size = new Size(444, 22);
            экспортГВЭКодовРаботыДляТипографииToolStripMenuItem.Text = "Экспорт ГВЭ кодов работы для типографии";
            экспортГВЭКодовРаботыДляТипографииToolStripMenuItem.Click += экспортГВЭКодовРаботыДляТипографииToolStripMenuItem_Click;
            // 
            // импортToolStripMenuItem
            // 
            импортToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                mi_ImportVALNOREN,
                mi_ImportMOYO,
                mi_ImportOY,
                mi_ImportCSV,
                mi_ImportPPE});
            импортToolStripMenuItem.Name = "импортToolStripMenuItem";
            импортToolStripMenuItem.Size = new Size(204, 22);
            импортToolStripMenuItem.Tag = "Import";
            импортToolStripMenuItem.Text = "Импорт";
            // 
            // mi_ImportVALNOREN
            // 
            mi_ImportVALNOREN.Name = "mi_ImportVALNOREN";
            mi_ImportVALNOREN.Size = new Size(170, 22);
            mi_ImportVALNOREN.Text = "Импорт из РЦОИ";
            mi_ImportVALNOREN.Click += mi_ImportVALNOREN_Click;
            // 
            // mi_ImportMOYO
            // 
            mi_ImportMOYO.Name = "mi_ImportMOYO";
            mi_ImportMOYO.Size = new Size(170, 22);
            mi_ImportMOYO.Text = "Импорт из МСУ";
            mi_ImportMOYO.Click += mi_ImportMOYO_Click;
            // 
            // mi_ImportOY
            // 
            mi_ImportOY.Name = "mi_ImportOY";
            mi_ImportOY.Size = new Size(170, 22);
            mi_ImportOY.Text = "Импорт из ОО";
            mi_ImportOY.Click += mi_ImportOY_Click;
            // 
            // mi_ImportCSV
            // 
            mi_ImportCSV.Name = "mi_ImportCSV";
            mi_ImportCSV.Size = new Size(170, 22);
            mi_ImportCSV.Text = "Импорт из CSV";
            mi_ImportCSV.Visible = false;
            mi_ImportCSV.Click += mi_ImportCSV_Click;
            // 
            // mi_ImportPPE
            // 
            mi_ImportPPE.Name = "mi_ImportPPE";
            mi_ImportPPE.Size = new Size(170, 22);
            mi_ImportPPE.Text = "Импорт из ППЭ";
            mi_ImportPPE.Visible = false;
            mi_ImportPPE.Click += mi_ImportPPE_Click;
            // 
            // ExportJournalToolStripMenuItem
            // 
            ExportJournalToolStripMenuItem.Name = "ExportJournalToolStripMenuItem";
            ExportJournalToolStripMenuItem.Size = new Size(204, 22);
            ExportJournalToolStripMenuItem.Text = "Журнал экспорта";
            ExportJournalToolStripMenuItem.Click += ExportJournalToolStripMenuItem_Click;
            // 
            // ImportJournalToolStripMenuItem
            // 
            ImportJournalToolStripMenuItem.Name = "ImportJournalToolStripMenuItem";
            ImportJournalToolStripMenuItem.Size = new Size(204, 22);
            ImportJournalToolStripMenuItem.Text = "Журнал импорта";
            ImportJournalToolStripMenuItem.Click += ImportJournalToolStripMenuItem_Click;
            // 
            // созданиеДистрибутиваToolStripMenuItem
            // 
            созданиеДистрибутиваToolStripMenuItem.Name = "созданиеДистрибутиваToolStripMenuItem";
            созданиеДистрибутиваToolStripMenuItem.Size = new Size(204, 22);
            созданиеДистрибутиваToolStripMenuItem.Text = "Создание дистрибутива";
            созданиеДистрибутиваToolStripMenuItem.Click += созданиеДистрибутиваToolStripMenuItem_Click;
            // 
            // stuffOrderToolStripMenuItem
            // 
            stuffOrderToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                stuffOrderListToolStripMenuItem,
                stuffOrderNewToolStripMenuItem});
            stuffOrderToolStripMenuItem.Name = "stuffOrderToolStripMenuItem";
            stuffOrderToolStripMenuItem.Size = new Size(70, 20);
            stuffOrderToolStripMenuItem.Text = "Заказ ЭМ";
            // 
            // stuffOrderListToolStripMenuItem
            // 
            stuffOrderListToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                заявкиЭМToolStripMenuItem,
                заявкиДБО2ИВДПToolStripMenuItem});
            stuffOrderListToolStripMenuItem.Name = "stuffOrderListToolStripMenuItem";
            stuffOrderListToolStripMenuItem.Size = new Size(157, 22);
            stuffOrderListToolStripMenuItem.Text = "Журнал заявок";
            // 
            // заявкиЭМToolStripMenuItem
            // 
            заявкиЭМToolStripMenuItem.Name = "заявкиЭМToolStripMenuItem";
            заявкиЭМToolStripMenuItem.Size = new Size(230, 22);
            заявкиЭМToolStripMenuItem.Text = "Заявки ЭМ";
            заявкиЭМToolStripMenuItem.Click += stuffOrderListToolStripMenuItem_Click;
            // 
            // заявкиДБО2ИВДПToolStripMenuItem
            // 
            заявкиДБО2ИВДПToolStripMenuItem.Name = "заявкиДБО2ИВДПToolStripMenuItem";
            заявкиДБО2ИВДПToolStripMenuItem.Size = new Size(230, 22);
            заявкиДБО2ИВДПToolStripMenuItem.Text = "Заявки Сейф-пакетов и ВДП";
            заявкиДБО2ИВДПToolStripMenuItem.Click += заявкиДБО2ИВДПToolStripMenuItem_Click;
            // 
            // stuffOrderNewToolStripMenuItem
            // 
            stuffOrderNewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                заказЭМToolStripMenuItem,
                заказДБО2ИВДПToolStripMenuItem});
            stuffOrderNewToolStripMenuItem.Name = "stuffOrderNewToolStripMenuItem";
            stuffOrderNewToolStripMenuItem.Size = new Size(157, 22);
            stuffOrderNewToolStripMenuItem.Text = "Новая заявка";
            // 
            // заказЭМToolStripMenuItem
            // 
            заказЭМToolStripMenuItem.Name = "заказЭМToolStripMenuItem";
            заказЭМToolStripMenuItem.Size = new Size(229, 22);
            заказЭМToolStripMenuItem.Text = "Заявка на ЭМ";
            заказЭМToolStripMenuItem.Click += stuffOrderNewToolStripMenuItem_Click;
            // 
            // заказДБО2ИВДПToolStripMenuItem
            // 
            заказДБО2ИВДПToolStripMenuItem.Name = "заказДБО2ИВДПToolStripMenuItem";
            заказДБО2ИВДПToolStripMenuItem.Size = new Size(229, 22);
            заказДБО2ИВДПToolStripMenuItem.Text = "Заявка Сейф-пакетов и ВДП";
            заказДБО2ИВДПToolStripMenuItem.Click += заказДБО2ИВДПToolStripMenuItem_Click;
            // 
            // ConsolidationItem
            // 
            ConsolidationItem.DropDownItems.AddRange(new ToolStripItem[] {
                апелляцииToolStripMenuItem,
                результатыЕГЭToolStripMenuItem,
                бланкиToolStripMenuItem,
                сертификатыToolStripMenuItem,
                toolStripSeparator4,
                resultsOpusToolStripMenuItem,
                blanksOpusToolStripMenuItem});
            ConsolidationItem.Name = "ConsolidationItem";
            ConsolidationItem.Size = new Size(99, 20);
            ConsolidationItem.Text = "Консолидация";
            ConsolidationItem.Visible = false;
            // 
            // апелляцииToolStripMenuItem
            // 
            апелляцииToolStripMenuItem.Name = "апелляцииToolStripMenuItem";
            апелляцииToolStripMenuItem.Size = new Size(274, 22);
            апелляцииToolStripMenuItem.Text = "Апелляции";
            апелляцииToolStripMenuItem.Click += ConsolidationAppelsToolStripMenuItem1_Click;
            // 
            // результатыЕГЭToolStripMenuItem
            // 
            результатыЕГЭToolStripMenuItem.Name = "результатыЕГЭToolStripMenuItem";
            результатыЕГЭToolStripMenuItem.Size = new Size(274, 22);
            результатыЕГЭToolStripMenuItem.Text = "Результаты ЕГЭ";
            результатыЕГЭToolStripMenuItem.Click += ConsolidationResultsToolStripMenuItem1_Click;
            // 
            // бланкиToolStripMenuItem
            // 
            бланкиToolStripMenuItem.Name = "бланкиToolStripMenuItem";
            бланкиToolStripMenuItem.Size = new Size(274, 22);
            бланкиToolStripMenuItem.Text = "Бланки ЕГЭ";
            бланкиToolStripMenuItem.Click += ConsolidationBlanksToolStripMenuItem1_Click;
            // 
            // сертификатыToolStripMenuItem
            // 
            сертификатыToolStripMenuItem.Name = "сертификатыToolStripMenuItem";
            сертификатыToolStripMenuItem.Size = new Size(274, 22);
            сертификатыToolStripMenuItem.Text = "Свидетельства ЕГЭ";
            сертификатыToolStripMenuItem.TextAlign = ContentAlignment.MiddleRight;
            сертификатыToolStripMenuItem.Click += ConsolidationCertificatesToolStripMenuItem1_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(271, 6);
            // 
            // resultsOpusToolStripMenuItem
            // 
            resultsOpusToolStripMenuItem.Name = "resultsOpusToolStripMenuItem";
            resultsOpusToolStripMenuItem.Size = new Size(274, 22);
            resultsOpusToolStripMenuItem.Text = "Результаты сочинения (изложения) ";
            resultsOpusToolStripMenuItem.Click += resultsOpusToolStripMenuItem_Click;
            // 
            // blanksOpusToolStripMenuItem
            // 
            blanksOpusToolStripMenuItem.Name = "blanksOpusToolStripMenuItem";
            blanksOpusToolStripMenuItem.Size = new Size(274, 22);
            blanksOpusToolStripMenuItem.Text = "Бланки сочинения (изложения)";
            blanksOpusToolStripMenuItem.Click += blanksOpusToolStripMenuItem_Click;
            // 
            // поискToolStripMenuItem
            // 
            поискToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                findSchool,
                toolStripSeparator2,
                поискУчастниковToolStripMenuItem,
                searchTemplateToolTip,
                поискДублейУчастниковToolStripMenuItem,
                mi_FindParticipantsByCSV,
                doublesMergeMenuItem,
                toolStripSeparator3,
                poiskStationsToolStripMenuItem,
                toolStripSeparator5,
                поискРаботниковToolStripMenuItem,
                поискДублейРаботниковToolStripMenuItem,
                toolStripSeparator1,
                поискЭкспертовToolStripMenuItem,
                поискДубрейЭкспертовToolStripMenuItem});
            поискToolStripMenuItem.Name = "поискToolStripMenuItem";
            поискToolStripMenuItem.Size = new Size(54, 20);
            поискToolStripMenuItem.Text = "Поиск";
            // 
            // findSchool
            // 
            findSchool.Name = "findSchool";
            findSchool.Size = new Size(446, 22);
            findSchool.Text = "Поиск ОО";
            findSchool.Click += findSchool_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(443, 6);
            // 
            // поискУчастниковToolStripMenuItem
            // 
            поискУчастниковToolStripMenuItem.Name = "поискУчастниковToolStripMenuItem";
            поискУчастниковToolStripMenuItem.Size = new Size(446, 22);
            поискУчастниковToolStripMenuItem.Text = "Поиск участников";
            поискУчастниковToolStripMenuItem.Click += поискУчастниковToolStripMenuItem_Click;
            // 
            // searchTemplateToolTip
            // 
            searchTemplateToolTip.DisplayStyle = ToolStripItemDisplayStyle.Text;
            searchTemplateToolTip.Name = "searchTemplateToolTip";
            searchTemplateToolTip.Size = new Size(446, 22);
            searchTemplateToolTip.Text = "Шаблоны поиска участников";
            // 
            // поискДублейУчастниковToolStripMenuItem
            // 
            поискДублейУчастниковToolStripMenuItem.Name = "поискДублейУчастниковToolStripMenuItem";
            поискДублейУчастниковToolStripMenuItem.Size = new Size(446, 22);
            поискДублейУчастниковToolStripMenuItem.Text = "Поиск дублей участников";
            поискДублейУчастниковToolStripMenuItem.Click += поискДубликатовУчастниковToolStripMenuItem_Click;
            // 
            // mi_FindParticipantsByCSV
            // 
            mi_FindParticipantsByCSV.Name = "mi_FindParticipantsByCSV";
            mi_FindParticipantsByCSV.Size = new Size(446, 22);
            mi_FindParticipantsByCSV.Text = "Поиск участников по данным подсистемы апелляции и коррекции";
            mi_FindParticipantsByCSV.Click += mi_FindParticipantsByCSV_Click;
            // 
            // doublesMergeMenuItem
            // 
            doublesMergeMenuItem.Name = "doublesMergeMenuItem";
            doublesMergeMenuItem.Size = new Size(446, 22);
            doublesMergeMenuItem.Text = "Поиск и объединение дублей";
            doublesMergeMenuItem.Click += doublesMergeMenuItem_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(443, 6);
            // 
            // poiskStationsToolStripMenuItem
            // 
            poiskStationsToolStripMenuItem.Name = "poiskStationsToolStripMenuItem";
            poiskStationsToolStripMenuItem.Size = new Size(446, 22);
            poiskStationsToolStripMenuItem.Text = "Поиск ППЭ";
            poiskStationsToolStripMenuItem.Click += poiskStationsToolStripMenuItem_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(443, 6);
            // 
            // поискРаботниковToolStripMenuItem
            // 
            поискРаботниковToolStripMenuItem.Name = "поискРаботниковToolStripMenuItem";
            поискРаботниковToolStripMenuItem.Size = new Size(446, 22);
            поискРаботниковToolStripMenuItem.Text = "Поиск работников";
            поискРаботниковToolStripMenuItem.Click += поискРаботниковППЭToolStripMenuItem_Click;
            // 
            // поискДублейРаботниковToolStripMenuItem
            // 
            поискДублейРаботниковToolStripMenuItem.Name = "поискДублейРаботниковToolStripMenuItem";
            поискДублейРаботниковToolStripMenuItem.Size = new Size(446, 22);
            поискДублейРаботниковToolStripMenuItem.Text = "Поиск дублей работников";
            поискДублейРаботниковToolStripMenuItem.Click += поискДублейРаботниковToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(443, 6);
            // 
            // поискЭкспертовToolStripMenuItem
            // 
            поискЭкспертовToolStripMenuItem.Name = "поискЭкспертовToolStripMenuItem";
            поискЭкспертовToolStripMenuItem.Size = new Size(446, 22);
            поискЭкспертовToolStripMenuItem.Text = "Поиск экспертов";
            поискЭкспертовToolStripMenuItem.Click += поискЭкспертовToolStripMenuItem_Click;
            // 
            // поискДубрейЭкспертовToolStripMenuItem
            // 
            поискДубрейЭкспертовToolStripMenuItem.Name = "поискДубрейЭкспертовToolStripMenuItem";
            поискДубрейЭкспертовToolStripMenuItem.Size = new Size(446, 22);
            поискДубрейЭкспертовToolStripMenuItem.Text = "Поиск дублей экспертов";
            поискДубрейЭкспертовToolStripMenuItem.Click += поискДубрейЭкспертовToolStripMenuItem_Click;
            // 
            // отчетыToolStripMenuItem1
            // 
            отчетыToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                сборРБДToolStripMenuItem,
                итоговоеСочинениеизложениеToolStripMenuItem,
                interviewToolStripMenuItem,
                контрольToolStripMenuItem1,
                планированиеToolStripMenuItem1,
                проверкаФорматаToolStripMenuItem1,
                отчетностьППЭToolStripMenuItem,
                бланкиГВЭToolStripMenuItem,
                reportResultsToolStripMenuItem});
            отчетыToolStripMenuItem1.Name = "отчетыToolStripMenuItem1";
            отчетыToolStripMenuItem1.Size = new Size(60, 20);
            отчетыToolStripMenuItem1.Text = "Отчеты";
            отчетыToolStripMenuItem1.Visible = false;
            // 
            // сборРБДToolStripMenuItem
            // 
            сборРБДToolStripMenuItem.Name = "сборРБДToolStripMenuItem";
            сборРБДToolStripMenuItem.Size = new Size(261, 22);
            сборРБДToolStripMenuItem.Text = "Сбор РБД";
            сборРБДToolStripMenuItem.Click += сборРБДToolStripMenuItem_Click;
            // 
            // итоговоеСочинениеизложениеToolStripMenuItem
            // 
            итоговоеСочинениеизложениеToolStripMenuItem.Name = "итоговоеСочинениеизложениеToolStripMenuItem";
            итоговоеСочинениеизложениеToolStripMenuItem.Size = new Size(261, 22);
            итоговоеСочинениеизложениеToolStripMenuItem.Text = "Итоговое сочинение (изложение)";
            итоговоеСочинениеизложениеToolStripMenuItem.Click += итоговоеСочинениеизложениеToolStripMenuItem_Click;
            // 
            // interviewToolStripMenuItem
            // 
            interviewToolStripMenuItem.Name = "interviewToolStripMenuItem";
            interviewToolStripMenuItem.Size = new Size(261, 22);
            interviewToolStripMenuItem.Text = "Собеседование";
            interviewToolStripMenuItem.Click += interviewToolStripMenuItem_Click;
            // 
            // контрольToolStripMenuItem1
            // 
            контрольToolStripMenuItem1.Name = "контрольToolStripMenuItem1";
            контрольToolStripMenuItem1.Size = new Size(261, 22);
            контрольToolStripMenuItem1.Text = "Контроль";
            контрольToolStripMenuItem1.Click += контрольToolStripMenuItem1_Click;
            // 
            // планированиеToolStripMenuItem1
            // 
            планированиеToolStripMenuItem1.Name = "планированиеToolStripMenuItem1";
            планированиеToolStripMenuItem1.Size = new Size(261, 22);
            планированиеToolStripMenuItem1.Text = "Планирование";
            планированиеToolStripMenuItem1.Click += планированиеToolStripMenuItem1_Click;
            // 
            // проверкаФорматаToolStripMenuItem1
            // 
            проверкаФорматаToolStripMenuItem1.Name = "проверкаФорматаToolStripMenuItem1";
            проверкаФорматаToolStripMenuItem1.Size = new Size(261, 22);
            проверкаФорматаToolStripMenuItem1.Text = "Проверка формата";
            проверкаФорматаToolStripMenuItem1.Click += проверкаФорматаToolStripMenuItem1_Click;
            // 
            // отчетностьППЭToolStripMenuItem
            // 
            отчетностьППЭToolStripMenuItem.Name = "отчетностьППЭToolStripMenuItem";
            отчетностьППЭToolStripMenuItem.Size = new Size(261, 22);
            отчетностьППЭToolStripMenuItem.Text = "Отчетность ППЭ";
            отчетностьППЭToolStripMenuItem.Click += отчетностьППЭToolStripMenuItem_Click;
            // 
            // бланкиГВЭToolStripMenuItem
            // 
            бланкиГВЭToolStripMenuItem.Name = "бланкиГВЭToolStripMenuItem";
            бланкиГВЭToolStripMenuItem.Size = new Size(261, 22);
            бланкиГВЭToolStripMenuItem.Text = "Бланки ГВЭ";
            бланкиГВЭToolStripMenuItem.Click += бланкиГВЭToolStripMenuItem_Click;
            // 
            // reportResultsToolStripMenuItem
            // 
            reportResultsToolStripMenuItem.Name = "reportResultsToolStripMenuItem";
            reportResultsToolStripMenuItem.Size = new Size(261, 22);
            reportResultsToolStripMenuItem.Text = "Результаты";
            reportResultsToolStripMenuItem.Visible = false;
            reportResultsToolStripMenuItem.Click += reportResultsToolStripMenuItem_Click;
            // 
            // SettingsToolStripMenuItem
            // 
            SettingsToolStripMenuItem.Name = "SettingsToolStripMenuItem";
            SettingsToolStripMenuItem.Size = new Size(79, 20);
            SettingsToolStripMenuItem.Text = "Настройки";
            SettingsToolStripMenuItem.Visible = false;
            SettingsToolStripMenuItem.Click += SettingsToolStripMenuItem_Click;
            // 
            // zayavkiValnorenMenuItem
            // 
            zayavkiValnorenMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                menuItemLastRegParticipants});
            zayavkiValnorenMenuItem.Name = "zayavkiValnorenMenuItem";
            zayavkiValnorenMenuItem.Size = new Size(94, 20);
            zayavkiValnorenMenuItem.Text = "Заявки РЦОИ";
            zayavkiValnorenMenuItem.Visible = false;
            // 
            // menuItemLastRegParticipants
            // 
            menuItemLastRegParticipants.Name = "menuItemLastRegParticipants";
            menuItemLastRegParticipants.Size = new Size(403, 22);
            menuItemLastRegParticipants.Text = "Регистрация участников на ЕГЭ после нормативных сроков";
            menuItemLastRegParticipants.Click += menuItemLastRegParticipants_Click;
            // 
            // администрированиеToolStripMenuItem1
            // 
            администрированиеToolStripMenuItem1.Name = "администрированиеToolStripMenuItem1";
            администрированиеToolStripMenuItem1.Size = new Size(134, 20);
            администрированиеToolStripMenuItem1.Text = "Администрирование";
            администрированиеToolStripMenuItem1.Click += администрированиеToolStripMenuItem1_Click;
            // 
            // alertControl1
            // 
            alertControl1.AutoFormDelay = 700000000;
            alertButton1.Hint = "Скопировать в буфер обмена";
            alertButton1.Image = global::RBD.Client.Properties.Resources.file_open;
            alertButton1.Name = "alertButton2";
            alertControl1.Buttons.Add(alertButton1);
            alertControl1.ControlBoxPosition = AlertFormControlBoxPosition.Right;
            alertControl1.ShowPinButton = false;
            alertControl1.ButtonClick += alertControl1_ButtonClick;
            alertControl1.BeforeFormShow += alertErrorInfo_BeforeFormShow;
            // 
            // alertErrorInfo
            // 
            alertErrorInfo.AutoFormDelay = 700000000;
            alertButton2.Hint = "Сохранить";
            alertButton2.Image = global::RBD.Client.Properties.Resources.save;
            alertButton2.Name = "alertButton2";
            alertErrorInfo.Buttons.Add(alertButton2);
            alertErrorInfo.ControlBoxPosition = AlertFormControlBoxPosition.Right;
            alertErrorInfo.ShowPinButton = false;
            alertErrorInfo.AlertClick += alertErrorInfo_AlertClick;
            alertErrorInfo.ButtonClick += alertErrorInfo_ButtonClick;
            alertErrorInfo.BeforeFormShow += alertErrorInfo_BeforeFormShow;
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(180, 22);
            toolStripMenuItem3.Text = "toolStripMenuItem3";
            // 
            // mainform
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(977, 607);
            Controls.Add(statusStrip1);
            Controls.Add(menuStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            MaximizeBox = true;
            MinimizeBox = true;
            Name = "mainform";
            ShowIcon = true;
            ShowInTaskbar = true;
            Text = "Планирование ГИА(ЕГЭ) 2019 (РИС ГИА)";
            WindowState = FormWindowState.Maximized;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((ISupportInitialize)tabMDI).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
