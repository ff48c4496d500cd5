/*
 * Fills a dialog with the non-deleted government records and builds the text shown for the user's
 * choice. View_Load runs when the view loads. It queries the records, optionally narrowed to the
 * single Id in MOYOId, and maps them to RbdGovernmentsDictionaryEntry rows. When UndefinedText is
 * set, it puts an "undefined" row with Guid.Empty at the top. On selection, the chosen Ids are
 * queried again and joined into SelectedName as "code-name" pairs separated by "; ". SelectedName,
 * Selections and UndefinedText are inherited state shared by these steps.
 */
using System;
using System.Collections.Generic;

using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;

using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;

using NHibernate.Transform;
using System.Runtime.Serialization;
using System.Linq;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    using RBD.Client.Common.Entity;

    /// <summary>
    /// Элемент справочника "Органы власти"
    /// </summary>
    [DataContract]
    public class RbdGovernmentsDictionaryEntry
    {
        /// <summary>
        /// Id органа власти
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }       
        /// <summary>
        /// Выделение полей справочника 
        /// </summary>
        [DataMember]
        public bool Choose { get; set; }
        /// <summary>
        /// Идентификатор органа
        /// </summary>
        [DataMember]
        public Guid? GovernmentId { get; set; }
        /// <summary>
        /// Код органа власти
        /// </summary>
        [DataMember]
        public int GovernmentCode { get; set; }
        /// <summary>
        /// Наименование органа власти
        /// </summary>
        [DataMember]
        public string GovernmentName { get; set; }
        /// <summary>
        /// Регион
        /// </summary>
        [DataMember]
        public int? RegionId { get; set; }
    }

    /// <summary>
    /// Класс справочника органов власти
    /// </summary>
    public class GovernmentsDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
        /// <summary>
        /// Идентификатор региона
        /// </summary>
        public int? RegionId { get; set; }

        /// <summary>
        /// When set, View_Load lists only the government whose Id equals this value; when null, it
        /// lists every non-deleted government.
        /// </summary>
        public Guid? MOYOId { get; set; }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public GovernmentsDictionaryDialogPresenter()
            : base(typeof(CommonDictionaryDialog), false)
        {
            // MOYOId stays null here, so the loaded list is not narrowed to one record.
            View.Load += new EventHandler(View_Load);
        }

        /// <summary>
        /// Все органы управления региона, без кнопки "Применить".
        /// </summary>
        public GovernmentsDictionaryDialogPresenter(Type form, int? regionId)
            : this(form, regionId, (Guid?)null)
        {
        }

        /// <summary>
        /// The dialog is created without the apply button, and moyoId is stored so View_Load can
        /// narrow the list when the view loads.
        /// </summary>
        public GovernmentsDictionaryDialogPresenter(Type form, int? regionId, Guid? moyoId)
            : base(form, false)
        {
            RegionId = regionId;
            MOYOId = moyoId;
            View.Load += new EventHandler(View_Load);
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="form">Тип формы, на которую будет назначен данный представитель</param>
        /// <param name="regionId">Идентификатор региона</param>
        /// <param name="showApplayButton">true - если необходимо отображение кнопки "Применить"</param>
        public GovernmentsDictionaryDialogPresenter(Type form, int? regionId, bool showApplayButton)
            : base(form, showApplayButton)
        {
            // MOYOId is left null by this overload, so the full non-deleted list is shown.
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
            base.View_OnSelect(sender, e);

            // The name is cleared before the length check, so an empty selection leaves an empty
            // string and not the text of an earlier choice.
            SelectedName = string.Empty;
            if (e.Argument.Length > 0)
            {
                // Each element of e.Argument is cast to Guid inside SetDisplayText, so the
                // selected values must be Guids.
                SetDisplayText(e.Argument);
            }
        }

        /// <summary>
        /// Returns with an empty SelectedName when Selections is null or gov is empty. Otherwise it
        /// fetches code and name for every selected Id in one query. For example, the Ids
        /// {Guid.Empty, A}, where A has code 12 and name "N", give UndefinedText + "; 12-N".
        /// </summary>
        private void SetDisplayText(IEnumerable<object> gov)
        {
            SelectedName = "";

            if (Selections == null)
                return;
            SelectedName = string.Empty;

            if (gov.Count() <= 0)
                return;

            // The aliases X1..X4 are matched to the properties of the same names by AliasToBean,
            // and the constant 0 fills the fourth property.
            var sq = new SimpleQuery<Tuple<Guid, int, string, int>>(typeof(RbdGovernments),
                "select Id as X1, GovernmentCode as X2, GovernmentName as X3, 0 as X4 from RbdGovernments where Id in (:id)");
            sq.SetParameterList("id", gov.Cast<Guid>().ToArray());
            sq.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<Guid, int, string, int>)));
            var govs = sq.Execute();

            // Guid.Empty stands for the "undefined" row added in View_Load. That row has no
            // database record, so its text is added here separately.
            if (gov.Cast<Guid>().Contains(Guid.Empty))
            {
                SelectedName += UndefinedText + "; ";
            }

            foreach (var g in govs)
            {
                if (g.X1 != Guid.Empty)
                {
                    SelectedName = String.Concat(SelectedName,
                        g.X2,
                        "-",
                        g.X3,
                        "; ");
                }
                else
                {
                    // A returned record whose Id is Guid.Empty is also shown with the undefined
                    // text and not with its code and name.
                    SelectedName += UndefinedText + "; ";
                }
            }

            // Drops the last separator, so "12-N; " becomes "12-N".
            if (SelectedName.EndsWith("; ")) SelectedName = SelectedName.Substring(0, (SelectedName.Length) - 2);
        }

        /// <summary>
        /// SelectedName is left unchanged when nothing is selected.
        /// </summary>
        public override void SetDisplayText()
        {
            if (Selections.Count > 0)
            {
                SetDisplayText(Selections);
            }
        }

        /// <summary>
        /// Загрузка справочника органов власти
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void View_Load(Object sender, EventArgs e)
        {
            // Keys are the entry property names bound to each column, and values are the column
            // headers.
            var columns = new Dictionary<string, string>
            {
                {"GovernmentCode", "Код"},
                {"GovernmentName", "Наименование"},
            };

            View.PopulateColumns(columns);

            // DeleteType=0 keeps only non-deleted rows. The ":id" condition is appended only when
            // MOYOId has a value, and the parameter is bound only then, so the query never names a
            // parameter it lacks.
            var q = new SimpleQuery<Tuple<Guid, int, string, int>>(typeof(RbdGovernments),
                string.Format("select Id as X1, GovernmentCode as X2, GovernmentName as X3, 0 as X4 from RbdGovernments where DeleteType=0 {0}", MOYOId.HasValue ? " and Id =:id" : "")
                );
            if (MOYOId.HasValue)
            {
                q.SetParameter("id", MOYOId.Value);
            }
            q.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<Guid, int, string, int>)));
            var govs = q.Execute();

            // Id and GovernmentId both take the record Id; RegionId is not filled here.
            var lst = govs.Select(c => new RbdGovernmentsDictionaryEntry
                                          {
                                              Id = c.X1,
                                              GovernmentId = c.X1,
                                              Choose = false,
                                              GovernmentCode = c.X2,
                                              GovernmentName = c.X3,
                                          });
            // The projection is copied into a list so the undefined entry, with Id Guid.Empty, can
            // be inserted at index 0. That Id is how SetDisplayText recognises it.
            if (UndefinedText != null)
            {
                var undef = new RbdGovernmentsDictionaryEntry
                {
                    Id = Guid.Empty,
                    GovernmentCode = 0,
                    GovernmentName = UndefinedText,
                };

                var l = new List<RbdGovernmentsDictionaryEntry>(lst);
                l.Insert(0, undef);
                lst = l;
            }

            View.SetSource(lst);
        }
    }
}
