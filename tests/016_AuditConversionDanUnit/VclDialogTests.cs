// 016's dialogs and picture helpers over the runtime's visual VCL: the rich-text edit dialog of the frames writes the
// edit back on OK only; ScaleUtilsUnit scales a picture by the ratio asked for over its background colour, and an image list without state images.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elrevia.Vcl;
using MvRichEditFormUnit;
using ScaleUtilsUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	/// <summary>The modal dialog runs a message loop: no other test may use WinForms meanwhile (Mono's is not thread safe).</summary>
	[CollectionDefinition("modal dialogs", DisableParallelization = true)]
	public class ModalDialogs { }

	[Collection("modal dialogs")]
	public class VclDialogTests
	{
		/// <summary>Runs CreateModal; once the dialog shows, types Typed into it and presses the button Press gives.</summary>
		static void EditInDialog(TRichEdit Edit, string Typed, System.Func<TMvRichEditForm, TButton> Press)
		{
			Timer T = new Timer { Interval = 100 };
			T.Tick += (s, e) =>
			{
				TMvRichEditForm F = Application.OpenForms.OfType<TMvRichEditForm>().FirstOrDefault();
				if (F == null || !F.Visible) return;
				T.Stop();
				Assert.Equal("Risiko ved lager", F.RichEdit.Text);
				F.RichEdit.Text = Typed;
				Press(F).PerformClick();
			};
			T.Start();
			TMvRichEditForm.CreateModal(TMvRichEditForm.MvRichEditFormFactory.SpecialRiskText, Edit);
			T.Dispose();
		}

		[Fact]
		public void RichEditDialogWritesTheEditBackOnOkOnly()
		{
			TRichEdit Edit = new TRichEdit(null) { Text = "Risiko ved lager" };
			EditInDialog(Edit, "Ændret", F => F.CancelButton_);
			Assert.Equal("Risiko ved lager", Edit.Text);
			EditInDialog(Edit, "Risiko ved lager og debitorer", F => F.OkButton);
			Assert.Equal("Risiko ved lager og debitorer", Edit.Text);
		}

		[Fact]
		public void ScaleImageScalesToTheScreenOverTheBackground()
		{
			TBitmap Source = new TBitmap();
			Source.SetSize(20, 10);
			using (Bitmap B = new Bitmap(20, 10))
			{
				using (Graphics G = Graphics.FromImage(B)) G.Clear(Color.Red);
				Source.LoadFromBitmap(B);
			}
			TBitmap Scaled = TScaleUtils.ScaleImage(TScaleUtils.ClassHandle.RtfScale, Source, 1.5, false, TColor.clWhite);
			Assert.Equal(30, Scaled.Width);
			Assert.Equal(15, Scaled.Height);
			Assert.Equal(0x0000FF, Scaled.Canvas.Pixels[Scaled.Width / 2, Scaled.Height / 2]); // red, as $00BBGGRR
		}

		/// <summary>An image list without state images is scaled as one with a single state.</summary>
		[Fact]
		public void ImageListWithoutStateImagesIsScaled()
		{
			TImageList List = new TImageList(null) { Width = 16, Height = 16 };
			TImageList Scaled = TScaleUtils.ScaleImageList(TScaleUtils.ClassHandle.RtfScale, List, 1.5, 0, TColor.clWhite);
			Assert.Equal(24, Scaled.Width);
			Assert.Equal(24, Scaled.Height);
		}
	}
}
