/*
 * A frame for editing an audit report model, bound to its storage and model by InitGui. InitGui
 * saves the grid row heights, lists only those statement types whose report template exists, wires
 * the View to the model manager and the form's address, and embeds the top panel and
 * modified-report frames. Statement types travel as strings in the model: GetStatementType maps a
 * string back to the enum by linear search, and TemplateGuidFromStatementType maps the enum to a
 * template id. UpdateVisibleData collapses grid rows through SetRowActive, which restores heights
 * from the values InitGui saved. InitGui must run before the handlers, because they rely on the
 * storage, the model and the saved heights.
 */
using System;
using BaseAppStorageUnit;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using static Elrevia.Vcl.TControl;
using static MvViewUnit.IViewGuiConsts;
using static MvViewUnit.IViewGui_field_getters;
using static MvViewUnit.IViewGui__methods;
using static MvViewUnit.IModelGuiHolderConsts;
using static MvViewUnit.IModelGuiHolder_field_getters;
using static MvViewUnit.IModelGuiHolder__methods;
using static MvViewUnit.IGuiModelHolderConsts;
using static MvViewUnit.IGuiModelHolder_field_getters;
using static MvViewUnit.IGuiModelHolder__methods;
using static MvViewUnit.IViewConsts;
using static MvViewUnit.IView_field_getters;
using static MvViewUnit.IView__methods;
using static MvViewUnit.IModelGuiHolderConsts;
using static MvViewUnit.IModelGuiHolder_field_getters;
using static MvViewUnit.IModelGuiHolder__methods;
using static MvViewUnit.IGuiModelHolderConsts;
using static MvViewUnit.IGuiModelHolder_field_getters;
using static MvViewUnit.IGuiModelHolder__methods;
using GetStaffForSigningFormUnit;
using MvEndlessControlUnit;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewControlsUnit;
using MvViewUnit;
using ColorStyleUnit;
using ModelGuiMapperUnit;
using StorageReguestUnit;
using AuditVisualControlsUnit;
using WordEditorUnit;
using WordUnit;
using ModelVisualControlsUnit;
using StructuredDocument_sveUnit;
using AddressModelUnit;
using AuditReportDanDocumentUnit;
using AuditReportMdUnit;
using AuditReportDocumentUnit;
using StructuredInfoUnit;
using AuditFormMdUnit;
using AuditStorageUnit;
using AuditWpRoutinesUnit;
using DocumentGeneratorModelUnit;
using TopPanelFrameUnit;
using ModifyedAuditReporFrameUnit;
using Elrevia.Delphi;
using Elrevia.Delphi.Use;

namespace AuditReportDanFrameUnit {
	
	[TUnitName("AuditReportDanFrameUnit")]
	public partial class TAuditReportDanFrame : TFrame, AuditMvViewUnit.IAuditViewGui {
		public TPanel MainTopPanel;
		public TScrollBox BottomScrollBox;
		public TGridPanel BottomGridPanel;
		public TPanel Panel1;
		public TView View;
		public TLabel CompanyTypeLabel;
		public TPanel Panel5;
		public TMvCheckBox FirmIsElectedAuditorMvCheckBox;
		public TPanel Panel6;
		public TPanel Panel10;
		public TLabel Label5;
		public TLabel Label6;
		public TLabel Label7;
		public TStrMvEdit SignPlaceStrMvEdit;
		public TStrMvEdit SignDateStrMvEdit;
		public TMvEndless SignerListMvEndless;
		public TLabel Label8;
		public TSpeedButton GetSigersSpeedButton;
		public TStrMvEdit FistNameStrMvEdit;
		public TStrMvEdit LastNameStrMvEdit;
		public TStrMvComboBox AuditorsTitleStrMvComboBox;
		public TStrMvComboBox StatementTypeStrMvComboBox;
		public TMvCheckBox ParentCompanyMvCheckBox;
		public TStrMvEdit MNENo_StrMvEdit;
		public TPanel Modifyed_Panel;
		public TRadioButton WeRadioButton;
		public TRadioButton IRadioButton;
		public TPanel Panel3;
		public TMvCheckBox CeoMvCheckBox;
		public TPanel Panel8;
		public TMvCheckBox CashFlowStatementInAnnualReportMvCheckBox;
		public TPanel Panel4;
		public TMvCheckBox MvCheckBox1;
		public TPanel Panel7;
		public TMvCheckBox MvCheckBox2;
		public TPanel Panel9;
		public TMvCheckBox MvCheckBox3;
		/// <summary>
		/// Set in InitGui and cast to TAuditStorageUnit for ModelManager and CountrySpecific, so it
		/// must hold that type.
		/// </summary>
		internal TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// The form model cast from the TAuditFormMd passed to InitGui; it supplies the View's base
		/// address and the help id lookup.
		/// </summary>
		internal TMvAuditReportDanModel FFormData;
		/// <summary>
		/// Eleven slots (indices 0..10) holding row heights rounded in InitGui; SetRowActive reads
		/// them back when it shows a row again.
		/// </summary>
		internal int[] FSaveRowHeights = new int[10 + 1];
		internal TTopPanel_Frame FTopPanel_Frame;
		internal TModifyedAuditReportPanel_Frame FModifyedAuditReportPanel_Frame;
		/// <summary>
		/// The M/D ratio from the last ChangeScale call.
		/// </summary>
		internal double FScaleRatio;

