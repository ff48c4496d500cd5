/*
 * Adds per-school and per-government range lookups, plus IDisposable, to the code-range service.
 */
using System;
using RBD.Client.Domain;

namespace RBD.Client.Services.CodeRanges {
  public interface ICodeRangeOpusBlanksService : ICodeRangeService, IDisposable {
    RbdCodeRanges[] GetRangeForSchool( Guid schoolId );
    RbdCodeRanges[] GetRangesForGovernment( Guid governmentId );
  }
}

namespace RBD.Client.Services.CodeRanges 
{
  /// <summary>
  /// Returns the next blank code as a String, reports remaining and used counts as Int64, and lists
  /// the ranges for the printing house.
  /// </summary>
  public interface ICodeRangeService {
    #region Methods for OPUS-BL.2 040-2

        String GetNextBlankCode();
        Int64 GetRemainingCodes();
        Int64 GetUsedCodesCount();
        Domain.RbdCodeRanges[] GetRangeForPrintingHouse();
    #endregion
  }
}
