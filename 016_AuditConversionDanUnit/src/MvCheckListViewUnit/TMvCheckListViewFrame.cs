/*
 * Frame that shows a checklist form as a grid, check boxes and two memos, all bound to one TView.
 * InitGui points the view at the storage's model manager and the form's address, colours the
 * controls from the default scheme and builds the top panel. When the form holds a
 * "toplist-endless" model, the grid and both memos are rebound to that model's fields. The two
 * grid handlers read each row's "menu" flag through CheckListView, so they rely on InitGui having
 * run. Menu rows are drawn as bold headings and cannot be selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using AkReg.Sql;
using MvUtilsUnit;
using MvModelUnit;
using MvModelVisitorUnit;
using MvModelViewControlsUnit;
using StringUnit;
using ColorStyleUnit;
using AuditMvViewUnit;
using MvEndlessControlUnit;
using MvViewUnit;
using MvCheckListUnit;
using TopPanelFrameUnit;

namespace MvCheckListViewUnit
{
	[TUnitName("MvCheckListViewUnit")]
	public partial class TMvCheckListViewFrame : TFrame, IAuditViewGui
	{
		public TScrollBox BottomScrollBox;
		public TPanel CheckListPanel;
		public TMvLabel MvLabel2;
		public TMvLabel QuestionMvLabel;
		public TShape Shape2;
		public TMvLabel MvLabel1;
		public TMvLabel MvLabel4;
		public TShape Shape1;
		public TShape Shape4;
		public TMvMemo MvMemo1;
		public TMvEndless ChecklistMvEndless;
		public TMvCheckBox YesMvCheckBox;
		public TMvCheckBox NoMvCheckBox;
		public TMvCheckBox NotApplicableMvCheckBox;
		public TMvMemo MvMemo2;
		public TPanel RiskPanel;
		public TView CheckListView;
		public TPanel MainTopPanel;
		/// <summary>
		/// Storage and form data set by InitGui; the storage is cast to TAuditStorageUnit wherever
		/// it is used, so it has to be one or the cast throws.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal AuditFormMdUnit.TAuditFormMd FFormData;
		internal TTopPanel_Frame TopPanel_Frame;

		public TMvCheckListViewFrame(Component AOwner) : base(AOwner)
		{
			CreateControls();
		}

        #region IAuditViewGui Members

		public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			FAppStorageUnit = AppStorageUnit;
			FFormData = AuditFormMd;
            // The view gets its models from the storage's model manager and resolves control
            // addresses relative to the form's address.
            CheckListView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager;
			CheckListView.BaseAddress = FFormData.GetAddress().GetAsString();
            // Every colour is taken from the colour style's default scheme at InitGui time.
            MainTopPanel.Color = TColorStyle.GetTopPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            BottomScrollBox.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MvMemo1.Color = TColorStyle.GetMemoColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MvMemo2.Color = TColorStyle.GetMemoColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            ChecklistMvEndless.Color = TColorStyle.GetMainEndlessColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            ChecklistMvEndless.ColorActiveCell = TColorStyle.GetEndlessActiveCellColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            ChecklistMvEndless.ColorActiveRow = TColorStyle.GetEndlessActiveRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            ChecklistMvEndless.ColorEvenRow = TColorStyle.GetEndlessEvenRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            ChecklistMvEndless.ColorOddRow = TColorStyle.GetEndlessOddRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            ChecklistMvEndless.FixedColor = TColorStyle.GetEndlessFixedColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            // Init receives the view's root model (empty address) and returns the height the top
            // panel gets; the frame is then aligned to fill that panel.
            MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, CheckListView.GetModel(""), true);
            TopPanel_Frame.Align = TAlign.alClient;
            // A yes/no list page of another form (the summary judgement) shows its statements ("menu" rows as
            // headings, the text, yes), its note and its description in the same places.
            if (FFormData.FindModel("toplist-endless", false) != null)
            {
                // The grid is rebound to the top list and its columns are rebuilt from scratch,
                // dropping any designed columns.
                ChecklistMvEndless.Address = "toplist-endless";
                ChecklistMvEndless.Columns.Clear();
                string[] Columns = { "labeltext-edit", "YNchkbox", "menu" }, Titles = { "Spørgsmål", "Ja", "" };
                for (int I = 0; I < Columns.Length; I++)
                {
                    TEndlessColumn Col = ChecklistMvEndless.Columns.Add();
                    Col.Address = Columns[I];
                    Col.Caption = Titles[I];
                    // Trace: I=0 gives the question text column, 600 wide and visible; I=1 gives
                    // the yes box, 35 wide and visible; I=2 gives the menu flag, 35 wide but
                    // hidden, while the handlers still read that field from the model by name.
                    Col.Width = I == 0 ? 600 : 35;
                    Col.Visible = I < 2;
                }
                MvMemo1.Address = "notetext-memo";
                MvMemo2.Address = "descriptiontext-memo";
                MvLabel1.Text = "Note";
                MvLabel4.Text = "Beskrivelse";
                // The three controls whose addresses changed are reconnected to the view so the
                // new addresses take effect.
                foreach (IMvControl Control in new IMvControl[] { ChecklistMvEndless, MvMemo1, MvMemo2 })
                    Control.ReconnectToView(CheckListView);
            }
        }

		public void DoneGui()
		{}

		public String GetHelpId()
		{
			String Result;
            // The country-specific lookup is keyed by the form and this frame's class name; when
            // it finds nothing the generic "CheckList" id is returned.
            if (((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData,
                                                          TControl.ClassName(((Object)this as TMvCheckListViewFrame).ClassType()),
                                                          0, out Result))
            {
                return Result;
            }
            else
            {
                return "CheckList";
            }
		}

		#endregion

		#region Eventhantering

		/// <summary>
		/// Row 0 is the header and is never treated as a menu row. For a menu row the handler
		/// paints the cell itself and returns false; for every other cell it returns true and
		/// paints nothing.
		/// </summary>
		public Boolean ChecklistMvEndlessSpecialDrawCellEvent(Object Sender, int ACol, int ARow, TRect ARect, TGridDrawState AState)
        {
			TCanvas LCanvas;
            bool Result = true;
			if ((ARow > 0) && (TMvUtil.GetGridCellBoolValue((TGridMd)CheckListView.GetModel(ChecklistMvEndless.Address), "menu", ARow))) 
            {
				LCanvas = ((Sender as TMvEndless).Canvas);

                // The brush colour is saved and restored below so cells drawn after this one keep
                // the grid's own background.
                TColor BkGrdColor = LCanvas.Brush.Color;
				LCanvas.Brush.Color= Elrevia.Vcl.Units.Graphics.clBtnFace;

				if (ACol == 0) 
                {
					String ACaption = TMvUtil.GetGridCellStrValue((TGridMd)CheckListView.GetModel(ChecklistMvEndless.Address), "caption", ARow);
					LCanvas.Font.Style = TFontStyles.fsBold;
					// Centres the caption vertically with integer division: a row height of 20 and
					// a text height of 14 give (20-14)/2 = 3 pixels.
					int VMargin = (ChecklistMvEndless.DefaultRowHeight-LCanvas.TextHeight(ACaption)) / 2;
					LCanvas.TextRect(ARect, ARect.Left +3,ARect.Top + VMargin, ACaption);
					// Bold is cleared again so later cells are not drawn bold.
					LCanvas.Font.Style = default(TFontStyles);
				}
                else
				    LCanvas.FillRect(ARect);

                LCanvas.Brush.Color = BkGrdColor;
                Result = false;
			}
            return Result;
		}

		public void ChecklistMvEndlessSelectCell(Object Sender, int ACol, int ARow, ref Boolean CanSelect)
        {
			// Menu rows below the header cannot be selected, in line with their being drawn as
			// headings.
			CanSelect = !((ARow > 0) && (TMvUtil.GetGridCellBoolValue((TGridMd)CheckListView.GetModel(ChecklistMvEndless.Address), "menu", ARow)));
		}

        #endregion
    }
}
