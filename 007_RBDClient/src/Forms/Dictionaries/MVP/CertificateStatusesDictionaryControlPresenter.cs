/*
 * Supplies a common base for presenters that drive a dictionary user control, and a presenter that
 * fills that control with certificate statuses when it loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Forms.Dictionaries.MVP
{
  public abstract class DictionaryControlPresenterBase : RBD.Client.MVP.Presenter<ICommonDictionaryControl, System.Windows.Forms.UserControl>
  {
    protected DictionaryControlPresenterBase(Type form) : base(form)
    {
    }
  }

  internal class CertificateStatusesDictionaryControlPresenter: DictionaryControlPresenterBase
  {
    public CertificateStatusesDictionaryControlPresenter(Type form) : base(form)
    {
      View.Load += View_Load;
    }
    
    protected void View_Load(object sender, EventArgs e)
    {
      var columnTitles = new Dictionary<string, string>() { 
        { "Code", "Код"}, 
        { "Name", "Статус"}};

      View.PopulateColumns(columnTitles);

      // Only Code and Name are projected, matching the column-title keys passed to PopulateColumns
      // just before.
      var items = RbdcDictionary<RbdcCertificateStatuses>.FindAll()
        .Select(c => new {c.Code, c.Name});

      View.SetSource(items.ToArray());
    }
  }
}
