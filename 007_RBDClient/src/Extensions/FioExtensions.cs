/*
 * Formats person names as full or short strings, and trims name parts in place.
 */
namespace RBD.Client.Extensions
{
    using System.Linq;
    using Domain.Nested;
    using RBD.Common.Interfaces;

    public static class FioExtensions
    {
        public static string GetShortName(this string fio)
        {
            // Splits on single spaces. "Ivanov Ivan Petrovich" becomes "Ivanov I. P.". Missing
            // parts come back null and produce no initial.
            var fioParts = fio.Split(' ');
            var surname = fioParts.FirstOrDefault();
            var name = fioParts.Skip(1).FirstOrDefault();
            var secondName = fioParts.Skip(2).FirstOrDefault();
            return GetShortName(surname, name, secondName);
        }


        public static string GetFullName(this IFio fio)
        {
            return GetFullName(fio.Surname, fio.Name, fio.SecondName);
        }


        public static string GetFullName(this string surname, string name, string secondName)
        {
            return string.Format(@"{0} {1} {2}", surname, name, secondName).Trim();
        }


        public static string GetInitial(string name)
        {
            // Takes only the first character and adds a dot; a null or empty name yields an empty
            // string.
            return !string.IsNullOrEmpty(name) ? string.Format(@"{0}.", name.First()) : string.Empty;
        }


        public static string GetShortName(string surname, string name, string secondName)
        {
            // Trim removes the trailing spaces left when initials are empty. For example, a
            // surname with no name or second name returns just the surname.
            return string.Format(@"{0} {1} {2}", surname, GetInitial(name), GetInitial(secondName)).Trim();
        }


        public static void CorrectFormat(this Fio fio)
        {
            // A null fio is ignored; otherwise each part is trimmed in place.
            if (fio != null)
            {
                fio.Surname = fio.Surname.Trim();
                fio.Name = fio.Name.Trim();
                fio.SecondName = fio.SecondName.Trim();
            }
        }

    }
}
