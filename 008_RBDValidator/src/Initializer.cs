
/*
 * Guards ActiveRecord setup so that it completes successfully at most once. Init takes a lock, and
 * isInitialized records the result of CastleActiveRecord.Initialize, so a later Init call tries
 * again after a failure.
 */
namespace RBD.Validator
{
	public static class Initializer
	{

		private static readonly object syncLock = new object();

		private static bool isInitialized = false;

		public static bool IsInitialized { get { return isInitialized; } }

		public static void Init(string connectionString)
		{
			lock (syncLock)
			{
				if (!isInitialized)
				{
					InitializeComponents(connectionString);
				}
			}
		}

		/// <summary>
		/// Метод выполняет инициализацию компонентов.
		/// </summary>
		private static void InitializeComponents(string connectionString)
		{
			isInitialized = CastleActiveRecord.Initialize(connectionString);
		}
	}
}