		public TAuditReportDanFrame(System.ComponentModel.Component AOwner) : base(AOwner) {
			CreateControls();
		}

		public void IRadioButtonClick(object Sender) {
			((TBoolMd)View.GetModel("author-singular")).Value = IRadioButton.Checked;
		}
		/// <summary>
		/// The combo's text is copied into its bound Value before row visibility is recalculated,
		/// so the model holds the chosen statement type string.
		/// </summary>
		public void StatementTypeStrMvComboBoxChange(object Sender) {
			StatementTypeStrMvComboBox.Value = StatementTypeStrMvComboBox.Text;
			UpdateVisibleData();
		}
		/// <summary>
		/// Opens the signing staff dialog and, if it returns true, appends one row per chosen
		/// signer to the "signer-list" grid model. Columns 0..3 take first name, last name, title
		/// and MneNo. If the dialog is cancelled, the grid is left unchanged.
		/// </summary>
		public void GetSigersSpeedButtonClick(object Sender) {
			TGridMd rm; int row; TSigner Signer; int i; int stop; ISignerList SignerList;
			if (TSigningStaffForm.ShowDlg(TSigningStaffForm.SigningStaffFormClassRef.Instance, FAppStorageUnit, out SignerList)) {
				rm = GetSignerGridMd();
				stop = SignerList.Count - 1;
				for (i = 0; i <= stop; i++) {
					Signer = SignerList[i];
					rm.AddRow();
					row=rm.RowCount() - 1;
					((TStrMd)((TColMd)rm.GetModel(0)).get_Value(row)).Value=Signer.FirstName;
					((TStrMd)((TColMd)rm.GetModel(1)).get_Value(row)).Value=Signer.LastName;
					((TStrMd)((TColMd)rm.GetModel(2)).get_Value(row)).Value=Signer.Title;
					((TStrMd)((TColMd)rm.GetModel(3)).get_Value(row)).Value=Signer.MneNo;
				}
				// Drops a leading empty row once real rows exist. Example: one empty row plus two
				// signers gives 3 rows; row 0 is empty, so it is deleted and 2 remain. A lone
				// empty row is kept.
				if ((rm.RowCount() > 1) && rm.EmptyRow(0))
					rm.DeleteRow(0);
			}
		}
		internal TGridMd GetSignerGridMd() {
			return (TGridMd)View.GetModel("signer-list");
		}
		/// <summary>
		/// Disables and collapses grid rows 2, 3 and 4 each time it runs; the current statement
		/// type does not change this.
		/// </summary>
		internal void UpdateVisibleData() {
			GetRowPanel(this, 2).Enabled = false;
			GetRowPanel(this, 3).Enabled = false;
			GetRowPanel(this, 4).Enabled = false;
			SetRowActive(this, 2, false);
			SetRowActive(this, 3, false);
			SetRowActive(this, 4, false);
		}
		/// <summary>
		/// Keeps the ratio, then multiplies every grid row value by it and rounds. Example: M=144,
		/// D=96 gives 1.5, so a 40 row becomes 60.
		/// </summary>
		protected internal override void ChangeScale(int M, int D) {
			FScaleRatio = M / (double)D;
			base.ChangeScale(M, D);
			for (int i = 0, stop = BottomGridPanel.RowCollection.Count - 1; i <= stop; i++) {
				BottomGridPanel.RowCollection.get_Items(i).Value = Math.Round(BottomGridPanel.RowCollection.get_Items(i).Value * FScaleRatio);
			}
		}
		
		/// <summary>
		/// Reads the statement type string from the model and resolves it through the string
		/// overload; the Self argument is not used, and StatementFrameItem is passed instead.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static TRbStatementType GetStatementType(TAuditReportDanFrame.AuditReportDanFrameFactory Self, TMvAuditReportDanModel FromMd) {
			string StatementTypeStr = FromMd.StatementType;
			return GetStatementType(TAuditReportDanFrame.AuditReportDanFrameFactory.StatementFrameItem, StatementTypeStr);
		}
		
