namespace RBD.Client.Utils
{
    using System.Runtime.Serialization;
 
    using OgeTokenReader.Entity;

    /// <summary>
    /// Утилиты работы с токенами
    /// </summary>
    public static class TokenUtils
    {
        /// <summary>
        /// Создать токен из массива байт
        /// </summary>
        /// <param name="bytes">
        /// Массив байт
        /// </param>
        /// <returns>
        /// Токен
        /// </returns>
        public static OgeToken TokenFromBytes(byte[] bytes)
        {
            // Parsing is delegated to the token reader library; this method adds no validation of
            // its own before or after the call.
            return OgeTokenReader.Serializer.Read(bytes);
        }

        /// <summary>
        /// Изменить регион и код станции в токене
        /// </summary>
        /// <param name="bytes">
        /// Массив байт
        /// </param>
        /// <param name="regionCode">
        /// Код региона
        /// </param>
        /// <param name="stationCode">
        /// Код станции
        /// </param>
        /// <returns>
        /// Модифицированный токен
        /// </returns>
        public static byte[] ChangeRegionAndStation(byte[] bytes, int regionCode, int stationCode)
        {
            // The token is fully deserialised and then re-serialised, so fields other than region
            // and station come back as the serializer writes them, not as raw copied bytes.
            OgeToken token = TokenFromBytes(bytes);
            token.RegionCode = regionCode;
            token.StationCode = stationCode;

            // The returned array is a new serialisation; the caller's input array is not modified
            // in place.
            return OgeTokenReader.Serializer.Write(token);
        }
    }

    /// <summary>
    /// Класс десериализации версий сборок
    /// </summary>
    internal sealed class VersionDeserializer : SerializationBinder
    {
        /// <summary>
        /// Перетам образованный из имя модуля с версией сборки
        /// </summary>
        /// <param name="assemblyName">
        /// Имя модуля
        /// </param>
        /// <param name="typeName">
        /// Имя типа
        /// </param>
        /// <returns>
        /// Тип
        /// </returns>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type typeToDeserialize = null;

            // Every type is resolved against the executing assembly, whatever assembly name the
            // stream carries, so streams written by another build of this assembly still bind.
            string exeAssembly = System.Reflection.Assembly.GetExecutingAssembly().FullName;

            // The following line of code returns the type. 
            typeToDeserialize = System.Type.GetType(string.Format("{0}, {1}", typeName, exeAssembly));

            // Type.GetType returns null when the type is not found in the executing assembly; that
            // null is passed back to the formatter unchanged.
            return typeToDeserialize;
        }
    }
}
