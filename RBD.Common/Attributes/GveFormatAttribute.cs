using System;

namespace RBD.Common.Attributes
{
    /// <summary>
    /// Помечает член ExamFormatCode как форму ГВЭ; OderBy — место формы в списке выбора.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public abstract class GveFormatAttribute : Attribute
    {
        protected GveFormatAttribute(int orderBy)
        {
            OderBy = orderBy;
        }

        public int OderBy { get; private set; }
    }
}
