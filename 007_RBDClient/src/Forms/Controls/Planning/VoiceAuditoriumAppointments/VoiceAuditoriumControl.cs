/*
 * Shows one auditorium as a group box titled with its code. The box holds one place control per
 * voice place, docked left. The control's width follows the number of places. RefreshData passes
 * down to every place control.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public partial class VoiceAuditoriumControl : XtraUserControl
    {
        private readonly VoiceAuditoriumControlEntity _auditorium;

        /// <summary>
        /// Without an entity, it builds its own one, with code "1234" and two empty places.
        /// </summary>
        public VoiceAuditoriumControl()
        {
            _auditorium = new VoiceAuditoriumControlEntity("1234", 2);
            // Must run before CreateControls, because groupControl1 is created here.
            InitializeComponent();
            CreateControls();
        }

        public VoiceAuditoriumControl(VoiceAuditoriumControlEntity auditorium)
        {
            _auditorium = auditorium;
            InitializeComponent();
            CreateControls();
        }

        private void CreateControls()
        {
            groupControl1.Text = _auditorium.AuditoriumCode;
            foreach (var voicePlace in _auditorium.VoicePlaces)
            {
                groupControl1.Controls.Add(new VoicePlaceControl(voicePlace) { Margin = new System.Windows.Forms.Padding(1), Dock = System.Windows.Forms.DockStyle.Left });
            }
            // 16 pixels per place plus 4, but never below the minimum width. Two places give 36,
            // three give 52.
            Width = Math.Max(16*_auditorium.VoicePlaces.Count() + 4, MinimumSize.Width);
        }

        public void RefreshData()
        {
            // Every child is treated as a VoicePlaceControl. CreateControls adds only such
            // controls.
            foreach (VoicePlaceControl control in groupControl1.Controls)
            {
                control.RefreshData();
            }
        }
    }
}
