using System;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// Атрибут, который помечает сущность как используемую при сохранении голосового экзамена
    /// (противоположность VoiceExamExcludeAttribute)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class VoiceExamNonExcludeAttribute : Attribute
    {
    }
}
