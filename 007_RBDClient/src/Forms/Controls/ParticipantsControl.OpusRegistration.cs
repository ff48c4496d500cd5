/*
 * Handles the participant grid's toolbar, filter, column and tab-page events. Most button actions
 * are passed as delegates to RunGroupAction: toggling the Choose flag on every participant,
 * exporting the chosen participants, blocking or opening the registry, deleting a participant, and
 * moving the registration to a sending status. The send button and CanClose follow the same order:
 * DeleteInvalidRows first; then, if every participant already has an ItemIdOpus, a
 * ReadyForSendingAndPrinting pass; otherwise ValidateRows and a Yes answer are required before
 * ReadyForSending. Help picks a page from the tab mode and a profile flag read from the station's
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using GiaDbf;
using RBD.Client.ConfigurationJson;
using RBD.Client.Common;
using RBD.Client.Common.BLL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Services;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Properties;
using RBD.Client.MVP;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;
using System.Data;

namespace RBD.Client.Forms.Controls
{
    // One SecureAccess per class: this piece's other-version attribute is kept as a comment; the class's is in ParticipantsControl.cs.
    // [SecureAccess(ObjectType = Common.Enums.SecureObjectType.PARTICIPANTION_CONTROL,
    // AvailablePermissions = Common.Enums.Permissions.Ram,
    // CanRestore = true)]
    public partial class ParticipantsControl : UserControlBasePager, IParticipants, IParticipantAdditional, IParticipantOpus, IParticipantOpusInfo
    {
        /// <summary>
        /// Explicit IView member that forwards to the control's own Enabled, so a presenter holding
        /// only the interface enables or disables this control.
        /// </summary>
        bool RBD.Client.MVP.IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        /// <summary>
        /// Handlers attached through the IView interface are attached to the control's own Load
        /// event and removed from it.
        /// </summary>
        event EventHandler RBD.Client.MVP.IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }

        /// <summary>
        /// Holds the image instance set on the check-all button when every row was selected. It is
        /// null until the first click, and comparing it by reference with the current glyph tells
        /// which state the button shows.
        /// </summary>
        private object opusUncheckedGlyph;

        private void barOpusCheckAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            RunGroupAction(() =>
            {
                // Trace: on the first click the field is null, so select is true. The glyph
                // becomes uncheckedAll and is remembered, and all rows get Choose = true. On the
                // next click the glyph is that same instance, so select is false, the glyph
                // becomes checkedAll and all rows get Choose = false.
                var select = opusUncheckedGlyph == null || !ReferenceEquals(barOpusCheckAll.Glyph, opusUncheckedGlyph);
                if (select)
                {
                    barOpusCheckAll.Glyph = Resources.Resources.uncheckedAll;
                    opusUncheckedGlyph = barOpusCheckAll.Glyph;
                }
                else
                    barOpusCheckAll.Glyph = Resources.Resources.checkedAll;
                ParticipantList.ForEach(p => p.Choose = select);
            });
        }

        /// <summary>
        /// Saves the participants returned by ChooseParticipants, using the
        /// ConfigurationStorage.Committe value as the second argument.
        /// </summary>
        private void barItemFlc_ItemClick(object sender, ItemClickEventArgs e)
            => RunGroupAction(() => FileHelper.SaveResult(ChooseParticipants(), ConfigurationStorage.Committe));

        /// <summary>
        /// Same export as above, but with the ConfigurationStorage.Fnk value.
        /// </summary>
        private void barItemFns_ItemClick(object sender, ItemClickEventArgs e)
            => RunGroupAction(() => FileHelper.SaveResult(ChooseParticipants(), ConfigurationStorage.Fnk));

        /// <summary>
        /// The menu item and the button below both end in the same BlockRegistry call.
        /// </summary>
        private void barItemBlockRegistry_ItemClick(object sender, ItemClickEventArgs e)
            => RunGroupAction(() => BlockRegistry());

        private void BlockRegistryButton_Click(object sender, EventArgs e)
            => RunGroupAction(BlockRegistry);

        private void barItemOpenRegistry_ItemClick(object sender, ItemClickEventArgs e)
            => RunGroupAction(() => OpenRegistry());

        /// <summary>
        /// Takes over row filtering only while filterValue is set; when it is null, e.Handled stays
        /// false and the grid applies its own filtering.
        /// </summary>
        private void participantView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (filterValue != null)
            {
                // An empty error text means the filter input is valid. Any error hides every row
                // rather than matching against bad input.
                if (dxErrorProvider.GetError(filterControl) != "")
                {
                    e.Visible = false;
                    e.Handled = true;
                    return;
                }
                var row = (RbdParticipants)participantView.GetRow(e.ListSourceRow);
                if (filterValue != null)
                {
                    // A row shows when its surname or its name contains the text, ignoring case;
                    // for example, a filter of "iv" matches "Ivanov". A null row is hidden.
                    e.Visible = row != null && (row.SurName.IndexOf(filterValue, StringComparison.OrdinalIgnoreCase) >= 0
                                                || row.Name.IndexOf(filterValue, StringComparison.OrdinalIgnoreCase) >= 0);
                }
                else
                {
                    bool visible = true;
                    foreach (var item in filterCustom)
                    {
                        if (row.GetType().GetProperty(item.Key).GetValue(row, null) != item.Value)
                        {
                            visible = false;
                            break;
                        }
                    }
                    e.Visible = visible;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Supplies the three unbound columns (subject count, exam count and CodeMSU) from
        /// per-participant extra info. Other columns are left to the grid.
        /// </summary>
        private void participantView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var invokeitems = new Dictionary<int, ParticipanDopInfo>();
            if (e.Column == SubjectCountColumn || e.Column == ExamCountColumn || e.Column == CodeMSU)
            {
                // Invalid handles have no row to look up.
                if (e.ListSourceRowIndex == GridControl.InvalidRowHandle)
                    return;

                // The dict cache is keyed by the row index as a string. A hit answers at once
                // without searching RegistrationBll.ParticipanDopInfos.
                if (dict.ContainsKey(e.ListSourceRowIndex.ToString()))
                {
                    var values = dict[e.ListSourceRowIndex.ToString()];
                    // Column choice: ExamCountColumn gives ExamCount, CodeMSU gives
                    // GovernmentCode, and any other of the three gives SubjectCountString.
                    e.Value = e.Column == ExamCountColumn ? values.ExamCount : e.Column == CodeMSU ? values.GovernmentCode : values.SubjectCountString;
                    return;
                }
                var row = GetRowByHandle(e.ListSourceRowIndex);
                row.ThrowIfNull();
                // On a cache miss, the info is found by matching ParticipantId to the row's Id.
                var participanDopInfo = RegistrationBll.ParticipanDopInfos.Find(x => x.ParticipantId == row.Id);
                // The entry is added before the null check. The timer is started only when the
                // info exists and has a non-empty SubjectCountString; otherwise the cell stays
                // empty.
                invokeitems.Add(e.ListSourceRowIndex, participanDopInfo);
                if (participanDopInfo == null || string.IsNullOrEmpty(participanDopInfo.SubjectCountString))
                    return;
                e.Value = e.Column == ExamCountColumn ? participanDopInfo.ExamCount : e.Column == CodeMSU ? participanDopInfo.GovernmentCode : participanDopInfo.SubjectCountString;
                // The cells are written again 300 ms later, outside this event, so the grid keeps
                // the looked-up values. The timer is stopped and disposed on its first tick.
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (obj, args) =>
                {
                    timer.Stop();
                    timer.Dispose();
                    foreach (var item in invokeitems)
                    {
                        var info = item.Value;
                        // Skips the writes if the control was closed during the 300 ms delay.
                        if (!IsDisposed)
                        {
                            // All three columns are written for the row, so one request also fills
                            // its two sibling cells.
                            participantView.SetRowCellValue(item.Key, ExamCountColumn, info.ExamCount);
                            participantView.SetRowCellValue(item.Key, CodeMSU, info.GovernmentCode);
                            participantView.SetRowCellValue(item.Key, SubjectCountColumn, info.SubjectCountString);
                        }
                    }
                    invokeitems.Clear();
                };
                timer.Start();
            }
        }

        /// <summary>
        /// Pressing Delete inside this memo editor deletes the participant.
        /// </summary>
        private void repositoryItemMemoExEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RunGroupAction(() => DeleteParticipant());
            }
        }

        /// <summary>
        /// Clears old errors and closes the editor so a pending cell value reaches the list before
        /// DeleteInvalidRows runs. If that returns false, nothing else happens.
        /// </summary>
        private void barButtonItemCodificatorParticipant_ItemClick(object sender, ItemClickEventArgs e)
        {
            dxErrorProvider.ClearErrors();
            participantView.CloseEditor();
            if (DeleteInvalidRows())
            {
                var listItemsOpus = ParticipantList.FindAll(r => r.ItemIdOpus != null);
                // Quick path: every participant already has an ItemIdOpus and no new-item row is
                // focused. All are chosen, marked ReadyForSendingAndPrinting, the view mode is
                // switched and station data is reloaded, with no confirmation.
                if (listItemsOpus.Count == ParticipantList.Count && participantView.IsNewItemRow(participantView.FocusedRowHandle) == false)
                {
                    RunGroupAction(() =>
                    {
                        listItemsOpus.ForEach(p => p.Choose = true);
                        RegistrationDocumentation(RbdStatus.ReadyForSendingAndPrinting);
                        ChangeViewModeControl();
                        LoadStationExamSubjectInformation();
                    });
                    return;
                }
                GridColumn focusedColumn;
                int focusedRowHandle;
                // When validation fails, ValidateRows reports the failing cell. That cell is
                // focused and its row selected, and nothing is sent.
                if (!ValidateRows(out focusedColumn, out focusedRowHandle))
                {
                    participantView.CloseEditor();
                    participantView.ClearSelection();
                    participantView.FocusedColumn = focusedColumn;
                    participantView.FocusedRowHandle = focusedRowHandle;
                    participantView.SelectRow(focusedRowHandle);
                    return;
                }
                RunGroupAction(() =>
                {
                    // Asks for a yes/no confirmation before sending. Only Yes sets ReadyForSending
                    // and refreshes the view and station data.
                    var msgResult = MessageBoxService.ShowMessage("Вы действительно хотите сохраненные данные отправить в Москву?",
                        @"Подтверждение отправки", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgResult == DialogResult.Yes)
                    {
                        RegistrationDocumentation(RbdStatus.ReadyForSending);
                        ChangeViewModeControl();
                        LoadStationExamSubjectInformation();
                    }
                });
            }
        }

        /// <summary>
        /// The page-size editor's value is passed on as a string.
        /// </summary>
        private void barEditItemPageSize_EditValueChanged(object sender, EventArgs e)
            => SetPageSizeEditValue(barEditItemPageSize.EditValue.ToString());

        #region ========ITabPage Members=======

        /// <summary>
        /// Opens help for the current tab mode. A true profile flag opens the first page of each
        /// pair and false opens the variant with "п" in its name. A null flag opens nothing, except
        /// for DocumentationOfResults, which always opens its single page; Appeal and any other
        /// mode open nothing.
        /// </summary>
        void ITabPageControl.Help()
        {
            var dialogResult = DetectProfile();
            switch (TabPageMode)
            {
                case TabPageMode.Registry:
                    if (dialogResult == true)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/1_регистрация_участников.htm");
                    else if (dialogResult == false)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/1п_регистрация_участников.htm");
                    break;
                case TabPageMode.Opus:
                    if (dialogResult == true)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/2_кодирование_и_сканирование.htm");
                    else if (dialogResult == false)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/2п_кодирование_и_сканирование.htm");
                    break;
                case TabPageMode.OpusCheck:
                    if (dialogResult == true)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/3_проверка_сканограмм.htm");
                    else if (dialogResult == false)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/3п_проверка_сканограмм.htm");
                    break;
                case TabPageMode.OpusCheckButton:
                    if (dialogResult == true)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/3а_проверка_сканограмм_буквенный.htm");
                    else if (dialogResult == false)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/3ап_проверка_сканограмм_буквенный.htm");
                    break;
                case TabPageMode.RecordExaminationResults:
                    if (dialogResult == true)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/4_результаты_экзамена.htm");
                    else if (dialogResult == false)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/4п_результаты_экзамена.htm");
                    break;
                case TabPageMode.RecordCheckResults:
                    if (dialogResult == true)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/5_результаты_проверки.htm");
                    else if (dialogResult == false)
                        ApplicationHelpers.OpenHtmlHelpContent(@"Help/5п_результаты_проверки.htm");
                    break;
                case TabPageMode.DocumentationOfResults:
                    ApplicationHelpers.OpenHtmlHelpContent(@"Help/6_документирование_результатов.htm");
                    break;
                case TabPageMode.Appeal:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the configuration for the current station exam subject. For the table form it
        /// checks the Note of the LogoSpecializedPath record, and for the CSV form its own Note.
        /// The result is true when the note contains ProfilString, and null for any other
        /// configuration type.
        /// </summary>
        bool? DetectProfile()
        {
            var json = ConfigurationReader.ReadConfiguration(RegistrationBll.GetStationExamSubject());
            if (json is ConfigurationTable)
                return ((ConfigurationTable)json).GetRecord(RbdConstants.LogoSpecializedPath).Note.Contains(RbdConstants.ProfilString);
            else if (json is ConfigurationCsv)
                return ((ConfigurationCsv)json).Note.Contains(RbdConstants.ProfilString);
            else return null;
        }

        /// <summary>
        /// Refreshes the grid view first, then the group control, then the rest of the UI.
        /// </summary>
        void ITabPageControl.RefreshData()
        {
            participantView.RefreshData();
            GrpCtrlParticipantList.RefreshData();
            RefreshUI();
        }

        /// <summary>
        /// Only Registry mode can keep the tab open; every other mode returns true. In Registry
        /// mode the steps match the send button, but without the view-mode change or the station
        /// reload.
        /// </summary>
        bool ITabPageControl.CanClose()
        {
            switch (viewTabPageMode)
            {
                case TabPageMode.Registry:
                    if (DeleteInvalidRows())
                    {
                        var listItemsOpus = ParticipantList.FindAll(r => r.ItemIdOpus != null);
                        if (listItemsOpus.Count == ParticipantList.Count &&
                            participantView.IsNewItemRow(participantView.FocusedRowHandle) == false)
                        {
                            RunGroupAction(() =>
                            {
                                listItemsOpus.ForEach(p => p.Choose = true);
                                RegistrationDocumentation(RbdStatus.ReadyForSendingAndPrinting);
                            });
                            // Returns false after documenting, so the tab stays open to show the
                            // new status.
                            return false;
                        }
                        GridColumn focusedColumn;
                        int focusedRowHandle;
                        // With incomplete rows the user may leave anyway (Yes returns true).
                        // Otherwise the first invalid cell is focused and the tab stays open.
                        if (ValidateRows(out focusedColumn, out focusedRowHandle) == false)
                        {
                            var dialog = MessageBoxService.ShowMessage("Регистрационные данные у свободных мест не заполнены. Выйти из регистрации без заполнения регистрационных данных у оставшихся свободных мест?",
                                @"Предупреждение",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning);
                            if (dialog == DialogResult.Yes)
                                return true;

                            participantView.CloseEditor();
                            participantView.ClearSelection();
                            participantView.FocusedColumn = focusedColumn;
                            participantView.FocusedRowHandle = focusedRowHandle;
                            participantView.SelectRow(focusedRowHandle);
                            return false;
                        }
                        RunGroupAction(() =>
                        {
                            var msgResult = MessageBoxService.ShowMessage("Вы действительно хотите сохраненные данные отправить в Москву?",
                                @"Подтверждение отправки", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (msgResult == DialogResult.Yes)
                                RegistrationDocumentation(RbdStatus.ReadyForSending);
                        });
                        // Returns false whether or not the user confirmed sending. It also returns
                        // false below when DeleteInvalidRows fails.
                        return false;
                    }
                    return false;
                default: return true;
            }
        }

        #endregion ========ITabPage Members=======

    }
}
