/*
 * Builds audit printouts for the forms of a navigation tree. TAuditMvPrintout prints one form
 * item: it starts a page in the form's own orientation, prints a headline and optional help text,
 * and then hands the content to a subclass's PrintBodyContent. TNoPageBreakReport instead prints a
 * whole print tree in one pass. Two RePaths flags, page breaks and help text, decide which
 * headline overload runs, whether help is printed and where signature dates are placed. Signature,
 * attachment, outline and checklist code all read FMvFormItemMd, which PrintCheckList can replace.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
namespace PrintDlgUnit
{
	// ----------------------------------------------------------------------
	// This unit has been modified to not use page breaks as much as possible
	// ----------------------------------------------------------------------
	
	public partial class TNoPageBreakReport : AuditPrint.TAuditMvPrintout
	{
		/// <summary>
		/// Created together with the report and released in Destroy, so the report owns it.
		/// </summary>
		internal AuditReportGeneratorUnit.TReportGeneratorSettings FSettings = new AuditReportGeneratorUnit.TReportGeneratorSettings();
		/// <summary>
		/// Tree whose Print call produces the whole body; it comes from the caller and is not freed
		/// here.
		/// </summary>
		internal PrintTreeUnit.TPrintTreeRoot FPrintTree;
		public TNoPageBreakReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, PrintTreeUnit.TPrintTreeRoot PrintTree):base("Komprimeret udskrift", AppStorageUnit, null, "")
		{
			FPrintTree = PrintTree;
		}
		/// <summary>
		/// The Disposed_ guard makes repeat calls do nothing, so FSettings is freed once, and
		/// before base.Destroy runs.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				FSettings.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}
		public override void Header(int aPage)
		{
			base.Header(aPage);
		}
		public override void Footer(int aPage)
		{
			base.Footer(aPage);
		}
		/// <summary>
		/// Replaces the inherited per-form body. The entire print tree is printed in one call, so
		/// none of TAuditMvPrintout.Body's page, headline and help steps run for this report.
		/// </summary>
		public override void Body()
		{
			AuditReportGeneratorUnit.TReportGeneratorSettings TreeSettings = null;
			TreeSettings = new AuditReportGeneratorUnit.TReportGeneratorSettings();
			FPrintTree.Print(true , false );
			TreeSettings.Free();
		}
		/// <summary>
		/// Prints nothing for this report.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static void Print(PrintDlgUnit.TNoPageBreakReport.MetaTNoPageBreakReport Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, [System.Runtime.InteropServices.DefaultParameterValue(1)] int NoOfPrintOuts)
		{
		}
		
	}
	
}

namespace AuditPrint
{
	public abstract partial class TAuditMvPrintout : TAuditPrintout
	{
		/// <summary>
		/// The form item this printout covers; Body dereferences it without a null check, so it
		/// must be set before Body runs.
		/// </summary>
		internal MvNavigationTreeUnit.TMvFormItemMd FMvFormItemMd;
		/// <summary>
		/// Address used to look up the model whose signer names and dates are printed; Body also
		/// builds the help lookup from it.
		/// </summary>
		internal string FFormAddress;
		internal bool FIsPrintingTable = false;
		public abstract void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report);
		/// <summary>
		/// Returns the temp file of the external document for external files or file references.
		/// Any other file, or a missing external document, gives an empty string.
		/// </summary>
		internal string GetTmpFile(AttachedFileExtenderUnit.TAttachedFile AttachedFile)
		{
			ExternalDocumentUnit.TExternalDocument ExtDoc = null;
			AuditStorageUnit.TAuditStorageUnit AuditStorage = default(AuditStorageUnit.TAuditStorageUnit);
			string Result = "";
			if ((AttachedFile.IsExternalFile() ) || (AttachedFile.IsExternalFileReference() ))
			{
				AuditStorage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
				ExtDoc = AttachedFile.GetExternalDocument();
				if (ExtDoc != null)
				{
					Result = ExtDoc.TempFile;
				}
			}
			return Result;
		}
		public override void Body()
		{
			base.Body();
			// A new page starts only when the form model is a TAuditFormMd, in landscape if its
			// own report direction says so and portrait otherwise. Any other model continues on
			// the current page.
			if (this.FMvFormItemMd.GetAuditFormMd() is AuditFormMdUnit.TAuditFormMd)
			{
				if (((AuditFormMdUnit.TAuditFormMd)(this.FMvFormItemMd.GetAuditFormMd())).OwnReportDirection() == TPageLayout.plLandscape)
				{
					base.NewPage(TPrinterOrientation.poLandscape);
				}
				else
				{
					base.NewPage(TPrinterOrientation.poPortrait);
				}
			}
			// Without page breaks the headline also gets the form item; with page breaks only the
			// report name is printed.
			if (!RePaths.Units.RePaths.GetIfPageBreaks())
			{
				this.PrintHeadline(this.ReportName, this.MvFormItemMd);
			}
			else
			{
				this.PrintHeadline(this.ReportName);
			}
			if (RePaths.Units.RePaths.GetIfHelptext())
			{
				// A slash is appended to the form address here, whereas PrintNoPageBreakReportPart
				// passes the item address as it is.
				this.PrintHelpAtTop(this.FormAddress + '/');
			}
			// Content comes last, after page, headline and help, and is produced by the subclass.
			this.PrintBodyContent(this.FormAddress, this.MvFormItemMd, this);
		}
		public override System.Collections.Generic.List<string> get_OutlinePath()
		{
			return GetOutlinePath(this.FMvFormItemMd);
		}
		/// <summary>
		/// Returns null, not an empty list, when no extender is found or it holds no files.
		/// </summary>
		public override System.Collections.Generic.List<ReportTypesUnit.IAttachment> GetAttachedFiles()
		{
			System.Collections.Generic.List<ReportTypesUnit.IAttachment> Result = null;
			AttachedFileExtenderUnit.TAttachedFile AttachedFile = default(AttachedFileExtenderUnit.TAttachedFile);
			int i = 0;
			AttachedFileExtenderUnit.TAttachedFilesExtender AttachedFileExt = MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(this.FMvFormItemMd);
			if (AttachedFileExt != null && AttachedFileExt.Count > 0)
			{
				Result = new System.Collections.Generic.List<ReportTypesUnit.IAttachment>();
				for (i = 0; i <= AttachedFileExt.Count - 1; i++)
				{
					AttachedFile = AttachedFileExt[i];
					ReportTypesUnit.TAttachmentType AttachmentType = default(ReportTypesUnit.TAttachmentType);
					// URL is tested before link, so an entry that is both is typed atUrl.
					if (AttachedFile.IsUrl() )
					{
						AttachmentType = ReportTypesUnit.TAttachmentType.atUrl;
					}
					else if (AttachedFile.IsLink )
					{
						AttachmentType = ReportTypesUnit.TAttachmentType.atLink;
					}
					else
					{
						AttachmentType = ReportTypesUnit.TAttachmentType.atFile;
					}
					string Path = default(string);
					// Links keep their stored path. Every other entry, URL-typed ones included,
					// goes through GetTmpFile, so an entry that is not external gets an empty
					// path.
					if (AttachedFile.IsLink )
					{
						Path = AttachedFile.FilePath;
					}
					else
					{
						Path = this.GetTmpFile(AttachedFile);
					}
					Result.Add(new TAttachment(AttachedFile.Description, Path, AttachedFile.Url, AttachmentType));
				}
			}
			return Result;
		}
		public override void PrintApprovedBy(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
		{
			// The signer name is left-aligned one unit right of cell 0's end, and the date is
			// right-aligned one unit left of cell 1's end.
			base.TextPrint(SignatureFrameUnit.TSignatureFrame.GetApprovedBySigned(this.ModelManager.GetModelWithAddress(this.FFormAddress)), (double)((double)(RowFrame.get_Cells(0).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taLeft);
			base.TextPrint(SignatureFrameUnit.TSignatureFrame.GetApprovedByDate(this.ModelManager.GetModelWithAddress(this.FFormAddress)), (double)((double)(RowFrame.get_Cells(1).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taRight);
		}
		public override void PrintSignature(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
		{
			string s1 = null;
			string s2 = null;
			string s1date = null;
			string s2date = null;
			string bothsigned = null;
			string bothdate = null;
			// Base output comes first; auditor and client signatures are then merged into one name
			// line and one date line.
			base.PrintSignature(RowFrame);
			s1 = SignatureFrameUnit.TSignatureFrame.GetAuditRespSigned(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			s1date = SignatureFrameUnit.TSignatureFrame.GetAuditRespDate(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			s2 = SignatureFrameUnit.TSignatureFrame.GetClientRespSigned(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			s2date = SignatureFrameUnit.TSignatureFrame.GetClientRespDate(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			// The separator is used only when both names are present; otherwise plain
			// concatenation keeps whichever is set, e.g. s1 "A" and s2 "" give "A". Dates follow
			// the names' test, so with both names set, s1date "" and s2date "2" give ", 2".
			if (!string.IsNullOrEmpty(s1) && !string.IsNullOrEmpty(s2))
			{
				bothsigned = s1 + ", " + s2;
				bothdate = s1date + ", " + s2date;
			}
			else
			{
				bothsigned = s1 + s2;
				bothdate = s1date + s2date;
			}
			base.TextPrint(bothsigned, (double)((double)(RowFrame.get_Cells(0).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taLeft);
			base.TextPrint(bothdate, (double)((double)(RowFrame.get_Cells(1).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taRight);
		}
		/// <summary>
		/// With page breaks the date goes through the base TextPrint, left-aligned 18 units before
		/// cell 1's end. Without page breaks it goes through this object's TextPrint, right-aligned
		/// one unit before that end. The name is placed the same way in both cases.
		/// </summary>
		public void PrintSignatureStrings(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, string SignedByUser, string SignedDate, [System.Runtime.InteropServices.DefaultParameterValue("")] string PrintSignatureFrom)
		{
			if (RePaths.Units.RePaths.GetIfPageBreaks())
			{
				base.TextPrint(SignedByUser, (double)((double)(RowFrame.get_Cells(0).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taLeft);
				base.TextPrint(SignedDate, (double)((double)(RowFrame.get_Cells(1).EndPosition - 18)), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taLeft);
			}
			else
			{
				this.TextPrint(SignedByUser, (double)((double)(RowFrame.get_Cells(0).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taLeft);
				this.TextPrint(SignedDate, (double)((double)(RowFrame.get_Cells(1).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taRight);
			}
		}
		public override void PrintCreatedBy(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
		{
			string SignedByUser = null;
			string SignedDate = null;
			// The created-by row shows the approved-by signer and date.
			SignedByUser = SignatureFrameUnit.TSignatureFrame.GetApprovedBySigned(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			SignedDate = SignatureFrameUnit.TSignatureFrame.GetApprovedByDate(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			this.PrintSignatureStrings(RowFrame, SignedByUser, SignedDate, "created-by");
		}
		public override void PrintSignature1(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
		{
			// Base output comes first, then the audit-responsible signer and date.
			base.PrintSignature1(RowFrame);
			string SignedByUser = null;
			string SignedDate = null;
			SignedByUser = SignatureFrameUnit.TSignatureFrame.GetAuditRespSigned(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			SignedDate = SignatureFrameUnit.TSignatureFrame.GetAuditRespDate(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			this.PrintSignatureStrings(RowFrame, SignedByUser, SignedDate, "audit-by");
		}
		public override void PrintSignature2(CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame)
		{
			string SignedByUser = null;
			string SignedDate = null;
			// The client-responsible signer and date fill this row.
			SignedByUser = SignatureFrameUnit.TSignatureFrame.GetClientRespSigned(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			SignedDate = SignatureFrameUnit.TSignatureFrame.GetClientRespDate(this.ModelManager.GetModelWithAddress(this.FFormAddress));
			this.PrintSignatureStrings(RowFrame, SignedByUser, SignedDate, "client-by");
		}
		[System.ComponentModel.Browsable(false)]
		public MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd
		{
			get
			{
				return this.FMvFormItemMd;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string FormAddress
		{
			get
			{
				return this.FFormAddress;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool IsPrintingTable
		{
			get
			{
				return this.FIsPrintingTable;
			}
			set
			{
				this.FIsPrintingTable = value;
			}
		}
		/// <summary>
		/// Prints nothing when LocalLanguage equals "sve", ignoring case. AppStorageUnit must be a
		/// TAuditStorageUnit, because otherwise the as-cast yields null and reading LocalLanguage
		/// throws.
		/// </summary>
		public void PrintCheckList(string Headline, [System.Runtime.InteropServices.DefaultParameterValue(null)] MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd)
		{
			string Language = (this.AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).LocalLanguage;
			if (! Elrevia.Vcl.Units.SysUtils.AnsiSameText(Language, "sve"))
			{
				MvNavigationTreeUnit.TItemMd Model = null;
				int i = 0;
				int Count = 0;
				if (MvFormItemMd != null) 
				{
					// A passed item replaces the stored one for good, so later Body, attachment
					// and outline calls use it too.
					this.FMvFormItemMd = MvFormItemMd;
				}
				if (!string.IsNullOrEmpty(Headline))
				{
					this.TextPrint(Headline, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faSubTitle), ReportTypesUnit.TTabAlignment.taLeft);
					this.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
				}
				Count = 0;
				// Every model of the stored item is visited, but only those visible for this
				// storage are printed and counted.
				for (i = 0; i <= this.FMvFormItemMd.ModelCount() - 1; i++)
				{
					Model = (MvNavigationTreeUnit.TItemMd)(this.FMvFormItemMd.GetModel(i));
					if (Model.GetVisible(this.AppStorageUnit))
					{
						// Each line is a bullet followed by the caption after
						// RinseTextFromShortCut.
						this.TextPrint(string.Concat("·  ", AuditBasicUnit.TAuditBasic.RinseTextFromShortCut(Model.Caption, true)), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taLeft);
						this.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
						Count++;
					}
				}
				// When no model is visible, a "- - -" placeholder and two normal rows stand in for
				// the list.
				if (Count == 0)
				{
					this.TextPrint("- - -", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faTFTFContentNorm), ReportTypesUnit.TTabAlignment.taLeft);
					this.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
					this.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
				}
				// Large spacing closes the list in both cases.
				this.NewRow(ReportTypesUnit.TRowSpacing.rsLarge, 23);
			}
		}
		/// <summary>
		/// Repeats Body's headline and help steps for a given item, using its caption and address
		/// and drawing on Report. The content still comes from this object's PrintBodyContent, but
		/// is passed Report as its target.
		/// </summary>
		public virtual void PrintNoPageBreakReportPart(MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			if (!RePaths.Units.RePaths.GetIfPageBreaks())
			{
				Report.PrintHeadline(MvFormItemMd.Caption, MvFormItemMd);
			}
			else
			{
				Report.PrintHeadline(MvFormItemMd.Caption);
			}
			if (RePaths.Units.RePaths.GetIfHelptext())
			{
				Report.PrintHelpAtTop(MvFormItemMd.GetMvAddress());
			}
			this.PrintBodyContent(MvFormItemMd.GetMvAddress(), MvFormItemMd, Report);
		}
		/// <summary>
		/// Walks from the item up through its owners, inserting each caption at the front so the
		/// list reads from the top down. It stops after adding the first owner whose ActiveStageStr
		/// is non-empty, or when an owner is not a TItemMd. Example: C owned by B owned by A, where
		/// only A has a stage: [C], then [B, C], then [A, B, C]. A null item gives an empty list.
		/// </summary>
		public static System.Collections.Generic.List<string> GetOutlinePath(MvNavigationTreeUnit.TItemMd ItemMd)
		{
			System.Collections.Generic.List<string> Result = new System.Collections.Generic.List<string>();
			while (ItemMd != null)
			{
				Result.Insert(0, ItemMd.Caption);
				if (ItemMd.Owner is MvNavigationTreeUnit.TItemMd)
				{
					if (!string.IsNullOrEmpty(((MvNavigationTreeUnit.TItemMd)(ItemMd.Owner)).ActiveStageStr))
					{
						Result.Insert(0, ((MvNavigationTreeUnit.TItemMd)(ItemMd.Owner)).Caption);
						break;
					}
					else
					{
						ItemMd = (MvNavigationTreeUnit.TItemMd)(ItemMd.Owner);
					}
				}
				else
				{
					break;
				}
			}
			return Result;
		}
	}
}
