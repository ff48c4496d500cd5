/*
 * Runs the local TechPortal executable under mono on a free loopback port, serving packages from a
 * temporary folder, and drives TechPortalClient against it through a proxy object created in a
 * second AppDomain whose configuration file is the client's. The test writes two zip packages,
 * signs in with a wrong and then the right password, asks for a package newer than a given version
 * and downloads it, comparing the bytes with the file written. After each test the process is
 * killed and the folder deleted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using RBD.Client.Services.TechnicalPortal;

namespace RBD.Tests.Services
{
    /// <summary>
    /// TechPortalClient against the tech portal stand-in (stubs/TechPortal) on this machine, with the client's own
    /// endpoint (RBD.Client.exe.config, read in a domain of its own): sign-in, the check for a newer package, its
    /// download in blocks.
    /// </summary>
    [TestFixture]
    public class TechPortalClientTests
    {
        private string folder;
        private Process portal;
        private string server;

        [SetUp]
        public void StartPortal()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-techportal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // portal process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = "127.0.0.1:" + port;
            string exe = Path.Combine(FreshLocalDatabase.FindClientFolder(), "..", "stubs", "TechPortal", "bin", "Debug", "TechPortal.exe");
            // The portal gets the port, the account the test signs in with and the folder the
            // packages are written to.
            portal = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} rbd_user s3cret \"{2}\"", exe, port, folder))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Reading the first output line waits until the portal has printed its start line, so
            // the test does not connect before that.
            StringAssert.StartsWith("tech portal stand-in at", portal.StandardOutput.ReadLine());
        }

        [TearDown]
        public void StopPortal()
        {
            // Waiting for exit after the kill lets the folder be deleted once the process is gone.
            portal.Kill();
            portal.WaitForExit();
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheNewerPackageIsFoundAndDownloaded_AWrongAccountIsRefused()
        {
            MakePackage("update-1805.patch", "1805", 10);
            // The newer package carries 150000 random bytes, so the download compares a sizeable
            // file.
            byte[] newer = MakePackage("update-1806.patch", "1806", 150000);

            var domain = AppDomain.CreateDomain("client", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RBD.Client.exe.config")
            });
            try
            {
                // The proxy lives in the other domain; only the result enum, strings and byte
                // arrays come back across the boundary.
                var client = (PortalClient)domain.CreateInstanceAndUnwrap(typeof(PortalClient).Assembly.FullName, typeof(PortalClient).FullName);

                Assert.AreEqual(TechPortalResult.NotAutorized, client.SignIn(server, "rbd_user", "wrong"));
                Assert.AreEqual(TechPortalResult.Ok, client.SignIn(server, "rbd_user", "s3cret"));
                // With version 18.05 the client is offered the 1806 package, not the 1805 one.
                Assert.AreEqual("1806 update-1806.patch", client.Check(18.05m));
                // The bytes must equal the whole zip file as written, not just its entries.
                CollectionAssert.AreEqual(newer, client.Download());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// The random content is seeded by the size, so a given size always yields the same bytes;
        /// the returned bytes are the finished zip file.
        /// </summary>
        private byte[] MakePackage(string name, string version, int size)
        {
            string path = Path.Combine(folder, name);
            var content = new byte[size];
            new Random(size).NextBytes(content);
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ZipEntry("version.txt"));
                // Using the string length as the byte count holds because ASCII encodes one byte
                // per character.
                zip.Write(Encoding.ASCII.GetBytes(version), 0, version.Length);
                zip.PutNextEntry(new ZipEntry("program/blob.bin"));
                zip.Write(content, 0, content.Length);
            }
            return File.ReadAllBytes(path);
        }

        /// <summary>The client's calls, in the domain that reads the client's config.</summary>
        public class PortalClient : MarshalByRefObject
        {
            /// <summary>
            /// Held between calls, so SignIn must run before Check, and Check before Download.
            /// </summary>
            private TechPortalClient client;
            private RBD.Client.SborWebService.FileInfo found;

            public TechPortalResult SignIn(string server, string user, string password)
            {
                client = new TechPortalClient(server, user, password);
                return client.Authorize();
            }

            public string Check(decimal version)
            {
                found = client.CheckUpdate(version, version);
                // Null when the portal offers no newer package.
                return found == null ? null : found.Version + " " + found.FileName;
            }

            public byte[] Download()
            {
                return client.Download(found);
            }
        }
    }
}
