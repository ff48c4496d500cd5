/*
 * Declares a scheduler whose tasks are addressed by TaskTypes value, with ConnectTechPortal the
 * only member, created from an Action and then added.
 */
using System;
using System.ComponentModel;

namespace RBD.Client.Services.Shedulers
{
    public enum TaskTypes
    {
        [Description("Подключение к технологическому порталу Сбор РБД")]
        ConnectTechPortal
    }

    public interface ISheduler
    {
        void Add(Task task);
        void Remove(TaskTypes type);
        Task CreateTask(TaskTypes type, Action action);
        Task GetTask(TaskTypes type);
        bool Exists(TaskTypes type);
    }
}
