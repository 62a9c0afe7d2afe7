// The layout the SIE dialogs share (their form resources): a white help band on top with a header, a text
// and an icon, and a row of buttons at the bottom.
using System.Drawing;
using Elrevia.Vcl;

namespace SieChartOfAccountsTypeFormUnit
{
	internal static class SieFormControls
	{
		internal static void SetUpDialog(TForm AForm, string ACaption, int AWidth, int AHeight)
		{
			AForm.Text = ACaption;
			AForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			AForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			AForm.MaximizeBox = false;
			AForm.MinimizeBox = false;
			AForm.KeyPreview = true;
			AForm.ClientSize = new Size(AWidth, AHeight);
		}

		internal static T Place<T>(T AControl, System.Windows.Forms.Control AParent, int ALeft, int ATop, int AWidth, int AHeight) where T : System.Windows.Forms.Control
		{
			AControl.Parent = AParent;
			AControl.SetBounds(ALeft, ATop, AWidth, AHeight);
			return AControl;
		}

		internal static TLabel NewLabel(TForm AForm, string ACaption, int ALeft, int ATop, int AWidth, int AHeight)
		{
			TLabel Label = Place(new TLabel(AForm), AForm, ALeft, ATop, AWidth, AHeight);
			Label.WordWrap = true;
			Label.Caption = ACaption;
			return Label;
		}

		internal static TButton NewButton(TForm AForm, string ACaption, int ALeft, int ATop, TNotifyEvent AOnClick)
		{
			TButton Button = Place(new TButton(AForm), AForm, ALeft, ATop, 75, 25);
			Button.Caption = ACaption;
			Button.OnClick = AOnClick;
			return Button;
		}

		internal static TImageList NewImageList(TForm AForm, params Icon[] AIcons)
		{
			TImageList ImageList = new TImageList(AForm);
			ImageList.Width = 32;
			ImageList.Height = 32;
			foreach (Icon Icon in AIcons)
				ImageList.AddIcon(Icon);
			return ImageList;
		}

		internal static void CreateEmbeddedHelp(TForm AForm, out TShape AShape, out TBevel ABevel, out TLabel AHeader, out TLabel AInfo, out TImage AImage, string AHeaderText, string AInfoText)
		{
			AShape = Place(new TShape(AForm), AForm, 0, 0, AForm.ClientSize.Width, 72);
			AShape.BackColor = Color.White;
			ABevel = Place(new TBevel(AForm), AForm, 0, 72, AForm.ClientSize.Width, 2);
			AHeader = NewLabel(AForm, AHeaderText, 16, 10, AForm.ClientSize.Width - 72, 18);
			AHeader.Font = new Font(AHeader.Font, FontStyle.Bold);
			AHeader.BackColor = Color.White;
			AInfo = NewLabel(AForm, AInfoText, 16, 30, AForm.ClientSize.Width - 72, 40);
			AInfo.BackColor = Color.White;
			AImage = Place(new TImage(AForm), AForm, AForm.ClientSize.Width - 48, 16, 32, 32);
			AImage.BackColor = Color.White;
			AHeader.BringToFront();
			AInfo.BringToFront();
			AImage.BringToFront();
		}
	}
}
