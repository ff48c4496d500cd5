/*
 * Search panel that filters experts by their place of work and turns the editors' current values
 * into SQL JOIN and WHERE fragments plus bind values. Bind must be called after construction to
 * fill the type and town-type lists and to hook the type-to-kind cascade. Joins must be read
 * before Params: Joins replaces ParamsValue with a fresh dictionary, and Params calls Add on it,
 * so reading Params twice without Joins in between would add duplicate keys. Checking
 * cb_NotOyExpert clears and disables the school editors and enables tb_AnotherWork.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Domain.Base;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Common;

namespace RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems
{
    public partial class ExpertSearchOYControl : XtraUserControl, ISearch
    {
        public ExpertSearchOYControl()
        {
            InitializeComponent();
            // Gives ParamsValue a non-null value before the first Joins read.
            ParamsValue = new Dictionary<string, object>();
        }


        /// <summary>
        /// Добавляет связи по умолчанию.
        /// </summary>
        public void Bind()
        {
            // cb_SchoolKind is filled only by this handler, so without Bind the kind list stays
            // empty.
            cb_SchoolType.EditValueChanged += cb_SchoolType_EditValueChanged;
            cb_SchoolType.Bind(RbdcDictionary<RbdcSchoolTypes>.FindNameEntityAll());
            cb_TownShip.Bind(RbdcDictionary<RbdcTownTypes>.FindNameEntityAll());
        }

        /// <summary>
        /// Если текущее состояние отличается от состояния по умолчанию.
        /// </summary>
        /// <returns></returns>
        #region ISearch Members

        public bool HasChange
        {
            get { return !this.IsDefaultState(); }
        }

        /// <summary>
        /// Сброс формы в первоначальное состояние
        /// </summary>
        public void ClearForm()
        {
            // Types and town types are unchecked item by item as well as having EditValue nulled;
            // the kind combo is reset only through EditValue and RefreshEditValue.
            foreach (CheckedListBoxItem item in this.cb_SchoolType.Properties.GetItems())
            {
                item.CheckState = CheckState.Unchecked;
            }
            foreach (CheckedListBoxItem item in this.cb_TownShip.Properties.GetItems())
            {
                item.CheckState = CheckState.Unchecked;
            }
            cb_SchoolType.EditValue = cb_TownShip.EditValue = cb_SchoolKind.EditValue = null;
            cb_SchoolKind.RefreshEditValue();
            cb_NotOyExpert.Checked = false;
            tb_SchoolName.Text = tb_Position.Text = tb_AnotherWork.Text = tb_SchoolCode.Text = "";
            // The handler ignores its arguments; with the box now unchecked, it re-enables the
            // school editors and clears and disables tb_AnotherWork.
            cb_NotOyWorker_CheckedChanged(null, null);         
        }

        public string Joins
        {
            get
            {
                StringBuilder joins = new StringBuilder();
                // Every search starts with an empty dictionary here, which Params then fills.
                ParamsValue = new Dictionary<string, object>();

                // The school table, alias s, is joined when any school-level filter is set,
                // because the later joins and conditions refer to s. Example: only TownType set
                // gives the s and tt joins.
                if (SchoolType.Length > 0 || SchoolKind.Length > 0 || SchoolCode > 0 || SchoolName.Length > 0 || TownType.Length > 0)
                {
                    joins.Append("JOIN rbd_Schools s ON e.SchoolID = s.SchoolID ");
                }

                // A type filter needs sk too, since skt is reached through sk.SchoolTypeFK.
                if (SchoolType.Length > 0 || SchoolKind.Length > 0)
                {
                    joins.Append("JOIN rbdc_SchoolKinds sk ON sk.SchoolKindID = s.SchoolKindFK ");
                }

                if (SchoolType.Length > 0)
                {
                    joins.Append("JOIN rbdc_SchoolTypes skt ON skt.SchoolTypeID = sk.SchoolTypeFK ");
                }
                if (TownType.Length > 0)
                {
                    joins.Append("JOIN rbdc_TownTypes tt ON tt.TownTypeID = s.TownTypeFK ");
                }
                return joins.ToString();
            }
        }


        public  string Params
        {
            get
            {
                // Each condition ends in " and ", and the result is an empty string when no filter
                // is set. Example: code 123456 alone gives "s.SchoolCode=:SchoolCode and " with
                // SchoolCode=123456 in ParamsValue.
                StringBuilder param = new StringBuilder();

                if (SchoolCode > 0)
                {
                    param.Append("s.SchoolCode=:SchoolCode and ");
                    ParamsValue.Add("SchoolCode", SchoolCode);
                }

                if (SchoolName.Length > 0)
                {
                    // Spaces become LIKE wildcards so the words match in order with anything
                    // between them: "a  b c" becomes "a b c", then "%a%b%c%". Double spaces are
                    // collapsed in one pass only.
                    var v = SchoolName.Replace("  ", " ").Replace(" ", "%");
                    param.Append("s.SchoolName like :SchoolName and ");
                    ParamsValue.Add("SchoolName", "%" + v + "%");
                }
                

                if (SchoolKind.Length > 0)
                {
                    // The selected id array itself is stored as the bind value for the in-list;
                    // each key here must match the name after the colon.
                    param.Append("sk.SchoolKindID in (:SchoolKindID) and ");
                    ParamsValue.Add("SchoolKindID", SchoolKind);
                }

                if (SchoolType.Length > 0)
                {
                    param.Append("skt.SchoolTypeID in (:SchoolType) and ");
                    ParamsValue.Add("SchoolType", SchoolType);
                }

                if (TownType.Length > 0)
                {
                    param.Append("tt.TownTypeID in (:TownTypeID) and ");
                    ParamsValue.Add("TownTypeID", TownType);
                }

                if (NotOyWorker)
                {
                    // This condition has no bind value; it matches experts with no linked school.
                    param.Append("e.SchoolID is null and ");
                }

                if (AnotherWork.Length > 0)
                {
                    // Same wildcard rule as the school name, applied to the free-text workplace.
                    var v = AnotherWork.Replace("  ", " ").Replace(" ", "%");

                    param.Append("e.NotSchoolJob like :NotSchoolJob and ");
                    ParamsValue.Add("NotSchoolJob", "%" + v + "%");
                }

                if (Position.Length > 0)
                {
                    var v = Position.Replace("  ", " ").Replace(" ", "%");

                    param.Append("e.Positions like :SchoolPosition and ");
                    ParamsValue.Add("SchoolPosition", "%" + v + "%");
                }

                return param.ToString();
            }
        }

        private IDictionary<string, object> _paramsValue;

        public IDictionary<string, object> ParamsValue
        {
            get { return _paramsValue; }
            private set { _paramsValue = value; }
        }

        private Action<Control> _onClose;
        public event Action<Control> OnClose
        {
            add { _onClose += value; }
            remove { _onClose -= value; }
        }
        #endregion

        #region элементы формы
        /// <summary>
        /// An input mask limits the field to six digits; 0 is the default and skips the code
        /// filter.
        /// </summary>
        [DefaultValueControl(0)]
        public int SchoolCode
        {
            get { return tb_SchoolCode.Text.To<int>(); }
        }

        [DefaultValueControl("")]
        public string SchoolName
        {
            get { return tb_SchoolName.Text.Trim(); }
        }

        [DefaultValueControl(new int[0])]
        public int[] SchoolType
        {
            get { return cb_SchoolType.GetCobmoSelected(); }
        }

        [DefaultValueControl(new short[0])]
        public short[] SchoolKind
        {
            // The selected ids are converted through their string form to short for the kind
            // filter.
            get { return cb_SchoolKind.GetCobmoSelected().Select(p => p.ToString().To<short>()).ToArray(); }
        }

        [DefaultValueControl(new int[0])]
        public int[] TownType
        {
            get { return cb_TownShip.GetCobmoSelected(); }
        }

        [DefaultValueControl(false)]
        public bool NotOyWorker
        {
            get { return cb_NotOyExpert.Checked; }
        }

        [DefaultValueControl("")]
        public string Position
        {
            get { return tb_Position.Text.Trim(); }
        }

        [DefaultValueControl("")]
        public string AnotherWork
        {
            get { return tb_AnotherWork.Text.Trim(); }
        }


        /// <summary>
        /// При изменении типа ОО
        /// </summary>
        private void cb_SchoolType_EditValueChanged(object sender, EventArgs e)
        {
            // An empty type selection lists every kind; otherwise only kinds of the selected types
            // are listed.
            var q = SchoolType.Length == 0 ? RbdcSchoolKinds.FindNameEntityAll() : RbdcSchoolKinds.FindNameEntityAll(SchoolType);
            cb_SchoolKind.Bind(q);
            // Any earlier kind choice is dropped, since it may not be in the rebuilt list.
            cb_SchoolKind.EditValue = null;
            cb_SchoolKind.RefreshEditValue();
        }

        private void cb_SchoolType_KeyUp(object sender, KeyEventArgs e)
        {
            // 46 is the Delete key value; all three combos share this handler, so Delete clears
            // whichever one raised it.
            if (e.KeyValue == 46)
            {
                (sender as CheckedComboBoxEdit).EditValue = null;
                (sender as CheckedComboBoxEdit).RefreshEditValue();
            }
        }

        private void cb_NotOyWorker_CheckedChanged(object sender, System.EventArgs e)
        {
            if (NotOyWorker)
            {
                // School filters are emptied before disabling so they cannot be combined with the
                // "e.SchoolID is null" condition.
                tb_SchoolCode.Text = tb_SchoolName.Text = "";
                foreach (CheckedListBoxItem item in this.cb_SchoolType.Properties.GetItems())
                {
                    item.CheckState = CheckState.Unchecked;
                }
                foreach (CheckedListBoxItem item in this.cb_TownShip.Properties.GetItems())
                {
                    item.CheckState = CheckState.Unchecked;
                }
                cb_SchoolType.EditValue = cb_TownShip.EditValue = cb_SchoolKind.EditValue = null;
                cb_SchoolKind.RefreshEditValue();

                tb_SchoolCode.Enabled = tb_SchoolName.Enabled =
                    cb_SchoolType.Enabled = cb_TownShip.Enabled = cb_SchoolKind.Enabled = false;
                tb_AnotherWork.Enabled = true;
            }
            else
            {
                tb_SchoolCode.Enabled = tb_SchoolName.Enabled =
                    cb_SchoolType.Enabled = cb_TownShip.Enabled = cb_SchoolKind.Enabled = true;
                // Clearing the text keeps a hidden value from adding the NotSchoolJob condition
                // while the field is disabled.
                tb_AnotherWork.Text = "";
                tb_AnotherWork.Enabled = false;
            }
        }
        #endregion
    }
}
