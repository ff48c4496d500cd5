using System;


namespace RBD.Client.Services.SeatingServices.Entity
{
	/// <summary>
	/// Место в аудитории
	/// </summary>
	public class PlacesEntityVoiceDto
	{
		/// <summary>
		/// Место в аудитории
		/// </summary>
		public Guid PlaceId { get; set; }

		/// <summary>
		/// Участник
		/// </summary>
		public Guid ParticipantId { get; set; }

		/// <summary>
		/// Предмет
		/// </summary>
		public int ExamGlobalId { get; set; }
		/// <summary>
		/// номер в очереди ответа
		/// </summary>
		public int QueueNumber { get; set; }

		/// <summary>
		/// Nullable: a seat may have no oral-exam room set, so callers must allow for null.
		/// </summary>
		public Guid? VoiceAuditoriumId { get; set; }
	}
}
