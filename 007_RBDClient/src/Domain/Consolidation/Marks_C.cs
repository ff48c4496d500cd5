/*
 * Maps one row of the sht_Marks_C table through Castle ActiveRecord: a mark value for one task of
 * one sheet, with protocol file, code and CRC text, a third-check flag and a row number. Rows are
 * tied to their sheet only by the SheetFK Guid column, not by a mapped relation, and FindBySheet
 * queries on that column. Persistence calls come from the BaseGuidKey base class.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Consolidation
{
	[ActiveRecord("sht_Marks_C")]
	public class Marks_C : BaseGuidKey<Marks_C>
	{
		private Guid _id;

		/// <summary>
		/// The attribute sets Generator to Assigned, so the caller must put a Guid into Id before
		/// the row is saved.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.GuidComb, "MarkID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
		public override Guid Id { get { return _id; } set { _id = value; } }

        private Guid _sheetfk;
        [Property]
        public Guid SheetFK
        {
            get { return _sheetfk; }
            set { _sheetfk = value; }
        }

        private string _protocolfile;
		[Property]
		public string ProtocolFile
		{
			get { return _protocolfile; }
			set { _protocolfile = value; }
		}

		private string _protocolcode;
		[Property]
		public string ProtocolCode
		{
			get { return _protocolcode; }
			set { _protocolcode = value; }
		}

        private string _protocolcrc;
		[Property]
		public string ProtocolCRC
		{
            get { return _protocolcrc; }
            set { _protocolcrc = value; }
		}
		
        private bool _thirdcheck;
		[Property]
		public bool ThirdCheck
		{
            get { return _thirdcheck; }
            set { _thirdcheck = value; }
		}

        private Int32 _rownumber;
		[Property]
		public Int32 RowNumber
		{
            get { return _rownumber; }
            set { _rownumber = value; }
		}

        private Int32 _tasknumber;
		[Property]
		public Int32 TaskNumber
		{
            get { return _tasknumber; }
            set { _tasknumber = value; }
		}
		
        private string _markValue;
		[Property]
		public string MarkValue
		{
            get { return _markValue; }
            set { _markValue = value; }
		}

        /// <summary>
        /// Returns every mark whose SheetFK equals sheetid, ordered by TaskNumber ascending, as an
        /// array that is empty when the sheet has no marks.
        /// </summary>
        public static Marks_C[] FindBySheet(Guid sheetid)
        {
            return FindAll(Order.Asc("TaskNumber"), Restrictions.Eq("SheetFK", sheetid));
        }
	}
}
