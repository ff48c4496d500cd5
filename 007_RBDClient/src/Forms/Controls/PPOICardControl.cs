/*
 * Shows a region's ППОИ records as a grid with an editable card for the selected row, built on the
 * shared card base UserControlSbor. The constructor describes the grid columns and card fields
 * through CardLayout, then hands its tabs, buttons and grid to SetupControls. The IPPOICard
 * properties let a presenter read the card fields, trimmed, and write them back. UpdateRowGrid
 * returns the card to view mode and pushes a saved row into the grid. Mode switches lock or unlock
 * the fields, and AllowUpdateExceptCode decides separately whether the code field may be edited.
 */
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

// Элемент карточки ППОИ (пункт первичной обработки информации)

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Карточка ППОИ: таблица ППОИ региона и поля выбранной записи (код, наименование, адрес,
    /// ответственный, телефоны, e-mail). Устроена как карточка МСУ.
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.RbdPCenters, AvailablePermissions = Permissions.Read | Permissions.Update | Permissions.Export, CanRestore = true)]
    public class PPOICardControl : UserControlSbor, IPPOICard
    {
        /// <summary>
        /// Tab container of the card, kept so SwitchToMode can lock or unlock every editor on it in
        /// one call.
        /// </summary>
        private readonly DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private readonly RbdTextEdit tb_code;
        private readonly TextEditUpperLetter tb_Name;
        private readonly TextEditUpperLetter tb_Address;
        private readonly TextEditUpperLetter tb_ChargeFIO;
        private readonly RbdTextEditInfo tb_Phones;
        private readonly RbdTextEditInfo tb_Mails;

        public PPOICardControl()
        {
            var layout = new CardLayout(this, "ППОИ",
                CardLayout.Column("Код", "PCenterCode"),
                CardLayout.Column("Наименование ППОИ", "PCenterName"),
                CardLayout.Column("Адрес", "PCenterAddress"),
                CardLayout.Column("ФИО ответственного", "ChargeFIO"),
                CardLayout.Column("Телефоны", "Phones"),
                CardLayout.Column("E-mail", "Mails"));
            // Each Field call takes a caption, an editor and a width, and returns the same editor
            // typed so it can be kept in a readonly field; the column names above match the
            // IPPOICard property names.
            tb_code = layout.Field("Код:", new RbdTextEdit { Name = "tb_code" }, 80);
            tb_Name = layout.Field("Наименование:", new TextEditUpperLetter { Name = "tb_Name" }, 450);
            tb_Address = layout.Field("Адрес:", new TextEditUpperLetter { Name = "tb_Address" }, 450);
            tb_ChargeFIO = layout.Field("ФИО ответственного:", new TextEditUpperLetter { Name = "tb_ChargeFIO" }, 450);
            tb_Phones = layout.Field("Телефоны:", new RbdTextEditInfo { Name = "tb_Phones" }, 300);
            tb_Mails = layout.Field("E-mail:", new RbdTextEditInfo { Name = "tb_Mails" }, 300);

            xtraTabControl1 = layout.Tabs;
            SetupControls(layout.Tabs, layout.Buttons, layout.Grid);
        }

        public override void SwitchToMode(ControlMode mode)
        {
            base.SwitchToMode(mode);
            // Card fields are locked in view mode and unlocked for new and edit.
            xtraTabControl1.DisableControls(IsViewMode);
            // Focus goes to the code field only when a record is being created or edited.
            if (IsNewMode || IsEditMode)
            {
                tb_code.Focus();
            }
        }

        #region IPPOICard

        public string PCenterName
        {
            // Getters trim surrounding spaces while setters store the value as given, so a value
            // written as " Name " reads back as "Name".
            get { return tb_Name.Text.Trim(); }
            set { tb_Name.Text = value; }
        }

        public string PCenterAddress
        {
            get { return tb_Address.Text.Trim(); }
            set { tb_Address.Text = value; }
        }

        public int PCenterCode
        {
            // The code box holds the number as text: writing 15 puts "15" in the box, and reading
            // converts the trimmed text back with To<int>.
            get { return tb_code.Text.Trim().To<int>(); }
            set { tb_code.Text = value.ToString(); }
        }

        public string Mails
        {
            get { return tb_Mails.Text.Trim(); }
            set { tb_Mails.Text = value; }
        }

        public string Phones
        {
            get { return tb_Phones.Text.Trim(); }
            set { tb_Phones.Text = value; }
        }

        public string ChargeFIO
        {
            get { return tb_ChargeFIO.Text.Trim(); }
            set { tb_ChargeFIO.Text = value; }
        }

        public RbdPCenters SelectedRow
        {
            // Falls back to RbdPCenters.NullObject when nothing is selected or the selection is of
            // another type, so callers get an object rather than null.
            get { return SelectedObject as RbdPCenters ?? RbdPCenters.NullObject; }
        }

        public void UpdateRowGrid(RbdPCenters row)
        {
            // If the card is still in new or edit mode it is switched to view first, which also
            // locks its fields; only then is the row added to or refreshed in the grid.
            if (!IsViewMode)
            {
                SwitchToMode(ControlMode.View);
            }
            GridController.AddOrUpdateRow(row);
        }

        #endregion

        protected override string ReportName
        {
            // Name of the report for this card, handed to the base class.
            get { return "PPOICardReport"; }
        }

        public override bool AllowUpdateExceptCode
        {
            set
            {
                // Worked cases: value true makes the code read-only whatever Key.IsValnoren says;
                // value false leaves it editable only when Key.IsValnoren is true.
                base.AllowUpdateExceptCode = value;
                // As on the MSU card: the code is editable only by the regional centre.
                tb_code.Properties.ReadOnly = value || !Key.IsValnoren;
            }
        }
    }
}
