/*
 * Person's surname, name and second name, stored as a nested component with their display text.
 */
using System;
using Castle.ActiveRecord;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Nested
{
    /// <summary>
    /// ФИО (вложенный компонент сущностей-людей: столбцы Surname, Name, SecondName)
    /// </summary>
    [Serializable]
    public class Fio : IFio
    {
        public Fio()
        {
        }

        /// <summary>
        /// The values are stored exactly as given, without trimming.
        /// </summary>
        public Fio(string surname, string name, string secondName)
        {
            Surname = surname;
            Name = name;
            SecondName = secondName;
        }

        [Property(NotNull = true)]
        public virtual string Surname { get; set; }

        [Property(NotNull = true)]
        public virtual string Name { get; set; }

        [Property]
        public virtual string SecondName { get; set; }

        /// <summary>
        /// «Фамилия Имя Отчество» без лишних пробелов
        /// </summary>
        public override string ToString()
        {
            // Only the ends are trimmed. With no second name, "A B " becomes "A B".
            return string.Format("{0} {1} {2}", Surname, Name, SecondName).Trim();
        }
    }
}
