// RemFileOptionsUnit.TRemFileOptions (not in the tree): the options of a REM template file, kept in the audit file's
// metadata "rem-template-options" (TReMetaData.mdRemTemplateOptions) by the program that makes the template; the
// conversion reads them when it clears the user data of a REM file (TAuditConversion.ClearUserDataInRemFile), the
// application shows Description as the file's description. Nothing in the tree writes the text: it is read as
// name=value lines (TStrings.Values), a flag being on for "1"/"true" (case ignored); a missing name is off / empty.
using System;

namespace RemFileOptionsUnit
{
	[Elrevia.Delphi.TUnitName("RemFileOptionsUnit")]
	public partial class TRemFileOptions
	{
		public string Description = "";
		public bool ClearSigning;
		public bool ClearAttachments;
		public bool ClearNotConnectedWpFiles;
		public bool ClearStatusOnWorkPapers;
		public bool ClearNotesOnAuditSteps;
		public bool ClearToPm;
		public bool ClearCheckList;
		public bool ClearInherentRisk_IfSR;
		public bool ClearInherentRisk_IfNotSR;
		public bool ClearControlRisk;

		/// <summary>Reads the options from the metadata text; options it does not name stay off.</summary>
		public void LoadFromString(string S)
		{
			Elrevia.Vcl.TStringList L = new Elrevia.Vcl.TStringList();
			try
			{
				L.Text = S ?? "";
				Description = L.Values["Description"];
				ClearSigning = Flag(L, "ClearSigning");
				ClearAttachments = Flag(L, "ClearAttachments");
				ClearNotConnectedWpFiles = Flag(L, "ClearNotConnectedWpFiles");
				ClearStatusOnWorkPapers = Flag(L, "ClearStatusOnWorkPapers");
				ClearNotesOnAuditSteps = Flag(L, "ClearNotesOnAuditSteps");
				ClearToPm = Flag(L, "ClearToPm");
				ClearCheckList = Flag(L, "ClearCheckList");
				ClearInherentRisk_IfSR = Flag(L, "ClearInherentRisk_IfSR");
				ClearInherentRisk_IfNotSR = Flag(L, "ClearInherentRisk_IfNotSR");
				ClearControlRisk = Flag(L, "ClearControlRisk");
			}
			finally
			{
				L.Free();
			}
		}

		private static bool Flag(Elrevia.Vcl.TStringList L, string Name)
		{
			string V = L.Values[Name].Trim();
			return V == "1" || string.Equals(V, "true", StringComparison.OrdinalIgnoreCase);
		}
	}
}
