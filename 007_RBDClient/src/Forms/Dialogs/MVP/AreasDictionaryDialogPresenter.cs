using System;
using System.Collections.Generic;

using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;

using RBD.Client.Domain;
using NHibernate.Transform;
using System.Linq;
using RBD.Common.EventArgs;
using System.Runtime.Serialization;
using RBD.Client.Forms.Dialogs.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Элемент справочника "Участки УФССП"
    /// </summary>
    [DataContract]
    public class AreasDictionaryEntry
    {
        /// <summary>
        /// Id участка УФССП
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
        /// <summary>
        /// Выделение полей справочника 
        /// </summary>
        [DataMember]
        public bool Choose { get; set; }
        /// <summary>
        /// Код участка УФССП
        /// </summary>
        [DataMember]
        public int AreaCode { get; set; }
        /// <summary>
        /// Наименование участка УФССП
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }
        /// <summary>
        /// ФИО руководителя
        /// </summary>
        [DataMember]
        public string ChargeFIO { get; set; }
        /// <summary>
        /// Телефон участка
        /// </summary>        
        [DataMember]
        public string Phones { get; set; }
    }

    /// <summary>
    /// Класс участков УФССП
    /// </summary>
    public class AreasDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
        /// <summary>
        /// Идентификатор региона
        /// </summary>
        public int? RegionId { get; set; }
        /// <summary>
        /// Optional area id passed to RbdAreas.FindAll in View_Load; when set, it goes along with
        /// the region to narrow the list.
        /// </summary>
        public Guid? AreaNumber { get; set; }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public AreasDictionaryDialogPresenter()
            : base(typeof(CommonDictionaryDialog), false)
        {
            // The parameterless constructor leaves RegionId null, so the caller must set it before
            // the view loads, or View_Load will throw.
            View.Load += new EventHandler(View_Load);
        }

        /// <summary>
        /// Chains to the three-argument constructor with no area id.
        /// </summary>
        public AreasDictionaryDialogPresenter(Type form, int? regionId)
            : this(form, regionId, null)
        { }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="form">Тип формы, на которую будет назначен данный представитель</param>
        /// <param name="regionId">Идентификатор региона</param>
        /// <param name="areaId">Код участка</param>
        public AreasDictionaryDialogPresenter(Type form, int? regionId, Guid? areaId)
            : base(form, false)
        {
            RegionId = regionId;
            AreaNumber = areaId;
            View.Load += new EventHandler(View_Load);
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="form">Тип формы, на которую будет назначен данный представитель</param>
        /// <param name="regionId">Идентификатор региона</param>
        /// <param name="showApplayButton">true - если необходимо отображение кнопки "Применить"</param>
        public AreasDictionaryDialogPresenter(Type form, int? regionId, bool showApplayButton)
            : base(form, showApplayButton)
        {
            RegionId = regionId;
            View.Load += new EventHandler(View_Load);
        }

        /// <summary>
        /// Обработка события выбора записи в справочнике "Выбрать"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void View_OnSelect(Object sender, CustomEventArgs<object[]> e)
        {
            // The base handler runs first so that Selections is updated before the display text is
            // built from it.
            base.View_OnSelect(sender, e);

            // Cleared before the length check, so an empty selection shows blank text rather than
            // the previous selection.
            SelectedName = String.Empty;
            if (e.Argument.Length > 0)
            {
                SetDisplayText(e.Argument);
            }
        }

        /// <summary>
        /// Builds "code-name" pairs joined by "; ". For example, areas 12 "North" and 15 "South"
        /// give "12-North; 15-South". Each item must be a Guid; any other type fails the cast.
        /// </summary>
        private void SetDisplayText(IEnumerable<object> ate)
        {
            SelectedName = "";

            // With no Selections the text stays empty, even if ids were passed in.
            if (Selections == null)
                return;
            SelectedName = String.Empty;

            if (ate.Count() <= 0)
                return;

            foreach (var item in ate)
            {
                var id = (Guid)item;
                // One lookup per selected id; ids that yield no area are left out of the text.
                var area = ActiveRecordBase<RbdAreas>.Find(id);
                if (area != null)
                {
                    SelectedName = String.Concat(SelectedName,
                        area.AreaCode,
                        "-",
                        area.AreaName,
                        "; ");
                }
            }

            // Removes the separator after the last pair.
            if (SelectedName.EndsWith("; ")) SelectedName = SelectedName.Substring(0, (SelectedName.Length) - 2);
        }

        public override void SetDisplayText()
        {
            // Selections must not be null here, and when it is empty the current text is kept as
            // it is.
            if (Selections.Count > 0)
            {
                SetDisplayText(Selections);
            }
        }

        /// <summary>
        /// Загрузка справочника участков
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void View_Load(Object sender, EventArgs e)
        {
            var columns = new Dictionary<string, string>();
            columns.Add("AreaCode", "Код");
            columns.Add("AreaName", "Наименование");
            columns.Add("ChargeFIO", "Руководитель");
            columns.Add("Phones", "Телефоны");

            View.PopulateColumns(columns);

            // RegionId must have a value at this point; Nullable.Value throws when it is null.
            var areas = RbdAreas.FindAll(RegionId.Value, AreaNumber);
            // Column keys set above must match these property names for the grid to bind them.
            var result = areas.Select(c => new AreasDictionaryEntry
                                      {
                                          Id = c.Id,
                                          Choose = false,
                                          AreaCode = c.AreaCode,
                                          AreaName = c.AreaName,
                                          ChargeFIO = c.ChargeFIO,
                                          Phones = c.Phones,
                                      });
            View.SetSource(result);
        }
    }
}
