/*
 * Shows the stages in one lookup and raises OnSelect on every change of the choice, including
 * changes made through SelectedWave; Init(true) adds a first entry with id -1.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Reporting
{
    /// <summary>
    /// Stage filter of the report dialogs (IWaveSelectorControl): the stages, with Init(true) a
    /// first "не выбран" entry (-1) that the presenters treat as no choice; OnSelect is raised
    /// when the stage changes.
    /// </summary>
    public class WaveSelectorControl : XtraUserControl, MVP.IWaveSelectorControl
    {
        public delegate void OnWaveSelect();

        private const int NoWave = -1;
        private readonly LookUpEdit _waves;

        public event OnWaveSelect OnSelect = delegate { };

        public WaveSelectorControl()
        {
            var label = new Label { Text = "Этап:", AutoSize = true, Location = new System.Drawing.Point(8, 7) };
            _waves = new LookUpEdit { Location = new System.Drawing.Point(100, 4), Size = new System.Drawing.Size(189, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            _waves.Properties.NullText = "Выберите из списка";
            _waves.Properties.ShowHeader = false;
            // OnSelect starts as an empty delegate, so this call needs no null check when nobody
            // has subscribed.
            _waves.EditValueChanged += (s, e) => OnSelect();
            Controls.Add(_waves);
            Controls.Add(label);
            Size = new System.Drawing.Size(300, 28);
        }

        public void Init(bool withNotChosen)
        {
            var waves = DatWaves.FindNameEntityAll();
            if (withNotChosen)
            {
                // Index 0 puts the entry at the top of the list; without the flag the list holds
                // only the stages.
                waves.Insert(0, new NameEntity<int>(NoWave, "Этап не выбран"));
            }
            _waves.Bind(waves);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? SelectedWave
        {
            // EditValue is an int id or null. Null means nothing is chosen yet, which is not the
            // same as the -1 entry.
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }
    }
}
