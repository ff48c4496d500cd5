/*
 * Check view contract. The caller writes status and category lists, then reads the selected
 * statuses, categories, schools and check date. It reads or writes four option flags and the
 * result list, and handles show, block, unblock and participant-info events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Controls.Planning.FilterControls;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IReregistractionCheck : IView
    {
        /// <summary>
        /// Exposes the concrete PPEControl type rather than an interface, so implementations depend
        /// on that class.
        /// </summary>
        PPEControl PpeControl
        {
            get;
        }

        List<Guid> SelectedSchools
        {
            get;
        }

        bool ShowAdditionalWaveOnly
        {
            get;
            set;
        }

        bool DontShowBlocked
        {
            get;
            set;
        }

        DateTime CheckDate
        {
            get;
        }

        List<INameEntity<String>> Statuses
        {
            set;
        }

        /// <summary>
        /// String keys here match the INameEntity&lt;String&gt; keys of Statuses, as the int list
        /// matches ParticipiantCategories.
        /// </summary>
        List<String> SelectedStatuses
        {
            get;
        }

        List<INameEntity<int>> ParticipiantCategories
        {
            set;
        }

        List<int> ParticipiantCategorySelected
        {
            get;
        }

        IList<ReregistrationCheckEntity> ReregistrationList
        {
            get;
            set;
        }

        List<ReregistrationCheckEntity> SelectedReregistrationList
        {
            get;
        }

        Boolean WithHumanTestOnly
        {
            get;
            set;
        }

        Boolean WithFbsCertOnly
        {
            get;
            set;
        }

        event EventHandler ShowData;
        event EventHandler Block;
        event EventHandler Unblock;
        /// <summary>
        /// Carries two Guid values in one CustomEventArgsSecondArgument.
        /// </summary>
        event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> ShowParticipantInfo;

    }
}
