/*
 * Duplicate-check modes numbered 1 to 9. NoCheck is 9, not 0, so default(DuplicateCheckType) is
 * not NoCheck.
 */
namespace RBD.Common.Enums
{
    public enum DuplicateCheckType
    {
        BySurnameAndDateOfBirth = 1,
        Check = 2,
        DATE_DOCUMENT = 3,
        Delete = 4,
        DeleteAll = 5,
        FIO_DATE = 6,
        FIO_DATE_DOCUMENT = 7,
        FIO_DOCUMENT = 8,
        NoCheck = 9
    }
}
