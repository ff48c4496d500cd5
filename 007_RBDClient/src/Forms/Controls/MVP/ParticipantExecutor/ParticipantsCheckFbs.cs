using System;
using System.Collections.Generic;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    /// <summary>
    /// Проверка свидетельств участников в ФБС под учётной записью ФБС (FbsUser, FbsPassword
    /// настроек). Сетевого клиента ФБС в этой сборке нет: вход не выполняется, проверка ничего не
    /// запрашивает, а сведения ФБС приходят в таблицы fbs_ обменом файлами (FbsDataExchange).
    /// </summary>
    public static class ParticipantsCheckFbs
    {
        /// <summary>
        /// The FBS account is stored in the settings.
        /// </summary>
        public static bool HasPassword()
        {
            return !string.IsNullOrEmpty(ServicesPresenter.ConfigService.FbsUser) &&
                   !string.IsNullOrEmpty(ServicesPresenter.ConfigService.FbsPassword);
        }

        /// <summary>
        /// No FBS service client: the sign-in does not succeed.
        /// </summary>
        public static bool Authentificate()
        {
            return false;
        }

        /// <summary>
        /// Nothing is asked without a signed-in FBS session.
        /// </summary>
        public static void DoCheck(IEnumerable<Guid> participants)
        {
        }
    }
}
