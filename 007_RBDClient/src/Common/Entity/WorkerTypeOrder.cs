using System.ComponentModel;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// How the worker tree of the appointment screen is grouped (ToTreeList); the screen's radio
    /// group lists the members in this order and reads its index back as the member.
    /// </summary>
    public enum WorkerTypeOrder
    {
        [Description("По месту работы")] WorkPlace,
        [Description("По прикреплению к ППЭ")] Station,
        [Description("По должности")] Position,
        [Description("Списком")] Guid
    }
}
