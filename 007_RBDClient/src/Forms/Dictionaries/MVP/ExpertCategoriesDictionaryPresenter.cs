/*
 * Shows the expert categories dictionary in a dictionary control: when the view loads, it sets
 * Code and Name column titles and binds every category as a code-name pair.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Forms.Dictionaries.MVP
{
  using System;

  using RBD.Client.Forms.Dictionaries.MVP;

  internal class ExpertCategoriesDictionaryPresenter: RBD.Client.Forms.Dictionaries.MVP.DictionaryControlPresenterBase
  {
    /// <summary>
    /// Subscribing in the constructor defers loading until the view raises Load.
    /// </summary>
    public ExpertCategoriesDictionaryPresenter(Type form) : base(form)
    {
      View.Load += View_Load;
    }
    
    private void View_Load(Object sender, EventArgs e)
    {
      Dictionary<string, string> columnTitles = new Dictionary<string, string>()
                                                  {
                                                    {
                                                      "Code",
                                                      "Код"
                                                    },

                                                    {
                                                      "Name",
                                                      "Наименование"
                                                    }
                                                  };

      View.PopulateColumns(columnTitles);
      // FindAll returns a HashSet and no ordering is applied, so rows appear in the set's
      // enumeration order; the projection keeps only the two properties whose names match the
      // column-title keys.
      HashSet<RbdcExpertCategories> expertCategories = RbdcDictionary<RbdcExpertCategories>.FindAll();

      var items = expertCategories
        .Select(p => new { p.Code, p.Name });

      View.SetSource(items.ToArray());
    }
  }
}
