namespace RBD.Client.Domain
{
    /// <summary>
    /// Values of the region setting chemical_lab_control (RegionSettingType.ChemicalLabControl),
    /// stored as their number's text.
    /// </summary>
    public enum ChemicalLabSettingValue
    {
        /// <summary>Лабораторный контроль не проводится.</summary>
        None = 0,

        /// <summary>Химия с экспериментом проводится как реальный региональный экзамен.</summary>
        RealRegionalExam = 1
    }
}
