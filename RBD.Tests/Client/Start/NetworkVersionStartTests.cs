using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using NUnit.Framework;
using RBD.Client.Services;

namespace RBD.Tests.Client.Start
{
    /// <summary>
    /// The network version's start (Version=net, net.xml) in a process of its own whose folder holds
    /// RBD.Validator.exe, as the client's folder does (the validator is found beside Application.StartupPath): the
    /// connection editor's stored string, the login's SQL user and password as NetLoginAbbyyFormPresenter sets them
    /// (Configurator.SetUserPassword), Initializer.Init, then ValidatorChecker.Start. No SQL Server here: the
    /// editor's string names a port where nothing listens, so the validator ends at the server.
    /// </summary>
    [TestFixture]
    public class NetworkVersionStartTests
    {
        private const string EditorConnection = "Data Source=127.0.0.1,1;Initial Catalog=rbd_editor;Connect Timeout=5";

        private const string HostSource = @"
class Host
{
    static void Main()
    {
        RBD.Client.Components.Configurator.SetUserPassword(""rbd_user"", ""s3cret"");
        RBD.Client.Initializer.Init();
        System.Console.WriteLine(Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder()
            .GetConfiguration(typeof(Castle.ActiveRecord.ActiveRecordBase)).GetProperty(""connection.connection_string""));
        var done = new System.Threading.ManualResetEvent(false);
        var checker = new RBD.Client.Services.ValidatorChecker();
        checker.HasError += (sender, e) => done.Set();
        checker.Start();
        done.WaitOne(120000);
    }
}";

        private string folder;
        private string output;

        [OneTimeSetUp]
        public void RunTheStart()
        {
            string bin = TestContext.CurrentContext.TestDirectory;
            folder = Path.Combine(Path.GetTempPath(), "rbd-net-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in new[] { "net.xml", "RBD.Validator.exe", "RBD.Validator.exe.config" })
                File.Copy(Path.Combine(bin, file), Path.Combine(folder, file));
            File.WriteAllText(Path.Combine(folder, "Host.exe.config"),
                "<configuration><appSettings><add key=\"Version\" value=\"net\" />" +
                "<add key=\"connection.connection_string\" value=\"" + CryptoHelper.EncryptAsUnicode(EditorConnection) + "\" />" +
                "</appSettings></configuration>");

            var parameters = new CompilerParameters(
                new[] { "RBD.Client.exe", "RBD.Common.dll", "Castle.ActiveRecord.dll", "NHibernate.dll" }.Select(f => Path.Combine(bin, f))
                    .Concat(new[] { "System.dll", "System.Core.dll" }).ToArray(),
                Path.Combine(folder, "Host.exe")) { GenerateExecutable = true };
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, HostSource);
            Assert.IsFalse(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<CompilerError>()));

            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "Host.exe") + "\"")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // The client's assemblies stay in the tests' folder; the validator's results go under the temporary folder.
            start.EnvironmentVariables["MONO_PATH"] = bin;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = folder;
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                Assert.IsTrue(process.WaitForExit(180000), "the start did not end");
                output += error.Result;
            }
        }

        [OneTimeTearDown]
        public void RemoveFolder()
        {
            Directory.Delete(folder, true);
        }

        [Test]
        public void ActiveRecordConnectsWithTheEditorsStringAndTheLoginsUserAndPassword()
        {
            StringAssert.Contains("Data Source=127.0.0.1,1;Initial Catalog=rbd_editor", output);
            StringAssert.Contains("User ID=rbd_user;Password=s3cret", output);
        }

        [Test]
        public void TheValidatorGetsTheConnectionStringAsItsOneArgument()
        {
            // RBD.Validator's Main starts the check (and its log) only with exactly one argument.
            string log = Path.Combine(folder, "gia-validator-log.txt");
            Assert.IsTrue(File.Exists(log), output);
            StringAssert.Contains("Validation started", File.ReadAllText(log));
        }
    }
}
