/*
 * Shows municipal body records as a grid above a one-page edit form with a card button bar. The
 * constructor builds the designer layout, then rewrites two texts and passes the tab control,
 * buttons and grid to SetupControls. SwitchToMode locks or unlocks the form and places the cursor.
 * Each field property maps one text box: reads return trimmed text and writes store the value
 * unchanged. UpdateRowGrid returns the card to view mode before putting a saved row into the grid.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;

// Элемент карточки Муниципальный орган

namespace RBD.Client.Forms.Controls
{
    [SecureAccess(ObjectType = SecureObjectType.Gov, AvailablePermissions = Permissions.Read | Permissions.Update | Permissions.Export, CanRestore = true)]
    public partial class MOYOCardControl : ControlCommon.UserControlSbor, IMOYOCard
    { 
        public MOYOCardControl()
        {
            InitializeComponent();

            // These two texts are built from Resource.AplicationShortName. They must run after
            // InitializeComponent, or the fixed designer texts would overwrite them.
            tb_SpecialistFIO.Properties.NullValuePrompt = String.Format("ФИО ответственного за {0}", Resource.AplicationShortName);
            ownerEgeLabel.Text = String.Format("Ответственный за\r\nпроведение {0}:", Resource.AplicationShortName);

            SetupControls(xtraTabControl1, cardButtonsControl1, gridControl1);
        }

        public override void SwitchToMode(ControlMode mode)
        {
            base.SwitchToMode(mode);

            // Fields are disabled only in view mode, so new and edit modes always leave them
            // enabled.
            xtraTabControl1.DisableControls(IsViewMode);

            if (IsNewMode || IsEditMode)
            {
                // Focuses the first field of the selected tab page: index 0 goes to the code box,
                // index 1 to the head's name. Any other index gets no focus.
                if (xtraTabControl1.SelectedTabPageIndex == 0)
                    tb_code.Focus();
                else if (xtraTabControl1.SelectedTabPageIndex == 1)
                    tb_ChargeFIO.Focus();                
            }
        }

        #region IMOYOField implementation

        public string UrAdress
        {
            // Trimming means text entered as "  Lenin St 5 " is returned as "Lenin St 5".
            get { return tb_UrAdress.Text.Trim(); }
            set { tb_UrAdress.Text = value; }
        }

        public string Adress
        {
            get { return tb_Adress.Text.Trim(); }
            set { tb_Adress.Text = value; }
        }

        public string MoyoName
        {
            get { return tb_Name.Text.Trim(); }
            set { tb_Name.Text = value; }
        }

        public int Code
        {
            // The mask allows one to three digits, so "042" reads as 42. Writing 42 back gives
            // "42" with no leading zero, while the grid's "000" format shows 042.
            get { return tb_code.Text.Trim().To<int>(); }
            set { tb_code.Text = value.ToString(); }
        }

        /// <summary>
        /// Always MOSU; the card has no control for choosing a type.
        /// </summary>
        public MOYOType MoyoTypeSelected { get { return MOYOType.MOSU; } }

        public string Mails
        {
            get { return tb_Mails.Text.Trim(); }
            set { tb_Mails.Text = value; }
        }

        public string Www
        {
            get { return tb_www.Text.Trim(); }
            set { tb_www.Text = value; }
        }

        public string Faxes
        {
            get { return tb_Faxes.Text.Trim(); }
            set { tb_Faxes.Text = value; }
        }

        public string Phones
        {
            get { return tb_Phones.Text.Trim(); }
            set { tb_Phones.Text = value; }
        }

        public string SpecialistEmail
        {
            get { return tb_SpecialistEmail.Text.Trim(); }
            set { tb_SpecialistEmail.Text = value; }
        }

        public string SpecialistPhones
        {
            get { return tb_SpecialistPhones.Text.Trim(); }
            set { tb_SpecialistPhones.Text = value; }
        }

        public string SpecialistFIO
        {
            get { return tb_SpecialistFIO.Text.Trim(); }
            set { tb_SpecialistFIO.Text = value; }
        }

        public string ChargePosition
        {
            get { return tb_ChargePosition.Text.Trim(); }
            set { tb_ChargePosition.Text = value; }
        }

        public string ChargeFIO
        {
            get { return tb_ChargeFIO.Text.Trim(); }
            set { tb_ChargeFIO.Text = value; }
        }
        #endregion

        protected override string ReportName
        {
            get { return "GovCardReport"; }
        }

        public override bool AllowUpdateExceptCode
        {
            set
            {
                base.AllowUpdateExceptCode = value;

                // Code stays read-only whenever only non-code fields may be updated, and otherwise
                // is editable only for the regional centre (Key.IsValnoren); other users never get to
                // change the code.
                tb_code.Properties.ReadOnly = value || !Key.IsValnoren;
            }
        }

        #region IMOYOCard members

        public Domain.RbdGovernments SelectedRow
        {
            // Falls back to NullObject when nothing is selected or the selection is another type,
            // so callers never get null.
            get { return SelectedObject as Domain.RbdGovernments ?? Domain.RbdGovernments.NullObject; }
        }

        public void UpdateRowGrid(Domain.RbdGovernments row)
        {
            if (!IsViewMode)
            {
                // Leaves new or edit mode first, so the form is locked again before the grid
                // receives the saved row.
                SwitchToMode(ControlMode.View);
            }
            GridController.AddOrUpdateRow(row);
        }

        #endregion

    }
}
