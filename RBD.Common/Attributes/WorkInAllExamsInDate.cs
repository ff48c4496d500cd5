using System;

namespace RBD.Common.Attributes
{
    /// <summary>
    /// Помечает должность работника ППЭ (WorkerPositionCode), работающего на всех экзаменах даты.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class WorkInAllExamsInDate : Attribute
    {
    }
}
