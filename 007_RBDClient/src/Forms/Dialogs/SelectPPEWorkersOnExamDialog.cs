/*
 * Shows workers in a grid with a check box per row and returns the ticked ones. A caller assigns
 * WorkerList to bind the grid and subscribes to OnSave, which the Save button raises. The
 * selection is kept in each worker's Choose flag on the bound list, so SelectedWorkers and the
 * select/unselect-all buttons all read or write those entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs
{
    public partial class SelectPPEWorkersOnExamDialog : RbdForm, ISelectPPEWorkersOnExam
    {
        #region Свойства

        public IList<PPEWorkerEntity> WorkerList
        {
            set 
            { 
                gridControlStationWorkers.DataSource = value;
            }
        }

        /// <summary>
        /// Filters the bound list by Choose each time it is read. If the data source is not an
        /// IList&lt;PPEWorkerEntity&gt;, such as when it was never set, it returns an empty list
        /// rather than null.
        /// </summary>
        public List<PPEWorkerEntity> SelectedWorkers
        {
            get
            {
                IList<PPEWorkerEntity> list = gridControlStationWorkers.DataSource as IList<PPEWorkerEntity>;
                return list != null ? list.Where(x => x.Choose).ToList() : new List<PPEWorkerEntity>();
            }
        }

        private Guid? government;
        public Guid? Government
        {
            get => government;
            set => government = value;
        }

        private int regionNumber;
        public int RegionNumber
        {
            get => regionNumber;
            set => regionNumber = value;
        }

        #endregion

        #region События

        /// <summary>
        /// Starting with an empty handler lets the event be raised without subscribers and not
        /// throw.
        /// </summary>
        public event EventHandler OnSave = delegate { };

        public event EventHandler OnFind = delegate { };

        #endregion

        #region Конструктор

        public SelectPPEWorkersOnExamDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Обработчики событий

        private void btSave_Click(object sender, EventArgs e)
        {
            // Handlers receive null instead of EventArgs, so they must not read e.
            OnSave(this, null);
        }

        #endregion

        private void bt_SelectAll_Click(object sender, EventArgs e)
        {
            // Sets Choose on every bound worker. RefreshDataSource then makes the grid re-read the
            // rows so the check boxes show the new state.
            IList<PPEWorkerEntity> list = gridControlStationWorkers.DataSource as IList<PPEWorkerEntity>;
            if (list != null)
                list.ToList().ForEach(x => x.Choose = true);
            gridControlStationWorkers.RefreshDataSource();
        }

        private void bt_UnselectAll_Click(object sender, EventArgs e)
        {
            IList<PPEWorkerEntity> list = gridControlStationWorkers.DataSource as IList<PPEWorkerEntity>;
            if (list != null)
                list.ToList().ForEach(x => x.Choose = false);
            gridControlStationWorkers.RefreshDataSource();
        }
    }
}
