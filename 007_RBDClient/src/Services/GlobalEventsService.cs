using System.Runtime.CompilerServices;

namespace RBD.Client.Services
{
	public class GlobalEventsService
	{
		/// <summary>
		/// Обработчик события проверки работы с элементом грида
		/// </summary>
		/// <returns>Подтверждение/отказ выполнения операции</returns>
		public delegate bool EventHandler();

		/// <summary>
		/// Событие проверки работы с элементом грида
		/// </summary>
		public event EventHandler OnExternalCallVerifyGridItem;

		/// <summary>
		/// Генерация событие проверки работы с элементом грида
		/// </summary>
		public bool CallOnVerifyGridItemEvent()
		{
			if(OnExternalCallVerifyGridItem!=null) return OnExternalCallVerifyGridItem();
			return true;
		}
	}
}
