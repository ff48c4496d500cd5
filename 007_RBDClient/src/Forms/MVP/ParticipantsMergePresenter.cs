/*
 * Opens the duplicate search-and-merge child form. It passes the optional government and school
 * ids to the inner ParticipantsDoublesMergePresenter before that presenter's view becomes the
 * form's content.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.MVP
{
    class ParticipantsMergePresenter : StandartChildFormPresenter
    {
        public ParticipantsMergePresenter(Form parent, Guid? governmentId, Guid? schoolId)
            : base(parent)
        {
            Caption = "Поиск и объединение дублей";

        	var p = new ParticipantsDoublesMergePresenter(typeof(Controls.ParticipantsDoublesMergeControl));
			p.SetParameters(governmentId, schoolId);
        	
        	ViewControl = p.CurrentView;
        }
    }
}
