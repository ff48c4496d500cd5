/*
 * Runs the integrity check on the base fixture's database, to which Fill adds a category, one
 * station and two 2×2 auditoriums, one with all four places and one with three. Two tests drive
 * the check through its view, clicking the start button while the view is on a form and reading
 * the result box; the third writes expert subjects straight to the database and calls
 * MissedSubjects.Check and then Correct. The tests assert the result lines, their colours and that
 * no messages appear.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Reporting.IntegrityControl;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.Reporting
{
    /// <summary>
    /// The integrity check («Начать проверку» on IntegrityViewControl, as ContentForm opens it for the Controls node) on a
    /// fresh local database with a PPE of two 2×2 auditoriums, one of them with three places.
    /// </summary>
    [TestFixture]
    public class IntegrityCheckTests : CollectDatabase
    {
        protected override void Fill(FbConnection connection)
        {
            // The category the valid-credit check names (a user's database holds the dictionaries).
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (1, 1, 'Выпускник')");
            var station = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 1201, 'ППЭ 1201', 'ул. Школьная, 1', @p2, 0, 0, 0, 1, 0, CURRENT_TIMESTAMP, 1)", station, Area, Government);
            // Auditorium codes become "0104" and "0103". Both have RowsCount 2 and ColsCount 2,
            // four positions, so the three-place one has one place fewer than its structure: the
            // single auditorium the check reports.
            foreach (var places in new[] { 4, 3 })
            {
                var auditorium = Guid.NewGuid();
                Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, DeleteType, ExamForm, VideoControl, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'Ауд.', 2, 2, 0, 1, 0, CURRENT_TIMESTAMP, 1)", auditorium, station, "010" + places);
                // place / 2 + 1 and place % 2 + 1 fill the grid row by row: 0→(1,1), 1→(1,2),
                // 2→(2,1), 3→(2,2); the three-place room lacks (2,2).
                for (var place = 0; place < places; place++)
                    Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, IsBad, PlaceType, REGION) VALUES (@p0, @p1, @p2, @p3, 0, 0, 1)", Guid.NewGuid(), auditorium, place / 2 + 1, place % 2 + 1);
            }
        }

        [Test]
        public void TheAuditoriumWithAPlaceMissingIsListedAndTheCheckRunsToItsEnd()
        {
            var view = (IntegrityViewControl)new IntegrityViewPresenter(typeof(IntegrityViewControl)).CurrentView;
            string result = null;
            // The result is read inside the callback, while the view is on the form; OnForm
            // returns the messages shown meanwhile, which must be empty.
            var messages = OnForm(view, () =>
            {
                Click(view, "bt_Start");
                result = view.Controls.Find("rtb_Result", true).Single().Text;
            });

            CollectionAssert.IsEmpty(messages);
            // Each result line ends with "\n"; the final EndsWith shows the check reached its last
            // line.
            StringAssert.Contains("> [13] 1 - количество аудиторий, у которых количество мест не совпадает со структурой\n", result);
            StringAssert.Contains("Версия БД и клиента соответствуют.\n", result);
            StringAssert.EndsWith("Проверка завершена\n", result);
        }

        /// <summary>
        /// An expert qualified for two related subjects (names sharing their first 8 characters) with different check
        /// forms misses the third related subject once: it is counted once, and «Исправить» links it once.
        /// </summary>
        [Test]
        public void AnExpertsMissedSubjectIsCountedAndLinkedOnce()
        {
            // The same database Fill wrote (LOCALDB.FDB in Folder); Item2 is its connection
            // string.
            string database = FreshLocalDatabase.LocalXmlSettings(Path.Combine(FreshLocalDatabase.FindClientFolder(), "local.xml"), Path.Combine(Folder, "LOCALDB.FDB")).Item2;
            using (var connection = new FbConnection(database))
            {
                connection.Open();
                var expert = Guid.NewGuid();
                // Subjects 9, 29 and 39 share their first 8 characters. The expert has 9 with
                // CheckForm 0 and 29 with CheckForm 1 but not 39, so each existing link points at
                // the same missing subject.
                foreach (var subject in new[] { Tuple.Create(9, "Английский язык"), Tuple.Create(29, "Английский язык (устно)"), Tuple.Create(39, "Английский язык (доп.)") })
                    Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode, SchemeVersionID) VALUES (@p0, @p1, 4, 1)", subject.Item1, subject.Item2);
                Exec(connection, "INSERT INTO rbd_ExpertsSubjects (ID, SubjectCode, ExpertID, CheckForm, REGION) VALUES (@p0, 9, @p1, 0, 1)", Guid.NewGuid(), expert);
                Exec(connection, "INSERT INTO rbd_ExpertsSubjects (ID, SubjectCode, ExpertID, CheckForm, REGION) VALUES (@p0, 29, @p1, 1, 1)", Guid.NewGuid(), expert);
            }

            bool haserror;
            // haserror is required by the signature but not asserted.
            StringAssert.Contains("1 - пропущено предметных специализаций экспертов", MissedSubjects.Check(out haserror));
            MissedSubjects.Correct();
            using (var connection = new FbConnection(database))
            {
                connection.Open();
                // Exactly one row for subject 39 after Correct: adding a link per existing subject
                // would leave 2.
                using (var command = new FbCommand("SELECT count(*) FROM rbd_ExpertsSubjects WHERE SubjectCode = 39", connection))
                    Assert.AreEqual(1, Convert.ToInt32(command.ExecuteScalar()));
            }
        }

        /// <summary>
        /// The failed check's line is red, the lines the check writes after it keep the box's colour.
        /// </summary>
        [Test]
        public void OnlyTheFailedChecksLineIsRed()
        {
            var view = (IntegrityViewControl)new IntegrityViewPresenter(typeof(IntegrityViewControl)).CurrentView;
            var box = (RichTextBox)view.Controls.Find("rtb_Result", true).Single();
            // Selects the first ordinal occurrence of the text and reads its colour; the text must
            // be in the box, since Select rejects the -1 that IndexOf returns otherwise.
            Func<string, System.Drawing.Color> colour = text =>
            {
                box.Select(box.Text.IndexOf(text, StringComparison.Ordinal), text.Length);
                return box.SelectionColor;
            };
            // Defaults let the callback assign them; they are compared only after OnForm returns.
            System.Drawing.Color failed = default(System.Drawing.Color), after = failed, end = failed, plain = failed;
            var messages = OnForm(view, () =>
            {
                Click(view, "bt_Start");
                failed = colour("1 - количество аудиторий, у которых количество мест не совпадает со структурой");
                after = colour("Версия БД и клиента соответствуют.");
                end = colour("Проверка завершена");
                // The box's ForeColor is the colour the lines after the failed one must keep.
                plain = box.ForeColor;
            });

            CollectionAssert.IsEmpty(messages);
            Assert.AreEqual(System.Drawing.Color.Red, failed);
            Assert.AreEqual(plain, after);
            Assert.AreEqual(plain, end);
        }
    }
}
