using System;
using Castle.ActiveRecord;
using Iesi.Collections.Generic;
using NHibernate.Criterion;
using RBD.Client.Domain.Queryes;

namespace RBD.Client.Common.Entity
{
	/// <summary>
	/// Участник комиссии
	/// </summary>
	public class ExpertEntity
	{
		#region Поля

		/// <summary>
		/// Choose is a plain stored flag; neither FIO, Workplace nor Preceding depends on it.
		/// </summary>
		private bool choose;
		private Guid expertID;
		private int expertCode;
		private string surname;
		private string name;
		private string secondName;
		private string schoolName;
		private string notSchoolJob;
		private string positions;
		private string educationType;
		private string educationKind;
		/// <summary>
		/// A value of 0 means no prior-year experience. Preceding is true for any other value,
		/// negatives included.
		/// </summary>
		private int precedingYear;
		private bool thirdVerifyAcc;
		private int examsCount;

		#endregion

		#region Свойства

		public bool Choose { get { return choose; } set { choose = value; } }

		/// <summary>
		/// ID экзаменатора
		/// </summary>
		public Guid ExpertID { get { return expertID; } set { expertID = value; } }

		/// <summary>
		/// Код экзаменатора
		/// </summary>
		public int ExpertCode { get { return expertCode; } set { expertCode = value; } }

		/// <summary>
		/// Фамилия
		/// </summary>
		public string Surname { get { return surname; } set { surname = value; } }

		/// <summary>
		/// Имя
		/// </summary>
		public string Name { get { return name; } set { name = value; } }

		/// <summary>
		/// Отчество
		/// </summary>
		public string SecondName { get { return secondName; } set { secondName = value; } }

		/// <summary>
		/// Склеит ФИО
		/// </summary>
		public string FIO { get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); } }

		/// <summary>
		/// Учебное заведение
		/// </summary>
		public string SchoolName { get { return schoolName; } set { schoolName = value; } }

		/// <summary>
		/// Место работы
		/// </summary>
		public string NotSchoolJob { get { return notSchoolJob; } set { notSchoolJob = value; } }

		/// <summary>
		/// Falls back to NotSchoolJob when SchoolName is null or empty, so a school always takes
		/// precedence as the workplace. The result is null when SchoolName is empty and
		/// NotSchoolJob is null.
		/// </summary>
		public string Workplace { get { return string.IsNullOrEmpty(SchoolName) ? NotSchoolJob : SchoolName; } }

		/// <summary>
		/// Cписок должностей
		/// </summary>
		public string Positions { get { return positions; } set { positions = value; } }

		/// <summary>
		/// Cписок видов образовательного учреждения указанных в реестре сотрудников
		/// </summary>
		public string EducationType { get { return educationType; } set { educationType = value; } }

		/// <summary>
		/// Cписок типов образовательного учреждения указанных в реестре сотрудников
		/// </summary>
		public string EducationKind { get { return educationKind; } set { educationKind = value; } }

		/// <summary>
		/// Предыдущий год проведения
		/// </summary>
		public int PrecedingYear { get { return precedingYear; } set { precedingYear = value; } }

		/// <summary>
		/// Опыт в прошлом учебном году
		/// </summary>
		public bool Preceding { get { return PrecedingYear != 0; } }

		/// <summary>
		/// Доступен ввод третьих проверок в учреждності
		/// </summary>
		public bool ThirdVerifyAcc { get { return thirdVerifyAcc; } set { thirdVerifyAcc = value; } }

		/// <summary>
		/// Количество назначений
		/// </summary>
		public int ExamsCount
		{
			get { return examsCount; }
			set { examsCount = value; }
		}
		#endregion
	}
}
