/*
 * Empty subclass marked INull, used as the null-object card.
 */
using RBD.Client.Domain.Base;
using RBD.Common.Enums;


namespace RBD.Client.Common.Entity
{
    public class PPEWorkerCardEntityNull : PPEWorkerCardEntity, INull
    {
    }
}
