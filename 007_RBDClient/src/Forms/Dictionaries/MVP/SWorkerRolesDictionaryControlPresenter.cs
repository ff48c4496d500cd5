/*
 * Fills a dictionary grid with worker roles: on view load it declares three captioned columns,
 * loads all role records, sorts them by code and binds one flat row per role.
 */
namespace RBD.Client.Forms.Dictionaries.MVP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RBD.Client.Domain;
    using RBD.Client.Domain.Base;

    /// <summary>
    ///     Represents SWorkerRoles Dictionary Control Presenter
    /// </summary>
    public class SWorkerRolesDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the SWorkerRolesDictionaryControlPresenter
        ///     type.
        /// </summary>
        /// <param name="form">
        /// </param>
        public SWorkerRolesDictionaryControlPresenter(Type form) : base(form)
        {
            // The grid is filled in response to the view's Load event, not at construction.
            View.Load += this.View_Load;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The on view loaded.
        /// </summary>
        protected void View_Load(object sender, EventArgs e)
        {
            // Keys equal the property names of the rows built below; values are the displayed
            // captions.
            var columns = new Dictionary<string, string>();
            columns.Add("SWorkerRoleCode", "Код");
            columns.Add("SWorkerRoleName", "Наименование роли работника ППЭ");
            columns.Add("SWorkerPositionName", "Наименование должности работника ППЭ");
            View.PopulateColumns(columns);

            var reResults = RbdcDictionary<RbdcSWorkerRoles>.FindAll();

            var result =
                from c in reResults
                orderby c.Code
                select new
                {
                    // Code and Name are renamed to match the first two column keys, while the
                    // position name already matches the third.
                    SWorkerRoleCode = c.Code,
                    SWorkerRoleName = c.Name,
                    c.SWorkerPosition.SWorkerPositionName
                };

            // ToArray runs the query once, handing the view a fixed snapshot.
            View.SetSource(result.ToArray());
        }

        #endregion
    }
}
