/*
 * Show is an empty internal static method, so calling it does nothing.
 */
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto;
using NHibernate;
using RBD.Client.Domain;

namespace RBD.Client.Services
{
    class StartMessages
    {
        internal static void Show()
        {
        }
    }
}
