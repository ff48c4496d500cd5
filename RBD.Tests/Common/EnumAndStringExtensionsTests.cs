/*
 * Checks the extension helpers for enums, strings, lists and property expressions against a
 * private flags enum and a one-property row class. Each test only calls static helpers and
 * compares their results, so the tests share no state and may run in any order. The enum mixes
 * members that carry a Description, one member with no attribute, and one with a FieldValue and
 * the Gia9 marker. This lets the description, attribute and enum-list helpers each meet the
 * attribute case and the fallback case.
 */
using System;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;
using NUnit.Framework;
using RBD;
using RBD.Common.Attributes;
using RBD.Common.Enums;

namespace RBD.Tests.Common
{
    [TestFixture]
    public class EnumAndStringExtensionsTests
    {
        /// <summary>
        /// The values are powers of two, so First | Second is a combination that the description
        /// helpers must split into its set members. None is zero and carries a description of its
        /// own.
        /// </summary>
        [Flags]
        private enum Sample
        {
            [Description("нет")] None = 0,
            [Description("первый")] First = 1,
            Second = 2,
            /// <summary>
            /// Third is the only member with a FieldValue and the Gia9 marker, which the attribute
            /// tests read back.
            /// </summary>
            [FieldValue("third_key"), Gia9] Third = 4
        }

        private class Row
        {
            [Description("Код")] public int Code { get; set; }
        }

        [Test]
        public void GetDescription_UsesAttributeNameOrSetFlags()
        {
            Assert.AreEqual("первый", Sample.First.GetDescription());
            Assert.AreEqual("Second", Sample.Second.GetDescription());
            // In the combined value, First gives its description and Second falls back to its
            // name. The parts are joined with a comma and a space.
            Assert.AreEqual("первый, Second", (Sample.First | Sample.Second).GetDescription());
            // Zero sets no flag, yet GetFlagsDescription is expected to give None's own
            // description rather than an empty text.
            Assert.AreEqual("нет", Sample.None.GetFlagsDescription());
        }

        [Test]
        public void FlagsAttributesAndLists()
        {
            Assert.IsTrue((Sample.First | Sample.Third).ContainsFlag(Sample.Third));
            Assert.IsFalse(Sample.First.ContainsFlag(Sample.Second));
            Assert.IsFalse(Sample.None.AsBool());
            Assert.AreEqual("third_key", Sample.Third.GetFieldValue());
            Assert.IsTrue(Sample.Third.HasAttribute<Gia9Attribute>());
            Assert.IsTrue(DistribType.Gia9SelvoTor2016.HasAttribute<Gia9Attribute>());

            // There is one entry per member in declaration order, so index 3 is Third with value
            // 4. Third has no Description, so its name stands in.
            var list = typeof(Sample).ToEnumList();
            Assert.AreEqual(4, list.Count);
            Assert.AreEqual(4, list[3].Value);
            Assert.AreEqual("Third", list[3].Description);
        }

        [Test]
        public void ListToString_Forms()
        {
            var items = new[] { 1, 2 };
            // With no arguments each item is quoted. Passing true drops the quotes, and a suffix
            // string is appended to every item.
            Assert.AreEqual("'1', '2'", items.ListToString());
            Assert.AreEqual("1, 2", items.ListToString(true));
            Assert.AreEqual("a desc, b desc", new[] { "a", "b" }.ListToString(true, " desc"));
            Assert.AreEqual("1,2", items.ListToString(','));
            Assert.AreEqual("1; 2", StringExtension.ListToString(items, "; "));
        }

        [Test]
        public void To_EmptyOrBadTextGivesDefault()
        {
            // Empty text and text with a trailing letter both give default(int) instead of
            // throwing. Surrounding spaces are accepted.
            Assert.AreEqual(0, "".To<int>());
            Assert.AreEqual(0, "12a".To<int>());
            Assert.AreEqual(42, " 42 ".To<int>());
            Assert.AreEqual(Sample.Third, "Third".To<Sample>());
        }

        [Test]
        public void CharacterRules()
        {
            Assert.IsTrue("Иванов-Петров Иван".IsCyrillic());
            Assert.IsFalse("Ivanov".IsCyrillic());
            Assert.IsFalse("".IsCyrillic());
            // The expectations allow Latin and Cyrillic in separate hyphen-joined parts, as in a
            // Roman-numeral prefix, but not mixed within one part.
            Assert.IsTrue("АБ-12".IsDocSeries());
            Assert.IsTrue("XIV-АБ".IsDocSeries());
            Assert.IsFalse("AБ".IsDocSeries()); // латинская A с кириллической Б
            // The test expects the address with spaces to pass and a tab to fail.
            Assert.IsTrue("ул. Ленина, 5".IsAllCharsGt32());
            Assert.IsFalse("a\tb".IsAllCharsGt32());
            Assert.AreEqual("IIvanov", StringExtension.Transliterate("ИИванов"));
            // Both helpers read the member from the lambda: PropertyName returns its name, and
            // Description returns the Description attribute on the property.
            Assert.AreEqual("Code", TypeExtensions.PropertyName<Row>(r => r.Code));
            Assert.AreEqual("Код", TypeExtensions.Description<Row>(r => r.Code));
        }
    }
}
