/*
 * Check returns nothing, so its findings must be reported some other way. Name labels the checker.
 */
namespace RBD.Client.Services.Import.DataSource.FormatCheckers.Base
{
    public interface IFormatChecker
    {
        void Check();
        string Name { get; }
    }
}
