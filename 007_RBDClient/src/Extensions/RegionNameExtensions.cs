/*
 * Maps numeric region codes to Russian region names, ready to follow a preposition in a sentence.
 */
namespace RBD.Client.Extensions
{
    /// <summary>
    /// The only method takes a plain int parameter rather than "this int", so it is called as a
    /// static method and not as an extension.
    /// </summary>
    public static class RegionNameExtensions
    {
        /// <summary>
        /// Most names are in the prepositional case, as used after "в" or "по", for example 23
        /// gives "Краснодарском крае". Codes missing from the switch fall to the default and return
        /// null. These include 0, negatives, 80, 81, 84, 85, 88, 91 and anything above 92, so
        /// callers must handle null before building text.
        /// </summary>
        public static string RegionNamePrepositional(int regionCode)
        {
            switch (regionCode)
            {
                case 1: return "Республике Адыгея";
                case 2: return "Республике Башкортостан";
                case 3: return "Республике Бурятия";
                case 4: return "Республике Алтай";
                case 5: return "Республике Дагестан";
                case 6: return "Республике Ингушетия";
                case 7: return "Кабардино-Балкарской Республике";
                case 8: return "Республике Калмыкия";
                case 9: return "Карачаево-Черкесской Республике";
                case 10: return "Республике Карелия";
                case 11: return "Республике Коми";
                case 12: return "Республике Марий Эл";
                case 13: return "Республике Мордовия";
                case 14: return "Республике Саха (Якутия)";
                case 15: return "Республике Северная Осетия";
                case 16: return "Республике Татарстан";
                case 17: return "Республике Тыва";
                case 18: return "Удмуртской Республике";
                case 19: return "Республике Хакасия";
                case 20: return "Чеченской Республике";
                case 21: return "Чувашской Республике";
                case 22: return "Алтайском крае";
                case 23: return "Краснодарском крае";
                case 24: return "Красноярском крае";
                case 25: return "Приморском крае";
                case 26: return "Ставропольском крае";
                case 27: return "Хабаровском крае";
                case 28: return "Амурской области";
                case 29: return "Архангельской области";
                case 30: return "Астраханской области";
                case 31: return "Белгородской области";
                case 32: return "Брянской области";
                case 33: return "Владимирской области";
                case 34: return "Волгоградской области";
                case 35: return "Вологодской области";
                case 36: return "Воронежской области";
                case 37: return "Ивановской области";
                case 38: return "Иркутской области";
                case 39: return "Калининградской области";
                case 40: return "Калужской области";
                case 41: return "Камчатской области";
                case 42: return "Кемеровской области";
                case 43: return "Кировской области";
                case 44: return "Костромской области";
                case 45: return "Курганской области";
                case 46: return "Курской области";
                case 47: return "Ленинградской области";
                case 48: return "Липецкой области";
                case 49: return "Магаданской области";
                case 50: return "Московской области";
                case 51: return "Мурманской области";
                case 52: return "Нижегородской области";
                case 53: return "Новгородской области";
                case 54: return "Новосибирской области";
                case 55: return "Омской области";
                case 56: return "Оренбургской области";
                case 57: return "Орловской области";
                case 58: return "Пензенской области";
                case 59: return "Пермском крае";
                case 60: return "Псковской области";
                case 61: return "Ростовской области";
                case 62: return "Рязанской области";
                case 63: return "Самарской области";
                case 64: return "Саратовской области";
                case 65: return "Сахалинской области";
                case 66: return "Свердловской области";
                case 67: return "Смоленской области";
                case 68: return "Тамбовской области";
                case 69: return "Тверской области";
                case 70: return "Томской области";
                case 71: return "Тульской области";
                case 72: return "Тюменской области";
                case 73: return "Ульяновской области";
                case 74: return "Челябинской области";
                case 75: return "Забайкальском крае";
                case 76: return "Ярославской области";
                // Codes 77, 78 and 92 are cities and carry the "г." prefix before the name.
                case 77: return "г. Москве";
                case 78: return "г. Санкт-Петербурге";
                case 79: return "Еврейской автономной области";
                // The code sequence jumps from 79 to 82. Anything in between returns null.
                case 82: return "Республике Крым";
                // Entries 83, 86, 87 and 89 are written in the nominative form and are returned
                // exactly as stored.
                case 83: return "Ненецкий автономный округ";
                case 86: return "Ханты-Мансийский автономный округ";
                case 87: return "Чукотский автономный округ";
                case 89: return "Ямало-Ненецкий автономный округ";
                // Code 90 is not a region: it groups educational institutions located outside the
                // Russian Federation.
                case 90: return "ОУ, находящиеся за пределами РФ";
                case 92: return "г. Севастополе";
                default: return null;
            }
        }
    }
}
