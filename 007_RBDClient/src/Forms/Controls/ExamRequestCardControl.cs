/*
 * Builds a read-only card for registration requests: a CardLayout shows the request columns (code,
 * author, responsible, create and update dates), and its page gets a second grid of participant
 * and exam pairs. The IExamRequest members are what a presenter uses: it fills Detail, reads
 * SelectedRow and subscribes to OnSyncClick and OnCancelSyncClick. The panel's sync button and the
 * overridden cancel handler only forward to those two events. SwitchToMode lets the base class run
 * first and then fixes which buttons show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

// Элемент карточки заявок РЦОИ на регистрацию участников на экзамены

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Заявки РЦОИ: таблица заявок и состав выбранной заявки (участник, экзамен). Вместо добавления,
    /// правки и удаления панель кнопок предлагает синхронизацию заявки и ее отмену.
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.ParticipantExam, AvailablePermissions = Permissions.Read | Permissions.Update)]
    internal class ExamRequestCardControl : UserControlSbor, IExamRequest
    {
        /// <summary>
        /// Kept in a field so the Detail setter can replace the grid's data source later.
        /// </summary>
        private readonly GridControl gridDetail;

        public ExamRequestCardControl()
        {
            // The layout gets this control and the detail title; its Page receives the detail grid
            // below, and its Tabs, Buttons and Grid go to SetupControls.
            var layout = new CardLayout(this, "Состав заявки",
                CardLayout.Column("Код", "Code"),
                CardLayout.Column("Автор", "Author"),
                CardLayout.Column("Ответственный", "Responsible"),
                CardLayout.Column("Создана", "CreateDate"),
                CardLayout.Column("Изменена", "UpdateDate"));

            // The view is built by hand, set as MainView and registered in ViewCollection before
            // the grid is used.
            var detailView = new GridView { Name = "gridViewDetail" };
            gridDetail = new GridControl { Name = "gridDetail", Dock = DockStyle.Fill, MainView = detailView };
            gridDetail.ViewCollection.Add(detailView);
            // Detail rows can only be viewed, never edited in place.
            detailView.OptionsBehavior.Editable = false;
            var columns = new[]
                              {
                                  CardLayout.Column("Участник", "Participant"),
                                  CardLayout.Column("Экзамен", "Exam")
                              };
            // Columns are shown with VisibleIndex equal to their array position, so Participant
            // comes first (0) and Exam second (1).
            for (var i = 0; i < columns.Length; i++)
            {
                columns[i].Visible = true;
                columns[i].VisibleIndex = i;
            }
            detailView.Columns.AddRange(columns);
            layout.Page.Controls.Add(gridDetail);

            // Called only after the detail page holds its grid.
            SetupControls(layout.Tabs, layout.Buttons, layout.Grid);
            // The lambda raises this control's OnSyncClick with the card itself as sender, not the
            // button panel.
            layout.Buttons.OnSyncClick += (s, e) => OnSyncClick(this, e);
        }

        public override void SwitchToMode(ControlMode mode)
        {
            // Base mode handling runs first; the lines below then set the visibility for every
            // mode.
            base.SwitchToMode(mode);
            // The card is never edited: sync and its cancel stay on the panel in every mode.
            Buttons.AddVisible = false;
            Buttons.EditVisible = false;
            Buttons.DeleteVisible = false;
            Buttons.SaveVisible = false;
            Buttons.SyncVisible = true;
            Buttons.CancelVisible = true;
        }

        /// <summary>
        /// The panel's cancel button cancels the last synchronization of the request.
        /// </summary>
        protected override void Cancel_Click(object sender, EventArgs e)
        {
            // The base Cancel_Click is not called, so a click only raises OnCancelSyncClick.
            OnCancelSyncClick(this, e);
        }

        #region IExamRequest

        public IEnumerable<RbdParticipantsExamsOnRequestDetail> Detail
        {
            // Null clears the grid; otherwise ToList runs the sequence once, so the grid binds to
            // a list and not to a lazy query.
            set { gridDetail.DataSource = value == null ? null : value.ToList(); }
        }

        /// <summary>
        /// The empty delegate lets the event be raised with no subscribers.
        /// </summary>
        public event EventHandler OnSyncClick = delegate { };

        public event EventHandler OnCancelSyncClick = delegate { };

        public RbdParticipantsExamsOnRequest SelectedRow
        {
            // Returns NullObject when nothing is selected or the selection is another type, so
            // callers never get null.
            get { return SelectedObject as RbdParticipantsExamsOnRequest ?? RbdParticipantsExamsOnRequest.NullObject; }
        }

        #endregion
    }
}
