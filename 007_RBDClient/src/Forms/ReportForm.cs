/*
 * Builds the reports window: on load it fills a tree with report groups and their reports, either
 * every group or only the one named by StartupItem, then expands and selects a starting node and
 * puts the group name in the title. Each report node holds a caption and a factory that builds a
 * presenter and returns its view, so no report dialog exists until the user opens it. A double
 * click or Enter on a report node calls the factory under a wait cursor, shows the resulting form
 * modally over this window, and disposes it once it closes. Activation of the window records its
 * FormId in the global events service.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.MVP;
using RBD.Client.Forms.Reporting;
using RBD.Client.Forms.Reporting.Collect;
using RBD.Client.Forms.Reporting.Collect.MVP;
using RBD.Client.Forms.Reporting.FormatControl;
using RBD.Client.Forms.Reporting.FormatControl.MVP;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Opus;
using RBD.Client.Forms.Reporting.Opus.MVP;
using RBD.Client.Forms.Reporting.Planing;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Forms.Reporting.StationsReport;
using RBD.Client.MVP;
using RBD.Client.Services;

namespace RBD.Client.Forms
{
    /// <summary>
    /// The reports window (IReportingForm) that the "Отчеты" menu opens: the reports of the group the
    /// menu item names (StartupItem: collection, control, planning, format check, PPE forms, final
    /// essay, GVE blanks, results, interview; every group without one) in a tree; a double click or
    /// Enter on a report opens its dialog over this window.
    /// </summary>
    public class ReportForm : RbdFormBase, IReportingForm
    {
        /// <summary>
        /// Payload of a report node's Tag: the caption shown in the tree and a factory that builds
        /// the report's presenter and returns its view. Group nodes carry the group key instead,
        /// which is how OpenReport tells the two apart.
        /// </summary>
        private sealed class ReportItem
        {
            public ReportItem(string caption, Func<Form> open)
            {
                Caption = caption;
                Open = open;
            }

            public string Caption { get; private set; }
            /// <summary>
            /// Called once per opening, so each opening gets a fresh presenter and dialog rather
            /// than reusing one.
            /// </summary>
            public Func<Form> Open { get; private set; }
        }

        private readonly TreeView _tree;

        public ReportForm()
        {
            Text = "Отчеты";
            ClientSize = new Size(640, 480);
            // HideSelection is false so the selected report stays highlighted when focus leaves
            // the tree. Tooltips are enabled, but no node is given tooltip text here.
            _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ShowNodeToolTips = true };
            _tree.NodeMouseDoubleClick += (s, e) => OpenReport(e.Node);
            // KeyDown is used instead of the form's key handling so that Enter opens the node
            // selected at that moment. With nothing selected, OpenReport receives null and does
            // nothing.
            _tree.KeyDown += (s, e) =>
                             {
                                 if (e.KeyCode == Keys.Enter) OpenReport(_tree.SelectedNode);
                             };
            var hint = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleLeft, Text = "Двойной щелчок или Enter открывает отчет" };
            // The Fill tree is added before the bottom label. WinForms docks from the back of the
            // z-order, so the label claims its 24-pixel strip first and the tree fills what is
            // left.
            Controls.Add(_tree);
            Controls.Add(hint);
            // The tree is built on Load rather than in the constructor because StartupItem is a
            // settable property. It is only known after construction, once the caller has set it
            // before showing the window.
            Load += (s, e) => BuildTree();
            // Every activation, not just the first, marks this window as the active one, so
            // switching between several report windows keeps the recorded id current.
            Activated += (s, e) => GlobalEvents.ActiveFormId = FormId;
        }

        public Guid FormId { get; set; }

        /// <summary>
        /// Null means every group is shown. A value means only that group is shown, and it becomes
        /// the group that is expanded and named in the title.
        /// </summary>
        public ReportingFormStartupItem? StartupItem { get; set; }

        public static GlobaEventsServiceManager GlobalEvents
        {
            // Resolved from the container on every access.
            get { return WinsdorContainer.GetContainer.Resolve<GlobaEventsServiceManager>(); }
        }

        /// <summary>
        /// Fixed order of the nine groups. It sets the order of the tree's top nodes and decides
        /// which group is the fallback starting node when StartupItem is null, namely Сбор РБД.
        /// </summary>
        private static IEnumerable<KeyValuePair<ReportingFormStartupItem, string>> Groups()
        {
            yield return Group(ReportingFormStartupItem.Sbor, "Сбор РБД");
            yield return Group(ReportingFormStartupItem.Control, "Контроль");
            yield return Group(ReportingFormStartupItem.Planning, "Планирование");
            yield return Group(ReportingFormStartupItem.Check, "Проверка формата");
            yield return Group(ReportingFormStartupItem.PPE, "Отчетность ППЭ");
            yield return Group(ReportingFormStartupItem.OpusReport, "Итоговое сочинение (изложение)");
            yield return Group(ReportingFormStartupItem.Gve, "Бланки ГВЭ");
            yield return Group(ReportingFormStartupItem.Results, "Результаты");
            yield return Group(ReportingFormStartupItem.Interview, "Собеседование");
        }

        private static KeyValuePair<ReportingFormStartupItem, string> Group(ReportingFormStartupItem item, string caption)
        {
            return new KeyValuePair<ReportingFormStartupItem, string>(item, caption);
        }

        /// <summary>
        /// Lazily yields the reports of one group, in the order they appear in the tree. A group
        /// with no matching case yields nothing and ends up as an empty node.
        /// </summary>
        private static IEnumerable<ReportItem> Reports(ReportingFormStartupItem group)
        {
            switch (group)
            {
                case ReportingFormStartupItem.Sbor:
                    yield return new ReportItem("СБ-01 Сводный отчет о подготовке", () => new SummaryPreparationReportPresenter(typeof(SummaryPreparationReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-02 Работники ППЭ", () => new StationWorkersReportPresenter(typeof(StationWorkersReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-03 Количество участников", () => new PeopleCountReportPresenter(typeof(PeopleCountReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-04 Выверка регистрации на экзамены", () => new VerifyReportPresenter(typeof(ResultReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-05 Отчет о подготовке к проведению экзаменов", () => new ExamPreparationReportPresenter(typeof(ExamPreparationReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-06 Количество участников по категориям", () => new PeopleCategoriesReportPresenter(typeof(PeopleCategoriesReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-07 Количество и вместимость аудиторий ППЭ", () => new StationPlacesReportPresenter(typeof(StationPlacesReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-08 Количество участников по экзаменам", () => new ParticipantCountByExamPresenter(typeof(ParticipantCountByExamReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-09 Даты экзаменов", () => new ExamDatePresenter(typeof(ExamDateReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-10 Контроль регистрации участников в ОО", () => new RegistrationReportPresenter(typeof(RegistrationReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-11 Параметры и вместимость аудиторий ППЭ", () => new ParamsVolumeAuditoriumsPresenter(typeof(ParamsVolumeAuditoriumsReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-12 Эксперты", () => new ExpertsReportPresenter(typeof(ExpertsReportDialog)).CurrentView);
                    yield return new ReportItem("СБ-13 Контрольный отчет по регистрациям на экзамены по иностранным языкам", () => new VerifyVerbalReportPresenter(typeof(ResultReportDialog)).CurrentView);
                    break;
                case ReportingFormStartupItem.Control:
                    yield return new ReportItem("К-01А Контроль резервирования ППЭ", () => new StationReservingReportPresenter(typeof(StationReservingReportDialog)).CurrentView);
                    yield return new ReportItem("К-01Б Контроль назначения ППЭ", () => new StationAppointmentPresenter(typeof(StationAppointmentReportDialog)).CurrentView);
                    yield return new ReportItem("К-01В Контроль назначения ППЭ (технологии проведения)", () => new StationExamsTechnologyPresenter(typeof(StationExamsTechnologyReportDialog)).CurrentView);
                    yield return new ReportItem("К-02 Контроль распределения участников", () => new DistributedControlReportPresenter(typeof(DisiributionControlReportDialog)).CurrentView);
                    yield return new ReportItem("К-03 Контроль назначения аудиторий", () => new RoomControlReportPresenter(typeof(RoomControlReportDialog)).CurrentView);
                    yield return new ReportItem("К-04 Контроль назначения работников ППЭ", () => new WorkerControlReportPresenter(typeof(WorkerControlReportDialog)).CurrentView);
                    yield return new ReportItem("К-06 Готовность к экзамену", () => new ReadyToExamReportPresenter(typeof(ReadyToExamReportDialog)).CurrentView);
                    yield return new ReportItem("К-07 Общий отчет", () => new TotalReportPresenter(typeof(TotalReportDialog)).CurrentView);
                    yield return new ReportItem("К-08 Общий контроль назначения работников ППЭ", () => new TotalWorkerControlReportPresenter(typeof(TotalWorkerControlReportDialog)).CurrentView);
                    yield return new ReportItem("К-09 Контроль заполнения аудиторий", () => new FillAuditoriumControlPresenter(typeof(StationAppointmentReportDialog)).CurrentView);
                    yield return new ReportItem("К-10 Контроль назначения работников и аудиторий на устную часть экзамена", () => new ControlVerbalPlaningWokerAndAuditoriumsPresenter(typeof(ControlVerbalPlaningWokerAndAuditoriumsDialog)).CurrentView);
                    yield return new ReportItem("К-11 Контроль сертификатов членов ГЭК", () => new CertificateControlPresenter(typeof(CertificateControlDialog)).CurrentView);
                    yield return new ReportItem("К-12 Необходимость обеспечения специальных условий для участников", () => new ParticipantSpecialConditionReportPresenter(typeof(ParticipantSpecialConditionReportDialog)).CurrentView);
                    yield return new ReportItem("К-13 Контроль результатов по датам экзаменов", () => new ExamDateControlResultPresenter(typeof(ExamDateControlResultReportDialog)).CurrentView);
                    break;
                case ReportingFormStartupItem.Planning:
                    yield return new ReportItem("ПЛ-01 Распределение участников по ППЭ", () => new ParticipantByStationPresenter(typeof(ParticipantByStationReportDialog)).CurrentView);
                    yield return new ReportItem("ПЛ-02 Прикрепление ОО к ППЭ", () => new SchoolToStationPresenter(typeof(SchoolToStationReportDialog)).CurrentView);
                    yield return new ReportItem("ПЛ-03 Работники ППЭ", () => new SWorkerExPresenter(typeof(SWorkerExReportDialog)).CurrentView);
                    yield return new ReportItem("ПЛ-04 Назначение работников ППЭ", () => new SWorkerSettingPresenter(typeof(SWorkerSettingDialog)).CurrentView);
                    yield return new ReportItem("ПЛ-05 Материалы", () => new MaterialsPresenter(typeof(MaterialsReportDialog)).CurrentView);
                    yield return new ReportItem("ПЛ-06 План работы работников ППЭ", () => new SWorkerPlanPresenter(typeof(SWorkerPlanDialog)).CurrentView);
                    yield return new ReportItem("ПЛ-06А План работы работников ППЭ", () => new Pl06aPresenter(typeof(Pl06aDialog)).CurrentView);
                    yield return new ReportItem("ПЛ-07 Уведомление на ГИА", () => new PassPresenter(typeof(PassReportDialog)).CurrentView);
                    // Uses the same presenter and dialog type as СБ-04. OnlyPrinted is set in the
                    // object initializer, so it is in place before CurrentView is read and
                    // returned.
                    yield return new ReportItem("ПЛ-08 Ведомость выдачи уведомлений", () => new VerifyReportPresenter(typeof(ResultReportDialog)) { OnlyPrinted = true }.CurrentView);
                    yield return new ReportItem("ПЛ-09 Коды регистрации участников", () => new RegistraеionCodesReportPresenter(typeof(RegistrationCodesReportDialog)).CurrentView);
                    yield return new ReportItem("ПЛ-11 Количество аудиторий по экзаменам", () => new AuditoriumCountByExamPresenter(typeof(AuditoriumCountByExamReportDialog)).CurrentView);
                    break;
                case ReportingFormStartupItem.Check:
                    yield return new ReportItem("ПФ-01 Справочник РЦОИ/ГЭК", () => new RegionControlPresenter(typeof(NoFilterReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-02 Справочник ОИВ/МСУ", () => new GovernmentControlPresenter(typeof(NoFilterReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-03 Справочник АТЕ", () => new AreaControlPresenter(typeof(NoFilterReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-04 Справочник ОО", () => new SchoolControlPresenter(typeof(SchoolControlReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-05 Справочник ППОИ", () => new PCenterControlPresenter(typeof(NoFilterReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-06 Справочник работников ППЭ", () => new SWorkersControlPresenter(typeof(SWorkersControlReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-07 Справочник экспертов", () => new ExpertsControlPresenter(typeof(NoFilterReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-08 Справочник ППЭ", () => new StationsControlPresenter(typeof(StationsControlReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-09 Справочник аудиторий в ППЭ", () => new SAudControlPresenter(typeof(SAudControlReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-10 Справочник участников", () => new ParticipantControlPresenter(typeof(ParticipantControlReportDialog)).CurrentView);
                    yield return new ReportItem("ПФ-11 Дублирование данных. Участники", () => new ParticipantDublicationPresenter(typeof(ParticipantDublicationDialog)).CurrentView);
                    yield return new ReportItem("ПФ-12 Дублирование данных. Работники ППЭ", () => new SWorkerDublicationPresenter(typeof(SWorkerDublicationDialog)).CurrentView);
                    break;
                case ReportingFormStartupItem.PPE:
                    yield return new ReportItem("Отчетность ППЭ", () => new StationsReportPresenter(typeof(StationsReportDialog)).CurrentView);
                    break;
                case ReportingFormStartupItem.OpusReport:
                    yield return new ReportItem("ИС-01 Списки распределения участников по ОО (местам проведения)", () => new ParticipantBySchoolPresenter(typeof(ParticipantBySchoolReportDialog)).CurrentView);
                    yield return new ReportItem("ИС-02 Прикрепление ОО регистрации к ОО проведения", () => new SchoolToSchoolPresenter(typeof(SchoolToSchoolReportDialog)).CurrentView);
                    yield return new ReportItem("ИС-03 Уведомление на сочинение (изложение)", () => new OpusPassPresenter(typeof(OpusPassReportDialog)).CurrentView);
                    yield return new ReportItem("ИС-04 Итоги проверки по ОО", () => new SchoolReportTotalCheckPresenter(typeof(BaseOpusReportDialog)).CurrentView);
                    yield return new ReportItem("ИС-05 Участники в аудиториях ОО", () => new OpusInAuditoriumSchoolReportPresenter(typeof(BaseOpusReportDialog)).CurrentView);
                    yield return new ReportItem("ИС-07 Ведомость коррекции персональных данных участников", () => new ChangeParticipantsInfoPresenter(typeof(ChangeParticipantsInfoReportDialog)).CurrentView);
                    yield return new ReportItem("ИС-08 Неявка по уважительной причине", () => new SchoolRescpectableCauseReportPresenter(typeof(BaseOpusReportDialog)).CurrentView);
                    yield return new ReportItem("ИС-09 Удаление с сочинения (изложения)", () => new DisposalReportPresenter(typeof(BaseOpusReportDialog)).CurrentView);
                    break;
                case ReportingFormStartupItem.Gve:
                    yield return new ReportItem("ГВЭ-01 Печать бланков для государственного выпускного экзамена", () => new GveBlankPresenter(typeof(GveBlankDialog)).CurrentView);
                    break;
                case ReportingFormStartupItem.Results:
                    yield return new ReportItem("Р-01 Результаты по участникам", () => new PResultReportPresenter(typeof(PResultReportDialog)).CurrentView);
                    break;
                case ReportingFormStartupItem.Interview:
                    yield return new ReportItem("ИС-04 Черновик эксперта", () => new ExpertDraftReportPresenter(typeof(ExpertDraftReportDialog)).CurrentView);
                    yield return new ReportItem("ИС-10 Бланки для итогового собеседования", () => new InterviewBlankPresenter(typeof(InterviewBlankDialog)).CurrentView);
                    break;
            }
        }

        /// <summary>
        /// Runs on Load. The tree is cleared first, so rebuilding it never leaves duplicate groups.
        /// </summary>
        private void BuildTree()
        {
            // BeginUpdate and EndUpdate suspend repainting while all nodes are added, so the tree
            // is drawn once instead of once per node.
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            TreeNode startNode = null;
            // With no StartupItem, all nine groups pass the filter. With StartupItem = Gve, only
            // the group "Бланки ГВЭ" passes, with its single report under it.
            foreach (var group in Groups().Where(g => !StartupItem.HasValue || StartupItem.Value == g.Key))
            {
                // The group key goes into Tag rather than a ReportItem, so OpenReport ignores
                // double clicks and Enter on group nodes.
                var groupNode = new TreeNode(group.Value) { Tag = group.Key };
                foreach (var report in Reports(group.Key))
                {
                    groupNode.Nodes.Add(new TreeNode(report.Caption) { Tag = report });
                }
                _tree.Nodes.Add(groupNode);
                // Only true when StartupItem is set and this is its group. Because of the filter
                // above, that is the sole group added in that case.
                if (StartupItem.HasValue && StartupItem.Value == group.Key)
                {
                    startNode = groupNode;
                }
            }
            _tree.EndUpdate();

            // Fallback for a null StartupItem: the first group, Сбор РБД, becomes the start node.
            // If StartupItem names a value missing from Groups, the tree stays empty, this branch
            // is skipped and the title remains "Отчеты".
            if (startNode == null && _tree.Nodes.Count > 0)
            {
                startNode = _tree.Nodes[0];
            }
            if (startNode != null)
            {
                startNode.Expand();
                // Selects the group's first report, so Enter opens it straight away. For example,
                // with no StartupItem, СБ-01 is selected and the title becomes "Отчеты: Сбор РБД".
                // An empty group selects the group node itself, which opens nothing.
                _tree.SelectedNode = startNode.Nodes.Count > 0 ? startNode.Nodes[0] : startNode;
                Text = string.Format("Отчеты: {0}", startNode.Text);
            }
        }

        private void OpenReport(TreeNode node)
        {
            // Null arrives from Enter with no selection. A group node's Tag is not a ReportItem,
            // so the "as" cast yields null and the method returns without opening anything.
            var report = node == null ? null : node.Tag as ReportItem;
            if (report == null) return;
            Form dialog;
            // The wait cursor only covers building the presenter and dialog. It ends before
            // ShowDialog, so the cursor is normal while the user works in the dialog.
            using (new WaitCursor())
            {
                dialog = report.Open();
            }
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it after ShowDialog returns. Each opening therefore releases its dialog
            // before the next one is built.
            using (dialog)
            {
                // CenterParent together with passing this as owner centres the dialog over the
                // reports window and keeps it modal to that window.
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog(this);
            }
        }
    }
}
