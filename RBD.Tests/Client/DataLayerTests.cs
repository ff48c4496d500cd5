/*
 * Checks the client's data-layer helpers without any database set up by the tests. They cover
 * loading a user key into the container's key, the serializer's text and byte forms, zip packing,
 * splitting SQL scripts on GO, and document, name and year validation. The first test resolves the
 * serializer and the key from the shared container and expects the same key instance on a second
 * resolve, so later resolves see the loaded values. The zip test works in its own temporary folder
 * and deletes it in finally, whatever the assertions do.
 */
using System;
using System.IO;
using System.Linq;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Nested;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Client
{
    [TestFixture]
    public class DataLayerTests
    {
        /// <summary>
        /// The user key as UserKeyService loads it: text from the serializer, deserialized and
        /// handed to the container's key.
        /// </summary>
        [Test]
        public void StoredKeyTextLoadsIntoTheContainersKeyWithItsLevel()
        {
            var serializer = WinsdorContainer.GetContainer.Resolve<ISerializer>();
            // Region 34 with an MSU part and no school part; the checks below expect this key to
            // be an MSU key and neither of the other two kinds.
            var stored = new KeyCode(34, Guid.NewGuid(), new GovernmentKeyDto { DtoID = Guid.NewGuid(), GovernmentCode = 5 });
            // The serialized bytes are turned into Base64 text, and DeserializeFromText reads that
            // text back.
            var text = Convert.ToBase64String(serializer.Serialize(stored));

            var key = WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            Assert.IsTrue(key.Load(serializer.DeserializeFromText<KeyCode>(text)));

            // A second resolve returns the same instance, so the values loaded here are what a
            // later resolve sees.
            Assert.AreSame(key, WinsdorContainer.GetContainer.Resolve<IKeyCode>());
            Assert.AreEqual(34, key.RegionCode);
            Assert.IsTrue(key.IsMoyo);
            Assert.IsFalse(key.IsValnoren || key.IsSchool);
            Assert.AreEqual(stored.MOYO.DtoID, key.MOYOId);
        }

        [Test]
        public void KeyLoadRefusesEmptyAndSchoolKeysWithoutGovernment()
        {
            // One fresh key gets three refused loads: null, an empty key, and a school key with a
            // null MSU part. After them the key must still be empty.
            var key = new KeyCode();
            Assert.IsFalse(key.Load(null));
            Assert.IsFalse(key.Load(new KeyCode()));
            Assert.IsFalse(key.Load(new KeyCode(34, Guid.NewGuid(), null, new SchoolKeyDto { DtoID = Guid.NewGuid() })));
            Assert.IsTrue(key.IsEmpty);
        }

        [Test]
        public void ArraysSerializeToXmlTextAndObjectsToBytes()
        {
            var serializer = new ClientSerializer();
            // An array goes through the overload that returns text, and the asserts search that
            // text as XML.
            var xml = serializer.Serialize(new[] { new GovernmentKeyDto { GovernmentCode = 7, GovernmentName = "МСУ 7" } });
            StringAssert.Contains("<GovernmentCode>7</GovernmentCode>", xml);
            StringAssert.Contains("МСУ 7", xml);

            // A single object goes through the byte overload, and Deserialize must return the same
            // string.
            byte[] bytes = serializer.Serialize("журнал импорта");
            Assert.AreEqual("журнал импорта", serializer.Deserialize<string>(bytes));
        }

        [Test]
        public void CompressPacksFilesAndDeletesThemExceptKeptOnes()
        {
            // A unique folder for each run keeps this run's files apart from those of any other
            // run.
            var folder = Path.Combine(Path.GetTempPath(), "rbd-zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var entity = Path.Combine(folder, "77_Stations.cs_");
                var dictionary = Path.Combine(folder, "77_Subjects.cs_");
                File.WriteAllText(entity, "station");
                File.WriteAllText(dictionary, "subject");
                var zip = new ZipCompressFiles();

                // The last argument names the file to keep: both files go into ppe.zip, the entity
                // file is deleted and the dictionary file stays.
                zip.Compress(new[] { entity, dictionary }, folder, "ppe.zip", dictionary);

                Assert.IsFalse(File.Exists(entity));
                Assert.IsTrue(File.Exists(dictionary));
                var unpacked = Path.Combine(folder, "out");
                // UnZipFiles returns true on success, and the unpacked copy of the deleted file
                // must hold its original text.
                Assert.IsTrue(zip.UnZipFiles(Path.Combine(folder, "ppe.zip"), unpacked));
                Assert.AreEqual("station", File.ReadAllText(Path.Combine(unpacked, "77_Stations.cs_")));

                // A text file with a .zip name must make UnZipFiles return false.
                File.WriteAllText(Path.Combine(folder, "broken.zip"), "not a zip");
                Assert.IsFalse(zip.UnZipFiles(Path.Combine(folder, "broken.zip"), unpacked));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Test]
        public void ScriptSplitsOnGoLinesOnly()
        {
            // The comment line that mentions go must stay at the head of the second batch, and the
            // whole script must give two batches, the first with no trailing line break.
            var batches = SqlUtils.SplitSqlScript("CREATE TABLE t (Id INT)\r\nGO\r\n-- go on\r\nINSERT INTO t VALUES (1)\r\n  go  \r\nGO\r\n").ToArray();

            Assert.AreEqual(2, batches.Length);
            Assert.AreEqual("CREATE TABLE t (Id INT)", batches[0]);
            StringAssert.StartsWith("-- go on", batches[1]);
        }

        [Test]
        public void DocumentIsTrimmedAndGetsTheFixedSeriesOfItsType()
        {
            // Only the type code is set, and it alone decides the fixed series asserted below.
            var refugeeCertificate = new RbdcDocumentTypes { DocumentTypeCode = (int)DocumentTypes.VremennoeUbezhische };
            // The series is a single blank and the number has blanks on both sides.
            var document = new Document(refugeeCertificate, " ", " 123456 ");

            // Both fields are read only after PreSaveModifications has run.
            document.PreSaveModifications();

            Assert.AreEqual("ВУ", document.DocumentSeries);
            Assert.AreEqual("123456", document.DocumentNumber);
        }

        [Test]
        public void PassportNeedsFourDigitSeriesAndSixDigitNumber()
        {
            var passport = new RbdcDocumentTypes { DocumentTypeCode = (int)DocumentTypes.Passport };

            Assert.IsEmpty(new Document(passport, "4510", "123456").CheckDocument(true));
            // "45 10" fails the four-digit series and "12345" fails the six-digit number, one
            // message each, so there are two messages in all.
            Assert.AreEqual(2, new Document(passport, "45 10", "12345").CheckDocument(true).Count());
            // With no document type, that message is the only one returned, and no series or
            // number fault is reported.
            CollectionAssert.AreEqual(new[] { "Не указан тип документа" }, new Document(null, "1", "2").CheckDocument(true));
        }

        [Test]
        public void FioAndYearValidatorsReportTheFirstFault()
        {
            var fio = new FioValidator();
            // A null patronymic passes.
            Assert.IsNull(fio.Validate(new Fio("Иванов", "Иван", null)));
            Assert.AreEqual("имя не заполнено", fio.Validate(new Fio("Иванов", " ", "Иванович")));
            StringAssert.StartsWith("недопустимый символ", fio.Validate(new Fio("Иванов#", "Иван", null)));

            var year = new YearValidator();
            // Validate is given both ints and strings: a four-digit year and an empty string pass,
            // while a two-digit string and next year do not.
            Assert.IsNull(year.Validate(1975));
            Assert.IsNull(year.Validate(""));
            Assert.IsNotNull(year.Validate("75"));
            Assert.IsNotNull(year.Validate(DateTime.Now.Year + 1));
        }
    }
}
