using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services
{
    /// <summary>
    /// Генератор кодов экспертов для текущего ключа: у ключа МСУ — блок кодов МСУ
    /// (ExpertCodeGovernmentGenerator), у ключа региона — коды ниже блоков МСУ.
    /// </summary>
    public static class ExpertCodeGeneratorFactory
    {
        public static ExpertCodeGenerator Create()
        {
            var key = WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            if (key.IsMoyo)
                return new ExpertCodeGovernmentGenerator();
            return new ExpertCodeRegionGenerator();
        }

        /// <summary>
        /// Коды экспертов, которых заводит регион: от 1 до начала блоков МСУ (200000).
        /// </summary>
        private class ExpertCodeRegionGenerator : ExpertCodeGenerator
        {
            protected override int MinCode
            {
                get { return 1; }
            }

            protected override int MaxCode
            {
                get { return 199999; }
            }
        }
    }
}
