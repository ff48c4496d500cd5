/*
 * Lets the user pick МСУ and АТЕ entries through two dictionary selectors and keeps each pick both
 * as a single current value and as a list of ids. Setting RegionNumber wires both selectors:
 * titles, the multiselect flag, click handlers that build dialog presenters for that region, and
 * select handlers. MultySelect and GovernmentConstraint are read inside that setter, so assign
 * them before RegionNumber if they should affect the multiselect flag and the preselected МСУ. The
 * select handlers copy the selectors' state into the Selected* properties and raise
 * SelectionChanged. ClearFilter resets everything except a fixed МСУ constraint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Common.EventArgs;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.Planning.FilterControls
{
    public partial class PPEControl : DevExpress.XtraEditors.XtraUserControl, IFilterPPEControl
    {
        private Guid? governmentConstraint;
        private Guid? selectedArea;
        private Guid? selectedGovernment;
        
        public PPEControl()
        {
            InitializeComponent();

            // Single selection by default; the Selected* setters and the selectors both read this
            // flag.
            MultySelect = false;

            // The lists exist from construction so the Selected* setters can add to them before
            // any pick.
            SelectedGovernmentsList = new List<Guid>();
            SelectedAreasList = new List<Guid>();
        }

        /// <summary>
        /// Text and CaptionText both read and write the same group box caption.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.groupBox2.Text;
            }
            set
            {
                this.groupBox2.Text = value;
            }
        }

        private bool multySelect;
        /// <summary>
        /// Разрешать выбор нескольких МСУ, АТЕ
        /// </summary>
        public bool MultySelect
        {
            get { return multySelect; }
            set { multySelect = value; }
        }

        /// <summary>
        /// Наименование группы кнопок
        /// </summary>
        public string CaptionText
        {
            get
            {
                return this.groupBox2.Text;
            }
            set
            {
                this.groupBox2.Text = value;
            }
        }

        public int? RegionNumber
        {
            set
            {
                areaSelector.Title = "Справочник АТЕ";
                // The flag is copied at this point, so a later change to MultySelect does not
                // reach the selectors.
                areaSelector.AllowMultiselect = MultySelect;
                areaSelector.OnSelect += new EventHandler(areaSelector_OnSelect);
                areaSelector.OnClick += delegate(object a, RBD.Common.EventArgs.CancelHandler b)
                {
                    // The presenter is built on every click with the region captured when this
                    // property was set. SelectionChanged is raised after the pick (areaSelector_OnSelect).
                    areaSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), value);
                };

                moyoSelector.Title = "Справочник МСУ";
                moyoSelector.AllowMultiselect = MultySelect;
                moyoSelector.OnSelect += new EventHandler(moyoSelector_OnSelect);
                moyoSelector.OnClick += delegate(object a, RBD.Common.EventArgs.CancelHandler b)
                {
                    // GovernmentConstraint is read when the click happens, so the dialog sees the
                    // constraint current at that moment.
                    moyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), value, GovernmentConstraint);
                };

                // A constraint preselects that МСУ; the selector stays disabled through the
                // GovernmentConstraint setter.
                if (GovernmentConstraint.HasValue)
                {
                    SelectedGovernment = GovernmentConstraint;
                    // Looks up the display name so the selector can show the constrained МСУ as a
                    // named entry.
                    string mName = RbdGovernments.Find(SelectedGovernment).GovernmentName;
                    moyoSelector.SetSelectedValue(new NameEntity<Guid>(SelectedGovernment.Value, mName));
                }
                else
                {
                    // Without a constraint the МСУ selector starts empty.
                    moyoSelector.SetSelectedValue<Guid>(null);
                }
            }
        }

        public Guid? SelectedGovernment
        {
            get
            {
                return selectedGovernment;
            }
            set
            {
                // Example: with MultySelect false and the list [A], setting B leaves [B]; with
                // MultySelect true it leaves [A, B]; setting B again adds nothing. Setting null
                // changes only the single value and leaves the list as it is.
                selectedGovernment = value;
                if (value.HasValue)
                {
                    if (!MultySelect) SelectedGovernmentsList.Clear();

                    if (!SelectedGovernmentsList.Contains(value.Value))
                    {
                        SelectedGovernmentsList.Add(value.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Набор выбранных МСУ
        /// </summary>
        public IList<Guid> SelectedGovernmentsList { get; private set; }

        public Guid? SelectedArea
        {
            get
            {
                return selectedArea;
            }
            set
            {
                // Same rules as SelectedGovernment: null leaves SelectedAreasList untouched.
                selectedArea = value;
                if (value.HasValue)
                {
                    if (!MultySelect) SelectedAreasList.Clear();

                    if (!SelectedAreasList.Contains(value.Value))
                    {
                        SelectedAreasList.Add(value.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Набор выбранных АТЕ
        /// </summary>
        public IList<Guid> SelectedAreasList { get; private set; }

        /// <summary>
        /// Фильтр МСУ
        /// </summary>
        public Guid? GovernmentConstraint
        {
            get
            {
                return this.governmentConstraint;
            }
            set
            {
                // A non-null value disables manual МСУ choice; null enables it again.
                this.governmentConstraint = value;
                if (value.HasValue)
                {
                    moyoSelector.IsEnable = false;
                }
                else
                {
                    moyoSelector.IsEnable = true;
                }
            }
        }
        /// <summary>
        /// Событие, срабатывающее при выборе населенного пункта или МСУ
        /// </summary>
        public event EventHandler SelectionChanged = delegate { };

        /// <summary>
        /// Очистка состояния контрола
        /// </summary>
        public void ClearFilter()
        {
            // A constrained МСУ is kept, so only the АТЕ part is cleared.
            if (!GovernmentConstraint.HasValue)
            {
                moyoSelector.SetSelectedValue<Guid>(null);
                moyoSelector.Selections = null;
                // The lists are cleared explicitly below because assigning null does not touch
                // them.
                SelectedGovernment = null;
                SelectedGovernmentsList.Clear();
            }
            areaSelector.SetSelectedValue<Guid>(null);
            areaSelector.Selections = null;
            SelectedArea = null;
            SelectedAreasList.Clear();
        }

        private void moyoSelector_OnSelect(object sender, EventArgs e)
        {
            SelectedGovernment = (Guid?)moyoSelector.SingleSelection;
            // The list is replaced by a new object, so a reference to the old list obtained
            // earlier keeps the old contents.
            SelectedGovernmentsList = moyoSelector.Selections.Cast<Guid>().ToList();
            SelectionChanged(this, null);
        }

        private void areaSelector_OnSelect(object sender, EventArgs e)
        {
            SelectedArea = (Guid?)areaSelector.SingleSelection;
            // The single value is set first, then the whole list is overwritten with the
            // selector's selections, which takes the place of what the setter added.
            SelectedAreasList = areaSelector.Selections.Cast<Guid>().ToList();
            SelectionChanged(this, null);
        }

    }
}
