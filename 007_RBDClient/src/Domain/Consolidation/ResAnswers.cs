/*
 * Maps one row of res_Answers through Castle ActiveRecord: a participant's answer to one task,
 * with its task type, task number, answer text, replacement text and a category value. Each answer
 * belongs to a HumanTests record through the HumanTestFK column.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Private;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Consolidation
{
	[ActiveRecord("res_Answers")]
	public class ResAnswers : BaseGuidKey<ResAnswers>
	{
		private Guid _id;

		/// <summary>
		/// The key is Assigned, so the caller sets Id before saving.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.Guid, "AnswerID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
		public override Guid Id { get { return _id; } set { _id = value; } }

		private HumanTests _humantest;
		/// <summary>
		/// NotNull requires HumanTest to be set before the answer is saved.
		/// </summary>
		[BelongsTo("HumanTestFK", NotNull = true)]
		public HumanTests HumanTest
		{
			get { return _humantest; }
			set { _humantest = value; }
		}

		private TaskType _tasktypecode;
		[Property]
		public TaskType TaskTypeCode
		{
			get { return _tasktypecode; }
			set { _tasktypecode = value; }
		}

		private Int32 _tasknumber;
		[Property]
		public Int32 TaskNumber
		{
			get { return _tasknumber; }
			set { _tasknumber = value; }
		}

		private string _answervalue;
		[Property]
		public string AnswerValue
		{
			get { return _answervalue; }
			set { _answervalue = value; }
		}

		private string _replacevalue;
		[Property]
		public string ReplaceValue
		{
			get { return _replacevalue; }
			set { _replacevalue = value; }
		}

		private Int32 _categoryvalue;
		[Property]
		public Int32 CategoryValue
		{
			get { return _categoryvalue; }
			set { _categoryvalue = value; }
		}
	}
}
