/*
 * Groups exam subjects and exam ids planned for one date and wave. All values arrive through the
 * constructor, and only WaveCode can change afterwards. Date parses the stored date text.
 * ToString, which SubjectsNames also returns, renders "date - subject, subject". Equality compares
 * all four fields, while the hash uses the exam ids only.
 */
namespace RBD.Client.Common.Entity
{
#region Using

using System;
using System.Linq;
using System.Text;
using RBD.Common.Extensions;

#endregion

public class PlanningExamDate : IEquatable<PlanningExamDate>
{
    private int waveCode;

    private string examDate;

    private string[] subjects;

    private int[] examGlobalId;

    public PlanningExamDate(string examDate, int waveCode, string[] subjects, int[] examGlobalId)
    {
        WaveCode = waveCode;
        ExamDate = examDate;
        Subjects = subjects;
        ExamGlobalID = examGlobalId;
    }

    public int WaveCode
    {
        get
        {
            return waveCode;
        }

        set
        {
            waveCode = value;
        }
    }

    private string ExamDate
    {
        get
        {
            return examDate;
        }

        set
        {
            examDate = value;
        }
    }

    private string[] Subjects
    {
        get
        {
            return subjects;
        }

        set
        {
            subjects = value;
        }
    }

    public int[] ExamGlobalID
    {
        get
        {
            return examGlobalId;
        }

        private set
        {
            examGlobalId = value;
        }
    }

    public DateTime Date
    {
        get
        {
            DateTime date;
            // Text that cannot be parsed falls back to the current moment, so Date may differ
            // between reads.
            if (DateTime.TryParse(examDate, out date))
            {
                return date;
            }

            return DateTime.Now;
        }
    }

    public string SubjectsNames
    {
        get
        {
            return ToString();
        }
    }

    public bool Equals(PlanningExamDate obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Object.Equals on arrays compares references. Two instances built from separate arrays
        // with the same contents are therefore unequal.
        return Equals(obj.examDate, examDate) && Equals(obj.subjects, subjects)
               && Equals(obj.examGlobalId, examGlobalId) && obj.WaveCode == WaveCode;
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        foreach (var item in Subjects)
        {
            builder.Append(item + ", ");
        }

        // Each subject is followed by ", ". Trim removes the last space and TrimEnd the last
        // comma, so ["A", "B"] becomes "A, B". An empty array leaves "date - ".
        return string.Format("{0} - {1}", Date.ToShortDate(), builder.ToString().Trim().TrimEnd(new[] { ',' }));
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != typeof(PlanningExamDate))
        {
            return false;
        }

        return Equals((PlanningExamDate)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Mixes each exam id into the seed. For ids [1], the result is 398 + ((398*397) ^ 1) =
            // 398 + 158007 = 158405. Equal objects share the same id array, so they hash the same.
            int result = 398;

            foreach (var item in ExamGlobalID)
            {
                result += result * 397 ^ item.GetHashCode();
            }

            return result;
        }
    }
}
}
