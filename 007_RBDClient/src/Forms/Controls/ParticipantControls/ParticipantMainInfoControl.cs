/*
 * A DevExpress user control that shows and edits a participant's main data: surname, name and
 * patronymic, identity document, birth date, gender, citizenship, SNILS, registration code and
 * blocked state. Most public properties read or write a child editor directly, trimming or
 * reformatting values on the way. Any edit in the three name boxes rebuilds the read-only
 * full-name box. The three buttons only raise public EventHandler fields, so the hosting form
 * supplies the actual doubles, comments and exam-decision logic.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using RBD.Client.Extensions;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Extensions;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantMainInfoControl : XtraUserControl, RBD.Common.Interfaces.ILockPlanning
    {
        #region Свойства

        /// <summary>
        /// These start as empty lambdas, so the click handlers can invoke them without a null check
        /// even when the host has attached nothing. Because they are plain fields, a host can also
        /// replace them outright by assignment.
        /// </summary>
        public EventHandler ParticipantDoublesClick = (a, b) => { };
        public EventHandler OnShowCommentDialog = (a, b) => {};
        public EventHandler OnShowExamDecisions = (a, b) => {};

        private bool certificate;

        /// <summary>
        /// Only panelCommon is toggled, so the comments button and the "ФИО:" label, which sit
        /// outside that panel, stay enabled.
        /// </summary>
        public bool Enabled
        {
            set { panelCommon.Enabled = value; }
            get { return panelCommon.Enabled; }
        }

        /// <summary>
        /// This is write-only and sets the same four ReadOnly flags as LockExamDate, including the
        /// one on the embedded document control.
        /// </summary>
        public bool LockFio
        {
            set
            {
                tb_Fio.Properties.ReadOnly = tb_Name.Properties.ReadOnly = tb_SecondName.Properties.ReadOnly = documentInfo.ReadOnly = value;
            }
        }

        public bool BlockedDisable
        {
            set { cb_blocked.Properties.ReadOnly = tb_blockedDescription.Properties.ReadOnly = value; }
        }

        public List<EnumDescription> GenderTypes
        {
            set { LookupExtensions.Bind(cb_gender, value, "Value", "Description"); }
        }

        public Gender? Sex
        {
            // The gender lookup holds the enum's integer value, so it is converted back through
            // Convert.ToInt32. The getter returns null when nothing is selected.
            get { return cb_gender.EditValue == null ? (Gender?)null : (Gender)Convert.ToInt32(cb_gender.EditValue); }
            set { cb_gender.EditValue = (int?)value; }
        }

        public string SnilsNumber
        {
            get
            {
                // The mask does not save literals, but dashes and spaces are stripped here too, so
                // "123-456-789 01" is returned as "12345678901".
                return tbSnils.Text.Replace("-", string.Empty).Replace(" ", string.Empty);
            }
            // Spaces and dashes are inserted from the right so that earlier indexes stay valid:
            // "12345678901" becomes "123456789 01", then "123456-789 01", then "123-456-789 01".
            // Values of any other length are set unchanged. The value must not be null, because
            // Length is read.
            set { tbSnils.Text = value.Length == 11 ? value.Insert(9, " ").Insert(6, "-").Insert(3, "-") : value; }
        }

        public Guid? ParticipantId { get; set; }

        public string Surname
        {
            // All three name getters trim, so the full-name box and callers never see surrounding
            // spaces.
            get { return tb_Fio.Text.Trim(); }
            set { tb_Fio.Text = value; }
        }
        public string ParticipantCode
        {
            get { return tb_authCode.Text.Trim(); }
            set { tb_authCode.Text = value; }
        }
        public string SecondName
        {
            get { return tb_SecondName.Text.Trim(); }
            set { tb_SecondName.Text = value; }
        }

        public string ParticipantName
        {
            get { return tb_Name.Text.Trim(); }
            set { tb_Name.Text = value; }
        }

        public string DocumentSeries
        {
            get { return documentInfo.DocumentSeries; }
            set { documentInfo.DocumentSeries = value; }
        }

        public string DocumentNumber
        {
            get { return documentInfo.DocumentNumber; }
            set { documentInfo.DocumentNumber = value; }
        }

        public DateTime? BirthDay
        {
            // An empty editor gives null. Otherwise the EditValue string is parsed and the time
            // part is dropped.
            get { return string.IsNullOrEmpty(tb_DateBorn.Text) ? (DateTime?)null : DateTime.Parse(tb_DateBorn.EditValue.ToString()).Date; }
            set
            {
                // A null value does not clear the editor. It shows January 1 of the year sixteen
                // years before the current one.
                tb_DateBorn.EditValue = value.HasValue ? value.Value : new DateTime(DateTime.Now.Year - 16, 1, 1);
            }
        }

        public List<INameEntity<int>> DocumentType
        {
            get { return documentInfo.DocumentType; }
            set { documentInfo.DocumentType = value; }
        }

        public List<INameEntity<int>> CitizenshipParticipant
        {
            get { return cb_citizenship.Properties.DataSource as List<INameEntity<int>>; }
            set { LookupExtensions.Bind(cb_citizenship, value); }
        }

        public int CitizenshipSelected
        {
            // When no citizenship is selected this returns 0, not null.
            get { return cb_citizenship.EditValue == null ? 0 : Convert.ToInt32(cb_citizenship.EditValue); }
            set { cb_citizenship.EditValue = value; }
        }

        public int? DocumentTypeSelected
        {
            get { return documentInfo.DocumentTypeSelected; }
            set { documentInfo.DocumentTypeSelected = value; }
        }

        private ControlMode currentMode;
        public ControlMode CurrentMode
        {
            get { return currentMode; }
            set
            {
                // The mode is stored here and also pushed to the document control, so both stay in
                // the same mode.
                currentMode = (value);
                documentInfo.CurrentMode = (value);
            }
        }

        public bool LockExamDate
        {
            set
            {
                tb_Fio.Properties.ReadOnly = tb_Name.Properties.ReadOnly = tb_SecondName.Properties.ReadOnly = documentInfo.ReadOnly = value;
            }
        }

        public bool Blocked
        {
            get { return cb_blocked.Checked; }
            set { cb_blocked.Checked = value; }
        }

        public DateTime? BlockedDate
        {
            set
            {
                // With no date the caption is just the fixed text. With a date, its short form is
                // appended in parentheses.
                cb_blocked.Text = !value.HasValue
                                      ? "Участник заблокирован"
                                      : string.Format("{0} ({1})", "Участник заблокирован",
                                                      value.Value.ToShortDate());
            }
        }

        public string BlockedReason
        {
            get { return tb_blockedDescription.Text; }
            set { tb_blockedDescription.Text = value; }
        }

        #endregion

        #region Конструктор

        public ParticipantMainInfoControl()
        {
            // Binding GenderTypes has to come after InitializeComponent, because cb_gender is only
            // created there.
            InitializeComponent();
            new UserControlToolTipHelper(this);
            GenderTypes = EnumExtensions.ToEnumList(typeof(Gender));
            tb_Fio.Focus();
            tb_Name.TextChanged += tb_Fio_TextChanged;
            tb_SecondName.TextChanged += tb_Fio_TextChanged;
            tb_Fio.TextChanged += tb_Fio_TextChanged;
        }

        private static IKeyCode Key
        {
            // The key is resolved from the container on every access, not cached.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The comments button is hidden only when both the key reports Rennefen and distribution
            // mode are true.
            bt_CommentEdit.Visible = !Key.IsRennefen || !Key.IsGiaDistrib();

            base.OnLoad(e);
        }
        #endregion

        #region Обработчики событий

        private void tb_Fio_TextChanged(object sender, EventArgs e)
        {
            // The full name is built from the trimmed parts, joined by single spaces. An empty
            // name part therefore leaves two spaces in a row.
            cb_fio.Text = string.Format("{0} {1} {2}", Surname, ParticipantName, SecondName);
            cb_fio.Refresh();
        }

        private void cb_blocked_CheckedChanged(object sender, EventArgs e)
        {
            // The description box is editable only while the box is checked. This overrides any
            // earlier BlockedDisable setting for that box.
            tb_blockedDescription.Properties.ReadOnly = !cb_blocked.Checked;
            if (cb_blocked.Checked)
                tb_blockedDescription.Text = (tb_blockedDescription.Tag == null ? string.Empty : tb_blockedDescription.Tag.ToString());
            else
            {
                // On uncheck the reason is stashed in Tag before it is cleared, so checking again
                // restores it instead of losing it.
                tb_blockedDescription.Tag = tb_blockedDescription.Text;
                tb_blockedDescription.Text = string.Empty;
            }
        }
        private void doublesSimpleButton_Click(object sender, EventArgs e)
        {
            ParticipantDoublesClick(this, EventArgs.Empty);
        }

        public bool SecondWaveControlVisible
        {
            // Hides the blocked checkbox, its reason box and the reason label together. The other
            // fields stay visible.
            set { cb_blocked.Visible = tb_blockedDescription.Visible = label4.Visible = value; }
        }

        #endregion

        private void bt_CommentEdit_Click(object sender, EventArgs e)
        {
            // Unlike the other two buttons, this forwards the button itself as sender rather than
            // the control.
            OnShowCommentDialog(sender, e);
        }

        public bool HasComment
        {
            set { bt_CommentEdit.ForeColor = value ? System.Drawing.Color.SeaGreen : System.Drawing.Color.Black;
            // A new Font is built from the current one with only the style changed: bold green
            // when a comment exists, regular black otherwise.
            bt_CommentEdit.Font = new System.Drawing.Font(bt_CommentEdit.Font, value ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);}
        }

        public bool ParticipantExamDecisionsVisible
        {
            get { return participantExamDecisionsSimpleButton.Visible; }
            // The designer starts this button hidden, so it appears only when the host sets this
            // to true.
            set { participantExamDecisionsSimpleButton.Visible = value;}
        }

        private void participantExamDecisionsSimpleButton_Click(object sender, EventArgs e)
        {
            OnShowExamDecisions(this, EventArgs.Empty);
        }

    }
}
