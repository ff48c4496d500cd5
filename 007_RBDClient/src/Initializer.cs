namespace RBD.Client
{
    using System.Windows.Forms;
    using RBD.Client.Components.Castle;

    /// <summary>
    ///     Class for initialize resources anvd components
    /// </summary>
    public static class Initializer
    {
        #region Свойства

        /// <summary>
        ///     Stores true if resources and components are initialize
        /// </summary>
        private static bool isInitialized;

        /// <summary>
        /// Stores sync lock object
        /// </summary>
        private static readonly object syncLock = new object();

        /// <summary>
        ///     Get flag if resources and components are initialize
        /// </summary>
        public static bool IsInitialized
        {
            get { return isInitialized; }
        }

        #endregion

        #region Функции

        /// <summary>
        ///     Do initialize
        /// </summary>
        public static void Init()
        {
            // Serializes callers so only one runs the check and setup at a time.
            lock (syncLock)
            {
                if (isInitialized == false)
                {
                    InitializeComponents();
                }
            }
        }

        #endregion

        #region Инициализация

        /// <summary>
        ///     Initialize components 
        /// </summary>
        private static void InitializeComponents()
        {
            // The flag takes the result, so after a failure it stays false and the next Init call
            // tries again.
            isInitialized = CastleActiveRecord.Initialize();
            if (!isInitialized)
            {
                // Exit only asks message loops to close and returns; Init then returns normally
                // with IsInitialized false.
                Application.Exit();
            }
        }

        #endregion
    }
}
