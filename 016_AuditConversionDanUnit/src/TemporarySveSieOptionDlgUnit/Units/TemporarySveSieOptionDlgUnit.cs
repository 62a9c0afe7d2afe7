/*
 * A sealed class whose static constructor calls RunOptionsDlgInit, a public routine whose body is
 * empty.
 */
namespace TemporarySveSieOptionDlgUnit.Units
{
    public sealed class TemporarySveSieOptionDlgUnit
    {
        static TemporarySveSieOptionDlgUnit()
        {
            RunOptionsDlgInit();
        }

        public static void RunOptionsDlgInit()
        {
        }
    }
}
