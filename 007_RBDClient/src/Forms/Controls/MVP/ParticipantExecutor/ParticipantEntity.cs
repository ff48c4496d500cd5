/*
 * Selectable participant row keyed by Guid that can be cloned.
 */
using System;
using RBD.Client.Domain.Base;
using RBD.Client.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    public class ParticipantEntity :
        BaseGuidKey<ParticipantEntity>, ICloneable, IChooseExtension
    {
        public override Guid Id { get; set; }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: value fields are copied, while reference
            // fields still point at the same objects.
            return MemberwiseClone();
        }

        /// <summary>Выбрать запись.</summary>
        public bool Choose { get; set; }
    }
}
