/*
 * Declares BlanksCardPages, which numbers pages from 0 in declaration order, and a card view for
 * RbdAreas records that adds name, code, mail, phone and charge fields and a single-row grid
 * refresh to the shared card interfaces.
 */
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public enum BlanksCardPages
    {
        PageOne = 0,
        PageTwo,
        PageThree,
        PageTwoGia,
    }

    public interface IATECard : IViewSbor, IControlMode, ControlCommon.IShowMessage, IFilterControl, ITabPageControl, ISourceControl<RbdAreas> 
    {
        string AreaName { get; set; }
        int Code { get; set; }
        string Mails { get; set; }
        string Phones { get; set; }
        string ChargeFIO { get; set; }
        void UpdateRowGrid(RbdAreas row);
    }
}
