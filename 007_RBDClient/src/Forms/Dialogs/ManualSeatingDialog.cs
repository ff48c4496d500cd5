using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Ручная рассадка участников ППЭ (IManualSeating): слева участники экзамена с их местами,
    /// справа аудитории и места выбранного участника. Выбор участника просит у презентера его
    /// аудитории (BindAuditoriums), выбор аудитории — её места (BindPlaces); «Посадить» сажает
    /// участника на выбранное место (Save), «Снять рассадку» снимает отмеченных (Remove).
    /// Наследник для устных экзаменов показывает колонку аудитории и кнопку «Сохранить и закрыть».
    /// </summary>
    public class ManualSeatingDialog : RbdForm, IManualSeating
    {
        protected PanelControl panelControl1;
        protected PanelControl panelControl2;
        protected PanelControl panelControl3;
        protected GridControl gridControlpart;
        protected GridView gridViewpart;
        protected GridColumn fChoose;
        protected GridColumn fwhere;
        protected GridColumn fAuditorium;
        protected GridColumn fLimit;
        protected RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        protected RepositoryItemButtonEdit repositoryItemButtonEdit1;
        protected PopupContainerControl voiceAuditoryPopup;
        protected SimpleButton btSave;
        protected SimpleButton btRemove;
        protected SimpleButton btSaveClose;
        private readonly Label _stationExamName = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ComboBox _auditories = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
        private readonly ListBox _places = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Val", IntegralHeight = false };
        private List<INameEntity<Guid>> _auditoriesList = new List<INameEntity<Guid>>();
        private SeatingPlaceEntity[] _placesList = new SeatingPlaceEntity[0];
        private bool _binding;

        public event Action<Guid> Save = delegate { };
        public virtual event Action BindAuditoriums;
        public event Action<Guid> BindPlaces = delegate { };
        public event Action Remove = delegate { };
        public virtual event EventHandler SelectVoiceSpecialAuditory;
        public virtual event Action OnSaveClose;

        public ManualSeatingDialog()
        {
            Text = "Ручная рассадка";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 500);
            MinimizeBox = false;
            ShowInTaskbar = false;

            panelControl1 = new PanelControl { Dock = DockStyle.Top, Height = 28 };
            panelControl1.Controls.Add(_stationExamName);

            gridControlpart = new GridControl { Dock = DockStyle.Fill };
            gridViewpart = new GridView(gridControlpart);
            gridControlpart.MainView = gridViewpart;
            fChoose = gridViewpart.Columns.AddVisible("Choose", "Выбрать");
            gridViewpart.Columns.AddVisible("ParticipantCode", "Код участника").OptionsColumn.AllowEdit = false;
            gridViewpart.Columns.AddVisible("FIO", "ФИО").OptionsColumn.AllowEdit = false;
            gridViewpart.Columns.AddVisible("Document", "Документ").OptionsColumn.AllowEdit = false;
            gridViewpart.Columns.AddVisible("SubjName", "Предмет").OptionsColumn.AllowEdit = false;
            fwhere = gridViewpart.Columns.AddVisible("APlace", "Место");
            fwhere.OptionsColumn.AllowEdit = false;
            repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            fAuditorium = gridViewpart.Columns.AddField("AuditoriumCode");
            fAuditorium.Caption = "Аудитория";
            fAuditorium.ColumnEdit = repositoryItemButtonEdit1;
            fLimit = gridViewpart.Columns.AddField("LimitPotencial");
            fLimit.Caption = "ОВЗ";
            fLimit.OptionsColumn.AllowEdit = false;
            repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit { DisplayMember = "Name", ValueMember = "ID" };
            gridViewpart.FocusedRowChanged += (s, e) => RaiseBindAuditoriums();

            voiceAuditoryPopup = new PopupContainerControl { Visible = false };

            panelControl2 = new PanelControl { Dock = DockStyle.Right, Width = 260 };
            var placesCaption = new Label { Text = "Места аудитории", Dock = DockStyle.Top, Height = 20 };
            var auditoriesCaption = new Label { Text = "Аудитория", Dock = DockStyle.Top, Height = 20 };
            panelControl2.Controls.Add(_places);
            panelControl2.Controls.Add(placesCaption);
            panelControl2.Controls.Add(_auditories);
            panelControl2.Controls.Add(auditoriesCaption);
            _auditories.SelectedIndexChanged += (s, e) =>
                {
                    if (!_binding && SelectedAuditory != Guid.Empty) BindPlaces(SelectedAuditory);
                };
            _places.Format += (s, e) =>
                {
                    var place = e.ListItem as SeatingPlaceEntity;
                    if (place != null && place.Seated > 0)
                        e.Value = string.Format("{0} ({1})", place.Val, place.Me > 0 ? "текущее место" : "занято");
                };
            _places.DoubleClick += (s, e) => SaveSelectedPlace();

            panelControl3 = new PanelControl { Dock = DockStyle.Bottom, Height = 36 };
            var close = new SimpleButton { Text = "Закрыть", Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.Cancel };
            btSaveClose = new SimpleButton { Text = "Сохранить и закрыть", Dock = DockStyle.Right, Width = 140, Visible = false };
            btRemove = new SimpleButton { Text = "Снять рассадку", Dock = DockStyle.Left, Width = 130 };
            btSave = new SimpleButton { Text = "Посадить", Dock = DockStyle.Right, Width = 100 };
            btRemove.Click += (s, e) => Remove();
            btSave.Click += (s, e) => SaveSelectedPlace();
            panelControl3.Controls.AddRange(new Control[] { btSave, btSaveClose, close, btRemove });

            Controls.Add(gridControlpart);
            Controls.Add(panelControl2);
            Controls.Add(panelControl1);
            Controls.Add(panelControl3);
            Controls.Add(voiceAuditoryPopup);
            CancelButton = close;
        }

        private void RaiseBindAuditoriums()
        {
            if (SelectedPartSeatingEntity != null && BindAuditoriums != null) BindAuditoriums();
        }

        private void SaveSelectedPlace()
        {
            var place = _places.SelectedItem as SeatingPlaceEntity;
            if (SelectedPartSeatingEntity == null)
            {
                ShowMessage("Выберите участника");
                return;
            }
            if (place == null)
            {
                ShowMessage("Выберите место");
                return;
            }
            if (place.IsBad)
            {
                ShowMessage("Место непригодно для рассадки");
                return;
            }
            Save(place.PlacesID);
        }

        public string StationExamName
        {
            set { _stationExamName.Text = value; }
        }

        public IList<ParticipantManualSeatingEntity> LimitedParticipants
        {
            get { return gridControlpart.DataSource as IList<ParticipantManualSeatingEntity>; }
            set
            {
                gridControlpart.DataSource = value;
                RaiseBindAuditoriums();
            }
        }

        public List<ParticipantManualSeatingEntity> LimitedParticipantsSelected
        {
            get
            {
                var participants = LimitedParticipants;
                return participants == null ? new List<ParticipantManualSeatingEntity>() : participants.Where(x => x.Choose).ToList();
            }
        }

        public virtual ParticipantManualSeatingEntity SelectedPartSeatingEntity
        {
            get { return gridViewpart.GetFocusedRow() as ParticipantManualSeatingEntity; }
        }

        public List<INameEntity<Guid>> Auditories
        {
            get { return _auditoriesList; }
            set
            {
                _auditoriesList = value ?? new List<INameEntity<Guid>>();
                repositoryItemLookUpEdit1.DataSource = _auditoriesList;
                _binding = true;
                _auditories.DataSource = null;
                _auditories.DisplayMember = "Name";
                _auditories.ValueMember = "ID";
                _auditories.DataSource = _auditoriesList.ToList();
                _auditories.SelectedIndex = -1;
                _binding = false;
                Places = new SeatingPlaceEntity[0];
            }
        }

        public Guid SelectedAuditory
        {
            get
            {
                var auditory = _auditories.SelectedItem as INameEntity<Guid>;
                return auditory == null ? Guid.Empty : auditory.ID;
            }
            set
            {
                var auditory = _auditoriesList.FirstOrDefault(x => x.ID == value);
                var items = _auditories.DataSource as List<INameEntity<Guid>>;
                // Выбор аудитории запрашивает её места (BindPlaces).
                _auditories.SelectedIndex = auditory == null || items == null ? -1 : items.FindIndex(x => x.ID == auditory.ID);
            }
        }

        public SeatingPlaceEntity[] Places
        {
            get { return _placesList; }
            set
            {
                _placesList = value ?? new SeatingPlaceEntity[0];
                _places.DataSource = null;
                _places.DisplayMember = "Val";
                _places.DataSource = _placesList;
                var current = _placesList.FirstOrDefault(x => x.Me > 0);
                _places.SelectedItem = current;
            }
        }

        public bool ShowLimitColumn
        {
            set { fLimit.Visible = value; }
        }

        public void RefreshView()
        {
            gridViewpart.RefreshData();
        }

        public void ShowMessage(string message)
        {
            ShowInfoMessage(message);
        }
    }
}
