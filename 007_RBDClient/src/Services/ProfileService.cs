using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using Castle.ActiveRecord;

using RBD.Client.Domain;
using RBD.Client.Interfaces;
using static RBD.WinsdorContainer;

namespace RBD.Client.Services
{
	/// <summary>
	/// Сервис для работы с профилем пользователя.
	/// </summary>
	public class ProfileService
	{
		/// <summary>
		/// Ключ пользователя.
		/// </summary>
		public IUserPrincipal Key
		{
			get { return GetContainer.Resolve<IUserPrincipal>(); }
		}

		/// <summary>
		/// Метод проверяет наличие параметра по id пользователя и id настройки..
		/// </summary>
		/// <param name="propertyId">Идентификатор параметра для поиска.</param>
		/// <returns>Получение состояния наличия записи в базе.</returns>
		public bool HasValue(string propertyId)
		{
			// Values are keyed by the current user's id as text together with the parameter id, so
			// each user has their own settings.
			Profiles profile = Profiles.FindByPropertyId(Key.User.Id.ToString(), propertyId);

			return profile != null;
		}

		/// <summary>
		/// Метод получает строковое значение параметра по id пользователя и id настройки..
		/// </summary>
		/// <param name="propertyId">Идентификатор параметра для поиска.</param>
		/// <returns>Получает значение параметра пользователя или, если запись не найдена, null.</returns>
		public String GetValue(string propertyId)
		{
			Profiles profile = Profiles.FindByPropertyId(Key.User.Id.ToString(), propertyId);

			return profile != null ? profile.ParameterValue : null;
		}

		/// <summary>
		/// Метод устанавливает строковое значение параметра по идентификатору пользователя <see cref="IUserPrincipal" /> и настройки.
		/// После - сохраняет результат. 
		/// </summary>
		/// <param name="propertyId">Идентификатор параметра для поиска.</param>
		/// <returns>Устанавливает значение параметра пользователя.</returns>
		public void SetValue(string propertyId, String propertyValue)
		{
			// The lookup and the save run in one transaction scope, so a new record is created
			// only when none existed for that user and parameter.
			using (var tran = new TransactionScope())
			{
				Profiles profile = Profiles.FindByPropertyId(Key.User.Id.ToString(), propertyId);

				// Если параметр не найден - создаем новый объект.
				if (profile == null)
				{
					// Only a missing record is created; an existing one keeps its identity and
					// just gets the new value.
					profile = new Profiles();
					profile.ProfileId = Key.User.Id.ToString();
					profile.ParameterId = propertyId;
				}

				profile.ParameterValue = propertyValue;

				profile.SaveAndFlush();
			}
		}


		/// <summary>
		/// Сохранение объекта в виде строки в в свойства базы данных.
		/// </summary>
		/// <param name="parameterId">Ключ сохраняемого параметра в базу данных.</param>
		/// <param name="parameterValue">Значение.</param>
		public void SerializeToXML(string parameterId, object parameterValue)
		{
			// сериализация.
			string productBytesToShow = string.Empty;
			using (MemoryStream stream = new MemoryStream())
			{
				// The serializer uses the runtime type of the value, so a null value fails here
				// and GetObject must be called with a type that can read that XML.
				XmlSerializer serializer = new XmlSerializer(parameterValue.GetType());
				serializer.Serialize(stream, parameterValue);

				// получаю сериализованный объект в виде xml.
				byte[] streamBytes = stream.ToArray();
				String xmlSerializedObject = UTF8Encoding.UTF8.GetString(streamBytes);

				var xmlDoc = new System.Xml.XmlDocument();
				// Reloading the text into an XmlDocument and taking InnerXml stores it without the
				// byte-order mark the UTF-8 stream may begin with.
				xmlDoc.LoadXml(xmlSerializedObject);
				productBytesToShow = xmlDoc.InnerXml;
			}

			// сохранение.
			SetValue(parameterId, productBytesToShow);
		}

		/// <summary>
		/// Получение объекта из XML файла.
		/// </summary>
		/// <param name="parameterId">Ключ получаемого параметра.</param>
		/// <returns>Полученное значение.</returns>
		public T GetObject<T>(string parameterId)
		{
			// загрузка объекта.
			string xml = GetValue(parameterId);
			// A missing parameter gives the default of T, null for reference types, rather than an
			// exception.
			if (xml == null)
				return default(T);

			// десериализация.
			XmlSerializer deserializer = new XmlSerializer(typeof(T));
			// The stored text is turned back into UTF-8 bytes to match how it was written.
			byte[] buffer = UTF8Encoding.UTF8.GetBytes(xml);
			MemoryStream memReader = new MemoryStream(buffer);
			using (memReader)
			{
				return (T) deserializer.Deserialize(memReader);
			}
		}
	}
}
