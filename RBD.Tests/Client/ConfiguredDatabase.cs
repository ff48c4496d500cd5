using System;
using System.IO;
using System.Reflection;
using Castle.ActiveRecord;
using NUnit.Framework;
using RBD.Tests;

namespace RBD.Client.Tests
{
    /// <summary>
    /// "The configured database" of the client's own tests (007_RBDClient/src/Tests, built here): a fresh
    /// LOCALDB.FDB, made by make-localdb.sh in a folder that is current while they run, where local.xml's connection
    /// string finds it (local.xml itself is read from the tests' folder).
    /// </summary>
    [SetUpFixture]
    public class ConfiguredDatabase
    {
        private string _folder, _current;

        [OneTimeSetUp]
        public void Make()
        {
            _folder = Path.Combine(Path.GetTempPath(), "rbd-configured-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            FreshLocalDatabase.Make(_folder);
            _current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = _folder;
        }

        [OneTimeTearDown]
        public void Drop()
        {
            if (_current != null)
                Environment.CurrentDirectory = _current;
            // The client starts ActiveRecord once: its scopes (on a static stack) and the handler that gives every later
            // session factory holder its scope info stay. The fixtures after these choose their own.
            FreshLocalDatabase.EndClientScopes();
            typeof(ActiveRecordStarter).GetField("SessionFactoryHolderCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Directory.Delete(_folder, true);
        }
    }
}
