/*
 * A key and value pair whose ToString shows the key with the value in parentheses.
 */
namespace RBD.Client.Common.Entity
{
#region Using


#endregion

public class PreviewFileItem
{
    private string key;

    private string value;

    public string Key
    {
        get
        {
            return key;
        }

        set
        {
            key = value;
        }
    }

    public string Value
    {
        get
        {
            return value;
        }

        set
        {
            this.value = value;
        }
    }

    public override string ToString()
    {
        // A null or empty part is dropped. Key "a" with Value "b" gives "a (b)", and Value "b"
        // alone gives " (b)".
        return (string.IsNullOrEmpty(Key) ? "" : Key) + (string.IsNullOrEmpty(Value) ? "" : " (" + Value + ")");
    }
}
}
