/*
 * Holds the worker filter entered in the dialog (codes, workplace, name text, chosen subject and
 * position ids, a past-years flag and sort settings) and derives from them whether any filter is
 * set and a caption describing it.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class PPEWFilterVals
	{
		private int? _code;
		private int? _moyoCode;
		private int? _yoCode;
		private string _wplace;
		private string _fio;
		private List<int> _subj;
		private List<int> _pos;
		private bool _lasty;
		private string _sort;
		private ColumnSortOrder _SortOrder;
		
		/// <summary>
		/// Both lists start empty so HasVals and Name can read Count without null checks.
		/// </summary>
		public PPEWFilterVals()
		{
			subj = new List<int>();
			pos = new List<int>();
		}
		
		public int? code
		{
			get { return _code; }
			set { _code = value; }
		}
		
		public int? moyoCode
		{
			get { return _moyoCode; }
			set { _moyoCode = value; }
		}
		
		public int? yoCode
		{
			get { return _yoCode; }
			set { _yoCode = value; }
		}
		
		public string wplace
		{
			get { return _wplace; }
			set { _wplace = value; }
		}
		
		public string fio
		{
			get { return _fio; }
			set { _fio = value; }
		}
		
		public List<int> subj
		{
			get { return _subj; }
			set { _subj = value; }
		}
		
		public List<int> pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		
		public bool lasty
		{
			get { return _lasty; }
			set { _lasty = value; }
		}
		
		/// <summary>
		/// True when any field is set: a code present, a string differing from string.Empty, a
		/// non-empty list, or lasty.
		/// </summary>
		public bool HasVals
		{
			get
			{
				return code.HasValue || moyoCode.HasValue || yoCode.HasValue || wplace != string.Empty || fio != string.Empty || pos.Count > 0 || subj.Count > 0 || lasty;
			}
		}

		/// <summary>
		/// Fills eight placeholders separated by spaces, each empty when its value is absent;
		/// positions appear as raw ids joined by ", " and subjects as names looked up in
		/// DatSubjects with apostrophes removed. Example: with code 12 and lasty set, the text
		/// contains " Код 12" and " Участвовал в ЕГЭ прошлых лет".
		/// </summary>
		public string Name
		{
			get
			{
				return string.Format("Фильтр: {0} {1} {2} {3} {4} {5} {6} {7}",
					(!code.HasValue ? string.Empty : string.Format(" Код {0}", code.Value)),
					(!moyoCode.HasValue ? string.Empty : string.Format(" Код МСУ {0}", moyoCode)),
					(!yoCode.HasValue ? string.Empty : string.Format(" Код ОО {0}", yoCode)),
					(wplace == string.Empty ? string.Empty : string.Format(" место работы {0}", wplace)),
					(fio == string.Empty ? string.Empty : string.Format(" ФИО {0}", fio)),
					(pos.Count == 0 ? string.Empty : string.Format(" Должность в ППЭ {0}", string.Join(", ", pos))),
					(subj.Count == 0 ? string.Empty : string.Format("Предмет {0}", DatSubjects.FindByCode(subj).Select(x => x.SubjectName).ListToString().Replace("'", ""))),
					(!lasty ? string.Empty : " Участвовал в ЕГЭ прошлых лет"));
			}
		}

		/// <summary>
		/// Sort and SortOrder are only stored here; nothing in this class reads them.
		/// </summary>
		public string Sort
		{
			get { return _sort; }
			set { _sort = value; }
		}

		public ColumnSortOrder SortOrder
		{
			get { return _SortOrder; }
			set { _SortOrder = value; }
		}
	}
}
