/*
 * Pairs an exam date string with an ExamType and gives them value equality, so instances can serve
 * as keys. ToString writes them as "date_type", and the single-string constructor splits that form
 * back into its two parts.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    [Serializable]
    public class ExamDateType : IEquatable<ExamDateType>
    {
        private string m_ExamDate;
        private ExamType m_ExamType;

        public string ExamDate
        {
            get { return m_ExamDate; }
            set { m_ExamDate = value; }
        }

        public ExamType ExamType
        {
            get { return m_ExamType; }
            set { m_ExamType = value; }
        }

        public ExamDateType(string examDate, ExamType examType)
        {
            ExamDate = examDate;
            ExamType = examType;
        }

        public ExamDateType(string value)
        {
            // Only a value that splits into exactly two parts is parsed; otherwise the constructor
            // returns early and both fields keep their defaults.
            string[] subValues = value.Split(new char[] { '_' });
            if (subValues.Length != 2) return;
            ExamDate = subValues[0];
            // Enum.Parse accepts either an enum member name or its numeric text, and throws on
            // anything else.
            ExamType = (ExamType)Enum.Parse(typeof(ExamType), subValues[1]);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as ExamDateType);
        }

        public bool Equals(ExamDateType other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two instances are equal only when both the date text (ordinal comparison) and the
            // exam type match, which agrees with the hash below combining the same two fields.
            return string.Equals(other.ExamDate, ExamDate) && other.ExamType == ExamType;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = 17;
                result = result * 37 + ExamDate.GetHashCode();
                result = result * 37 + ExamType.GetHashCode();
                return result;
            }
        }

        public override string ToString()
        {
            return string.Format("{0}_{1}", ExamDate, ExamType);
        }
    }
}
