/*
 * Presenter behind the card for the ППОИ records (RbdPCenters) of one region. It copies fields
 * between the selected grid row and the view, checks input, and saves, creates or deletes rows
 * inside ActiveRecord transaction scopes. The base PresenterSbor drives it through the overridden
 * hooks. GetData loads the region's records, and BuildList then starts a background thread that
 * writes each centre's station count into the grid rows. Deletion only flags the centre and marks
 * its stations, and RegionNumber must be set before data is loaded.
 */
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Properties;
using RBD.Client.Services;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Common.Interfaces;
using System.Threading;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    internal class PPOICardPresenter : PresenterSbor<IPPOICard, UserControlBase, RbdPCenters>, IRegionDependesPresenter
    {
        public PPOICardPresenter(Type form) : base(form) { }

        /// <summary>
        /// A region is required, and passing null fails here rather than later in GetData.
        /// </summary>
        public PPOICardPresenter(Type form, int? regionNumber) : this(form)
        {
            if (!regionNumber.HasValue)
                throw new Exception("Регион не определен");
            RegionNumber = regionNumber;
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            View.PCenterCode = SelectedRow.PCenterCode;
            View.PCenterName = SelectedRow.PCenterName;
            View.PCenterAddress = SelectedRow.PCenterAddress;
            View.Phones = SelectedRow.Phones;
            View.Mails = SelectedRow.Mails;
            View.ChargeFIO = SelectedRow.ChargeFIO;
        }

        private readonly object _locker = new object();
        private int? _regionNumber;

        public int? RegionNumber
        {
            // The getter is private, so outside code can only assign the region.
            private get { return _regionNumber; }
            set { _regionNumber = value; }
        }

        private void FillFromView(RbdPCenters p)
        {
            p.PCenterCode = View.PCenterCode;
            p.PCenterName = View.PCenterName;
            p.PCenterAddress = View.PCenterAddress;
            p.Phones = View.Phones;
            p.Mails = View.Mails;
            p.ChargeFIO = View.ChargeFIO;
        }

        protected override IEnumerable<RbdPCenters> GetData()
        {
            // .Value throws if RegionNumber was never set, as happens with the single-argument
            // constructor.
            return RbdPCenters.FindAll(RegionNumber.Value).ToSerialize();
        }

        protected override void BuildList()
        {
            base.BuildList();
            // Counts are filled after the base list is built, so the grid source already exists
            // for CalculatePpeCount to read.
            CalculateStationCount();
        }

        //Записать изменения в базу
        protected override bool SaveRecord()
        {
            using (new TransactionScope())
            {
                FillFromView(SelectedRow);
                SelectedRow.UpdateAndFlush();
            }
            // The grid row is refreshed only after the transaction scope has been disposed.
            View.UpdateRowGrid(SelectedRow);
            return true;
        }

        protected override bool InsertRecord(RbdPCenters record)
        {
            using (new TransactionScope())
            {
                // Works on SelectedRow, supplied by the view. It gets a fresh Guid before its
                // fields are copied from the view and the row is created.
                SelectedRow.Id = Guid.NewGuid();
                FillFromView(SelectedRow);
                SelectedRow.CreateAndFlush();
            }
            View.UpdateRowGrid(SelectedRow);
            return true;
        }


        //Удалить текущую запись из базы
        protected override bool DeleteRecord()
        {
            // Finds station-exam links whose station belongs to the selected centre. Any such link
            // blocks deletion, and the warning shows how many there are.
            DetachedCriteria dcStations = DetachedCriteria.For<RbdStationsExams>("RbdStationsExams")
                                            .CreateCriteria("Station")
                                            .Add(Restrictions.Eq("PCenter", SelectedRow));

            var stationExams = RbdStationsExams.FindAll(dcStations);
            if (stationExams.Length > 0)
            {
                XtraMessageBox.Show(string.Format("{0} ППЭ данного ППОИ используются на экзаменах. Удаление невозможно",
                    stationExams.Count()), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!View.ShowConfirmMessage("Вы уверены, что хотите удалить ППОИ?", "Подтверждение удаления"))
                return false;

            // A second confirmation appears only when the centre still has subordinate ППЭ, and it
            // names their count.
            if (SelectedRow.PPECount > 0)
            {
                var message = string.Format("Внимание!\n\nТак же будет удалено {0} подчиненных ППЭ!\n\nПродолжить?", SelectedRow.PPECount);
                if (!View.ShowConfirmMessage(message, "Подтверждение удаления"))
                    return false;
            }

            using (var transaction = new TransactionScope())
            {

                // The centre row is flagged as deleted and saved rather than removed.
                SelectedRow.IsDeleted = true;
                SelectedRow.SaveAndFlush();

                var stations = RbdStations.FindByPCenterRelation(SelectedRow.Id);
                foreach (var stationse in stations)
                {
                    // Only stations with no DeleteType yet are marked PCenterDelete, so a station
                    // already deleted for another reason keeps its own type.
                    if (stationse.DeleteType == DeleteType.None)
                    {
                        stationse.DeleteType = DeleteType.PCenterDelete;
                        stationse.SaveAndFlush();
                    }
                }
            }

            return true;
        }

        //Проверка заполнения всех полей
        protected override bool Validate()
        {
            // Проверка на корректность вводимых данных
            var message = new StringBuilder();
            // Code and name uniqueness within the region is checked only when a row is selected
            // and the value differs from the stored one. The selected row's id is passed along
            // with the value.
            if (IsRowSelected)
            {
                if (SelectedRow.PCenterCode != View.PCenterCode && RbdPCenters.Exists(View.PCenterCode, ServicesPresenter.Key.RegionCode, SelectedRow.Id))
                {
                    message.Append("ППОИ с таким кодом уже существует\n\r");
                }

                if (SelectedRow.PCenterName != View.PCenterName && RbdPCenters.Exists(View.PCenterName, ServicesPresenter.Key.RegionCode, SelectedRow.Id))
                {
                    message.Append("ППОИ с таким наименованием уже существует\n\r");
                }
            }

            // Each failed check appends a line, so the user sees all problems in one message, and
            // Validate returns false if any line was added.
            if (View.PCenterCode <= 0)
            {
                message.Append("Код ППОИ должен быть больше нуля\n\r");
            }

            if (string.IsNullOrEmpty(View.PCenterName))
            {
                message.Append("Название не заполнено\n\r");
            }
            else if (View.PCenterName.Contains("#"))
            {
                // '#' is rejected in the name, as it is in the address below.
                message.Append("Название заполнено некорректно\n\r");
            }

            if (string.IsNullOrEmpty(View.ChargeFIO))
            {
                message.Append("ФИО ответственного не заполнено\n\r");
            }

            if (string.IsNullOrEmpty(View.PCenterAddress))
            {
                message.Append("Адрес не заполнен\n\r");
            }
            else
            {
                if (View.PCenterAddress.Contains("#"))
                {
                    message.Append("Адрес заполнен некорректно\n\r");
                }
            }

            if (string.IsNullOrEmpty(View.Phones))
            {
                message.Append("Телефон не заполнен\n\r");
            }
            else if (!DataValidators.IsPhonesString(View.Phones))
            {
                message.Append("Телефон заполнен некорректно\n\r");
            }

            if (!View.ChargeFIO.IsCyrillic())
            {
                message.Append("ФИО может содержать только символы кириллицы, пробел, дефис\n\r");
            }

            if (string.IsNullOrEmpty(View.Mails))
            {
                message.Append("Электронная почта не заполнена\n\r");
            }
            else if (!DataValidators.IsEmailsString(View.Mails))
            {
                message.Append("Электронная почта заполнена некорректно\n\r");
            }

            if (!string.IsNullOrEmpty(message.ToString()))
            {
                View.ShowInfoMessage(message.ToString(), string.Empty);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Текущий ППОИ/ППЭ по которым строится карточка
        /// </summary>
        protected override RbdPCenters SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override RbdPCenters CreateNewRow()
        {
            return new RbdPCenters();
        }

        protected override bool IsDataRowChanged()
        {
            // Returns false only when all six view fields equal the row's values, and true if any
            // one differs.
            return View.PCenterCode == SelectedRow.PCenterCode
                   && View.PCenterName == SelectedRow.PCenterName
                   && View.PCenterAddress == SelectedRow.PCenterAddress
                   && View.Phones == SelectedRow.Phones
                   && View.Mails == SelectedRow.Mails
                   && View.ChargeFIO == SelectedRow.ChargeFIO
                ? false
                : true;
        }

        private void CalculateStationCount()
        {
            // Starts a new thread on each build; the comment inside CalculatePpeCount gives why a
            // pool is not used.
            var thread = new Thread(CalculatePpeCount);
            thread.Start();
        }

        /// <summary>
        /// Рассчитывает количество ППЭ на каждом ППОИ
        /// </summary>
        private void CalculatePpeCount()
        {
            //Тут нельзя класть в отдельный пул - будет соединение DataSource-а.
            RbdBinding<RbdPCenters> ppoiSource;
            IEnumerable<RBD.Client.Common.Entity.Tuple<Guid, Int32>> ppeData;

            // The lock stops two runs, started by repeated BuildList calls, from reading and
            // updating the rows at the same time.
            lock (_locker)
            {
                ppoiSource = View.GetSource<RbdPCenters>();
                ppeData = RbdPCenters.GetAllStationCount();

                foreach (RBD.Client.Common.Entity.Tuple<Guid, Int32> item in ppeData)
                {
                    // Each tuple pairs a centre Id (X1) with its station count (X2).
                    Guid id = item.X1;
                    int count = item.X2;

                    //не все найдутся из-за фильтров. Это старое поведение.

                    RbdPCenters ppoi = ppoiSource.FirstOrDefault(x => x.Id == id);
                    if (ppoi != null)
                    {
                        // Only the grid field PPECountGrid is set. Centres missing from the source
                        // are skipped.
                        ppoi.PPECountGrid = count;
                    }
                }
            }
        }
    }
}
