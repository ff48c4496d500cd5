using System;
using System.Collections.Generic;

namespace RBD.Client.Services.Shedulers
{
    /// <summary> Задание для планировщика </summary>
    /// <remarks> 
    /// Могут быть три типа заданий:
    /// - обычное - задание раз в определенный интервал
    /// - еаждые - задание с указанием интервала времени
    /// - в определенное время - в указанное время включается задание
    /// ---
    /// каждое задание может запускаться при старте системы
    /// Т.е. может быть только одно задание "старта"
    /// </remarks>
    public class Task
    {
        #region поля

        private bool _owerStartup; //старт

        private TaskTypes _taskType; //тип задания

        private int _everyMinutes; //интервал повторения
        private bool _everyEnable; //вкл. вход. опред. интервал

        private TimeSpan _atTime; //время выполнения задания
        private bool _atTimeEnable; //указано ли время выполнения

        private Action _taskAction; //действие задания

        private bool _isRun; //запущено ли задание

        /// <summary>
        /// Errors accumulate over every run and are never cleared here; the list is public and open
        /// to outside changes.
        /// </summary>
        public List<SchedulerError> Errors = new List<SchedulerError>();//ошибки при выполнении действия задания

        #endregion поля

        // конструкторы
        public Task (TaskTypes type, Action action)
        {
            TaskType = type;
            TaskAction = action;

            // The at-time defaults to midnight; it is only meaningful when AtTimeEnable is set.
            AtTime = TimeSpan.Zero;
        }

        public Task(TaskTypes type, Action action, bool startup) : this(type, action)
        {
            // The startup flag can only be set through this constructor, and Run clears it.
            Startup = startup;
        }

        #region свойства

        /// <summary> Загрузка при старте системы </summary>
        public bool Startup
        {
            get { return _owerStartup; }
            private set { _owerStartup = value; }
        }

        /// <summary> Тип задачи </summary>
        public TaskTypes TaskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }

        /// <summary> задание выполняется каждые X минут </summary>
        public int EveryMinutes
        {
            get { return _everyMinutes; }
            set { _everyMinutes = value; }
        }

        public bool EveryEnable
        {
            get { return _everyEnable; }
            set { _everyEnable = value; }
        }

        /// <summary> Время в которое нужно вызывать задание </summary>
        public TimeSpan AtTime
        {
            get { return _atTime; }
            set { _atTime = value; }
        }

        public bool AtTimeEnable
        {
            get { return _atTimeEnable; }
            set { _atTimeEnable = value; }
        }

        /// <summary> Действие (задание) </summary>
        public Action TaskAction
        {
            get { return _taskAction; }
            set { _taskAction = value; }
        }

        /// <summary> Задание запущено </summary>
        public bool IsRun
        {
            get { return _isRun; }
            private set { _isRun = value; }
        }

        #endregion свойства

        #region методы

        /// <summary> Запуск задания </summary>
        public void Run()
        {
            // IsRun stays true for the whole action so callers can see the task is busy; it is
            // reset even when the action throws, since the exception is caught.
            IsRun = true;

            try
            {
                // A null TaskAction throws NullReferenceException here, which is caught and
                // recorded like any other error.
                TaskAction(); // выполнение действия
            }
            catch (Exception e)
            {
                // The exception is swallowed after being stored, so a failing action never breaks
                // the scheduler loop calling Run.
                Errors.Add(new SchedulerError(e)); // Добавить ошибку
            }

            // После первого запуска системы, снимается флаг запуска при старте системы
            if (Startup)
                Startup = false;

            IsRun = false;
        }

        #endregion методы
    }
}
