// AuditPrint_FormToReport.TReports (not in the tree): the application's reports (IReports), which the start registers
// in TDelphiUnity and TAuditApp.Reports holds. A form item is printed by the printout of its page's form model: the
// TAuditMvPrintout subclass named after the model (TMvXxxModel or TXxxModel -> TPrintXxx in any case, also TPrintMvXxx
// and TPrintXxxDoc, without a trailing "List"/"CheckList", a year digit or "_"; else the printout of the model's parent
// class; a page whose model has none prints nothing), made with the constructor the printouts' class references call
// (CreatePrintout: report name, audit file, form item, form address). A word-processor document is printed as its
// title and its text. Each printout type is printed with the settings GetSettings gives it (the header with signers,
// the footer, the attachment list and the help text when the program's options ask for it; margins in mm; the fonts
// of the printouts' font roles). Printing is the report generator's (TReportGeneratorManager: the printer, the
// preview, or the PDF export running).
using System;
using System.Collections.Generic;
using AuditPrint;
using BaseAppStorageUnit;
using CyveviaSystemTypes;
using Elrevia.Vcl;
using MvNavigationTreeUnit;
using ReportCommonUnit;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;

namespace AuditPrint_FormToReport
{
	[Elrevia.Delphi.TUnitName("AuditPrint_FormToReport")]
	public partial class TReports : IReports
	{
		readonly Dictionary<Type, IAuditPrintSettings> FSettings = new Dictionary<Type, IAuditPrintSettings>();
		static Dictionary<string, Type> FPrintoutTypes;

		public void Print(TMvFormItemMd MvFormItemMd, TReportBehaviour ReportBehaviour, int NoOfPrintOuts)
		{
			TAuditMvPrintout Printout = CreatePrintout(MvFormItemMd);
			if (Printout != null)
				Output(Printout, ReportBehaviour, NoOfPrintOuts);
		}

		public void Print(TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel, TReportBehaviour ReportBehaviour, int NoOfPrintOuts)
		{
			Output(new TWpPrintout(AppStorageUnit, WpModel), ReportBehaviour, NoOfPrintOuts);
		}

		public void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TAuditMvPrintout Printout = CreatePrintout(MvFormItemMd);
			if (Printout == null) return;
			try { Printout.PrintNoPageBreakReportPart(MvFormItemMd, Report); }
			finally { Printout.Free(); }
		}

		public IAuditPrintSettings GetSettings(Type AnyAuditPrintout)
		{
			IAuditPrintSettings Result;
			if (!FSettings.TryGetValue(AnyAuditPrintout, out Result))
			{
				Result = new TAuditPrintSettings();
				Result.InitFonts();
				FSettings[AnyAuditPrintout] = Result;
			}
			return Result;
		}

		static void Output(TAuditPrintout Report, TReportBehaviour ReportBehaviour, int NoOfPrintOuts)
		{
			try
			{
				if (ReportBehaviour == TReportBehaviour.rbPrint)
					for (int I = 0; I < NoOfPrintOuts; I++)
						TReportGeneratorManager.GetInstance().Print(Report);
				else
					TReportGeneratorManager.GetInstance().Preview(Report);
			}
			finally { Report.Free(); }
		}

