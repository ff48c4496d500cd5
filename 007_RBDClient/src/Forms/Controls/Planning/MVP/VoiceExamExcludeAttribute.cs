using System;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// Атрибут который помечает сущность как неиспользуемую при сохранении голосового экзамена
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class VoiceExamExcludeAttribute : Attribute
    {
    }
}
