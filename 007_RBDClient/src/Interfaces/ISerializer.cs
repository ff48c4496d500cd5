namespace RBD.Client.Interfaces
{
    /// <summary>
    /// Сериализация: объект — в байты (двоичный формат, для ключа, журналов, файлов обмена),
    /// массив — в XML-текст (для пакетной записи в БД хранимыми процедурами).
    /// </summary>
    public interface ISerializer
    {
        byte[] Serialize(object obj);

        string Serialize<T>(T[] items);

        /// <summary>
        /// Записать объект в файл: двоичный формат или (binary = false) XML.
        /// </summary>
        void Serialize(string fileName, object obj, bool binary = true);

        T Deserialize<T>(byte[] data);

        /// <summary>
        /// Прочитать объект из файла
        /// </summary>
        T Deserialize<T>(string fileName, bool binary = true);

        /// <summary>
        /// Прочитать объект из текста Base64 двоичного формата.
        /// </summary>
        T DeserializeFromText<T>(string base64Text);
    }
}
