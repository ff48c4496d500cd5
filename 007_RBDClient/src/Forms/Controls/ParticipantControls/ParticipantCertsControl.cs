/*
 * Shows a participant's certificate records in a read-only grid built by the designer partial,
 * with each column bound to an entity property by field name; callers set the list through Certs
 * and read the focused row back through SelectedCert.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;


namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantCertsControl : UserControl
    {
        #region Свойства

        public IList<ParticipantCertEntity> Certs
        {
            // The "as" cast yields null if the data source holds anything other than an
            // IList<ParticipantCertEntity>.
            get { return gridControlCerts.DataSource as IList<ParticipantCertEntity>; }
            set { gridControlCerts.DataSource = value; }
        }

        public ParticipantCertEntity SelectedCert
        {
            // Null when no row is focused, for example when the list is empty.
            get { return gridViewCerts.GetFocusedRow() as ParticipantCertEntity; }
        }

        #endregion
        #region Конструкторы

        public ParticipantCertsControl()
        {
            InitializeComponent();
        }

        #endregion Конструкторы

    }
}
