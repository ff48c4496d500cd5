/*
 * Entry point that runs validation only when exactly one argument, the connection string, is
 * given. Logging starts first, then ActiveRecord initialization, then the consistency query.
 */
namespace RBD.Validator
{
    class Program
    {
        static void Main(string[] args)
        {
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
            CastleActiveRecord.ExecuteNativeSql();
        }
    }
}
