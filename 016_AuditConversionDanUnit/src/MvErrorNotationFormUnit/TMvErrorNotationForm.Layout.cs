// The class reference and controls of TMvErrorNotationForm (its form file is not in the tree): created, placed and wired
// in code. Top: the realized errors of the post (the grid "realized-error-model-endless" of the error model, through
// ErrorNotationModelView, and its column edits); middle: the sums of the present item and of all items of the year (the
// form's own summary models, bound in CreateErrorView) with the estimated error ("estimated-dev-error") and the totals
// of the error model; bottom: OK and help.
using System.Windows.Forms;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvErrorNotationFormUnit
{
	public partial class TMvErrorNotationForm
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class TMvErrorNotationFormClass : TForm.FormClassRef
		{
			public static new readonly TMvErrorNotationFormClass Instance = new TMvErrorNotationFormClass();
			public TMvErrorNotationFormClass() { FInstanceTypeHandle = typeof(TMvErrorNotationForm).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			public override object Create(System.ComponentModel.Component AOwner) { return new TMvErrorNotationForm(AOwner); }
		}

		private TLabel Label(Control Parent, string Caption, int Left, int Top)
		{
			TLabel Result = new TLabel(this) { Caption = Caption, AutoSize = true, Left = Left, Top = Top };
			Parent.Controls.Add(Result);
			return Result;
		}

		private TFloatMvEdit Sum(Control Parent, string Address, int Left, int Top)
		{
			TFloatMvEdit Result = new TFloatMvEdit(this) { Address = Address, ReadOnly = true, Left = Left, Top = Top, Width = 90 };
			Parent.Controls.Add(Result);
			return Result;
		}

		protected override void CreateComponents()
		{
			Caption = "Fejlnotering";
			ClientWidth = 760;
			ClientHeight = 560;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			ErrorNotationModelView = new MvViewUnit.TView(this) { OnUpdated = ErrorNotationModelViewUpdated };

			Realized_Error_Endless_Panel = new TPanel(this) { Dock = DockStyle.Top, Height = 220 };
			Shape11 = new TShape(this) { Dock = DockStyle.Top, Height = 1 };
			Label2 = Label(Realized_Error_Endless_Panel, "Konstaterede fejl", 8, 6);
			ConfirmedErrorList_MvEndless = new MvEndlessControlUnit.TMvEndless(this) { Address = "realized-error-model-endless", Left = 8, Top = 26, Width = 740, Height = 186 };
			string[] Columns = { "confirmederror-stredit", "sizeofsel-intedit", "population-intedit", "corrected-checkbox", "deviation-intedit", "class-intedit" };
			string[] Captions = { "Fejl", "Stikprøve", "Population", "Korrigeret", "Resultatfejl", "Klassifikationsfejl" };
			for (int I = 0; I < Columns.Length; I++)
			{
				MvEndlessControlUnit.TEndlessColumn Column = ConfirmedErrorList_MvEndless.Columns.Add();
				Column.Address = Columns[I];
				Column.Caption = Captions[I];
				Column.Width = I == 0 ? 260 : 90;
			}
			ConfirmedErrorList_ConfirmedError_StrMvEdit = new TStrMvEdit(this) { Address = "confirmederror-stredit", Visible = false };
			ConfirmedErrorList_SizeOfSelection_IntMvEdit = new TIntMvEdit(this) { Address = "sizeofsel-intedit", Visible = false };
			ConfirmedErrorList_SizeOfSelection_IntMvEdit.Leave += (S, E) => ValidateSelection_Population(ConfirmedErrorList_SizeOfSelection_IntMvEdit);
			ConfirmedErrorList_Population_IntMvEdit = new TIntMvEdit(this) { Address = "population-intedit", Visible = false };
			ConfirmedErrorList_Population_IntMvEdit.Leave += (S, E) => ValidateSelection_Population(ConfirmedErrorList_Population_IntMvEdit);
			ConfirmedErrorList_Corrected_MvCheckBox = new TMvCheckBox(this) { Address = "corrected-checkbox", Visible = false };
			ConfirmedErrorList_Deviation_IntMvEdit = new TIntMvEdit(this) { Address = "deviation-intedit", Visible = false };
			ConfirmedErrorList_ClassifyingError_IntMvEdit = new TIntMvEdit(this) { Address = "class-intedit", Visible = false };
			Realized_Error_Endless_Panel.Controls.AddRange(new Control[] { Shape11, ConfirmedErrorList_MvEndless, ConfirmedErrorList_ConfirmedError_StrMvEdit,
				ConfirmedErrorList_SizeOfSelection_IntMvEdit, ConfirmedErrorList_Population_IntMvEdit, ConfirmedErrorList_Corrected_MvCheckBox,
				ConfirmedErrorList_Deviation_IntMvEdit, ConfirmedErrorList_ClassifyingError_IntMvEdit });
			ConfirmedErrorList_MvEndless.ReconnectToView(ErrorNotationModelView);

			PresentItem_Panel = new TPanel(this) { Dock = DockStyle.Fill };
			Shape2 = new TShape(this) { Dock = DockStyle.Top, Height = 1 };
			PresentItem_Panel.Controls.Add(Shape2);
			PresentItemLabel = Label(PresentItem_Panel, "Denne post", 200, 6);
			AllItemsLabel = Label(PresentItem_Panel, "Alle poster", 420, 6);
			Label1 = Label(PresentItem_Panel, "Resultatfejl", 200, 24);
			Label3 = Label(PresentItem_Panel, "Klassifikationsfejl", 300, 24);
			Label4 = Label(PresentItem_Panel, "Resultatfejl", 420, 24);
			Label5 = Label(PresentItem_Panel, "Klassifikationsfejl", 520, 24);
			Summary_confirmed_error_Label = Label(PresentItem_Panel, "Konstaterede fejl", 8, 46);
			Corrected_error_Label = Label(PresentItem_Panel, "Korrigerede fejl", 8, 72);
			Remaning_error_after_corr_Label = Label(PresentItem_Panel, "Resterende fejl efter korrektion", 8, 98);
			Amount_estimated_error_Label = Label(PresentItem_Panel, "Estimeret fejl", 8, 124);
			Total_error_Label = Label(PresentItem_Panel, "Samlet fejl", 8, 150);
			Label7 = Label(PresentItem_Panel, "Acceptabel fejl", 8, 184);
			Label8 = Label(PresentItem_Panel, "Difference", 8, 210);

			ConfirmedDevErrorFloatMvEdit = Sum(PresentItem_Panel, "confirmed-dev-error", 200, 44);
			CorrectedDevErrorFloatMvEdit = Sum(PresentItem_Panel, "corrected-dev-error", 200, 70);
			RemainingDevErrorFloatMvEdit = Sum(PresentItem_Panel, "remaining-dev-error", 200, 96);
			EstimatedDevErrorFloatMvEdit = new TFloatMvEdit(this) { Address = "estimated-dev-error", Left = 200, Top = 122, Width = 90 };
			PresentItem_Panel.Controls.Add(EstimatedDevErrorFloatMvEdit);
			EstimatedDevErrorFloatMvEdit.ReconnectToView(ErrorNotationModelView);
			TotalDevErrorFloatMvEdit = Sum(PresentItem_Panel, "total-dev-error", 200, 148);
			TotalDevErrorFloatMvEdit.ReconnectToView(ErrorNotationModelView);
			ConfirmedClassErrorFloatMvEdit = Sum(PresentItem_Panel, "confirmed-class-error", 300, 44);
			CorrectedClassErrorFloatMvEdit = Sum(PresentItem_Panel, "corrected-class-error", 300, 70);
			RemainingClassErrorFloatMvEdit = Sum(PresentItem_Panel, "remaining-class-error", 300, 96);
			TotalClassErrorFloatMvEdit = Sum(PresentItem_Panel, "total-class-error", 300, 148);
			TotalClassErrorFloatMvEdit.ReconnectToView(ErrorNotationModelView);

			TotalConfirmedDevErrorFloatMvEdit = Sum(PresentItem_Panel, "total-confirmed-dev-error", 420, 44);
			TotalCorrectedDevErrorFloatMvEdit = Sum(PresentItem_Panel, "total-corrected-dev-error", 420, 70);
			TotalRemainingDevErrorFloatMvEdit = Sum(PresentItem_Panel, "total-remaining-dev-error", 420, 96);
			TotalEstimatedDevErrorFloatMvEdit = Sum(PresentItem_Panel, "total-estimated-dev-error", 420, 122);
			TotalTotalDevErrorFloatMvEdit = Sum(PresentItem_Panel, "total-total-dev-error", 420, 148);
			TotalConfirmedClassErrorFloatMvEdit = Sum(PresentItem_Panel, "total-confirmed-class-error", 520, 44);
			TotalCorrectedClassErrorFloatMvEdit = Sum(PresentItem_Panel, "total-corrected-class-error", 520, 70);
			TotalRemainingClassErrorFloatMvEdit = Sum(PresentItem_Panel, "total-remaining-class-error", 520, 96);
			TotalTotalClassErrorFloatMvEdit = Sum(PresentItem_Panel, "total-total-class-error", 520, 148);
			Shape1 = new TShape(this) { Left = 8, Top = 176, Width = 700, Height = 1 };
			PresentItem_Panel.Controls.Add(Shape1);
			AcceptableDevErrorFloatMvEdit = Sum(PresentItem_Panel, "acceptable-dev-error", 420, 182);
			AcceptableClassErrorFloatMvEdit = Sum(PresentItem_Panel, "acceptable-class-error", 520, 182);
			DevErrorDifferenceFloatMvEdit = Sum(PresentItem_Panel, "dev-error-difference", 420, 208);
			ClassErrorDifferenceFloatMvEdit = Sum(PresentItem_Panel, "class-error-difference", 520, 208);
			MarginLabel = Label(PresentItem_Panel, "", 8, 240);
			UpdateEstimatedErrorButton = new TButton(this) { Caption = "Beregn estimeret fejl", Left = 8, Top = 264, Width = 160 };
			UpdateEstimatedErrorButton.OnClick = UpdateEstimatedErrorButtonClick;
			PresentItem_Panel.Controls.Add(UpdateEstimatedErrorButton);

			Button_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 41 };
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 580, Top = 8, Width = 80 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 668, Top = 8, Width = 80 };
			HelpButton.OnClick = HelpButtonClick;
			Button_Panel.Controls.AddRange(new Control[] { OKButton, HelpButton });
			Controls.AddRange(new Control[] { PresentItem_Panel, Realized_Error_Endless_Panel, Button_Panel });
			AcceptButton = OKButton;
			OnShow = FormShow;
			OnKeyDown = FormKeyDown;
			// The view observes the file's whole model manager: it lets go when the dialog closes.
			FormClosed += (S, E) => ErrorNotationModelView.ModelManager = null;
		}
	}
}
