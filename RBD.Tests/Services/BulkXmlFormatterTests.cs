/*
 * Checks how ParticipantsXmlFormatter turns each column type of one data row into bulk XML text.
 * Row builds a one-row DataTable and returns a reader already positioned on that row, and the test
 * asks FormatValue for each column by its ordinal.
 */
using System;
using System.Data;
using NUnit.Framework;
using RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters;

namespace RBD.Tests.Services
{
    [TestFixture]
    public class BulkXmlFormatterTests
    {
        /// <summary>
        /// Column order fixes the ordinals 0 to 6 used in the asserts; the last column gets DBNull
        /// to cover the NULL case.
        /// </summary>
        private static IDataReader Row()
        {
            var table = new DataTable();
            table.Columns.Add("BirthDay", typeof(DateTime));
            table.Columns.Add("CreateDate", typeof(DateTime));
            table.Columns.Add("Surname", typeof(string));
            table.Columns.Add("Mark", typeof(decimal));
            table.Columns.Add("SchoolID", typeof(Guid));
            table.Columns.Add("IsDeleted", typeof(bool));
            table.Columns.Add("Patronymic", typeof(string));
            // The text value mixes an apostrophe, angle brackets and an ampersand so every one of
            // those escapes is checked at once.
            table.Rows.Add(new DateTime(2008, 3, 9, 0, 0, 0), new DateTime(2026, 5, 25, 13, 45, 7), "О'Нил <Ли> & Co",
                12.5m, new Guid("6f9619ff-8b86-d011-b42d-00c04fc964ff"), true, DBNull.Value);
            var reader = table.CreateDataReader();
            // Moves onto the only row; without this call the reader would still stand before the
            // first record.
            reader.Read();
            return reader;
        }

        // The participants' export writes the birth date as a date only; every other field keeps the
        // standard form of the bulk XML: dates with time, XML-escaped text, invariant numbers,
        // true/false, and nothing for NULL.
        [Test]
        public void ParticipantsFormatter_BirthDayAsDate_OtherFieldsInTheStandardForm()
        {
            var formatter = new ParticipantsXmlFormatter();
            var record = Row();

            Assert.That(formatter.FormatValue(record, 0), Is.EqualTo("2008-03-09"));
            // Only BirthDay at ordinal 0 drops the time; this DateTime column keeps hours, minutes
            // and seconds.
            Assert.That(formatter.FormatValue(record, 1), Is.EqualTo("2026-05-25T13:45:07"));
            Assert.That(formatter.FormatValue(record, 2), Is.EqualTo("О&apos;Нил &lt;Ли&gt; &amp; Co"));
            Assert.That(formatter.FormatValue(record, 3), Is.EqualTo("12.5"));
            Assert.That(formatter.FormatValue(record, 4), Is.EqualTo("6f9619ff-8b86-d011-b42d-00c04fc964ff"));
            Assert.That(formatter.FormatValue(record, 5), Is.EqualTo("true"));
            Assert.That(formatter.FormatValue(record, 6), Is.Empty);
        }
    }
}
