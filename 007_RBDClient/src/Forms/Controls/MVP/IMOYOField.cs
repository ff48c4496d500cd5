/*
 * MOYO fields: two addresses, name, integer code, contacts, specialist and charge details.
 * MoyoTypeSelected has no setter, so the type can be read but not set through this interface.
 */
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IMOYOField
    {
        string UrAdress { get; set; }
        string Adress { get; set; }
        string MoyoName { get; set; }
        int Code { get; set; }
        MOYOType MoyoTypeSelected { get; }
        string Mails { get; set; }
        string Www { get; set; }
        string Faxes { get; set; }
        string Phones { get; set; }
        string SpecialistEmail { get; set; }
        string SpecialistPhones { get; set; }
        string SpecialistFIO { get; set; }
        string ChargePosition { get; set; }
        string ChargeFIO { get; set; }
    }
}
