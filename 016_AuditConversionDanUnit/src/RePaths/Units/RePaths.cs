// The unit class of RePaths (not in the tree): the program's paths and print options as the units read them, each
// the value of the options object (OptionsUnit.TOptions, first commit). Held back with the TAuditApp cycle (TOptions).
namespace RePaths.Units
{
	[Elrevia.Delphi.TUnitName("RePaths")]
	public sealed partial class RePaths
	{
		static OptionsUnit.TOptions Options { get { return OptionsUnit.TOptions.GetInstance(); } }

		public static string GetSavePath(bool Expand, bool ForceNetworkPath) { return Options.GetSavePath(Expand, ForceNetworkPath); }
		public static string GetBackupPath(bool Expand) { return Options.GetBackupPath(Expand); }
		public static string GetBackupPath2(bool Expand) { return Options.GetBackupPath2(Expand); }
		public static string GetTemplatesPath(bool Expand) { return Options.GetTemplatesPath(Expand); }
		public static string GetPDFExportPath(bool Expand) { return Options.GetPDFExportPath(Expand); }
		public static string GetSIEPath(bool Expand) { return Options.GetSIEPath(Expand); }
		public static void SetSIEPath(string Path) { Options.SetSIEPath(Path); }
		public static string GetBokslutImportPath(bool Expand) { return Options.GetBokslutImportPath(Expand); }
		public static void SetBokslutImportPath(string Path) { Options.SetBokslutImportPath(Path); }
		public static string GetCompactImportPath(bool Expand) { return Options.GetCompactImportPath(Expand); }
		public static void SetCompactImportPath(string Path) { Options.SetCompactImportPath(Path); }
		public static bool GetUseBackupFile() { return Options.GetUseBackupFile(); }
		public static bool GetAccountSpec() { return Options.GetAccountSpec(); }
		public static bool GetIfGraphs() { return Options.GetIfGraphs(); }
		public static bool GetIfHelptext() { return Options.GetIfHelptext(); }
		public static bool GetIfPageBreaks() { return Options.GetIfPageBreaks(); }
		public static void SetIfPageBreaks(bool Value) { Options.SetIfPageBreaks(Value); }
		public static bool GetIfPrintFooter() { return Options.GetIfPrintFooter(); }
		public static bool GetIncludeHelpTextWorkpaper() { return Options.GetIncludeHelpTextWorkpaper(); }
		public static bool GetMultYearTransfer() { return Options.GetMultYearTransfer(); }
		public static bool GetYearConvTask(OptionsUnit.TConvType ConvType) { return Options.GetYearConvTask(ConvType); }
		public static void SetYearConvTask(OptionsUnit.TConvType ConvType, bool Value) { Options.SetYearConvTask(ConvType, Value); }
	}
}
