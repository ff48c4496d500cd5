/*
 * Declares a planning control that takes all its behaviour from PPEAppointmentExamControl and
 * differs from it only by carrying the VoiceExamNonExclude attribute.
 */
using System.ServiceModel;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Properties;
using RBD.Resources;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;
using MessageBox = System.Windows.Forms.MessageBox;
using RBD.Client.Components;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using PerpetuumSoft.Reporting.Export.Excel;

namespace RBD.Client.Forms.Controls.Planning
{
    [VoiceExamNonExclude]
    public class PPEAppointmentExamGiaControl : PPEAppointmentExamControl
    {
        /// <summary>
        /// Adds no setup of its own, so initialization comes entirely from the base constructor.
        /// </summary>
        public PPEAppointmentExamGiaControl()
        {
        }
    }
}
