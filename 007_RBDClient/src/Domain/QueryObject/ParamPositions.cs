/*
 * Names the zero-based placeholder indexes used with SetStrParam.
 */
namespace RBD.Client.Domain.QueryObject
{
    /// <summary>
    /// Номера подстановок {0}, {1}… текста запроса для SetStrParam.
    /// </summary>
    public static class ParamPositions
    {
        /// <summary>
        /// Each name is one more than its index, so Three fills {2}.
        /// </summary>
        public const int One = 0;
        public const int Two = 1;
        public const int Three = 2;
        public const int Four = 3;
        public const int Five = 4;
        public const int Six = 5;
        public const int Seven = 6;
    }
}
