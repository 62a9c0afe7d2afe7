// SigningUtilsUnit.TSign (not in the tree): the assignment page's "update sign and date" of a staff member (the staff
// grid's popup menu). The update-sign-and-date dialog opens with the person's initials and today's date; on OK the
// "approved by" sign and date of the pages of the chosen parts of the audit file are set. Which pages a part holds is
// not in the tree: each check box is taken to name the pages of one model group (independence: "assessment", company
// description: "company-description", routine description: "description-list", bookkeeping routines: "check-lists",
// planning: "planning"; other forms: the pages of every other group).
using Elrevia.Delphi;
using MvModelUnit;
using UpdateSignAndDateFormUnit;

namespace SigningUtilsUnit
{
	[TUnitName("SigningUtilsUnit")]
	public class TSign
	{
		public class SignClassRef : ClassReference
		{
			public static readonly SignClassRef Default = new SignClassRef { FInstanceTypeHandle = typeof(TSign).TypeHandle };
		}

		static readonly string[] Groups = { "assessment", "company-description", "description-list", "check-lists", "planning" };

		/// <summary>Runs the dialog for Signum; false when it was cancelled or no file is open.</summary>
		[TMethod(4u)]
		public static bool SetSignumAndDate(SignClassRef Self, string Signum)
		{
			AuditStorageUnit.TAuditStorageUnit Storage = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			TUpdateSignAndDateOptions Options = default(TUpdateSignAndDateOptions);
			Options.__Initialize__();
			Elrevia.Delphi.Units.System.StringToShortString(ref Options.Signum, 100, Signum);
			Elrevia.Delphi.Units.System.StringToShortString(ref Options.Date, 100, Elrevia.Vcl.Units.SysUtils.DateToStr(Elrevia.Vcl.Units.SysUtils.Date()));
			if (Storage == null || !TUpdateSignAndDateForm.ShowDlg(TUpdateSignAndDateForm.UpdateSignAndDateFormClassRef.Instance, ref Options))
				return false;
			bool[] Chosen = { Options.IndependentAnalyze, Options.CompanyDescription, Options.RoutineDescription, Options.BookkeepingRoutines, Options.AuditPlanning };
			string Sign = Elrevia.Delphi.Units.System.ShortStringToString(Options.Signum);
			TDateTime Date = Elrevia.Vcl.Units.SysUtils.StrToDate(Elrevia.Delphi.Units.System.ShortStringToString(Options.Date));
			ModelNode Year = Storage.ModelManager.GetModelWithAddress("/root/years[1]");
			for (int G = 0; Year != null && G < Year.ModelCount(); G++)
			{
				int Index = System.Array.IndexOf(Groups, Year.GetModel(G).Id);
				if (Index >= 0 ? !Chosen[Index] : !Options.OtherForms)
					continue;
				for (int F = 0; F < Year.GetModel(G).ModelCount(); F++)
					if (Year.GetModel(G).GetModel(F) is AuditFormMdUnit.TAuditFormMd && SignatureFrameUnit.TSignatureFrame.ExistsApprovedBy(Year.GetModel(G).GetModel(F)))
						SignatureFrameUnit.TSignatureFrame.UpdateApprovedBy(Year.GetModel(G).GetModel(F), Sign, "", Date);
			}
			return true;
		}
	}
}
