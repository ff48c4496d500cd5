/*
 * Exposes one region box, filled from RbdRegions in Init, which is called after the constructor.
 * Any change raises the argument-less OnSelect, and subscribers read SelectedRegion, which is null
 * when nothing or a non-int value is chosen.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Reporting.MVP;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Controls.Reporting
{
    public partial class RegionSelectorControl : XtraUserControl, IRegionSelectorControl
    {
        public delegate void OnWaveSelect();
        public event OnWaveSelect OnSelect;

        public RegionSelectorControl()
        {
            InitializeComponent();
        }

        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        public int? SelectedRegion
        {
            get
            {
                return cbRegions.EditValue as int?;
            }
            set
            {
                cbRegions.EditValue = value;
            }
        }

        /// <summary>
        /// Вызывать после конструктора. Инициализиурет внутренние поля и события с помощью классов бизнес-логики
        /// </summary>
        public void Init()
        {
            cbRegions.Bind(RbdRegions.FindNameEntityAll());
        }

        private void cbRegions_EditValueChanged(object sender, EventArgs e)
        {
            // The null check lets the box change with no subscribers attached.
            if (OnSelect != null) OnSelect();
        }
    }
}
