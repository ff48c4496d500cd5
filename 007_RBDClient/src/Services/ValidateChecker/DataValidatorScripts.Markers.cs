namespace RBD.Client.Services.ValidateChecker
{
    public static partial class DataValidatorScripts
    {
        /// <summary>
        /// Clears the deletion markers (IsDeleted = 1) that the import leaves: ValidatorChecker's statements, '^'-separated.
        /// </summary>
        public static readonly string BreakMarkers = ValidatorChecker.BreakMarkers_Query;
    }
}
