/*
 * Runs BackupRestoreService.RestoreLocalDatabase against a placeholder LOCALDB.FDB in the test
 * binaries' folder. SetUp copies any real file aside into a temp folder and TearDown puts it back,
 * so the tests never lose it. One test checks that the copy lands only after a given process has
 * ended; the other checks that a missing copy returns false and changes nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using NUnit.Framework;
using RBD.Client.Services;

namespace RBD.Tests.Client.Start
{
    /// <summary>
    /// The "-restore pid file backup" start: BackupRestoreService.RestoreLocalDatabase waits for
    /// the instance that asked for the restore and then puts the chosen copy in place of
    /// LOCALDB.FDB beside the program.
    /// </summary>
    [TestFixture]
    public class RestoreLocalDatabaseTests
    {
        private string database;
        private string saved;
        private string folder;

        [SetUp]
        public void SetUp()
        {
            database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LOCALDB.FDB");
            folder = Path.Combine(Path.GetTempPath(), "restore-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            if (File.Exists(database))
            {
                saved = Path.Combine(folder, "saved.fdb");
                // Kept in the temp folder; TearDown copies it back over the placeholder.
                File.Copy(database, saved);
            }
            // Known text, so each test can see whether the file was replaced.
            File.WriteAllText(database, "current database");
        }

        [TearDown]
        public void TearDown()
        {
            File.Delete(database);
            if (saved != null)
            {
                File.Copy(saved, database);
            }
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheChosenCopyReplacesTheDatabaseAfterTheOldInstanceHasExited()
        {
            var restoreFile = Path.Combine(folder, "Local_2026.12.01 10.00.00.fbd");
            File.WriteAllText(restoreFile, "copy of the 1st of December");
            // A short-lived process stands for the old instance; it needs a sleep program on the
            // PATH.
            var oldInstance = Process.Start(new ProcessStartInfo("sleep", "1") { UseShellExecute = false });

            Assert.IsTrue(BackupRestoreService.RestoreLocalDatabase(oldInstance.Id, restoreFile, Path.Combine(folder, "backup.fbd")));

            // HasExited being true right after the call shows the restore waited for that process.
            Assert.IsTrue(oldInstance.HasExited, "the copy is made only after the old instance ends");
            Assert.AreEqual("copy of the 1st of December", File.ReadAllText(database));
        }

        [Test]
        public void AMissingCopyLeavesTheDatabaseAsItWas()
        {
            // The named copy was never written, so the call must report false and leave the
            // placeholder text in place.
            Assert.IsFalse(BackupRestoreService.RestoreLocalDatabase(int.MaxValue, Path.Combine(folder, "gone.fbd"), Path.Combine(folder, "backup.fbd")));

            Assert.AreEqual("current database", File.ReadAllText(database));
        }
    }
}
