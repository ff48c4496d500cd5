namespace RBD.Client.Forms.Controls.Planning.MVP
{
	/// <summary>
	/// Параметры способа назначения работников ППЭ (вложенная панель окна назначения).
	/// Каждый способ (случайно, по шаблону, по закреплению, по школам) приводит ее к своему интерфейсу.
	/// </summary>
	public interface IWorkerAppointType
	{
	}
}
