namespace RBD.Client.Common.Enums
{
    /// <summary>
    /// Вид адреса (код справочника видов адресов)
    /// </summary>
    public enum AddressTypeCode
    {
        LawAddress = 1,
        FactAddress = 2
    }
}
