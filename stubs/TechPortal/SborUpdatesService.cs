// Stand-in for the tech portal's update service: ISborUpdates over a folder of update packages (the updater's -p
// format: a zip with version.txt, the version as the updater stores it, e.g. 1806). A package is known by a Guid
// made from its file name.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using RBD.Client.SborWebService;
using FileInfo = RBD.Client.SborWebService.FileInfo;

namespace TechPortal
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SborUpdatesService : ISborUpdates
    {
        private readonly string login;
        private readonly string password;

        public SborUpdatesService(string login, string password, string folder)
        {
            this.login = login;
            this.password = password;
            Folder = Path.GetFullPath(folder);
        }

        public string Folder { get; private set; }

        /// <summary>The account's credential; null (the client's "not authorized") for any other.</summary>
        public NetworkCredential Connect(string login, string password)
        {
            bool accepted = login == this.login && password == this.password;
            Console.WriteLine("Connect {0}: {1}", login, accepted ? "accepted" : "refused");
            return accepted ? new NetworkCredential(login, password) : null;
        }

        public void Disconnect()
        {
        }

        /// <summary>
        /// The newest package above the application's version (18.05 is package version 1805); null if there is none.
        /// </summary>
        public FileInfo CheckLastVersion(decimal versionApplication, decimal versionDatabase)
        {
            var newest = Packages().Where(p => p.Item2 > versionApplication * 100).OrderByDescending(p => p.Item2).FirstOrDefault();
            Console.WriteLine("CheckLastVersion {0}: {1}", versionApplication, newest == null ? "none" : newest.Item1);
            return newest == null ? null : Describe(newest.Item1, newest.Item2);
        }

        public FileInfo GetFileInfo(Guid id)
        {
            var package = Packages().FirstOrDefault(p => IdOf(p.Item1) == id);
            return package == null ? null : Describe(package.Item1, package.Item2);
        }

        public byte[] ReceiveFile(Guid id, long startPosition, long size)
        {
            var package = Packages().FirstOrDefault(p => IdOf(p.Item1) == id);
            if (package == null)
                throw new FaultException("No package " + id);
            using (var stream = File.OpenRead(package.Item1))
            {
                stream.Position = startPosition;
                var block = new byte[Math.Max(0, Math.Min(size, stream.Length - startPosition))];
                int read = 0;
                while (read < block.Length)
                    read += stream.Read(block, read, block.Length - read);
                return block;
            }
        }

        /// <summary>The folder's packages with their versions (files that are no zip or have no version.txt aside).</summary>
        private Tuple<string, int>[] Packages()
        {
            return Directory.GetFiles(Folder).Select(f => Tuple.Create(f, VersionOf(f))).Where(p => p.Item2 > 0).ToArray();
        }

        private static int VersionOf(string path)
        {
            try
            {
                using (var zip = ZipFile.OpenRead(path))
                {
                    var entry = zip.GetEntry("version.txt");
                    if (entry == null)
                        return 0;
                    using (var reader = new StreamReader(entry.Open()))
                    {
                        int version;
                        return int.TryParse(reader.ReadToEnd().Trim(), out version) ? version : 0;
                    }
                }
            }
            catch (InvalidDataException)
            {
                return 0;
            }
        }

        private static Guid IdOf(string path)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Path.GetFileName(path))));
        }

        /// <summary>What the client reads: the id, name, size, MD5 (hex, as CryptoService compares it) and version.</summary>
        private static FileInfo Describe(string path, int version)
        {
            byte[] content = File.ReadAllBytes(path);
            using (var md5 = MD5.Create())
                return new FileInfo
                {
                    ID = version,
                    UniqueID = IdOf(path),
                    FileName = Path.GetFileName(path),
                    Size = content.Length,
                    CRC = string.Concat(md5.ComputeHash(content).Select(b => b.ToString("x2"))),
                    Version = version.ToString()
                };
        }
    }
}
