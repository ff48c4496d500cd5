using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Forms.Controls.Planning.PPEAppointmentControls
{
    /// <summary>
    /// «Дополнительные параметры выбора ППЭ» of «Назначение ППЭ на экзамены»: PPEAppointmentExamControl resolves it
    /// from the container (its presenters as IPPEAppointmentParamsControl or, for GIA-9, IPPEAppointmentParamsControlGia)
    /// and reads the stations' filter from it; a changed option raises OnParamsChanged.
    /// </summary>
    public class PPEAppointmentParamsControl : ParametersBaseControl, IPPEAppointmentParamsControlGia
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
        private readonly CheckEdit onlyAppoint, videoControlOnly, onlyStationsWithLab, withoutTechnologyOnly, limitAuditoriumsOnly;

        public PPEAppointmentParamsControl()
        {
            onlyAppoint = AddOption("Только назначенные", 160);
            videoControlOnly = AddOption("Только ППЭ с наличием online видеонаблюдения", 300);
            withoutTechnologyOnly = AddOption("Только ППЭ без технических средств", 250);
            limitAuditoriumsOnly = AddOption("Показывать данные только по специализированной рассадке", 370);
            onlyStationsWithLab = AddOption("Только ППЭ с лабораториями", 200);
            onlyStationsWithLab.Visible = false;
            Controls.Add(panel);
            Height = 52;
        }

        private CheckEdit AddOption(string caption, int width)
        {
            var option = new CheckEdit { Width = width };
            option.Properties.Caption = caption;
            option.CheckedChanged += (s, e) => OnParamsChanged(this, EventArgs.Empty);
            panel.Controls.Add(option);
            return option;
        }

        public event EventHandler OnParamsChanged = delegate { };

        public bool OnlyAppoint => onlyAppoint.Checked;

        public bool VideoControlOnly => videoControlOnly.Checked;

        public bool OnlyStationsWithLab => onlyStationsWithLab.Checked;

        public bool WithoutTechnologyOnly => withoutTechnologyOnly.Checked;

        public bool LimitAuditoriumsOnly
        {
            get => limitAuditoriumsOnly.Checked;
            set => limitAuditoriumsOnly.Checked = value;
        }

        public void ClearFilter()
        {
            foreach (var option in new[] { onlyAppoint, videoControlOnly, onlyStationsWithLab, withoutTechnologyOnly, limitAuditoriumsOnly })
                option.Checked = false;
        }

        public override void Clear() => ClearFilter();

        /// <summary>
        /// The options don't depend on the exam filter.
        /// </summary>
        public void SetupParams(IExamMainControl filter) { }

        /// <summary>
        /// The laboratory option applies only to chemistry: hidden, it is off.
        /// </summary>
        public void SetOnlyStationsWithLabVisible(bool visible)
        {
            onlyStationsWithLab.Visible = visible;
            if (!visible) onlyStationsWithLab.Checked = false;
        }
    }
}
