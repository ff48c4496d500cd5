/*
 * Builds the expert search panel out of four sections: place of work, personal data, subject
 * specialization and exam assignments. Each section is hosted in its own nav bar group. Template
 * reads and writes the saved search state across all sections, and BindControl and ClearData pass
 * the same call on to each of them. Search has every section add its criteria to one
 * QueryBuilderExpert, adds scope conditions from TreeParams, and hands the finished SimpleQuery to
 * the executor. Collapsing a group whose section reports changes turns its caption bold, and
 * expanding a group turns it back to regular.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Castle.ActiveRecord.Queries;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Forms.Controls.SearchControls.QueryBuilder;
using RBD.Common.EventArgs;
using ExpertTuple = RBD.Client.Common.Entity.Tuple<System.Guid, string, string, string, int>;


namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Контрол поиска по работникам
    /// </summary>
    public partial class ExpertsSearchControl : DevExpress.XtraEditors.XtraUserControl, ISeachControlBase
    {
        #region Свойства
        public bool HasSearchResult
        {
            get{
                // True only when some handler has subscribed to OnSearchResult; this class never
                // raises the event itself.
                return OnSearchResult != null;
            }
        }
        /// <summary>
        /// Видимость панели экзамена
        /// </summary>
        public bool ExamPanelVisible
        {
            // Write-only: hides or shows the exam assignments group, and nothing here reads the
            // value back.
            set { navBarGroup6.Visible = value; }
        }
        #endregion
        public ExpertsSearchControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Очистка формы
        /// </summary>
        public void ClearData()
        {
            expertSearchOY.ClearForm();
            expertSearchPersonal.ClearForm();
            expertSearchSubject.ClearForm();
            expertSearchExam.ClearForm();
        }

        /// <summary>
        /// Шаблон поиска
        /// </summary>
        public SearchTemplate Template
        {
            get
            {
                SearchTemplate res = new SearchTemplate();
                // Union removes duplicate items using SearchTemplateItem's default equality, so
                // identical items from different sections end up stored only once.
                IEnumerable<SearchTemplateItem> val = res.Values.Union(expertSearchOY.TemplateState());
                val = val.Union(expertSearchPersonal.TemplateState());
                val = val.Union(expertSearchSubject.TemplateState());
                val = val.Union(expertSearchExam.TemplateState());
                res.Values = val.ToArray();
                return res;
            }
            set
            {
                // Every section gets the full template rather than a slice of it.
                expertSearchOY.SetState(value);
                expertSearchPersonal.SetState(value);
                expertSearchSubject.SetState( value);
                expertSearchExam.SetState( value);
            }
        }

        private void navBarControl1_GroupCollapsed(object sender, NavBarGroupEventArgs e)
        {

            // Only the first control in the group's container is checked; if it is not an ISearch,
            // the caption is left as it is.
            var val = e.Group.ControlContainer.Controls[0] as ISearch;
            if (val != null)
            {
                if (val.HasChange)
                {
                    e.Group.Appearance.Font = new System.Drawing.Font(e.Group.Appearance.Font, FontStyle.Bold);
                }
            }
        }

        private void navBarControl1_GroupExpanded(object sender, NavBarGroupEventArgs e)
        {
            // The caption goes back to regular on expand whether or not the section has changes.
            e.Group.Appearance.Font = new Font(e.Group.Appearance.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Загрузка данных в разделы поиска
        /// </summary>
        public void BindControl()
        {
            expertSearchOY.Bind();
            expertSearchPersonal.Bind();
            expertSearchSubject.Bind();
            expertSearchExam.Bind();

        }

        /// <summary>
        /// Инициализация поиска
        /// </summary>
        /// <param name="workerView">Параметры поиска</param>
        public void Search(TreeParams workerView)
        {
            // The alias "e" matches the e.SchoolID fragments appended below.
            var reportBuilder = new QueryBuilderExpert("e");

            // The empty query text is a placeholder, replaced once all fragments are built.
            SimpleQuery<ExpertTuple> query = new SimpleQuery<ExpertTuple>(typeof(RbdExperts), QueryLanguage.Sql, "");

            reportBuilder.BuildQuery(query, expertSearchOY);
            reportBuilder.BuildQuery(query, expertSearchPersonal);
            reportBuilder.BuildQuery(query, expertSearchSubject);
            reportBuilder.BuildQuery(query, expertSearchExam);

            // There are three cases for MOYONumber. A non-empty Guid filters by government through
            // :baseMoyo, exactly Guid.Empty restricts to experts with no school, and null adds
            // nothing.
            if (!(workerView.MOYONumber == null || workerView.MOYONumber == Guid.Empty))
            {
                reportBuilder.Params.Append(" governments.GovernmentID=:baseMoyo and ");
            }
            else
            {
                if (workerView.MOYONumber == Guid.Empty)
                {
                    reportBuilder.Params.Append(" e.SchoolID is null and");
                }
            }

            // Area follows the same three-way rule as MOYONumber, using :baseArea.
            if (!(workerView.AreaNumber == null || workerView.AreaNumber == Guid.Empty))
            {
                reportBuilder.Params.Append(" areas.AreaId=:baseArea and ");
            }
            else
            {
                if (workerView.AreaNumber == Guid.Empty)
                {
                    reportBuilder.Params.Append(" e.SchoolID is null and");
                }
            }


            query.Query = reportBuilder.ToString();

            // These conditions mirror the ones above, so a parameter is set only when its named
            // placeholder was added to the text.
            if (!(workerView.MOYONumber == null || workerView.MOYONumber == Guid.Empty))
            {
                query.SetParameter("baseMoyo", workerView.MOYONumber);
            }
            if (!(workerView.AreaNumber == null || workerView.AreaNumber == Guid.Empty))
            {
                query.SetParameter("baseArea", workerView.AreaNumber);
            }

            // Result columns are mapped onto ExpertTuple by their aliases.
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ExpertTuple)));
            // The query is not run here; it is only handed to the executor supplied by the caller.
            workerView.Executor.Query = query;        
        }

        /// <summary>
        /// Вызывается в случае если в результате поиска были найдены записи
        /// </summary>
        public event EventHandler<CustomEventArgs<SimpleQuery<ExpertTuple>>> OnSearchResult;
    }
}
