using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    /// <summary>
    /// A participant search item that yields SQL join and where fragments together with their named
    /// parameter values.
    /// </summary>
    public interface IParticipantSearchItemOnFbs
    {
        /// <summary>
        /// Оператор по умолчанию при анализе даты
        /// </summary>
        SearchEqualType DateCheckOperator { get; set; }

        /// <summary>
        /// Дата, по которой будет проводиться анализ
        /// Если дата NULL - сравнение выполняться не будет
        /// </summary>
        DateTime? DateCheck { get; set; }

        /// <summary>
        /// Условие номера бланка.  С помощью этого свойства выполняется поиска места участника в системе.
        /// В каждом конкретом поиске выставление данного свойства может быть необязательным или запрещено                 
        /// </summary>
        string TypeNumber { get; set; }

        /// <summary>
        /// Условие номера бланка.  С помощью этого свойства выполняется поиска места участника в системе.
        /// В каждом конкретом поиске выставление данного свойства может быть необязательным или запрещено                 
        /// </summary>
        string RegNumber { get; set; }

        /// <summary>
        /// Статус бланка
        /// При этом выставление свойства DateCheck отвечает за то, что статус будет анализироваться на дату,
        /// указанную в свойстве DateCheck
        /// </summary>
        string StatusFbs { get; set; }

        /// <summary>
        /// Получить контрол
        /// </summary>
        UserControl Control { get; }

        /// <summary>
        /// Joins по таблицам
        /// </summary>
        string Joins { get; }

        /// <summary>
        /// Where блок
        /// </summary>
        string Params { get; }

        /// <summary>
        /// Коллекция параметров с их значениями 
        /// </summary>
        IDictionary<string, object> ParamsValue { get; }

        /// <summary>
        /// Параметр типа ГВЭ ЕГЭ
        /// </summary>
        ParticipantSearchExamFilter ExamFilter { get; set; }
    }
}
