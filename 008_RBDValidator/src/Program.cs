/*
 * Takes exactly one command-line argument, passes it to Initializer.Init after starting logging,
 * and runs CastleActiveRecord.ExecuteNativeSql only when initialization reports success.
 */
namespace RBD.Validator
{
    class Program
    {
        static void Main(string[] args)
        {
            // Any other argument count, including none, exits silently without logging anything.
            if (args.Length == 1)
            {
                Validate(args[0]);
            }
        }

        private static void Validate(string connectionString)
        {
            Logger.Initialize();
            Logger.GetLogger().Info("Validation started");
            Initializer.Init(connectionString);
            if (!Initializer.IsInitialized)
            {
                return;
            }
            // Runs only when initialization succeeded, so a session factory is available.
            CastleActiveRecord.ExecuteNativeSql();
        }
    }
}
