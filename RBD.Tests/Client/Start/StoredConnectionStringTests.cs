/*
 * Checks that IConfigService, resolved from the static container, writes the connection string
 * into the exe's appSettings in a form that hides the server and the password, and reads the same
 * text back. SetUp records the key's value, or null, and TearDown removes the key, restores that
 * value and saves, so the real config file ends as it began.
 */
using System.Configuration;
using NUnit.Framework;
using RBD;
using RBD.Common.Interfaces;

namespace RBD.Tests.Client.Start
{
    /// <summary>
    /// The network version's connection string as the connection editor stores it: ConfigService
    /// writes it encrypted into the exe's appSettings (connection.connection_string) and reads it back.
    /// </summary>
    [TestFixture]
    public class StoredConnectionStringTests
    {
        private const string Key = "connection.connection_string";
        private string saved;

        [SetUp]
        public void SetUp()
        {
            var setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[Key];
            // Null means the key was absent, and TearDown then leaves it absent.
            saved = setting == null ? null : setting.Value;
        }

        [TearDown]
        public void TearDown()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(Key);
            if (saved != null)
                config.AppSettings.Settings.Add(Key, saved);
            // Full mode saves all settings, not only the changed ones.
            config.Save(ConfigurationSaveMode.Full);
        }

        [Test]
        public void ConnectionStringIsStoredEncryptedAndReadsBack()
        {
            var configService = WinsdorContainer.GetContainer.Resolve<IConfigService>();
            const string connection = "Data Source=127.0.0.1;Initial Catalog=ЕГЭ_2026;User ID=rbd;Password=пароль";

            configService.AppConfigConnectionString = connection;

            var stored = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[Key].Value;
            // The raw stored value must contain neither the server address nor the password as
            // plain text.
            StringAssert.DoesNotContain("127.0.0.1", stored);
            StringAssert.DoesNotContain("пароль", stored);
            Assert.AreEqual(connection, configService.AppConfigConnectionString);
        }

        [Test]
        public void EmptyValueLeavesTheStoredStringAndAbsentKeyReadsEmpty()
        {
            var configService = WinsdorContainer.GetContainer.Resolve<IConfigService>();
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(Key);
            // Saved first so the file itself lacks the key when the service reads it.
            config.Save(ConfigurationSaveMode.Full);
            Assert.AreEqual(string.Empty, configService.AppConfigConnectionString);

            configService.AppConfigConnectionString = "Data Source=server";
            // Setting an empty string is ignored: the earlier value stays stored.
            configService.AppConfigConnectionString = string.Empty;

            Assert.AreEqual("Data Source=server", configService.AppConfigConnectionString);
        }
    }
}
