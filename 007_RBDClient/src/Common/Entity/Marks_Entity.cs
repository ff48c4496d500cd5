/*
 * Gathers per-task check marks into one row per task number, holding two ordinary checks and one
 * third check side by side. GetMarkEnities builds the rows, and the ValNS properties turn a
 * missing mark into display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Consolidation;

namespace RBD.Client.Common.Entity
{
    public class MarksСEntity
    {
        public int TaskNumber { get; set; }
        public string TaskNumberS { get { return TaskNumber.ToString(); } }

        public string Protocol1 { get; set; }

        public string Val1 { get; set; }

        /// <summary>
        /// Returns "Нет" only when Protocol1 is set and Val1 is null or empty; otherwise it returns
        /// Val1 as is, which is null when no protocol was recorded. Val2S and Val3S apply the same
        /// rule to their slots.
        /// </summary>
        public string Val1S { get { return ((String.IsNullOrEmpty(Protocol1) == false) && (String.IsNullOrEmpty(Val1))) ? "Нет" : Val1; } }

        public string Protocol2 { get; set; }

        public string Val2 { get; set; }

        public string Val2S { get { return ((String.IsNullOrEmpty(Protocol2) == false) && (String.IsNullOrEmpty(Val2))) ? "Нет" : Val2; } }

        public string Protocol3 { get; set; }

        public string Val3 { get; set; }

        public string Val3S { get { return ((String.IsNullOrEmpty(Protocol3) == false) && (String.IsNullOrEmpty(Val3))) ? "Нет" : Val3; } }

        /// <summary>
        /// Marks whose ThirdCheck is false fill slots 1 and 2, with the smaller numeric protocol
        /// code in slot 1. Marks whose ThirdCheck is true go to slot 3, and a later one overwrites
        /// an earlier one.
        /// </summary>
        public static MarksСEntity[] GetMarkEnities(Marks_C[] marks_c)
        {
            var result = new HashSet<MarksСEntity>();

            foreach (var mark_c in marks_c)
            {
                // A linear search finds the row for the task, because the HashSet only holds
                // distinct MarksСEntity instances.
                var taskMarks = result.FirstOrDefault(x => x.TaskNumber == mark_c.TaskNumber);

                if (taskMarks == null)
                {
                    taskMarks = new MarksСEntity { TaskNumber = mark_c.TaskNumber };
                    result.Add(taskMarks);
                }

                if (mark_c.ThirdCheck == false)
                {
                    if (string.IsNullOrEmpty(taskMarks.Protocol1))
                    {
                        taskMarks.Protocol1 = mark_c.ProtocolCode;
                        taskMarks.Val1 = mark_c.MarkValue;
                    }
                    else
                    {
                        // Codes are trimmed and compared as ints via To<int>. With "12" in slot 1,
                        // an incoming "7" takes slot 1 and moves "12" to slot 2, while an incoming
                        // "20" goes straight to slot 2. A third ordinary mark for the same task
                        // replaces whatever slot 2 held.
                        if (mark_c.ProtocolCode.Trim().To<int>() < taskMarks.Protocol1.Trim().To<int>())
                        {
                            var buffer = taskMarks.Protocol1;
                            var buffer2 = taskMarks.Val1;

                            taskMarks.Protocol1 = mark_c.ProtocolCode;
                            taskMarks.Val1 = mark_c.MarkValue;

                            taskMarks.Protocol2 = buffer;
                            taskMarks.Val2 = buffer2;
                        }
                        else
                        {
                            taskMarks.Protocol2 = mark_c.ProtocolCode;
                            taskMarks.Val2 = mark_c.MarkValue;
                        }
                    }
                }
                else
                {
                    taskMarks.Protocol3 = mark_c.ProtocolCode;
                    taskMarks.Val3 = mark_c.MarkValue;
                }

            }

            // Rows come back in ascending task number order.
            return result.OrderBy(x => x.TaskNumber).ToArray();
        }

    }

}
