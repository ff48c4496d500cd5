/*
 * Collects refusals to appoint workers as triples of exam, worker and reason, and turns them into
 * one message. The message starts with a heading line. Each exam then gets a line with its subject
 * and date, and each reason under it an indented line listing workers' Fio values. HasError lets a
 * caller skip the message when nothing was added; GetMessage on an empty list returns the heading
 * line alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    /// <summary>
    /// Отказы в назначении работников при ручном назначении: собирает их по экзаменам и причинам
    /// и отдает одним сообщением (экзамен, причина, работники через запятую; повторы убираются).
    /// </summary>
    public class WorkerAppointErrorManager
    {
        private readonly List<System.Tuple<DatExams, WorkersAppointmentEntity, string>> _errors =
            new List<System.Tuple<DatExams, WorkersAppointmentEntity, string>>();

        public void Add(DatExams exam, WorkersAppointmentEntity worker, string error)
        {
            _errors.Add(System.Tuple.Create(exam, worker, error));
        }

        public bool HasError()
        {
            return _errors.Any();
        }

        public string GetMessage()
        {
            var lines = new List<string> { "Невозможно назначить работников:" };
            // LINQ GroupBy keeps groups in the order each exam, and each reason within it, was
            // first added.
            foreach (var byExam in _errors.GroupBy(x => x.Item1))
            {
                lines.Add(string.Format("{0} ({1}):", byExam.Key.SubjectCode.SubjectName, byExam.Key.ExamDate.ToDateString()));
                foreach (var byError in byExam.GroupBy(x => x.Item3))
                {
                    // Distinct drops repeats of the same worker refused twice for one reason on
                    // one exam. For example, adds (A, r), (A, r), (B, r) give "  r: A, B".
                    var workers = byError.Select(x => x.Item2.Fio).Distinct().ToArray();
                    lines.Add(string.Format("  {0}: {1}", byError.Key, string.Join(", ", workers)));
                }
            }
            // Lines are joined with "\n" only.
            return string.Join("\n", lines.ToArray());
        }
    }
}
