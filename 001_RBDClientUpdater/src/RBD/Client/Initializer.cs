/*
 * Starts Castle ActiveRecord at most once successfully per process. Init takes a lock and calls
 * CastleActiveRecord.Initialize only while IsInitialized is false. A failed start leaves the flag
 * false, so a later Init call tries again.
 */
using System;

namespace RBD.Client
{
    static class Initializer
    {
        private static readonly Object syncLock = new Object();

        private static bool isInitialized;
        public static bool IsInitialized
        {
            get { return isInitialized; }
        }

        public static void Init(string version, string connectionString)
        {
            lock (syncLock) {
                if (!isInitialized) {
                    InitializeComponents(version, connectionString);
                }
            }
        }

        private static void InitializeComponents(string version, string connectionString)
        {
            isInitialized = Updater.CastleActiveRecord.Initialize(version, connectionString);
        }
    }
}
