/*
 * Fills the shared TXml.FFormatSettings from a locale when the class is first used, then overrides
 * its separators. Numbers and dates formatted through it then use '.', '-' and ':' whatever the
 * locale.
 */
using Elrevia.Vcl.Units;

namespace BasicXmlUnit.Units
{
    public sealed class BasicXmlUnit
    {
        static BasicXmlUnit()
        {
            InitializeFormatSettings();
        }

        public static void InitializeFormatSettings()
        {
            SysUtils.GetLocaleFormatSettings(0x00000800, ref TXml.FFormatSettings);
            TXml.FFormatSettings.DecimalSeparator = ".";
            // The thousands separator is the NUL character, not a visible symbol, so no visible
            // grouping mark is written.
            TXml.FFormatSettings.ThousandSeparator = "\0";
            TXml.FFormatSettings.DateSeparator = "-";
            TXml.FFormatSettings.TimeSeparator = ":";
            TXml.FFormatSettings.CurrencyDecimals = 2;
        }

    }
}
