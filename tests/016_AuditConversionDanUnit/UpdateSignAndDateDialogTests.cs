// The sign-and-date dialog (UpdateSignAndDateFormUnit): ShowDlg shows the options and, on OK, gives back the sections
// checked and the signature and date typed.
using System.Linq;
using System.Windows.Forms;
using UpdateSignAndDateFormUnit;
using Xunit;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace AuditConversionDanUnit.Tests
{
	/// <summary>In the modal-dialog collection: two modal dialogs' message loops on parallel test threads lock each other up under Mono.</summary>
	[Collection("modal dialogs")]
	public class UpdateSignAndDateDialogTests
	{
		[Fact]
		public void ShowDlgGivesBackTheChosenSectionsSignatureAndDateOnOk()
		{
			TUpdateSignAndDateOptions Options = default(TUpdateSignAndDateOptions);
			Options.AuditPlanning = true;
			DelphiSystem.StringToShortString(ref Options.Signum, 100, "ABC");
			DelphiSystem.StringToShortString(ref Options.Date, 100, "2024-01-31");
			Timer T = new Timer { Interval = 100 };
			T.Tick += (s, e) =>
			{
				TUpdateSignAndDateForm F = Application.OpenForms.OfType<TUpdateSignAndDateForm>().FirstOrDefault();
				if (F == null || !F.Visible) return;
				T.Stop();
				Assert.True(F.AuditPlanningCheckBox.Checked);
				Assert.Equal("ABC", F.SignEdit.Text);
				F.CompanyDescriptionCheckBox.Checked = true;
				F.SignEdit.Text = "JKL";
				F.DateEdit.Text = "2024-12-31";
				F.OKButton.PerformClick();
			};
			T.Start();
			bool Ok = TUpdateSignAndDateForm.ShowDlg(TUpdateSignAndDateForm.UpdateSignAndDateFormClassRef.Instance, ref Options);
			T.Dispose();
			Assert.True(Ok);
			Assert.True(Options.CompanyDescription);
			Assert.True(Options.AuditPlanning);
			Assert.False(Options.OtherForms);
			Assert.Equal("JKL", DelphiSystem.ShortStringToString(Options.Signum));
			Assert.Equal("2024-12-31", DelphiSystem.ShortStringToString(Options.Date));
		}
	}
}
