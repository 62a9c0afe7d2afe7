// SharedSettingsUnit (not in the tree): the language strings a storage unit's LocalLanguage holds (the three-letter
// Windows language names the tree compares it with).
namespace SharedSettingsUnit
{
	public static class AvalibleLanguageStrings
	{
		public const string DAN = "DAN";
		public const string SVE = "SVE";
		public const string NOR = "NOR";
	}
}
