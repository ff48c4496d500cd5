/*
 * Runs a school picker dialog. On the view's Load event it sets the grid columns and binds school
 * rows from the static RbdSchools lookups, filtered by government ids, area ids, Oy and
 * IsVirtualSchool. The constructors differ only in how they receive these filters and which form
 * type they pass to the base. A nullable single Guid is wrapped into a one-element array, or left
 * null when absent. Selecting a row builds SelectedName from the school's code and name, and a
 * subclass replaces the columns and the lookup to list schools with participants assigned to one
 * exam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Enums;
using static RBD.Client.Domain.RbdSchools;

namespace RBD.Client.Forms.Dialogs.MVP
{
	/// <summary>
	/// SchoolCode, ShortName, AreaCode, GovernmentCode and SchoolParticipantCount match the field
	/// names that the presenters pass to PopulateColumns, so the grid binds these properties by
	/// name.
	/// </summary>
	public class RbdSchoolsDictionaryEntry
	{
		public Guid Id { get; set; }
		public Boolean Choose { get; set; }
		public Int32 SchoolCode { get; set; }
		public String SchoolName { get; set; }
		public String ShortName { get; set; }
		public int AreaCode { get; set; }
		public Guid AreaId { get; set; }
		public Guid GovernmentId { get; set; }

		public int GovernmentCode { get; set; }
		public long SchoolParticipantCount { get; set; }
	}

	public class SchoolsDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ISchoolDictionaryDialog>
	{
		/// <summary>
		/// Uses SchoolDictionaryDialog and leaves every filter null.
		/// </summary>
		public SchoolsDictionaryDialogPresenter() : base(typeof(SchoolDictionaryDialog))
		{
			View.Load += View_Load;
		}

		public SchoolsDictionaryDialogPresenter(Type form, Guid? governmentId, Guid? areaId) : base(form)
		{
			// For example, a governmentId of G becomes new[] { G }, and null stays null. BindData
			// passes the value to the lookup unchanged.
			GovernmentId = governmentId == null ? null : new Guid[] { governmentId.Value };
			AreaId = areaId == null ? null : new Guid[] { areaId.Value };
			View.Load += View_Load;
		}

		public SchoolsDictionaryDialogPresenter(Type form, Guid? governmentId) : this(form, governmentId, (Guid?)null)
		{
		}

		public SchoolsDictionaryDialogPresenter(Type form, Guid[] governmentId, Guid[] areaId) : base(form)
		{
			GovernmentId = governmentId;
			AreaId = areaId;
			View.Load += View_Load;
		}

		/// <summary>
		/// View.ShowAllMsu is set only when the caller asks for it and there is an Oy or government
		/// filter to drop. For example, showAllMsu true with both of them null gives false.
		/// </summary>
		public SchoolsDictionaryDialogPresenter(Type form, Guid? governmentId, Guid? oy,  Guid? areaId, bool showAllMsu) : base(form, false)
		{
			Oy = oy;
			GovernmentId = governmentId == null ? null : new Guid[] { governmentId.Value };
			AreaId = areaId == null ? null : new Guid[] { areaId.Value };
			View.Load += View_Load;
			View.OnChangeAllMsu += ViewOnOnChangeAllMsu;
			View.ShowAllMsu = showAllMsu && (oy != null || governmentId != null);
		}

		/// <summary>
		/// True rebinds with the government and Oy filters cleared and keeps AreaId and
		/// IsVirtualSchool. False restores the filters held in the properties.
		/// </summary>
		private void ViewOnOnChangeAllMsu(object sender, RBD.Common.EventArgs.CustomEventArgs<bool> customEventArgs)
		{
			var result = customEventArgs.Argument;
			if (result)
			{
				BindData(null, null);
			}
			else
			{
				BindData(GovernmentId, Oy);
			}
		}

		public SchoolsDictionaryDialogPresenter(Type form, Guid? governmentId, Guid? oy, Guid? areaId)
			: this(form, governmentId, oy, areaId, false)
		{
		}

		/// <summary>
		/// These properties are read on every BindData call, so a change made after construction
		/// takes effect at the next Load or toggle.
		/// </summary>
		public Guid? Oy { get; set; }
		public Guid[] GovernmentId { get; set; }
		public Guid[] AreaId { get; set; }
		public bool? IsVirtualSchool { get; set; }

		/// <summary>
		/// The base handler runs first. SelectedName is reset so that an empty selection, or an id
		/// that matches no school, leaves it empty. AliasToBean maps the X1 and X2 aliases onto the
		/// Tuple properties. For example, code 123 with name N gives "123-N".
		/// </summary>
		public override void View_OnSelect(object sender, RBD.Common.EventArgs.CustomEventArgs<object[]> e)
		{
			base.View_OnSelect(sender, e);
			SelectedName = string.Empty;
			if (e.Argument.Length > 0)
			{
				ScalarQuery<RBD.Client.Common.Entity.Tuple<int, string>> query = new ScalarQuery<RBD.Client.Common.Entity.Tuple<int, string>>(typeof(RbdSchools), "select SchoolCode as X1, SchoolName as X2 from RbdSchools where Id=:id");
				query.SetParameter("id", (Guid)e.Argument[0]);
				query.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<int, string>)));
				RBD.Client.Common.Entity.Tuple<int, string> result = query.Execute();
				if (result != null)
				{
					SelectedName = string.Format("{0}-{1}", result.X1, result.X2);
				}
			}
		}

		/// <summary>
		/// Virtual so that a subclass can replace both the column set and the data source. The
		/// dictionary keys are row property names and the values are column captions.
		/// </summary>
		protected virtual void View_Load(object sender, EventArgs e)
		{
			var columnsSource = new Dictionary<String, String>
			{
				{ "SchoolCode", "Код" },
				{ "ShortName", "Наименование" },
				{ "AreaCode", "Код АТЕ" },
				{ "GovernmentCode", "Код МСУ" },
				{ "SchoolParticipantCount", "Кол-во Участников" }
			};

			View.PopulateColumns(columnsSource);

			BindData(GovernmentId, Oy);
		}

		/// <summary>
		/// The second argument arrives as Oy from the callers. AreaId and IsVirtualSchool are
		/// always taken from the properties.
		/// </summary>
		private void BindData(Guid[] govIds, Guid? shoolId)
		{
			var result = FindAllSchoolsDictionaryEntry(govIds, AreaId, shoolId, IsVirtualSchool);
			View.SetSource(result);
		}
	}

	public class SchoolsWithAppointmentParticipantsDictionaryDialogPresenter : SchoolsDictionaryDialogPresenter
	{
		public int SelectedExam { get; private set; }
		private bool ShowMSU { get; set; }

		/// <summary>
		/// Chains with areaId null, so AreaId stays null. View_Load is subscribed in the base
		/// constructor, but it dispatches to this override and runs only at Load, after
		/// SelectedExam and ShowMSU are set.
		/// </summary>
		public SchoolsWithAppointmentParticipantsDictionaryDialogPresenter(Type form, Guid? governmentId, Guid? oy, Int32 selectedExam, bool showMsu) : base(form, governmentId, oy, null)
		{
			SelectedExam = selectedExam;
			ShowMSU = showMsu;
		}

		protected override void View_Load(object sender, EventArgs e)
		{
			var columnsSource = new Dictionary<String, String>
			{
				{ "SchoolCode", "Код" },
				{ "ShortName", "Наименование" }
			};
			// Adds the GovernmentCode column only when ShowMSU is set. The count column's caption
			// changes to describe distributed participants.
			if (ShowMSU)
				columnsSource.Add("GovernmentCode", "Код МСУ");
			columnsSource.Add("SchoolParticipantCount", "Распределенные участники");

			View.PopulateColumns(columnsSource);

			// Unlike BindData, this lookup takes the exam and ignores IsVirtualSchool.
			var result = ParticipantsExamsOnSchoolsDictionaryEntry(GovernmentId, AreaId, Oy, SelectedExam);
			View.SetSource(result);
		}
	}
}
