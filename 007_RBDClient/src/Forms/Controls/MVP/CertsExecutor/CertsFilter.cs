/*
 * Certificate query executor that adds nothing of its own and hands both optional identifiers
 * straight to the CertsStandart base.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP.CertsExecutor
{
    public class CertsFilter : CertsStandart
    {
        public CertsFilter(Guid? government, Guid? yo)
            : base(government, yo)
        { }
    }
}
