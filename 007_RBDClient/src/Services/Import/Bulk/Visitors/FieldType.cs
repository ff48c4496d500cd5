/*
 * Marks a field as either Nullable or Required for the bulk-import visitors.
 */
namespace RBD.Client.Services.Import.Bulk.Visitors
{
    public enum FieldType
    {
        Nullable,
        Required
    }
}