		/// <summary>The printout of the page of MvFormItemMd (its form data is made when the page has none yet); null when
		/// its form model has no printout (the page prints nothing).</summary>
		static TAuditMvPrintout CreatePrintout(TMvFormItemMd MvFormItemMd)
		{
			MvModelUnit.ModelNode FormMd = MvFormItemMd.FormDataNeeded();
			Type PrintoutType = GetPrintoutType(FormMd.GetType());
			if (PrintoutType == null)
				return null;
			return (TAuditMvPrintout)Activator.CreateInstance(PrintoutType, MvFormItemMd.Caption, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd), MvFormItemMd, MvFormItemMd.GetMvAddress());
		}

		/// <summary>The printout class of a form model class (null when neither it nor a parent class has one).</summary>
		public static Type GetPrintoutType(Type FormMdType)
		{
			if (FPrintoutTypes == null)
			{
				Dictionary<string, Type> Types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
				foreach (Type T in typeof(TAuditMvPrintout).Assembly.GetTypes())
					if (typeof(TAuditMvPrintout).IsAssignableFrom(T) && !T.IsAbstract && T != typeof(PrintDlgUnit.TNoPageBreakReport))
						Types[T.Name] = T;
				FPrintoutTypes = Types;
			}
			for (Type T = FormMdType; T != null && T != typeof(AuditFormMdUnit.TAuditFormMd); T = T.BaseType)
			{
				string Name = T.Name.EndsWith("Model", StringComparison.Ordinal) ? T.Name.Substring(0, T.Name.Length - 5) : T.Name;
				Name = Name.TrimEnd('_', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
				string Core = Name.StartsWith("TMv", StringComparison.Ordinal) ? Name.Substring(3) : Name.Substring(1);
				List<string> Candidates = new List<string> { "TPrint" + Core, "TPrintMv" + Core, "TPrint" + Core + "Doc" };
				foreach (string Suffix in new[] { "CheckList", "List" })
					if (Core.EndsWith(Suffix, StringComparison.Ordinal))
						Candidates.Add("TPrint" + Core.Substring(0, Core.Length - Suffix.Length));
				foreach (string Candidate in Candidates)
				{
					Type Result;
					if (FPrintoutTypes.TryGetValue(Candidate, out Result))
						return Result;
				}
			}
			return null;
		}
	}

	/// <summary>The settings of a printout type: all parts of the page printed, margins in mm, the fonts of the font roles
	/// (TAuditFontAlias's "_Xxx" and ReportTypesUnit.TFontAlias's two letters).</summary>
	public partial class TAuditPrintSettings : IAuditPrintSettings
	{
		readonly TFontList FFontList = new TFontList();

		public TAuditPrintOptions Options
		{
			get { return TAuditPrintOptions.apoPrintHelpAtTop | TAuditPrintOptions.apoPrintHeader | TAuditPrintOptions.apoPrintFooter | TAuditPrintOptions.apoPrintAttachmentList | TAuditPrintOptions.apoPrintApprovedAndSignature; }
		}
		public int TopMargin { get { return 15; } }
		public int LeftMargin { get { return 20; } }
		public int RightMargin { get { return 15; } }
		public int BottomMargin { get { return 15; } }
		public TFontList FontList { get { return FFontList; } }

		public void InitFonts()
		{
			FFontList.Clear();
			TFontStyles B = TFontStyles.fsBold, I = TFontStyles.fsItalic, N = 0;
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faNormal), 10, N);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faLargeHeadline), 16, B);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faHeadline), 12, B);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faSubHeadline), 11, B);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faHelpText), 9, I);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faCompanyName), 12, B);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faHeaderSmall), 7, N);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faHeaderSmallNoneStatic), 9, N);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faNormalBold), 10, B);
			Add(AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faFooter), 7, N);
			Add("H0", 16, B); Add("H1", 14, B); Add("H2", 12, B);
			Add("BL", 12, B); Add("BM", 11, B); Add("BS", 10, B);
			Add("IL", 12, I); Add("IM", 11, I); Add("IS", 10, I);
			Add("NL", 12, N); Add("NM", 11, N); Add("NS", 10, N);
			Add("FL", 9, N); Add("FM", 8, N);
		}

		void Add(string Id, int Size, TFontStyles Style)
		{
			FFontList.Add(new TFontItem(Id, "Arial", Size, Style, TColor.clBlack, ""));
		}
	}

	/// <summary>A word-processor document printed: its title as headline, then its text.</summary>
	public partial class TWpPrintout : TAuditPrintout
	{
		readonly WordProcessorModelUnit.TWordProcessorModel FWpModel;

		public TWpPrintout(TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel)
			: base(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetDataProvider(), WpModel.Title, "", AppStorageUnit)
		{
			FWpModel = WpModel;
		}

		public override void Body()
		{
			base.Body();
			PrintHeadline(ReportName);
			string Text;
			using (System.Windows.Forms.RichTextBox Rtf = new System.Windows.Forms.RichTextBox())
			{
				if (FWpModel.Document.Size > 0)
					Rtf.LoadFile(new System.IO.MemoryStream(FWpModel.Document.ToArray()), System.Windows.Forms.RichTextBoxStreamType.RichText);
				Text = Rtf.Text;
			}
			LongTextPrint(Text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faNormal));
		}
	}
}
