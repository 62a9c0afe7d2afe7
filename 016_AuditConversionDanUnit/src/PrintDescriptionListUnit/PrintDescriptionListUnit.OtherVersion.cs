/*
 * Prints the body of several audit-form printouts, one class per form type, each following the
 * same scheme. A class's static PrintBodyContentToReport loads caption lines from a form-specific
 * text file into a TStringList. It then reads values from the report's storage unit by appending a
 * field name to BasicAddress, and prints each section under the caption at a fixed index. A
 * section is skipped when the file has too few lines or the stored text is empty, and the shared
 * top and bottom lists are handed to TPrintAI_Base with a start index into the same caption list.
 * The attachment list is printed last, and each class's static constructor first runs the class
 * constructor of the PrintDescriptionListUnit unit class.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Cyvevia.System;
using Cyvevia.Security;
using Cyvevia.CyveviaExchangeClasses;
using AppConnection;
using GeneralConnectionDefs;
using NJServerConnection;
using MvControls1_0_R;
using AuditApp;
using AuditStorageUnit;
using MvModelUnit;
using AuditPrint;
using DocumentGeneratorUnit;
using DocumentTemplateUnit;
using ExternalDocumentUnit;
using ConfigurationTypesUnit;
using ModelStorageUnit;
using BaseAppStorageUnit;
using FileStorageHandlingUnit;
using TemplateManagementUnit;
using PropertyCollectionUnit;
using MvNavigationTreeUnit;
using Frames;
using MvFrameUnit;
using ExtAtPrintFormModelsUnit;
using ExtentEndlessFrameUnit;
using DescMapper;
using ReportTypesUnit;
using CyveviaRowFrameUnit;
using System.Windows.Forms;

namespace PrintDescriptionListUnit
{
	[TUnitNameAttribute("PrintDescriptionListUnit")]
	public partial class TPrintAI_SummaryJudgement : TPrintAI_Base
	{
		/// <summary>
		/// Caption indices used here: 0 for the check list, 1 and 2 for the description and note
		/// memos, and 3 onward for the bottom list. The caption list is freed in the finally block
		/// even when printing throws, but the attachment list after it runs only when the body
		/// finished without an exception.
		/// </summary>
		[TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(SummaryJudgementHandle Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStringList FilesList;
			FilesList = new TStringList();
			try
			{
				// Each line of the file is one caption. A file with fewer lines leaves the later
				// captioned sections unprinted rather than failing, because every index is guarded
				// by a Count check.
				AuditPrint.Units.AuditPrint.FillStringListFromFile(FilesList, "AI_SummaryJudgement.txt");
				// #1 content
				if (FilesList.Count > 0)
					Report.PrintCheckList(FilesList.get_Strings(0), MvFormItemMd);
				// #2 content
				string DescriptionText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
				// The model at BasicAddress/descriptiontext-memo, read just above, must exist and
				// be a TStrMd, since the cast and .Value are unguarded. An empty value skips both
				// the memo and its spacing row.
				if ((FilesList.Count > 1) && (DescriptionText != ""))
				{
					Report.PrintMemo(FilesList.get_Strings(1), DescriptionText);
					// The double-spaced row with the extra argument 6 is added only when the memo
					// itself was printed, so skipped sections leave no gap.
					Report.NewRow(TRowSpacing.DoubleSpace, 6);
				}
				// #3 content
				string NoteText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "notetext-memo")).Value;
				if ((FilesList.Count > 2) && (NoteText != ""))
				{
					Report.PrintMemo(FilesList.get_Strings(2), NoteText);
					Report.NewRow(TRowSpacing.DoubleSpace, 6);
				}
				// #4-5 content
				TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, FilesList, 3, Report);
			}
			finally
			{
				FilesList.Free();
			}
			// Runs after the finally block, so the attachment list is printed once the caption
			// list is already freed; it does not depend on the captions.
			Report.PrintAttachmentList(MvFormItemMd);
		}
		/// <summary>
		/// Forwards the instance call to the static worker, passing the fixed handle value chj as
		/// Self.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			PrintBodyContentToReport(SummaryJudgementHandle.chj, BasicAddress, MvFormItemMd, Report);
		}
		/// <summary>
		/// Forces the class constructor of the PrintDescriptionListUnit unit class to run before
		/// this class is first used, so unit-level initialisation happens first.
		/// </summary>
		static TPrintAI_SummaryJudgement()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
		}
		/// <summary>
		/// Passes every argument to TPrintAI_Base unchanged; this class adds no state of its own.
		/// </summary>
		public TPrintAI_SummaryJudgement(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

	[TUnitNameAttribute("PrintDescriptionListUnit")]
	public partial class TPrintAI_VestedInterest : TPrintAI_Base
	{
		/// <summary>
		/// Caption indices: 0 for the grid check list, the top list starting at 1, 5 for the
		/// description memo and 6 onward for the bottom list. Unlike the summary judgement body, no
		/// spacing row follows the description memo.
		/// </summary>
		[TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(VestedInterestHandle Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStringList FilesList;
			FilesList = new TStringList();
			try
			{
				AuditPrint.Units.AuditPrint.FillStringListFromFile(FilesList, "AI_VestedInterest.txt");
				// #1 content
				TGridMd Grid = ExtentEndlessFrameUnit.TExtentEndlessFrame.GetExtentGrid(ExtentEndlessFrameUnit.TExtentEndlessFrame.FrameHost.Instance, Report.AppStorageUnit);
				// The grid comes from the extent frame held in FrameHost.Instance. A null grid or
				// an empty caption file skips only the check list, and the rest of the printout
				// still runs.
				if ((FilesList.Count > 0) && (Grid != null))
				{
					TColMd labelModel;
					TColMd checkModel;
					// Both columns are looked up by address inside the grid rather than the
					// storage unit, and the casts require each to be a TColMd.
					labelModel = (TColMd)Grid.GetModelWithAddress("labeltext-edit");
					checkModel = (TColMd)Grid.GetModelWithAddress("chkbox");
					// Grid.RowCount() is passed as the number of rows for the printer to take from
					// the label and checkbox columns.
					Report.PrintCheckListGridWithDots(FilesList.get_Strings(0), labelModel, checkModel, Grid.RowCount());
				}
				// #2-5 content
				TPrintAI_Base.PrintTopListEndless(Self, BasicAddress, FilesList, 1, Report);
				string DescriptionText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
				// Read after the top list so the memo prints below it. It needs at least six
				// caption lines, for example a five-line file skips it even when text exists.
				if ((FilesList.Count > 5) && (DescriptionText != ""))
					Report.PrintMemo(FilesList.get_Strings(5), DescriptionText);
				// #6 content
				// offset START! ex StartOffset MAX FilesList.Count above
				TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, FilesList, 6, Report);
			}
			finally
			{
				FilesList.Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			PrintBodyContentToReport(VestedInterestHandle.chk, BasicAddress, MvFormItemMd, Report);
		}
		static TPrintAI_VestedInterest()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
		}
		public TPrintAI_VestedInterest(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

	[TUnitNameAttribute("PrintDescriptionListUnit")]
	public partial class TPrintAI_InternalScrutiny : TPrintAI_Base
	{
		[TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(InternalScrutinyHandle Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStringList FilesList;
			FilesList = new TStringList();
			try
			{
				TAuditStorageUnit StorageUnit;
				// Cast once here and reused for the three model reads below, instead of casting on
				// every read.
				StorageUnit = (TAuditStorageUnit)Report.AppStorageUnit;
				AuditPrint.Units.AuditPrint.FillStringListFromFile(FilesList, "AI_InternalScrutiny.txt");
				// #1-7 content
				TPrintAI_Base.PrintTopListEndless(Self, BasicAddress, FilesList, 0, Report);
				// #8 content
				int AuditRelatedInt = ((TIntMd)StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "auditrelated_intedit")).Value;
				// The integer is formatted as currency with precision 8 and no decimal digits. For
				// example, 1500 prints as the current currency format of 1500 with no fraction.
				// The string is built before the zero check and simply goes unused when the value
				// is 0.
				string AuditRelatedStr = SysUtils.FloatToStrF(System.Convert.ToDouble(AuditRelatedInt), TFloatFormat.ffCurrency, 8, 0);
				// A zero amount prints nothing, not even its spacing row.
				if (AuditRelatedInt != 0)
				{
					if (FilesList.Count > 6)
						Report.TextPrint(FilesList.get_Strings(6) + AuditRelatedStr, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taRight);
					Report.NewRow(TRowSpacing.SingleSpace);
				}
				// #9 content
				int NoAuditRelatedInt = ((TIntMd)StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "nonaudit_intedit")).Value;
				string NoAuditRelatedStr = SysUtils.FloatToStrF(NoAuditRelatedInt, TFloatFormat.ffCurrency, 8, 0);
				if (NoAuditRelatedInt != 0)
				{
					if (FilesList.Count > 7)
						Report.TextPrint(FilesList.get_Strings(7) + NoAuditRelatedStr, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taRight);
					// This amount ends with a double-spaced row and the extra argument 23, unlike
					// the single row after the first amount.
					Report.NewRow(TRowSpacing.DoubleSpace, 23);
				}
				// #10 content
				string DescriptionText;
				DescriptionText = ((TStrMd)StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
				// The inner test repeats the empty check, so in effect only the caption count
				// decides whether the memo prints, while the spacing row follows any non-empty
				// description.
				if (DescriptionText != "")
				{
					if (FilesList.Count > 8 && DescriptionText != "")
						Report.PrintMemo(FilesList.get_Strings(8), DescriptionText);
					Report.NewRow(TRowSpacing.DoubleSpace, 23);
				}
				// #11 content
				// offset START! ex StartOffset MAX FilesList.Count above
				TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, FilesList, 9, Report);
			}
			finally
			{
				FilesList.Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// Forwards to the static worker with the fixed handle value chl.
			PrintBodyContentToReport(InternalScrutinyHandle.chl, BasicAddress, MvFormItemMd, Report);
		}
		static TPrintAI_InternalScrutiny()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
		}
		public TPrintAI_InternalScrutiny(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

	[TUnitNameAttribute("PrintDescriptionListUnit")]
	public partial class TPrintAI_PartnerStanding : TPrintAI_Base
	{
		[TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(PartnerStandingHandle Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStringList FilesList;
			FilesList = new TStringList();
			try
			{
				AuditPrint.Units.AuditPrint.FillStringListFromFile(FilesList, "AI_PartnerStanding.txt");
				// #1-3 content
				TPrintAI_Base.PrintTopListEndless(Self, BasicAddress, FilesList, 0, Report);
				// #3 content
				string DescriptionText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
				// Needs at least three caption lines and a non-empty description. Otherwise the
				// memo is skipped and the bottom list follows the top list directly.
				if ((FilesList.Count > 2) && (DescriptionText != ""))
					Report.PrintMemo(FilesList.get_Strings(2), DescriptionText);
				// #4 content
				// offset START! ex StartOffset MAX FilesList.Count above
				TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, FilesList, 3, Report);
			}
			finally
			{
				FilesList.Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// Forwards to the static worker with the fixed handle value chm.
			PrintBodyContentToReport(PartnerStandingHandle.chm, BasicAddress, MvFormItemMd, Report);
		}
		static TPrintAI_PartnerStanding()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
		}
		public TPrintAI_PartnerStanding(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

	[TUnitNameAttribute("PrintDescriptionListUnit")]
	public partial class TPrintAI_Friendship : TPrintAI_Base
	{
		[TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(FriendshipHandle Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStringList FilesList;
			FilesList = new TStringList();
			try
			{
				// filecontent-name
				AuditPrint.Units.AuditPrint.FillStringListFromFile(FilesList, "AI_Friendship.txt");
				// #1 content
				string DescriptionText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
				// An empty caption file or empty description skips the memo, but the bottom list
				// still runs with start index 1.
				if ((FilesList.Count > 0) && (DescriptionText != ""))
					Report.PrintMemo(FilesList.get_Strings(0), DescriptionText);
				// #2 content
				// Obs: offset START! ex StartOffset MAX FilesList.Count above
				TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, FilesList, 1, Report);
			}
			finally
			{
				FilesList.Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// Forwards to the static worker with the fixed handle value chn.
			PrintBodyContentToReport(FriendshipHandle.chn, BasicAddress, MvFormItemMd, Report);
		}
		static TPrintAI_Friendship()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
		}
		public TPrintAI_Friendship(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

	[TUnitNameAttribute("PrintDescriptionListUnit")]
	public partial class TPrintAI_Fright : TPrintAI_Base
	{
		/// <summary>
		/// Same layout as the friendship body, taking its captions from AI_Fright.txt.
		/// </summary>
		[TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(FrightHandle Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStringList FilesList;
			FilesList = new TStringList();
			try
			{
				// filecontent-name
				AuditPrint.Units.AuditPrint.FillStringListFromFile(FilesList, "AI_Fright.txt");
				// #1 content
				string DescriptionText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
				if ((FilesList.Count > 0) && (DescriptionText != ""))
					Report.PrintMemo(FilesList.get_Strings(0), DescriptionText);
				// #2 content
				// Obs: offset START! ex StartOffset MAX FilesList.Count above
				TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, FilesList, 1, Report);
			}
			finally
			{
				FilesList.Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// Forwards to the static worker with the fixed handle value cho.
			PrintBodyContentToReport(FrightHandle.cho, BasicAddress, MvFormItemMd, Report);
		}
		static TPrintAI_Fright()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
		}
		public TPrintAI_Fright(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

	[TUnitNameAttribute("PrintDescriptionListUnit")]
	public partial class TPrintAI_SelfInterest : TPrintAI_Base
	{
		/// <summary>
		/// Same layout as the friendship body, taking its captions from AI_SelfInterest.txt.
		/// </summary>
		[TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(SelfInterestHandle Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStringList FilesList;
			FilesList = new TStringList();
			try
			{
				// filecontent-name
				AuditPrint.Units.AuditPrint.FillStringListFromFile(FilesList, "AI_SelfInterest.txt");
				// #1 content
				string DescriptionText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
				if ((FilesList.Count > 0) && (DescriptionText != ""))
					Report.PrintMemo(FilesList.get_Strings(0), DescriptionText);
				// #2 content
				// Obs: offset START! ex StartOffset MAX FilesList.Count above
				TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, FilesList, 1, Report);
			}
			finally
			{
				FilesList.Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// Forwards to the static worker with the fixed handle value chp.
			PrintBodyContentToReport(SelfInterestHandle.chp, BasicAddress, MvFormItemMd, Report);
		}
		static TPrintAI_SelfInterest()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
		}
		public TPrintAI_SelfInterest(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

	[TUnitNameAttribute("PrintDescriptionListUnit")]
	public partial class TPrintAI_Other : TPrintAI_Base
	{
		/// <summary>
		/// Same layout as the friendship body, taking its captions from AI_Other.txt.
		/// </summary>
		[TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(OtherHandle Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStringList FilesList;
			FilesList = new TStringList();
			try
			{
				// filecontent-name
				AuditPrint.Units.AuditPrint.FillStringListFromFile(FilesList, "AI_Other.txt");
				// #1 content
				string DescriptionText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
				if ((FilesList.Count > 0) && (DescriptionText != ""))
					Report.PrintMemo(FilesList.get_Strings(0), DescriptionText);
				// #2 content
				// Obs: offset START! ex StartOffset MAX FilesList.Count above
				TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, FilesList, 1, Report);
			}
			finally
			{
				FilesList.Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// Forwards to the static worker with the fixed handle value chq.
			PrintBodyContentToReport(OtherHandle.chq, BasicAddress, MvFormItemMd, Report);
		}
		static TPrintAI_Other()
		{
			// As in the other classes, the unit class constructor is run before this class is
			// first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
		}
		public TPrintAI_Other(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

}
