/*
 * Adds a read-only ClassParallel of type RbdcClassParallels to an IRbdcDictionary.
 */
namespace RBD.Client.Domain.Base
{
    public interface IRbdcParallelDictionary : IRbdcDictionary
    {
        RbdcClassParallels ClassParallel { get; }
    }
}
