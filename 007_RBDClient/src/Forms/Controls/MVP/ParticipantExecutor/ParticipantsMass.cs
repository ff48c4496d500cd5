using System;

namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    /// <summary>
    /// Участники ОО в окне массового ввода: те же строки, что и в списке участников; презентер по
    /// этому исполнителю узнаёт массовый режим (загрузка без окна ожидания, без вкладок по
    /// одному участнику).
    /// </summary>
    public class ParticipantsMass : ParticipantsStandart
    {
        public ParticipantsMass(int? region, Guid? moyo, Guid? oy)
            : base(region, moyo, oy)
        { }
    }
}
