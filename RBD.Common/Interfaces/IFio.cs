namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Фамилия, имя, отчество.
    /// </summary>
    public interface IFio
    {
        string Surname { get; set; }

        string Name { get; set; }

        string SecondName { get; set; }
    }
}
