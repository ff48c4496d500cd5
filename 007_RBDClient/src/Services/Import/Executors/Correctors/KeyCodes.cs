namespace RBD.Client.Services.Import.Executors.Correctors
{
    /// <summary>
    /// Объект (его ключ) и коды, которых ему недостает (например, аудитория и коды предметов, которые ей нужно добавить).
    /// </summary>
    public class KeyCodes<TKey, TCodes>
    {
        public KeyCodes(TKey key, TCodes codes)
        {
            Key = key;
            Codes = codes;
        }

        public TKey Key { get; private set; }

        public TCodes Codes { get; private set; }
    }
}
