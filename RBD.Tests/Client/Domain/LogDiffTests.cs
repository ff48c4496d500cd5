using System;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;
using System.Linq;
using NUnit.Framework;
using RBD.Client.Domain.Logging;

namespace RBD.Tests.Client.Domain
{
    /// <summary>
    /// Change-history diffs of a flags property: one line per flag that changed, with the flag's
    /// description and its old and new state as the client writes booleans.
    /// </summary>
    [TestFixture]
    public class LogDiffTests
    {
        [Flags]
        public enum Marks
        {
            [Description("Первый")] First = 1,
            [Description("Второй")] Second = 2,
            [Description("Третий")] Third = 4
        }

        public class MarkedLog : BaseLogEntity
        {
            [Description("Отметки")]
            public Marks Marks { get; set; }
        }

        [Test]
        public void OnlyChangedFlagsGiveDiffLines()
        {
            var method = DiffMethodFactory<MarkedLog>.Get(typeof(MarkedLog).GetProperty("Marks"));

            var diffs = method.Diff(new MarkedLog { Marks = Marks.First | Marks.Second },
                                    new MarkedLog { Marks = Marks.Second | Marks.Third }).ToList();

            Assert.AreEqual(2, diffs.Count);
            Assert.AreEqual("Первый", diffs[0].Field);
            Assert.AreEqual("Да", diffs[0].OldValue);
            Assert.AreEqual("Нет", diffs[0].NewValue);
            Assert.AreEqual("Третий", diffs[1].Field);
            Assert.AreEqual("Нет", diffs[1].OldValue);
            Assert.AreEqual("Да", diffs[1].NewValue);
        }
    }
}
