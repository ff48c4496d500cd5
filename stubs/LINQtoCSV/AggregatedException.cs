// Stand-in for LINQtoCSV (not served here): the exception a read throws when lines could not
// be parsed. Written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LINQtoCSV
{
    /// <summary>All the errors of one read, raised together after the last line.</summary>
    public class AggregatedException : Exception
    {
        public AggregatedException(string fileName, IList<Exception> innerExceptions)
            : base(string.Format("{0}: {1} error(s): {2}", fileName, innerExceptions.Count,
                string.Join("; ", innerExceptions.Select(e => e.Message).ToArray())),
                innerExceptions.FirstOrDefault())
        {
            InnerExceptionsList = new List<Exception>(innerExceptions);
        }

        public List<Exception> InnerExceptionsList { get; private set; }
    }
}
