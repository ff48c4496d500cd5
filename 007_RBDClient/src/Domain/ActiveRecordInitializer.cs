using RBD.Client.Components;

namespace RBD.Client
{
    /// <summary>
    /// Однократная инициализация ActiveRecord клиента (local.xml или net.xml по настройке Version).
    /// </summary>
    public static class ActiveRecordInitializer
    {
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// ActiveRecord инициализирован успешно
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Инициализировать, если ещё не инициализирован; неудача записывается в журнал, и
        /// IsInitialized остаётся false.
        /// </summary>
        public static void Init()
        {
            lock (SyncRoot)
            {
                if (!IsInitialized)
                {
                    IsInitialized = CastleActiveRecord.Initialize();
                }
            }
        }
    }
}
