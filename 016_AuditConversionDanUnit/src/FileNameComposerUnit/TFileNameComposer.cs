// The class TFileNameComposer of unit FileNameComposerUnit (not in the tree): the file-name format setting as the
// options keep it (TOptions.Get/SetFileNameComposer): a format is stored under its name.
using System;

namespace FileNameComposerUnit
{
	[Elrevia.Delphi.TUnitName("FileNameComposerUnit")]
	public partial class TFileNameComposer
	{
		public static string TFileNameFormat_to_String(TFileNameFormat FileNameFormat)
		{
			return FileNameFormat.ToString();
		}

		/// <summary>The format of a stored name; a name that is no format raises EConvertError.</summary>
		public static TFileNameFormat String_to_TFileNameFormat(string S)
		{
			TFileNameFormat Result;
			if (!Enum.TryParse(S, true, out Result) || !Enum.IsDefined(typeof(TFileNameFormat), Result))
				throw new Elrevia.Vcl.EConvertError("'" + S + "' is not a file name format");
			return Result;
		}
	}
}
