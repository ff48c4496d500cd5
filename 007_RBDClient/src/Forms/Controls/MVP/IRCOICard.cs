/*
 * Defines the contact and address fields of a card, with save, cancel and address-edit events.
 */
using System;
using System.Windows.Forms;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IRCOICard
    {
        String ValnorenName { get; set; }
        String GovPhones { get; set; }
        String GovMail { get; set; }
        String GovFax { get; set; }
        String LawAddress { get; set; }
        String FactAddress { get; set; }
        String OPF { get; set; }

        /// <summary>
        /// Save and cancel carry no payload, so handlers read ValnorenName and the other fields
        /// from the view.
        /// </summary>
        event EventHandler OnVALNORENSave;
        event EventHandler OnVALNORENCancel;
        event EventHandler OnFactAdressEdit;
        event EventHandler OnAddressEdit;
    }
}
