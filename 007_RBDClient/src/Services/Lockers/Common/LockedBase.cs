using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers.Common
{
    /// <summary>
    /// Базовый класс для блокировки чего либо.
    /// RunCheck прогоняет все методы потомка, которые
    /// - помечены как CheckMethod
    /// - не имеют параметров
    /// - возвращают тип LockType.
    /// поэтому кладём сюда только методы для проверки, не используемые никак еще.
    /// 
    /// для запуска проверок необходимы публичные методы:
    /// - FirstLock() - для запуска выполнения только до первого обнаруженного лока
    /// - AllLocks() - запускает выполнение всех методом и возвращает битовую маску всех локов
    /// </summary>
    abstract class LockedBase
    {
        private LockType _result = LockType.NotLocked;

        protected LockedBase()
        {
        }

        /// <summary>
        /// Запуск выполнения методов, отмеченных как CheckMethod
        /// </summary>
        /// <param name="checkType">какое выполнение - только до первого лока или все сразу?</param>
        /// <returns></returns>
        private LockType RunCheck(CheckType checkType)
        {
            // Candidates come from GetType(), so the checks of the concrete subclass are found,
            // but GetMethods() without flags sees public methods only.
            _result = LockType.NotLocked;
            foreach (var method in GetCheckMethods())
            {
                // Results are ORed into a field that is reset at the start of each run, so a call
                // returns only the locks found by that run.
                _result |= (LockType)method.Invoke(this, null);

                // HasLock reads the mask of this run, so a First run returns right after the
                // check that finds the first lock.
                if (checkType == CheckType.First && HasLock)
                {
                    return _result;
                }
            }
            
            return _result;
        }

        /// <summary>
        /// Запуск выполнения методов потомка с прерыванием на первом нахождении локов.
        /// Результат такого выполнения скорее всего не визуализируется никак иначе,
        /// кроме как просто наличием/отсутствием лока.
        /// </summary>
        /// <returns></returns>
        public LockType FirstLock()
        {
            return RunCheck(CheckType.First);
        }

        /// <summary>
        /// A lock is any bit other than Nothing.
        /// </summary>
        private bool HasLock => _result != LockType.NotLocked;

        /// <summary>
        /// запуск выполнения методов потомка без прерывания.
        /// Для исправления всплывающих сообщений о локах во фрейме надо использовать этот метод
        /// </summary>
        /// <returns></returns>
        public LockType AllLocks()
        {
            return RunCheck(CheckType.Full);
        }

        private IEnumerable<MethodInfo> GetCheckMethods()
        {
            // Each filter is required because Invoke is given no arguments and its result is cast
            // to LockType; a marked method with parameters or another return type is skipped
            // rather than failing there.
            return GetType().GetMethods()
                .Where(x => x.GetCustomAttributes(typeof(CheckMethodAttribute), true).Any())
                .Where(x => !x.GetParameters().Any()) // метод без параметров
                .Where(x => x.ReturnType == typeof(LockType)); // метод может запертить что-то
        }
    }
}
