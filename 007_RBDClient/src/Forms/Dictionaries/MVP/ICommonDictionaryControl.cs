/*
 * Contract for dictionary tab controls. It gathers view, mode, message, filter and tab behavior,
 * and binds an array source with column captions.
 */
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common.Interfaces;
using System.Collections.Generic;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    public interface ICommonDictionaryControl : IViewSbor, IView, IControlMode, IShowMessage, IFilterControl, ITabPageControl
    {
        void SetSource<T>( T[] source );
        void PopulateColumns( Dictionary<string, string> items );
    }
}
