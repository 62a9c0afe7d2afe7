// The controls of TSieCodePageConversionForm (its form resource): created, placed and wired here.
using System.Drawing;
using Elrevia.Vcl;
using SieChartOfAccountsTypeFormUnit;
using Strs = SieStringsUnit.Units.SieStringsUnit;

namespace SieCodePageConversionFormUnit
{
	public partial class TSieCodePageConversionForm
	{
		protected override void CreateComponents()
		{
			SieFormControls.SetUpDialog(this, Strs.CodePageConversionFormCaption, 460, 200);
			SieFormControls.CreateEmbeddedHelp(this, out EmbeddedHelpShape, out EmbeddedHelpBevel, out HeaderLabel, out InfoTextLabel, out CodePageConversionImage, Strs.CodePageConversionHeaderStr, Strs.CodePageConversionInfoStr);
			ImageListMainImages = SieFormControls.NewImageList(this, SystemIcons.Question, SystemIcons.Question);
			InfoTextLabel.Height = 80;
			// Buttons from the right: Help, Cancel, No, Yes.
			HelpButton = SieFormControls.NewButton(this, Strs.HelpButtonCaption, 372, 168, HelpButtonClick);
			CancelButton = SieFormControls.NewButton(this, Strs.CancelButtonCaption, 290, 168, null);
			CancelButton.ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrCancel;
			NoButton = SieFormControls.NewButton(this, Strs.NoButtonCaption, 208, 168, null);
			NoButton.ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrNo;
			YesButton = SieFormControls.NewButton(this, Strs.YesButtonCaption, 126, 168, null);
			YesButton.ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrYes;
			((System.Windows.Forms.Form)this).CancelButton = CancelButton;
			OnKeyDown = FormKeyDown;
			OnDestroy = FormDestroy;
		}
	}
}
