using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Окно дублей участника: записи, помеченные дублями этого участника.
    /// </summary>
    public interface IParticipantDublicates : IView
    {
        IList<ParticipantDublicationItemExt> Doubles { set; }
    }
}
