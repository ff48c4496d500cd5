/*
 * Distribution view contract: the caller reads the exam filter, reads or sets SpecialSeatsOnly,
 * handles OnDistributionShow and writes the ClassDistributionEntity list back.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IParticipantDistributionPlanView : IView
    {
        IExamMainControl ExamFilter
        {
            get;
        }

        IList<ClassDistributionEntity> ParticipantsMatrix
        {
            set;
        }

        Boolean SpecialSeatsOnly
        {
            get;
            set;
        }

        event EventHandler OnDistributionShow;
    }
}
