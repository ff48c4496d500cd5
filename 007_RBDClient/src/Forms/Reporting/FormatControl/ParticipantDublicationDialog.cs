/*
 * Collects the filter settings for a report on duplicated participant data: an optional МСУ, ОО
 * and region, which field sets count as duplicates, and two loose-matching options. Each setting
 * is kept in a private field behind a property of IParticipantDublicationReport. Control events
 * copy the control state into those properties, so the properties, not the controls, hold the
 * chosen values. The constructor wires the selectors after InitializeComponent and sets defaults
 * that match the designer's check states. The ОО dictionary is scoped by whichever МСУ has already
 * been selected.
 */
using System;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.FormatControl.MVP;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Reporting.FormatControl
{
    /// <summary>
    /// Диалог параметров отчёта о дублировании данных участников
    /// </summary>
    public partial class ParticipantDublicationDialog : RbdReportForm, IParticipantDublicationReport
    {
        /// <summary>
        /// Null until the matching selector or region control reports a selection.
        /// </summary>
        private Guid? _selectedGovernment;
        private Guid? _selectedSchool;
        private int? _selectedRegion;
        private bool _FIODoc;
        private bool _TypeDoc;
        private bool _FIOBirthDay;
        private bool _WithoutWhiteSpaces;
        private bool _CharMerge;

        #region Свойства

       /// <summary>
        /// Выбранная МСУ
        /// </summary>
        public Guid? SelectedGovernment
        {
            get { return _selectedGovernment; }
            set { _selectedGovernment = value; }
        }

        /// <summary>
        /// Выбранная ОО
        /// </summary>
        public Guid? SelectedSchool
        {
            get { return _selectedSchool; }
            set { _selectedSchool = value; }
        }

        /// <summary>
        /// Выбранный регион
        /// </summary>
        public int? SelectedRegion
        {
            get { return _selectedRegion; }
            set { _selectedRegion = value; }
        }

        /// <summary>
        /// Типы дублирования данных ФИО и серия+номер докусента
        /// </summary>
        public bool FIODoc
        {
            get { return _FIODoc; }
            set { _FIODoc = value; }
        }

        /// <summary>
        /// Типы дублирования данных тип+серия+номер документа
        /// </summary>
        public bool TypeDoc
        {
            get { return _TypeDoc; }
            set { _TypeDoc = value; }
        }

        /// <summary>
        /// Типы дублирования данных ФИО и дата рождени
        /// </summary>
        public bool FIOBirthDay
        {
            get { return _FIOBirthDay; }
            set { _FIOBirthDay = value; }
        }

        /// <summary>
        /// Игнорировать пробелы
        /// </summary>
        public bool WithoutWhiteSpaces
        {
            get { return _WithoutWhiteSpaces; }
            set { _WithoutWhiteSpaces = value; }
        }

        /// <summary>
        /// Игнорировать различия между "ё" и "е"
        /// </summary>
        public bool CharMerge
        {
            get { return _CharMerge; }
            set { _CharMerge = value; }
        }

        #endregion

        /// <summary>
        /// Ключ
        /// </summary>
        protected IKeyCode Key
        {
            // Resolved from the container on every read rather than cached, so each click of the
            // МСУ selector uses the current instance.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ParticipantDublicationDialog()
        {
            InitializeComponent();

            // Fills the "{0}" placeholder in the designer's caption, which becomes "ПФ-11
            // Дублирование данных. Участники ГИА (ЕГЭ)".
            Text = string.Format(Text, "ГИА (ЕГЭ)");

            // The region control starts hidden and is only shown by l_easterEgg_Click; its
            // selection is still copied into SelectedRegion whenever it raises OnSelect.
            sc_region.Visible = false;
            sc_region.Init();
            sc_region.OnSelect += () => SelectedRegion = sc_region.SelectedRegion;

            //формирование фильтра по умолчанию            
            FIODoc = true;
            // These must mirror the designer's Checked values. The designer sets Checked before
            // attaching the CheckedChanged handlers, so no handler runs at startup to sync the
            // fields.
            TypeDoc = true;
            FIOBirthDay = true;
            WithoutWhiteSpaces = false;
            CharMerge = false;

            MoyoSelector.Title = "Справочник МСУ";
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += MoyoSelector_OnSelect;
            MoyoSelector.OnClick += delegate(object a, CancelHandler b)
            {
                // A new presenter is built on each click, limited to the region code taken from
                // Key.
                MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(
                    typeof(CommonDictionaryDialog), (int)Key.RegionCode ,null);
            } ;

            OySelector.Title = "Справочник ОО";
            OySelector.AllowMultiselect = false;
            OySelector.OnSelect += OySelector_OnSelect;
            OySelector.OnClick += delegate(object a, CancelHandler b)
            {
                // The presenter gets the МСУ selected at the time of the click, or null if none
                // has been chosen. Picking an МСУ afterwards does not clear an ОО that was already
                // chosen.
                OySelector.Presenter = new SchoolsDictionaryDialogPresenter(
                    typeof (SchoolDictionaryDialog), SelectedGovernment, null);
            }; 

        }

        #region Методы и обработчики

        /// <summary>
        /// Обработчик кликов на фильтре дублирования
        /// </summary>
        private void dublicatesType_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves all three check boxes and rereads every box, so the sender does
            // not matter.
            FIODoc = cb_FIODoc.Checked;
            TypeDoc = cb_TypeDoc.Checked;
            FIOBirthDay = cb_FIOBirthDate.Checked;
        }

        /// <summary>
        /// Обработчик кликов на фильтре поиска
        /// </summary>
        private void findType_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by both loose-search check boxes. Both values are refreshed whichever one
            // changed.
            WithoutWhiteSpaces = cb_WithoutWhiteSpaces.Checked;
            CharMerge = cb_CharMerge.Checked;
            

        }
        
        /// <summary>
        /// Выбор МСУ
        /// </summary>
        void MoyoSelector_OnSelect(object sender, EventArgs e)
        {
            // A null selection gives null. A non-null value that is not a Guid would throw
            // InvalidCastException.
            SelectedGovernment = (Guid?)MoyoSelector.SingleSelection;
        }

        /// <summary>
        /// Выбор ОО
        /// </summary>
        void OySelector_OnSelect(object sender, EventArgs e)
        {
            SelectedSchool = (Guid?)OySelector.SingleSelection;
        }

        #endregion

        private void l_easterEgg_Click(object sender, EventArgs e)
        {
            // Equality means Control must be the only modifier held; for example, Ctrl+Shift+click
            // does nothing. Once shown, the region control stays visible.
            if (ModifierKeys == Keys.Control)
            {
                sc_region.Visible = true;
            }
        }
    }
}
