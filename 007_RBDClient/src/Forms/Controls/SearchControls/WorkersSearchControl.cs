/*
 * Combines five worker-search panels (workplace, personal data, parameters, subject and exam) into
 * one navigation bar and applies each action to all of them in turn. Search has each panel add its
 * conditions to one SQL query through QueryBuilderWorker, adds a government restriction taken from
 * TreeParams, and gives the finished query to that TreeParams' Executor. Template gathers and
 * restores the panels' saved values. Collapsing a group shows its caption in bold when its panel
 * reports changes, so active filters stay visible.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord.Queries;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Forms.Controls.SearchControls.QueryBuilder;
using RBD.Client.Properties;
using RBD.Client.Services;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.SearchControls
{
	/// <summary>
	/// Контрол для поиска работников
	/// </summary>
	public partial class WorkersSearchControl : XtraUserControl, ISeachControlBase
	{
		/// <summary>
		/// Handlers are stored here through the OnSearchResult accessors; HasSearchResult reports
		/// whether any are subscribed.
		/// </summary>
		private event EventHandler<CustomEventArgs<SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>>>> _OnSearchResult;
		public bool HasSearchResult
		{
			get { return _OnSearchResult != null; }
		}

		public WorkersSearchControl()
		{
			InitializeComponent();
			// The token field shows only when Key.IsValnoren holds and ConfigService.IsDistribGia9
			// does not; both are resolved from the container on each access.
			workerSearchPersonal.IsNeedTokenVisible = Key.IsValnoren && !ConfigService.IsDistribGia9;
			workerSearchPersonal.IsTrainingCompleteVisible = Services.Modules.IsRennefenGia9;
		}

		public bool ExamPanelVisible { set { navBarGroup6.Visible = value; } }

		public void ClearData()
		{
			workerSearchOY.ClearForm();
			workerSearchPersonal.ClearForm();
			workerSearchParam.ClearForm();
			workerSearchSubject.ClearForm();
			workerSearchExam.ClearForm();
		}

		public SearchTemplate Template
		{
			get
			{
				var template = new SearchTemplate();
				// Union drops duplicate values, so a value returned by more than one panel is
				// stored once.
				template.Values =
					template.Values.
					Union(workerSearchOY.TemplateState()).
					Union(workerSearchPersonal.TemplateState()).
					Union(workerSearchParam.TemplateState()).
					Union(workerSearchSubject.TemplateState()).
					Union(workerSearchExam.TemplateState()).
					ToArray();
				return template;
			}
			set
			{
				workerSearchOY.SetState(value);
				workerSearchPersonal.SetState(value);
				workerSearchParam.SetState(value);
				workerSearchSubject.SetState(value);
				workerSearchExam.SetState(value);
			}
		}

		private void navBarControl1_GroupCollapsed(object sender, NavBarGroupEventArgs e)
		{
			// Only the first child of the group's container is checked; groups whose panel does
			// not implement ISearch are left unchanged.
			var query = e.Group.ControlContainer.Controls[0] as ISearch;
			if (query != null)
			{
				if (query.HasChange)
				{
					e.Group.Appearance.Font = new Font(e.Group.Appearance.Font, FontStyle.Bold);
				}
			}
		}

		private void navBarControl1_GroupExpanded(object sender, NavBarGroupEventArgs e)
		{
			e.Group.Appearance.Font = new Font(e.Group.Appearance.Font, FontStyle.Regular);
		}

		public void BindControl()
		{
			workerSearchOY.Bind();
			workerSearchPersonal.Bind();
			workerSearchParam.Bind();
			workerSearchSubject.Bind();
			workerSearchExam.Bind();
		}

		public void Search(TreeParams workerView)
		{
			var builder = new QueryBuilderWorker("w");
			var queryRequest = new SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>>(typeof (RbdStationWorkers), QueryLanguage.Sql, "");
			builder.BuildQuery(queryRequest, workerSearchOY);
			builder.BuildQuery(queryRequest, workerSearchPersonal);
			builder.BuildQuery(queryRequest, workerSearchParam);
			builder.BuildQuery(queryRequest, workerSearchSubject);
			builder.BuildQuery(queryRequest, workerSearchExam);
			// MOYONumber sets the government filter: null adds no filter, Guid.Empty keeps only
			// workers with no government, and any other value matches that government.
			if (!(workerView.MOYONumber == null || workerView.MOYONumber == Guid.Empty))
			{
				// This must be appended before builder.ToString() below, or it is left out of the
				// query text.
				builder.Params.Append(" w.GovernmentID=:baseMoyo and ");
			}
			else if (workerView.MOYONumber == Guid.Empty)
			{
				builder.Params.Append(" w.GovernmentID is null and ");
			}

			queryRequest.Query = builder.ToString();
			if (!(workerView.MOYONumber == null || workerView.MOYONumber == Guid.Empty))
			{
				// The :baseMoyo parameter is set only when the clause that uses it was added,
				// using the same condition as above.
				queryRequest.SetParameter("baseMoyo", workerView.MOYONumber);
			}
			queryRequest.SetResultTransformer(Transformers.AliasToBean(typeof (RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>)));

			workerView.Executor.Query = queryRequest;
		}

		public event EventHandler<CustomEventArgs<SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>>>> OnSearchResult
		{
			add { _OnSearchResult += value; }
			remove { _OnSearchResult -= value; }
		}

		protected static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }
		protected static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }

	}
}
