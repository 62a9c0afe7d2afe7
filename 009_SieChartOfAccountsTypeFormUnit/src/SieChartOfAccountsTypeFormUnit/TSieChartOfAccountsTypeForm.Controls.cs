// The controls of TSieChartOfAccountsTypeForm (its form resource): created, placed and wired here.
using System.Drawing;
using Elrevia.Vcl;
using Strs = SieStringsUnit.Units.SieStringsUnit;

namespace SieChartOfAccountsTypeFormUnit
{
	public partial class TSieChartOfAccountsTypeForm
	{
		protected override void CreateComponents()
		{
			SieFormControls.SetUpDialog(this, Strs.ChartOfAccountsTypeFormCaption, 460, 300);
			SieFormControls.CreateEmbeddedHelp(this, out EmbeddedHelpShape, out EmbeddedHelpBevel, out HeaderLabel, out InfoTextLabel, out ChartOfAccountsTypeImage, Strs.ChartOfAccountsTypeHeaderStr, Strs.ChartOfAccountsTypeInfoStr);
			// Main icon: 0 high colour, 1 16 colours; case icons: 0/1 warning/no warning in high colour, 2/3 in 16 colours.
			ImageListMainImages = SieFormControls.NewImageList(this, SystemIcons.Question, SystemIcons.Question);
			ImageListCaseImages = SieFormControls.NewImageList(this, SystemIcons.Warning, SystemIcons.Information, SystemIcons.Warning, SystemIcons.Information);
			CaseImage = SieFormControls.Place(new TImage(this), this, 16, 84, 32, 32);
			InfoTextLabel2 = SieFormControls.NewLabel(this, "", 56, 84, 388, 80);
			ChartOfAccountsTypeChoiceLabel = SieFormControls.NewLabel(this, Strs.ChartOfAccountsTypeChoiceStr, 16, 176, 428, 16);
			NewChartOfAccountsTypeRadioButton = SieFormControls.Place(new TRadioButton(this), this, 32, 196, 400, 20);
			OldChartOfAccountsTypeRadioButton = SieFormControls.Place(new TRadioButton(this), this, 32, 218, 400, 20);
			NoChartOfAccountsTypeRadioButton = SieFormControls.Place(new TRadioButton(this), this, 32, 240, 400, 20);
			NoChartOfAccountsTypeRadioButton.Caption = Strs.NoChartOfAccountsTypeRadioButtonCaption;
			// Buttons from the right: Help, Cancel, OK.
			HelpButton = SieFormControls.NewButton(this, Strs.HelpButtonCaption, 372, 268, HelpButtonClick);
			CancelButton = SieFormControls.NewButton(this, Strs.CancelButtonCaption, 290, 268, null);
			CancelButton.ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrCancel;
			OKButton = SieFormControls.NewButton(this, Strs.OKButtonCaption, 208, 268, OKButtonClick);
			((System.Windows.Forms.Form)this).CancelButton = CancelButton;
			OnKeyDown = FormKeyDown;
			OnDestroy = FormDestroy;
		}
	}
}
