using RBD.Common.Enums;
using System;

namespace RBD.Client.Services.SeatingServices.Entity
{
	/// <summary>
	/// Параметры
	/// </summary>
    public class ParametersSeating
    {
		/// <summary>
		/// Количсество слушателей
		/// </summary>
		private int minimalParticipant;

		/// <summary>
		/// Минимальному количеству слушателей
		/// </summary>
		private bool minComplect;

		/// <summary>
		/// Не использовать назначенные аудитории
		/// </summary>
		private bool useNotAppointedAuditory;

		/// <summary>
		/// Глоабльные идентификаторы экзаменов, для которых производится 
		/// формирование аудиторного фонда
		/// </summary>
		private int[] examGlobalIds;

		/// <summary>
		/// Идентификаторы станций, для которых производится формирование 
		/// аудиторного фонда
		/// </summary>
		private Guid[] stations;

		/// <summary>
		/// Очередность заполнения аудиторий(с начала, с конца)
		/// </summary>
		private AuditoriumFillOrder fillOrder;

		/// <summary>
		/// СПЕЦ-Плюс опция включен/выключен
		/// </summary>
		private bool isSpecialSeat;

		/// <summary>
		/// Можно ли посадить обычного слушателя в посадочное место с лимитом, 
		/// если места с лимитом закончились
		/// </summary>
		private bool allowNormalSeatToLimit;

		/// <summary>
		/// Исключить из заявки экзамены не по выбору
		/// </summary>
		private bool excludeWithoutGiaAllowed;

		/// <summary>
		/// Количсество слушателей
		/// </summary>
		public int MinimalParticipant
		{
			// No range check: zero and negative values are stored as given, and the value is 0
			// until set.
			get => minimalParticipant;
			set => minimalParticipant = value;
		}

		/// <summary>
		/// Критерий "минимальный комплект"
		/// </summary>
		public bool MinComplect
		{
			// Like the other flags in this class, this is false until set.
			get => minComplect;
			set => minComplect = value;
		}

		/// <summary>
		/// Не использовать назначенные аудитории
		/// </summary>
		public bool UseNotAppointedAuditory
		{
			get => useNotAppointedAuditory;
			set => useNotAppointedAuditory = value;
		}

		/// <summary>
		/// Глоабльные идентификаторы экзаменов, для которых производится 
		/// формирование аудиторного фонда
		/// </summary>
		public int[] ExamGlobalIds
		{
			// Null until set. The array is kept by reference, so later edits to the caller's array
			// show up here.
			get => examGlobalIds;
			set => examGlobalIds = value;
		}

		/// <summary>
		/// Идентификаторы станций, для которых производится формирование 
		/// аудиторного фонда
		/// </summary>
		public Guid[] Stations
		{
			// Also null until set and kept by reference; an empty array is stored as given.
			get => stations;
			set => stations = value;
		}

		/// <summary>
		/// Очередность заполнения аудиторий(с начала, с конца)
		/// </summary>
		public AuditoriumFillOrder FillOrder
		{
			// Holds the enum's zero value until set.
			get => fillOrder;
			set => fillOrder = value;
		}

		/// <summary>
		/// СПЕЦ-Плюс опция включен/выключен
		/// </summary>
		public bool IsSpecialSeat
		{
			get => isSpecialSeat;
			set => isSpecialSeat = value;
		}

		/// <summary>
		/// Можно ли посадить обычного слушателя в посадочное место с лимитом,
		/// если места с лимитом закончились
		/// </summary>
		public bool AllowNormalSeatToLimit
		{
			get => allowNormalSeatToLimit;
			set => allowNormalSeatToLimit = value;
		}

		/// <summary>
		/// Исключить из заявки экзамены не по выбору
		/// </summary>
		public bool ExcludeWithoutGiaAllowed
		{
			get => excludeWithoutGiaAllowed;
			set => excludeWithoutGiaAllowed = value;
		}
	}
}
