/*
 * Drives a settings frame for a report model: company type, which optional paragraphs apply,
 * signers, signing date and qualified-opinion settings. InitGui binds the View to the storage's
 * model manager and the form model's address, saves every grid row's height, sets radio buttons
 * from the bool and string models, then runs UpdateVisibleData. Controls and the View share named
 * models such as "author-singular", "made-profit", "law" and "signer-list", and click handlers
 * write those models directly. UpdateVisibleData hides or restores grid rows by company type using
 * the heights saved in InitGui, so InitGui must run first. Static helpers map a company-type
 * string to the enum, and the enum to a template id string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using AuditMvViewUnit;
using QualifiedOpininionHandlerUnit;
using AuditReportSveDocumentUnit;
using GetStaffForSigningFormUnit;
using AuditStorageUnit;
using CompDataUnit;
using CYVEVIAMessagesUnit;
using ColorStyleUnit;
using MvModelUnit;
using CYVEVIADateUnit;
using TopPanelFrameUnit;
using BaseAppStorageUnit;

namespace AuditReportSveFrameUnit
{
	[global::Elrevia.Delphi.TUnitNameAttribute("AuditReportSveFrameUnit")]
	public partial class TAuditReportSveFrame : Elrevia.Vcl.TFrame, IAuditViewGui
	{
		/// <summary>
		/// Controls of the frame; the rows of BottomGridPanel hold the panels that
		/// UpdateVisibleData shows or hides by company type.
		/// </summary>
		public global::Elrevia.Vcl.TPanel MainTopPanel;
		public global::Elrevia.Vcl.TScrollBox BottomScrollBox;
		public global::MvViewUnit.TView View;
		public global::Elrevia.Vcl.TGridPanel BottomGridPanel;
		public global::Elrevia.Vcl.TPanel Panel1;
		public global::Elrevia.Vcl.TLabel CompanyTypeLabel;
		public global::Elrevia.Vcl.TLabel AdjustmentToContentLabel;
		public global::MvModelViewControlsUnit.TStrMvComboBox CompanyTypeStrMvComboBox;
		public global::Elrevia.Vcl.TPanel Panel2;
		public global::Elrevia.Vcl.TRadioButton WeRadioButton;
		public global::Elrevia.Vcl.TRadioButton IRadioButton;
		public global::Elrevia.Vcl.TPanel ProfitOrLossPanel;
		public global::Elrevia.Vcl.TRadioButton ProfitRadioButton;
		public global::Elrevia.Vcl.TRadioButton LossRadioButton;
		public global::Elrevia.Vcl.TPanel Panel17;
		public global::MvModelViewControlsUnit.TMvCheckBox ProposesDividendMvCheckBox;
		public global::Elrevia.Vcl.TPanel Panel3;
		public global::MvModelViewControlsUnit.TMvCheckBox CeoMvCheckBox;
		public global::Elrevia.Vcl.TPanel Panel4;
		public global::MvModelViewControlsUnit.TMvCheckBox OneMemberMvCheckBox;
		public global::Elrevia.Vcl.TPanel Panel5;
		public global::MvModelViewControlsUnit.TMvCheckBox FirmIsElectedAuditorMvCheckBox;
		public global::Elrevia.Vcl.TPanel Panel6;
		public global::MvModelViewControlsUnit.TMvCheckBox ParentCompanyMvCheckBox;
		public global::Elrevia.Vcl.TPanel Panel7;
		public global::MvModelViewControlsUnit.TMvCheckBox ListAbl21_10MvCheckBox;
		public global::Elrevia.Vcl.TPanel Panel8;
		public global::MvModelViewControlsUnit.TMvCheckBox CashFlowStatementInAnnualReportMvCheckBox;
		public global::MvModelViewControlsUnit.TMvCheckBox AnnualReportIncludedInPrintedVersionMvCheckBox;
		public global::MvModelViewControlsUnit.TStrMvEdit StrMvEdit1;
		public global::Elrevia.Vcl.TPanel Panel11;
		public global::Elrevia.Vcl.TLabel DateOfAuditorsReportLastYearLabel;
		public global::MvModelViewControlsUnit.TMvCheckBox AnnualReportWasCheckedByOtherAuditorLastYearMvCheckBox;
		public global::MvModelViewControlsUnit.TStrMvEdit StrMvEdit2;
		public global::Elrevia.Vcl.TPanel Panel14;
		public global::MvModelViewControlsUnit.TMvCheckBox AnnualReportWasNotRevisedLastYearMvCheckBox;
		public global::Elrevia.Vcl.TPanel Panel9;
		public global::Elrevia.Vcl.TLabel Label1;
		public global::Elrevia.Vcl.TLabel Label3;
		public global::MvModelViewControlsUnit.TMvCheckBox OtherCommitteeMvCheckBox;
		public global::MvModelViewControlsUnit.TStrMvEdit CommitteeStrMvEdit;
		public global::Elrevia.Vcl.TPanel Panel10;
		public global::MvModelViewControlsUnit.TMvCheckBox RegulationsMvCheckBox;
		public global::MvModelViewControlsUnit.TMvMemo RegulationTextMvMemo;
		public global::Elrevia.Vcl.TPanel Panel12;
		public global::Elrevia.Vcl.TLabel Label5;
		public global::Elrevia.Vcl.TLabel Label6;
		public global::Elrevia.Vcl.TLabel Label7;
		public global::Elrevia.Vcl.TLabel Label8;
		public global::Elrevia.Vcl.TSpeedButton GetSigersSpeedButton;
		public global::MvModelViewControlsUnit.TStrMvEdit SignPlaceStrMvEdit;
		public global::MvEndlessControlUnit.TMvEndless SignerListMvEndless;
		public global::MvModelViewControlsUnit.TStrMvEdit FistNameStrMvEdit;
		public global::MvModelViewControlsUnit.TStrMvEdit LastNameStrMvEdit;
		public global::MvModelViewControlsUnit.TStrMvComboBox AuditorsTitleStrMvComboBox;
		public global::Elrevia.Vcl.TPanel TheBoardPanel;
		public global::Elrevia.Vcl.TRadioButton TheBoardRadioButton;
		public global::Elrevia.Vcl.TRadioButton TheTrusteeRadioButton;
		public global::Elrevia.Vcl.TPanel ArticlesOfAssociationContainProvisionsOnDividendsPanel;
		public global::MvModelViewControlsUnit.TMvCheckBox ArticlesOfAssociationContainProvisionsOnDividendsMvCheckBox;
		public global::Elrevia.Vcl.TPanel EmptyPanel;
		public global::Elrevia.Vcl.TPanel Qualified_Opininion_Panel;
		public global::Elrevia.Vcl.TButton QualifiedOpininionButton;
		public global::Elrevia.Vcl.TCheckBox QualifiedOpininion_CheckBox;
		public global::Elrevia.Vcl.TLabel Label9;
		public global::Elrevia.Vcl.TLabel Qualified_Opininion_Label;
		public global::Elrevia.Vcl.TLabel Label10;
		public global::Elrevia.Vcl.TPanel Panel18;
		public global::Elrevia.Vcl.TRadioButton LawK2RadioButton;
		public global::Elrevia.Vcl.TRadioButton LawK3RadioButton;
		public global::MvModelViewControlsUnit.TStrMvEdit OtherInfoStrMvEdit;
		public global::MvModelViewControlsUnit.TMvCheckBox UseOtherInfoMvCheckBox;
		public global::Elrevia.Vcl.TPanel FIY_Before_20171231_Choise_Panel;
		public global::Elrevia.Vcl.TRadioButton Equal_to_2016_12_31_or_later_RadioButton;
		public global::Elrevia.Vcl.TRadioButton Prior_2016_12_31_RadioButton;
		public global::MvModelViewControlsUnit.TMvCheckBox Web_Reference_MvCheckBox;
		public global::Elrevia.Vcl.TPanel FIY_AfterOrEqual_20171231_Choise_Panel;
		public global::MvModelViewControlsUnit.TMvCheckBox Web_Reference_MvCheckBox_same;
		public global::Elrevia.Vcl.TLabel Label2;
		public global::Elrevia.Vcl.TMemo FIY_Before_20171231_Memo;
		public global::Elrevia.Vcl.TMemo FIY_AfterOrEqual_20171231_Memo;
		public global::MvModelViewControlsUnit.TMvLabel Nice_Date_MvLabel;
		public global::MvModelViewControlsUnit.TStrMvComboBox DateFormatStrMvComboBox;
		public global::MvModelViewControlsUnit.TStrMvEdit SignDateInput_StrMvEdit;
		public global::Elrevia.Vcl.TLabel Label4;
		/// <summary>
		/// Error text shown when the qualified-opinion dialog is refused because the company type
		/// is not ctAB.
		/// </summary>
		internal const string QUWarningTxt1 = "Guiden kan just nu bara användas för aktiebolag";
		/// <summary>
		/// Caption that InitGui puts into Label10.
		/// </summary>
		internal const string QUTxt1 = "Gör först dina inställningar. Därefter kan du vid behov använda guiden för att färdigställa revisionsberättelsen.";
		/// <summary>
		/// Ratio M/D from the last ChangeScale call; InitGui resets it to 1.
		/// </summary>
		internal double FScaleRatio;
		/// <summary>
		/// Design heights of the BottomGridPanel rows, indexed by row number and captured once in
		/// InitGui; SetRowEnabled copies them back to show a row that was hidden with height 0.
		/// Holds 101 entries.
		/// </summary>
		internal int[] FSaveRowHeights = new int[101];
		/// <summary>
		/// True when the financial-year end read from storage is on or after D2018; it decides
		/// which of the two FIY choice panels InitGui shows.
		/// </summary>
		internal bool AfterOrEqual_20171231;
		/// <summary>
		/// Form model cast from the AuditFormMd passed to InitGui; every visibility decision reads
		/// the company type from it.
		/// </summary>
		internal AuditReportSveDocumentUnit.TMvAuditReportSveModel FFormData;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// Created in InitGui with this frame as owner and placed inside MainTopPanel.
		/// </summary>
		internal TopPanelFrameUnit.TTopPanel_Frame FTopPanel_Frame;
		
		/// <summary>
		/// Mirrors the radio pair into the bool model: true while IRadioButton is checked, false
		/// when WeRadioButton is.
		/// </summary>
		public void IRadioButtonClick(object Sender)
		{
			(View.GetModel("author-singular") as TBoolMd).Value = (IRadioButton.Checked) ? true: false;
		}
		
		/// <summary>
		/// Same pattern: "made-profit" becomes true only while ProfitRadioButton is checked.
		/// </summary>
		public void ProfitRadioButtonClick(object Sender)
		{
			(View.GetModel("made-profit") as TBoolMd).Value = (ProfitRadioButton.Checked) ? true: false;
		}
		
		public void CompanyTypeStrMvComboBoxChange(object Sender)
		{
			// The text is copied into Value first so the bound value matches the selected item
			// before UpdateVisibleData re-reads the company type and re-hides rows.
			CompanyTypeStrMvComboBox.Value = CompanyTypeStrMvComboBox.Text;
			UpdateVisibleData();
		}
		public void GetSigersSpeedButtonClick(object Sender)
		{
			GetStaffForSigningFormUnit.ISignerList SignerList;
			
			// ShowDlg returning false means the dialog was not confirmed; the grid is then left
			// untouched.
			if (TSigningStaffForm.ShowDlg(TSigningStaffForm.SigningStaffFormClassRef.Instance, FAppStorageUnit, out SignerList))
			{
				MvModelUnit.TGridMd WithGM = GetSignerGridMd();
				// Each signer is appended as a new last row; Row is RowCount-1 after AddRow, and
				// columns 0, 1 and 2 receive first name, last name and title.
				for (int I = 0; I < SignerList.Count; I++)
				{
					GetStaffForSigningFormUnit.TSigner Entry = SignerList[I];
					WithGM.AddRow();
					int Row = WithGM.RowCount() - 1;
					((WithGM.GetModel(0) as MvModelUnit.TColMd).get_Value(Row) as MvModelUnit.TStrMd).Value = Entry.FirstName;
					((WithGM.GetModel(1) as MvModelUnit.TColMd).get_Value(Row) as MvModelUnit.TStrMd).Value = Entry.LastName;
					((WithGM.GetModel(2) as MvModelUnit.TColMd).get_Value(Row) as MvModelUnit.TStrMd).Value = Entry.Title;
				}
				// Drops a leading empty placeholder row once real rows exist. Example: the grid
				// holds one empty row and the dialog returns two signers, so RowCount becomes 3,
				// row 0 is empty and is deleted, leaving 2. With no signers returned RowCount
				// stays 1 and the empty row is kept.
				if (((WithGM.RowCount() > 1) && WithGM.EmptyRow(0)))
					WithGM.DeleteRow(0);
			}
		}
		
		/// <summary>
		/// Together with the next handler this keeps the two last-year checkboxes mutually
		/// exclusive: checking one clears the other, while both may be unchecked.
		/// </summary>
		public void AnnualReportWasCheckedByOtherAuditorLastYearMvCheckBoxClick(object Sender)
		{
			if (AnnualReportWasCheckedByOtherAuditorLastYearMvCheckBox.Checked)
				AnnualReportWasNotRevisedLastYearMvCheckBox.Checked = false;
		}
		
		public void AnnualReportWasNotRevisedLastYearMvCheckBoxClick(object Sender)
		{
			if (AnnualReportWasNotRevisedLastYearMvCheckBox.Checked)
				AnnualReportWasCheckedByOtherAuditorLastYearMvCheckBox.Checked = false;
		}
		
		/// <summary>
		/// "the-board" is true for the board option and false for the trustee option.
		/// </summary>
		public void TheBoardRadioButtonClick(object Sender)
		{
			(View.GetModel("the-board") as TBoolMd).Value = (TheBoardRadioButton.Checked) ? true: false;
		}
		
		public void QualifiedOpininionButtonClick(object Sender)
		{
			QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler QOH;
			
			// The dialog opens only for company type ctAB; any other type gets an error message
			// with QUWarningTxt1 and no dialog.
			if (GetCompanyType(AuditReportSveFrameFactory.CompanyTemplate, FFormData) != AuditReportSveDocumentUnit.TRbCompanyType.ctAB)
			{
				TMEPMessages.ErrMsg(TErrMsgKind.emk_Error, 3441, QUWarningTxt1, "", "");
			}
			else
			{
				QOH = new QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler();
				// The handler is freed in finally, so it is released even if LaunchDialog throws.
				try
				{
					QOH.LaunchDialog(FFormData);
					if (QualifiedOpininion_CheckBox != null)
					{
						// After the dialog, the checkbox is both enabled and checked exactly when
						// the handler's created date is a non-empty string.
						QualifiedOpininion_CheckBox.Enabled = (String.Compare(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetCreatedDate(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.QualifiedOpininionHandlerFactory.Instance), "") != 0);
						QualifiedOpininion_CheckBox.Checked = (String.Compare(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetCreatedDate(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.QualifiedOpininionHandlerFactory.Instance), "") != 0);
					}
				}
				finally
				{
					QOH.Free();
				}
			}
		}
		
		public void QualifiedOpininion_CheckBoxClick(object Sender)
		{
			// Passes the checkbox state to the shared handler instance; no View model is written
			// here.
			QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.SetQualifiedOpininionChkBox(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.QualifiedOpininionHandlerFactory.Instance, QualifiedOpininion_CheckBox.Checked);
		}
		
		/// <summary>
		/// Stores the inverse of this button in the financial-year-end model, so choosing it makes
		/// the model false. For ctAB it re-enables the qualified-opinion controls and the
		/// web-reference checkbox; for any other type "web-reference" is forced false and its
		/// checkbox disabled.
		/// </summary>
		public void Equal_to_2016_12_31_or_later_RadioButtonClick(object Sender)
		{
			(View.GetModel("financial-year-end-before_2016_12_31") as TBoolMd).Value = (Equal_to_2016_12_31_or_later_RadioButton.Checked) ? false: true;
			if (GetCompanyType(AuditReportSveFrameFactory.CompanyTemplate, FFormData) == AuditReportSveDocumentUnit.TRbCompanyType.ctAB)
			{
				Label10.Enabled = true;
				Label9.Enabled = true;
				QualifiedOpininionButton.Enabled = true;
				Qualified_Opininion_Panel.Enabled = true;
				Web_Reference_MvCheckBox.Enabled = true;
			}
			else
			{
				(View.GetModel("web-reference") as TBoolMd).Value = false;
				Web_Reference_MvCheckBox.Enabled = false;
			}
		}
		
		/// <summary>
		/// Counterpart that makes the model true. Here "web-reference" is forced false and its
		/// checkbox disabled for every company type, ctAB included; ctAB only regains the
		/// qualified-opinion controls.
		/// </summary>
		public void Prior_2016_12_31_RadioButtonClick(object Sender)
		{
			(View.GetModel("financial-year-end-before_2016_12_31") as TBoolMd).Value = (Prior_2016_12_31_RadioButton.Checked) ? true: false;
			if (GetCompanyType(AuditReportSveFrameFactory.CompanyTemplate, FFormData) == AuditReportSveDocumentUnit.TRbCompanyType.ctAB)
			{
				Label10.Enabled = true;
				Label9.Enabled = true;
				QualifiedOpininionButton.Enabled = true;
				Qualified_Opininion_Panel.Enabled = true;
			}
			(View.GetModel("web-reference") as TBoolMd).Value = false;
			Web_Reference_MvCheckBox.Enabled = false;
		}
		
		public void LawK2RadioButtonClick(object Sender)
		{
			// Only the button that became checked writes "law", so the model holds "K2" or "K3";
			// the unchecked partner writes nothing.
			if (LawK2RadioButton.Checked)
				(View.GetModel("law") as TStrMd).Value = "K2";
		}
		
		public void LawK3RadioButtonClick(object Sender)
		{
			if (LawK3RadioButton.Checked)
				(View.GetModel("law") as TStrMd).Value = "K3";
		}
		
		/// <summary>
		/// When the edit loses focus, validates and normalizes the sign-date input according to the
		/// DateFormatStrMvComboBox value; empty input is ignored. With the first format choice,
		/// "sign-date" gets the Date_Nice text and the input is rewritten in the Date_XXXX_YY_ZZ
		/// form. With the second choice both models get the Date_XXXX_YY_ZZ text. With the third,
		/// "sign-date" copies the raw input unchecked. Any other combo value changes nothing.
		/// </summary>
		public void SignDateInput_StrMvEditExit(object Sender)
		{
			string Str;
			CYVEVIADateUnit.TCyveviaDate D;
			
			if (String.Compare((View.GetModel("sign-date-input-str") as TStrMd).Value, "") != 0)
			{
				if (String.Compare(DateFormatStrMvComboBox.Value, "den 1 januari 20xx") == 0)
					if (TCompData.Date_Nice(TCompData.DateFormat.TodayFormat, (View.GetModel("sign-date-input-str") as TStrMd).Value, out Str, out D))
					{
						(View.GetModel("sign-date") as TStrMd).Value = Str;
						// Runs only after Date_Nice accepted the same input, which is why its
						// result is not tested.
						TCompData.Date_XXXX_YY_ZZ(TCompData.DateFormat.TodayFormat, (View.GetModel("sign-date-input-str") as TStrMd).Value, out Str, out D);
						(View.GetModel("sign-date-input-str") as TStrMd).Value = Str;
					}
					else
					{
						// On a parse failure the user sees an info message quoting the input, and
						// both the input and "sign-date" are cleared so no stale date remains.
						TMEPMessages.ErrMsg(TErrMsgKind.emk_Info, 9384, '\"' + (View.GetModel("sign-date-input-str") as TStrMd).Value + '\"' + " är inte ett gilitgt datum", "", "");
						(View.GetModel("sign-date-input-str") as TStrMd).Value = "";
						(View.GetModel("sign-date") as TStrMd).Value = "";
					}
				else
					if (String.Compare(DateFormatStrMvComboBox.Value, "åååå-mm-dd") == 0)
					if (TCompData.Date_XXXX_YY_ZZ(TCompData.DateFormat.TodayFormat, (View.GetModel("sign-date-input-str") as TStrMd).Value, out Str, out D))
					{
						(View.GetModel("sign-date") as TStrMd).Value = Str;
						(View.GetModel("sign-date-input-str") as TStrMd).Value = Str;
					}
					else
					{
						TMEPMessages.ErrMsg(TErrMsgKind.emk_Info, 9384, '\"' + (View.GetModel("sign-date-input-str") as TStrMd).Value + '\"' + " är inte ett gilitgt datum", "", "");
						(View.GetModel("sign-date-input-str") as TStrMd).Value = "";
						(View.GetModel("sign-date") as TStrMd).Value = "";
					}
				else
						if (String.Compare(DateFormatStrMvComboBox.Value, "Eget format") == 0)
					(View.GetModel("sign-date") as TStrMd).Value = (View.GetModel("sign-date-input-str") as TStrMd).Value;
			}
		}
		
		/// <summary>
		/// Returns the "signer-list" model as a grid; the as-cast yields null if that model is of
		/// another kind.
		/// </summary>
		internal MvModelUnit.TGridMd GetSignerGridMd()
		{
			MvModelUnit.TGridMd result = default(MvModelUnit.TGridMd);
			result = View.GetModel("signer-list") as MvModelUnit.TGridMd;
			return result;
		}
		
		/// <summary>
		/// Shows or hides BottomGridPanel rows by company type, relying on the enum's declaration
		/// order for range tests such as ctAB &lt;= Cti &lt; ctHB. Example: for ctBost rows 3 and 5
		/// are shown through their explicit ctBost test, while rows 6 and 12 are hidden because
		/// they require ctAB. Rows 0, 1, 7 and 10 are never touched here, and row 19 is always
		/// hidden.
		/// </summary>
		internal void UpdateVisibleData()
		{
			AuditReportSveDocumentUnit.TRbCompanyType Cti;
			
			Cti = GetCompanyType(AuditReportSveFrameFactory.CompanyTemplate, FFormData);
			SetRowEnabled(this, 2, (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctST_ar && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors));
			SetRowEnabled(this, 3, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctHB) || Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctBost));
			SetRowEnabled(this, 4, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctST_bokslut) || (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST)));
			SetRowEnabled(this, 5, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctHB) || Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctBost));
			SetRowEnabled(this, 6, (Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctAB));
			SetRowEnabled(this, 8, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctHB) || Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctBost || (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST && Cti <= AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_GRAN_OMST_MJJ)));
			SetRowEnabled(this, 9, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctHB) || (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctST_ar && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors) || Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctBost));
			SetRowEnabled(this, 11, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctST_bokslut) || Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctBost));
			SetRowEnabled(this, 12, (Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctAB));
			SetRowEnabled(this, 13, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctST_bokslut) || (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST)));
			SetRowEnabled(this, 14, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctST_bokslut) || (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST)));
			SetRowEnabled(this, 15, (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST));
			SetRowEnabled(this, 16, ((Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctAB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctST_bokslut) || (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST)));
			SetRowEnabled(this, 17, (Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctAB || (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctHB && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctST_ar)));
			SetRowEnabled(this, 18, (Cti >= AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors && Cti < AuditReportSveDocumentUnit.TRbCompanyType.ctBost));
			SetRowEnabled(this, 19, false);
			
			// Both author radio buttons are re-enabled for every company type.
			IRadioButton.Enabled = true;
			WeRadioButton.Enabled = true;
			
			// Only ctAB keeps the qualified-opinion controls, and its web-reference checkbox then
			// follows the later-year radio button. Any other type clears the "web-reference" model
			// and unchecks and disables both web-reference boxes.
			if (Cti == AuditReportSveDocumentUnit.TRbCompanyType.ctAB)
			{
				QualifiedOpininion_CheckBox.Enabled = true;
				QualifiedOpininionButton.Enabled = true;
				Web_Reference_MvCheckBox.Enabled = Equal_to_2016_12_31_or_later_RadioButton.Checked;
				Web_Reference_MvCheckBox_same.Enabled = true;
			}
			else
			{
				QualifiedOpininionButton.Enabled = false;
				QualifiedOpininion_CheckBox.Checked = false;
				QualifiedOpininion_CheckBox.Enabled = false;
				(View.GetModel("web-reference") as TBoolMd).Value = false;
				Web_Reference_MvCheckBox.Enabled = false;
				Web_Reference_MvCheckBox.Checked = false;
				Web_Reference_MvCheckBox_same.Enabled = false;
				Web_Reference_MvCheckBox_same.Checked = false;
			}
		}
		
		/// <summary>
		/// Scales every grid row height by M/D after the base scaling. Example: M=144 and D=96 give
		/// 1.5, so a row of 40 becomes 60, while hidden rows stay 0.
		/// </summary>
		protected internal override void ChangeScale(int M, int D)
		{
			FScaleRatio = M / (double)D;
			base.ChangeScale(M, D);
			for (int I = 0; I < BottomGridPanel.RowCollection.Count; I++)
			{
				BottomGridPanel.RowCollection.get_Items(I).Value = System.Convert.ToInt64(System.Math.Round(BottomGridPanel.RowCollection.get_Items(I).Value * FScaleRatio));
			}
		}
		
		/// <summary>
		/// Resolves the form model's CompanyType string to the enum, then delegates to the enum
		/// overload.
		/// </summary>
		[TMethodAttribute(4)]
		public static string TemplateGuidFromCompanyType(TAuditReportSveFrame.AuditReportSveFrameFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditReportSveDocumentUnit.TMvAuditReportSveModel FormMd)
		{
			string result = default(string);
			result = TAuditReportSveFrame.TemplateGuidFromCompanyType(Self, TAuditReportSveFrame.GetCompanyType(Self, (FormMd.CompanyType)));
			return result;
		}
		
		/// <summary>
		/// Maps each company type to a template id string. ctHB and ctKB share one id, and ctNotSet
		/// or any value not listed falls through to the ctAB id.
		/// </summary>
		[TMethodAttribute(4)]
		public static string TemplateGuidFromCompanyType(TAuditReportSveFrame.AuditReportSveFrameFactory Self, AuditReportSveDocumentUnit.TRbCompanyType CompanyType)
		{
			switch (CompanyType)
			{
				case AuditReportSveDocumentUnit.TRbCompanyType.ctAB:
					return "{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctEK:
					return "{4AA90B07-FC97-4A49-AA0C-B8758AEDB365}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctHB:
					return "{6F5EC9B4-7293-4833-9A43-CECEEDEDE5D1}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctKB:
					return "{6F5EC9B4-7293-4833-9A43-CECEEDEDE5D1}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctST_ar:
					return "{5FA272AA-761E-40C8-A013-ABA54C3319A3}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctST_bokslut:
					return "{6BCC4ECC-0081-4D8D-A789-14C0B36E1EAC}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctST_samm:
					return "{D5B6F139-CD16-40DE-B81D-5BD493DB125E}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctRT_fors:
					return "{04377CB4-83EF-46EF-8689-E098BAF34BD8}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctRT_sam:
					return "{F5E3C7B8-8D57-4BFB-8283-2EF842A6E9AD}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctRT_stift:
					return "{2F888CB3-0170-4EDB-9E9E-807B6F0F8278}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctBost:
					return "{03C5EB14-5732-46B5-B860-3C422E4EEB34}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctIdee:
					return "{DA75265F-A780-4DF1-BE11-1CF15835B5A4}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST:
					return "{f36baa18-5fa9-478b-9c87-2d99039e0353}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST_F:
					return "{8e4cee9d-1e95-4e61-95db-7cd4d9e00c24}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_GRAN_OMST:
					return "{36990009-02d0-4daf-a62d-720cd8a5b633}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST_MJJ:
					return "{b0e31afe-10d5-4958-ac7d-98db60cf3fd5}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST_FR_MJJ:
					return "{3a7f1657-e945-438d-ae34-a709b6d44608}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_REV_OMST_FA_MJJ:
					return "{595905e2-9865-4a3a-b28c-acb881bfe444}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_GRAN_OMST_MJJ:
					return "{216a76f0-b2ec-4533-9696-2c1c9708e635}";
				case AuditReportSveDocumentUnit.TRbCompanyType.ctNotSet:
					break;
			}
			return "{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}";
		}
		
		/// <summary>
		/// Reads the company-type string from the model and resolves it through the string
		/// overload.
		/// </summary>
		[TMethodAttribute(4)]
		public static AuditReportSveDocumentUnit.TRbCompanyType GetCompanyType(TAuditReportSveFrame.AuditReportSveFrameFactory Self, AuditReportSveDocumentUnit.TMvAuditReportSveModel FromMd)
		{
			string CompanyTypeStr;
			AuditReportSveDocumentUnit.TRbCompanyType result = default(AuditReportSveDocumentUnit.TRbCompanyType);
			
			CompanyTypeStr = FromMd.CompanyType;
			result = TAuditReportSveFrame.GetCompanyType(AuditReportSveFrameFactory.CompanyTemplate, CompanyTypeStr);
			return result;
		}
		
		/// <summary>
		/// Linear search over every enum value from ctNotSet to ctCOV_GRAN_OMST_MJJ, comparing
		/// CompanyTypeToStr with the string through String.Compare, so the match is case-sensitive.
		/// The first match wins, and a string that matches nothing gives ctNotSet. The Self
		/// parameter is not used in the body.
		/// </summary>
		[TMethodAttribute(4)]
		public static AuditReportSveDocumentUnit.TRbCompanyType GetCompanyType(TAuditReportSveFrame.AuditReportSveFrameFactory Self, string CompanyTypeStr)
		{
			AuditReportSveDocumentUnit.TRbCompanyType Cti;
			AuditReportSveDocumentUnit.TRbCompanyType result = default(AuditReportSveDocumentUnit.TRbCompanyType);
			
			result = AuditReportSveDocumentUnit.TRbCompanyType.ctNotSet;
			for (Cti = AuditReportSveDocumentUnit.TRbCompanyType.ctNotSet; Cti <= AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_GRAN_OMST_MJJ; Cti++)
			{
				if (String.Compare(TMvAuditReportSveModel.CompanyTypeToStr(AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup, Cti), CompanyTypeStr) == 0)
				{
					result = Cti;
					break;
				}
			}
			return result;
		}
		
		public void InitGui(Elrevia.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			int i;
			AuditReportSveDocumentUnit.TRbCompanyType Cti;
			// Cutoffs used below: D2018 picks the FIY panel, D2017 sets the financial-year-end
			// model.
			Elrevia.Delphi.TDateTime D2018 = Elrevia.Vcl.Units.SysUtils.EncodeDate(2017, 12, 31);
			Elrevia.Delphi.TDateTime D2017 = Elrevia.Vcl.Units.SysUtils.EncodeDate(2016, 12, 31);
			
			FScaleRatio = 1;
			FAppStorageUnit = AppStorageUnit;
			// Computed once here; nothing in the frame recomputes it later.
			AfterOrEqual_20171231 = (TCompData.GetEndFinancialYearTDateTime(FAppStorageUnit, 1) >= D2018);
			FFormData = (AuditReportSveDocumentUnit.TMvAuditReportSveModel)AuditFormMd;
			// Heights must be captured before UpdateVisibleData zeroes any row, otherwise a hidden
			// row could not be restored.
			for (i = 0; i < BottomGridPanel.RowCollection.Count; i++)
			{
				FSaveRowHeights[i] = System.Convert.ToInt32(System.Math.Round(BottomGridPanel.RowCollection.get_Items(i).Value));
			}
			
			// ctNotSet is left out, so the list offers only real types.
			CompanyTypeStrMvComboBox.Clear();
			for (Cti = AuditReportSveDocumentUnit.TRbCompanyType.ctNotSet; Cti <= AuditReportSveDocumentUnit.TRbCompanyType.ctCOV_GRAN_OMST_MJJ; Cti++)
			{
				if (Cti != AuditReportSveDocumentUnit.TRbCompanyType.ctNotSet)
					CompanyTypeStrMvComboBox.Items.Add(TMvAuditReportSveModel.CompanyTypeToStr(AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup, Cti));
			}
			// View needs its model manager and base address before any GetModel call below; the
			// cast expects the storage to be a TAuditStorageUnit.
			View.ModelManager = (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
			View.BaseAddress = FFormData.GetAddress().GetAsString();
			BottomScrollBox.ParentBackground = false;
			BottomScrollBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			BottomGridPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			for (i = 0; i < BottomGridPanel.ControlCollection.Count; i++)
			{
				((Elrevia.Vcl.TPanel)BottomGridPanel.ControlCollection.get_Items(i).Control).Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			}
			MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, SignerListMvEndless);
			FTopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(this);
			FTopPanel_Frame.Parent = MainTopPanel;
			FTopPanel_Frame.Visible = true;
			// Init returns the height the top frame needs, and that becomes the panel height.
			MainTopPanel.Height = FTopPanel_Frame.Init(FAppStorageUnit, View.GetModel(""), true);
			FTopPanel_Frame.Align = Elrevia.Vcl.TAlign.alClient;
			
			// Each radio pair reflects its stored bool model, with exactly one button of the pair
			// checked.
			if (((TBoolMd)View.GetModel("author-singular")).Value)
				IRadioButton.Checked = true;
			else
				WeRadioButton.Checked = true;
			if (((TBoolMd)View.GetModel("made-profit")).Value)
				ProfitRadioButton.Checked = true;
			else
				LossRadioButton.Checked = true;
			if (((TBoolMd)View.GetModel("the-board")).Value)
				TheBoardRadioButton.Checked = true;
			else
				TheTrusteeRadioButton.Checked = true;
			// Hides rows for the current company type, using the heights saved above.
			UpdateVisibleData();
			// Panel visibility comes from the shared handler regardless of company type. The
			// checkbox is then enabled from ExistQualifiedOpinion and checked from the stored
			// flag, and it is forced off for any non-ctAB type.
			Qualified_Opininion_Panel.Visible = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.Enable(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.QualifiedOpininionHandlerFactory.Instance);
			Label10.Caption = QUTxt1;
			QualifiedOpininion_CheckBox.Enabled = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.ExistQualifiedOpinion(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.QualifiedOpininionHandlerFactory.Instance);
			QualifiedOpininion_CheckBox.Checked = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetQualifiedOpininionChkBox(QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.QualifiedOpininionHandlerFactory.Instance);
			if (GetCompanyType(AuditReportSveFrameFactory.CompanyTemplate, FFormData) != AuditReportSveDocumentUnit.TRbCompanyType.ctAB)
			{
				QualifiedOpininion_CheckBox.Enabled = false;
				QualifiedOpininion_CheckBox.Checked = false;
			}
			// Both scroll positions are reset so the form opens at its top.
			base.VertScrollBar.Position = 0;
			BottomScrollBox.VertScrollBar.Position = 0;
			
			if (((TBoolMd)View.GetModel("financial-year-end-before_2016_12_31")).Value)
				Prior_2016_12_31_RadioButton.Checked = true;
			else
				Equal_to_2016_12_31_or_later_RadioButton.Checked = true;
			
			// A "law" value other than K2 or K3 leaves both buttons as they are.
			if (String.Compare(((TStrMd)View.GetModel("law")).Value, "K2") == 0)
				LawK2RadioButton.Checked = true;
			else
				if (String.Compare(((TStrMd)View.GetModel("law")).Value, "K3") == 0)
				LawK3RadioButton.Checked = true;
			
			// Exactly one of the two FIY choice panels is visible. Afterwards the
			// financial-year-end model is overwritten from storage: true when the year end falls
			// before D2017.
			FIY_AfterOrEqual_20171231_Choise_Panel.Visible = AfterOrEqual_20171231;
			FIY_Before_20171231_Choise_Panel.Visible = !AfterOrEqual_20171231;
			((TBoolMd)View.GetModel("financial-year-end-before_2016_12_31")).Value = !(TCompData.GetEndFinancialYearTDateTime(FAppStorageUnit, 1) >= D2017);
		}
		/// <summary>
		/// Empty; nothing created in InitGui is released here.
		/// </summary>
		public void DoneGui()
		{
		}
		
		/// <summary>
		/// Asks the country-specific storage for a help id keyed by the form model and this class
		/// name; if none is found, the fixed default string is returned.
		/// </summary>
		public string GetHelpId()
		{
			string result = default(string);
			if ((FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, 0, out result))
				return result;
			else
				return "Revisionsberättelse";
		}
		
		/// <summary>
		/// Returns the first control placed on the given grid row, cast to TPanel, or null when no
		/// control sits on that row.
		/// </summary>
		private static Elrevia.Vcl.TPanel FindRowPanel(TAuditReportSveFrame Self, int Row)
		{
			Elrevia.Vcl.TPanel result = default(Elrevia.Vcl.TPanel);
			int I;
			
			result = null;
			for (I = 0; I < Self.BottomGridPanel.ControlCollection.Count; I++)
			{
				if (Self.BottomGridPanel.ControlCollection.get_Items(I).Row == Row)
				{
					result = (Elrevia.Vcl.TPanel)Self.BottomGridPanel.ControlCollection.get_Items(I).Control;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Showing a row restores its saved height and enables its panel. Hiding sets the height to
		/// 0 and disables the panel so its controls cannot take input.
		/// </summary>
		private static void SetRowEnabled(TAuditReportSveFrame Self, int Row, bool IsOn)
		{
			if (IsOn)
			{
				Self.BottomGridPanel.RowCollection.get_Items(Row).Value = Self.FSaveRowHeights[Row];
				TAuditReportSveFrame.FindRowPanel(Self, Row).Enabled = true;
			}
			else
			{
				Self.BottomGridPanel.RowCollection.get_Items(Row).Value = 0;
				TAuditReportSveFrame.FindRowPanel(Self, Row).Enabled = false;
			}
		}
		
		public TAuditReportSveFrame(System.ComponentModel.Component AOwner) : base(AOwner) {}
	} // TAuditReportSveFrame
} // AuditReportSveFrameUnit
