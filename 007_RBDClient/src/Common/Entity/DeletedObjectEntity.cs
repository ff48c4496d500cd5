/*
 * Holds one deleted record for listing and selection, keeping an integer code and its text form
 * side by side. Setting ItemCode always rewrites both. Setting StringCode changes the integer only
 * when the text parses.
 */
namespace RBD.Client.Common.Entity
{
using System;
using RBD.Client.Domain.Base;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;
public class DeletedObjectEntity : GuidKeyBase, IChooseExtension
    {
    public DeletedObjectEntity()
    {
        _code = 0;
        Choose = false;
    }

    public int _code;
    public string _strcode;
    public int ItemCode
    {
        get
        {
            return _code;
        }
        set
        {
            _code = value;
            _strcode = value.ToString();
        }
    }
    public string StringCode
    {
        get
        {
            return _strcode;
        }
        set
        {
            int tmp = -1;
            // For example, "42" goes through ItemCode and sets both forms to 42. "A7" stores only
            // the text and leaves the previous integer as it was.
            if (int.TryParse(value, out tmp))
                ItemCode = tmp;
            else
                _strcode = value;
        }
    }
    public string ItemName { get; set; }

    public string ItemData { get; set; }

    public DateTime? UpdateDate { get; set; }
    public string UpdateDateString
    {
        get
        {
            // Gives an empty string while UpdateDate is unset.
            return this.UpdateDate != null ? this.UpdateDate.Value.ToShortDate() : string.Empty;
        }
    }

    public bool Choose { get; set; }
}
}
