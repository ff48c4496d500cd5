using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services
{
    /// <summary>
    /// Генератор кодов экспертов
    /// </summary>
    public class ExpertCodeGovernmentGenerator : ExpertCodeGenerator
    {
        /// <summary>
        /// Получает минимальное допустимое значение кода
        /// </summary>
        protected override int MinCode
        {
            // Each government code owns a block of 100 codes; for example, government code 5 gives
            // the range 200500 to 200599.
            get { return 200000 + (Key.MOYO.GovernmentCode * 100); }
        }

        /// <summary>
        /// Получает максимальное допустимое значение кода
        /// </summary>
        protected override int MaxCode
        {
            get { return 200000 + (Key.MOYO.GovernmentCode * 100) + 99; }
        }

        /// <summary>
        /// Свойство получения интерфейса информации о ключе
        /// </summary>
        private static IKeyCode Key
        {
            // Resolved from the container on every access, so the range follows the key currently
            // registered.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
