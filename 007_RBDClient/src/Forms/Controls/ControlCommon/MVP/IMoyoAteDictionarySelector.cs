/*
 * Exposes the DictionarySelector together with its ExamMainFilterType mode, its visibility and an
 * event for a government-area change.
 */
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Forms.Controls.ControlCommon.MVP
{
    /// <summary>
    /// Вью для селекта МОЮО-АТЕ 
    /// </summary>
    public interface IMoyoAteDictionarySelector
    {
        ExamMainFilterType SelectorType { get; set; }
        DictionarySelector Selector { get; }
        bool Visible { get; set; }
        event System.EventHandler OnGovernmentAreaChange;
    }
}
