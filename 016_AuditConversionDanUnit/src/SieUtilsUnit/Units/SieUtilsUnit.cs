/*
 * A sealed class whose static constructor runs RunSieUtilsInit, an empty public routine.
 */
namespace SieUtilsUnit.Units
{
    public sealed class SieUtilsUnit
    {
        static SieUtilsUnit()
        {
            RunSieUtilsInit();
        }

        public static void RunSieUtilsInit()
        {
        }
    }
}
