namespace RBD.Common.Enums
{
    /// <summary>
    /// Значение перечисления (число) и его описание — строка списка выбора.
    /// </summary>
    public class EnumDescription
    {
        public EnumDescription()
        {
        }

        public EnumDescription(int value, string description)
        {
            Value = value;
            Description = description;
        }

        public int Value { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
