/*
 * Defines an attribute with no data, so it works purely as a presence marker.
 */
using System;

namespace TELBETEC.Common.Attributes
{
    public class ExamFormatCodeForRussian : System.Attribute
    {
        public ExamFormatCodeForRussian()
        {
        }
    }
}
