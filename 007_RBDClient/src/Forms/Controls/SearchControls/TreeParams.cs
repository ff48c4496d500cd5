using System;
using Castle.ActiveRecord;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.SearchControls
{
	public class TreeParams
	{
		#region Конструкторы

		/// <summary>
		/// Null and Guid.Empty both mean no restriction at that level, and only other ids cause a
		/// database lookup.
		/// </summary>
		protected TreeParams(int? regionNumber, Guid? moyoNumber, Guid? oyNumber, Guid? areaNumber)
		{
			RegionNumber = regionNumber;
			MOYONumber = moyoNumber;
			OYNumber = oyNumber;
			AreaNumber = areaNumber;

			var moyo = (moyoNumber.HasValue && moyoNumber != Guid.Empty)
				? ActiveRecordBase<RbdGovernments>.Find(moyoNumber.Value)
				: null;
			var oy = (oyNumber.HasValue && oyNumber != Guid.Empty)
				? ActiveRecordBase<RbdSchools>.Find(oyNumber.Value)
				: null;
			var area = (areaNumber.HasValue && areaNumber != Guid.Empty)
				? ActiveRecordBase<RbdAreas>.Find(areaNumber.Value)
				: null;
			// The codes are resolved once here, so assigning the number properties later does not
			// refresh them.
			MOYOCode = moyo == null ? (int?)null : moyo.GovernmentCode;
			OYCode = oy == null ? (int?)null : oy.SchoolCode;
			AreaCode = area == null ? (int?) null : area.AreaCode;
		}
		public int? MOYOCode { get; private set; }
		public int? OYCode { get; private set; }
		public int? AreaCode { get; private set; }

		/// <summary>
		/// Executor stays null with this constructor.
		/// </summary>
		protected TreeParams(int? regionNumber, Guid? moyoNumber) : this(regionNumber, moyoNumber, null, null)
		{
		}


		/// <summary>
		/// The OY number is never taken from the executor here, so it stays null. Use the overload
		/// below to restrict by OY.
		/// </summary>
		public TreeParams(ISearchRequest executor) : this(executor.Region, executor.Government, null, executor.Area)
		{
			Executor = executor;
		}
		public TreeParams(ISearchRequest executor, Guid? oyNumber) : this(executor.Region, executor.Government, oyNumber, executor.Area)
		{
			Executor = executor;
		}
		#endregion
		#region Properties

		/// <summary>
		/// Заапрашивающая форма
		/// </summary>
		public ISearchRequest Executor { get; set; }

		/// <summary>
		/// Номер Эдминистративного округа, по которым накладываем ограничения.
		/// </summary>
		public int? RegionNumber { get; set; }

		/// <summary>
		/// номер Муниципального образования, по которым накладываем ограничения.
		/// </summary>
		public Guid? MOYONumber { get; set; }

		/// <summary>
		/// Номер общеобразовательного учреждения, по которым накладываем ограничения.
		/// </summary>
		public Guid? OYNumber { get; set; }

		/// <summary>
		/// Номер Площадки, по которым накладываем ограничения
		/// </summary>
		public Guid? AreaNumber { get; set; }

		/// <summary>
		/// Отображение на форме только работников с доп. волной проведения экзаменов по соответствующему предмету 
		/// <remarks>Только для поиска работников</remarks>
		/// </summary>
		public bool OnlyAdditionalWave { get; set; }
		#endregion
	}
}