		/// <summary>
		/// Walks the enum from stNotSet up to stISAE3000lim and returns the first value whose
		/// StatementTypeToStr text equals the string, using String.Compare, which is
		/// case-sensitive. If nothing matches, the result stays stNotSet.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static TRbStatementType GetStatementType(TAuditReportDanFrame.AuditReportDanFrameFactory Self, string StatementTypeStr) {
			TRbStatementType Candidate;
			TRbStatementType result= TRbStatementType.stNotSet;
			Candidate = TRbStatementType.stNotSet;
			while (true) {
				if (String.Compare(TMvAuditReportDanModel.StatementTypeToStr(TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind, Candidate), StatementTypeStr) == 0) {
					result = Candidate;
					break;
				}
				if (Candidate == TRbStatementType.stISAE3000lim)
					break;
				// Steps through the enum as an int, so every ordinal between stNotSet and
				// stISAE3000lim is tried, whether or not it is named.
				Candidate = (TRbStatementType)(((int)Candidate) + 1);
			}
			return result;
		}
		
		/// <summary>
		/// AppStorageUnit is not used; the template id depends only on the model's statement type
		/// string.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static string TemplateGuidFromStatementType(TAuditReportDanFrame.AuditReportDanFrameFactory Self, TBaseAppStorageUnit AppStorageUnit, TMvAuditReportDanModel FormMd) {
			return TemplateGuidFromStatementType(Self, GetStatementType(Self, FormMd.StatementType));
		}
		
		/// <summary>
		/// Maps each statement type to its template id string. stNotSet, stAnnualRevision and any
		/// value not listed all share the default id, so stNotSet still yields an id that InitGui
		/// can look up.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static string TemplateGuidFromStatementType(TAuditReportDanFrame.AuditReportDanFrameFactory Self, TRbStatementType StatementType) {
			string result;
			switch (StatementType) {
				case TRbStatementType.stAnnualReview:
					result = "{CB797B25-4CAD-4D8B-966A-C77C6C4BF082}";
					break;
				case TRbStatementType.stAccountingReview:
					result = "{884FC5D0-1480-4F5D-A1B7-A0B2A4A60028}";
					break;
				case TRbStatementType.stBudgetReview:
					result = "{4697C90A-9BD0-444D-9895-EE8892BCA329}";
					break;
				case TRbStatementType.stAccountingAssist:
					result = "{D8B53BFD-0626-4B96-B867-8FC4ADF19565}";
					break;
				case TRbStatementType.stTaxAssist:
					result = "{1C12B9F7-A3E5-4D5B-A063-4B5AF967003C}";
					break;
				case TRbStatementType.stTaxReview:
					result = "{647F0C37-9222-4C3C-B540-B0EF0987E7FC}";
					break;
				case TRbStatementType.stExtendedReview:
					result = "{F91CA4E7-BF4E-4728-A2BC-44DC00144578}";
					break;
				case TRbStatementType.stVatTaxAssist:
					result = "{81A9BDB8-9DC2-46D3-A15F-25DA4C95DE18}";
					break;
				case TRbStatementType.stCovid19:
					result = "{3BB6B6B8-2AF1-4F32-9CF7-E532E96BC847}";
					break;
				case TRbStatementType.stCovid19addsta:
					result = "{b8980493-ed62-4dc5-bea0-74b2f0779165}";
					break;
				case TRbStatementType.stCovid19big:
					result = "{A20C5476-D028-4EB0-85E8-01669572A7C9}";
					break;
				case TRbStatementType.stCovid19taxcre:
					result = "{2F313A01-98DC-4DDF-B807-DF5FB2C5EC49}";
					break;
				case TRbStatementType.stCovid19EndRev:
					result = "{b3ee895d-d9ed-4101-a3e1-29a0fdfce7d7}";
					break;
				case TRbStatementType.stAnnualRevisionABF:
					result = "{1892b174-77dc-49b7-bb7e-5851e9baad55}";
					break;
				case TRbStatementType.stISAE3000high:
					result = "{c9c79abe-9a66-4cdb-ab90-be399d80014f}";
					break;
				case TRbStatementType.stISAE3000lim:
					result = "{386c15cd-acd4-42c0-8e41-82577bbe6826}";
					break;
				case TRbStatementType.stNotSet:
				case TRbStatementType.stAnnualRevision:
				default:
					result = "{F943DD0F-56A7-4DCF-B852-A82C156D7C09}";
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Row heights are captured first, while every row still has its designed height, so later
		/// collapsing can be undone. ModelManager and BaseAddress are set before any View.GetModel
		/// call below.
		/// </summary>
		public void InitGui(TWinControl ParentGui, TBaseAppStorageUnit AppStorageUnit, TAuditFormMd AuditFormMd) {
			FAppStorageUnit = AppStorageUnit;
			FFormData = (TMvAuditReportDanModel)(AuditFormMd);
			for (int i = 0, stop = BottomGridPanel.RowCollection.Count - 1; i <= stop; i++) {
				FSaveRowHeights[i] = (int)Math.Round(BottomGridPanel.RowCollection.get_Items(i).Value);
			}
			StatementTypeStrMvComboBox.Clear();
			// Offers only statement types whose template is found in storage, in enum order from
			// stNotSet to stISAE3000lim.
			for (TRbStatementType i1= TRbStatementType.stNotSet; ; i1++) {
				TDocumentGeneratorModel FoundFormTemplateDescription = null;
				string TemplateStringGuid = TemplateGuidFromStatementType(TAuditReportDanFrame.AuditReportDanFrameFactory.StatementFrameItem, i1);
				FoundFormTemplateDescription = TWpRoutines.GetTemplateFromTemplateDocIdGuid(FAppStorageUnit, TemplateStringGuid);
				if (FoundFormTemplateDescription != null)
					StatementTypeStrMvComboBox.Items.Add(TMvAuditReportDanModel.StatementTypeToStr(TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind, i1));
				if (i1 == TRbStatementType.stISAE3000lim)
					break;
			}
			View.ModelManager=((TAuditStorageUnit)FAppStorageUnit).ModelManager;
			View.BaseAddress = FFormData.GetAddress().GetAsString();
			BottomScrollBox.ParentBackground = false;
			BottomScrollBox.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			BottomGridPanel.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			// Every control in the grid panel is cast to TPanel, so each cell must hold a panel.
			for (int i = 0, stop = BottomGridPanel.ControlCollection.Count - 1; i <= stop; i++) {
				((TPanel)BottomGridPanel.ControlCollection.get_Items(i).Control).Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			}
			MainTopPanel.Color = TColorStyle.GetTopPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			TColorStyle.InitEndless(TColorStyle.ColorStyleClassRef.DefaultScheme, SignerListMvEndless);
			FTopPanel_Frame = new TTopPanel_Frame(this);
			FTopPanel_Frame.Parent = MainTopPanel;
			FTopPanel_Frame.Visible = true;
			// The top panel frame's Init returns the height that MainTopPanel takes.
			MainTopPanel.Height = FTopPanel_Frame.Init(FAppStorageUnit, View.GetModel(""), true);
			FTopPanel_Frame.Align = TAlign.alClient;
			FModifyedAuditReportPanel_Frame = new TModifyedAuditReportPanel_Frame(this);
			FModifyedAuditReportPanel_Frame.Parent = Modifyed_Panel;
			Modifyed_Panel.Visible = true;
			FModifyedAuditReportPanel_Frame.Align = TAlign.alClient;
			FModifyedAuditReportPanel_Frame.Init(FAppStorageUnit, View.GetModel(""), null, View);
			// Sets the radio buttons from the stored "author-singular" flag, the reverse of
			// IRadioButtonClick.
			if (((TBoolMd)View.GetModel("author-singular")).Value)
				IRadioButton.Checked = true;
			else
				WeRadioButton.Checked = true;
			// Runs last, after the heights are saved and the models are bound, so rows 2 to 4
			// start out collapsed.
			UpdateVisibleData();
		}
		
		/// <summary>
		/// Does nothing; InitGui's state is not released here.
		/// </summary>
		public void DoneGui() {
			
		}
		
		/// <summary>
		/// Asks the country-specific lookup for a help id keyed by the model and this frame's class
		/// name; if the lookup returns false, the fixed string below is returned.
		/// </summary>
		public string GetHelpId() {
			string Result;
			if (((TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, Elrevia.Vcl.TControl.ClassName(ClassType() as TAuditReportDanFrame.AuditReportDanFrameFactory), 0, out Result))
				return Result;
			else
				return "Revisionsberättelse";
		}

		#region private methods:

		/// <summary>
		/// Returns the control of the first grid cell in the given row, cast to TPanel, or null if
		/// no cell is in that row.
		/// </summary>
		private static TPanel GetRowPanel([In] TAuditReportDanFrame Self, int Row) {
			TPanel result = null;
			for (int i = 0, stop = Self.BottomGridPanel.ControlCollection.Count - 1; i <= stop; i++) {
				if (Self.BottomGridPanel.ControlCollection.get_Items(i).Row == Row) {
					result = (TPanel)Self.BottomGridPanel.ControlCollection.get_Items(i).Control;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Turning a row on restores its height from FSaveRowHeights and enables its panel.
		/// </summary>
		private static void SetRowActive([In] TAuditReportDanFrame Self, int Row, bool IsOn) {
			if (IsOn) {
				Self.BottomGridPanel.RowCollection.get_Items(Row).Value = Self.FSaveRowHeights[Row];
				GetRowPanel(Self, Row).Enabled = true;
			}
else {
				// A height of 0 hides the row, and disabling its panel blocks input to it.
				Self.BottomGridPanel.RowCollection.get_Items(Row).Value = 0;
				GetRowPanel(Self, Row).Enabled = false;
			}
		}
		#endregion

	}

}
