using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.CodeRanges
{
    /// <summary>
    /// Сервис кодов бланков итогового сочинения уровня ключа: РЦОИ, МСУ или ОО.
    /// </summary>
    public static class CodeRangeServiceFactory
    {
        public static ICodeRangeOpusBlanksService Create(IKeyCode key)
        {
            if (key.IsValnoren)
            {
                return new CodeRangeValnorenService(CodeRangeType.Opus);
            }
            if (key.IsMoyo)
            {
                return new CodeRangeGovernmentService();
            }
            return new CodeRangeSchoolService();
        }
    }
}
