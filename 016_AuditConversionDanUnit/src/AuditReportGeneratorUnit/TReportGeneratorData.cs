// AuditReportGeneratorUnit, the report generator's data (not in the tree): what a form page gives the report generator
// (TAuditFormMd.GenerateReport): its comments (a heading and the text of a memo the user marked for the report) and
// risks, and the settings of the report asked for (its statuses: to the planning memo, the letter to the board, the
// modified report; its header and which reports).
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;

namespace AuditReportGeneratorUnit
{
	[TUnitName("AuditReportGeneratorUnit")]
	public partial class TReportGeneratorComment
	{
		public string Header;
		public string Text;
		public TReportGeneratorComment([In] string Header, [In] string Text) { this.Header = Header ?? ""; this.Text = Text ?? ""; }
	}

	[TUnitName("AuditReportGeneratorUnit")]
	public partial class TReportGeneratorRisk
	{
		public string Text;
		public string Posts;
		public string AccountClaimRefs;
		public TReportGeneratorRiskKind Kind;
		public TReportGeneratorRisk([In] string Text, [In] string Posts, [In] string AccountClaimRefs, TReportGeneratorRiskKind Kind)
		{
			this.Text = Text ?? ""; this.Posts = Posts ?? ""; this.AccountClaimRefs = AccountClaimRefs ?? ""; this.Kind = Kind;
		}
	}

	[TUnitName("AuditReportGeneratorUnit")]
	public partial class TReportGeneratorData
	{
		/// <summary>The page's heading in the report (the form item's caption).</summary>
		public string Header = "";
		internal readonly TList FComments = new TList();
		internal readonly TList FRisks = new TList();

		[Browsable(false)] public TList Comments { get { return FComments; } }
		[Browsable(false)] public TList Risks { get { return FRisks; } }

		/// <summary>
		/// Adds the text of the memo MemoId of Model under Header when this report takes it (Enabled) and the user marked it
		/// for this report (the check box CheckId, when one is named); an empty memo adds nothing. True when added, so
		/// callers offer the memo to the next report when this one did not take it.
		/// </summary>
		public bool AddComment([In] string Header, ModelNode Model, [In] string MemoId, [In] string CheckId, bool Enabled)
		{
			if (!Enabled || Model == null) return false;
			if (!string.IsNullOrEmpty(CheckId))
			{
				ModelNode Check = Model.GetModelWithAddress(CheckId);
				if (Check == null || !Check.ValueAsBoolean()) return false;
			}
			ModelNode Memo = Model.GetModelWithAddress(MemoId);
			string Text = Memo == null ? "" : Memo.ValueAsString();
			if (Text == "") return false;
			FComments.Add(new TReportGeneratorComment(Header, Text));
			return true;
		}

		/// <summary>Adds Text under Header when this report takes it and it is not empty.</summary>
		public void AddComment([In] string Header, [In] string Text, bool Enabled)
		{
			if (Enabled && !string.IsNullOrEmpty(Text)) FComments.Add(new TReportGeneratorComment(Header, Text));
		}

		public void AddComment([In] string Header, [In] string Text)
		{
			FComments.Add(new TReportGeneratorComment(Header, Text));
		}

		public void AddRisk([In] string Text, [In] string Posts, [In] string AccountClaimRefs, TReportGeneratorRiskKind Kind)
		{
			FRisks.Add(new TReportGeneratorRisk(Text, Posts, AccountClaimRefs, Kind));
		}

		public void Free() { FComments.Clear(); FRisks.Clear(); }
	}

	[TUnitName("AuditReportGeneratorUnit")]
	public partial class TReportGeneratorSettings
	{
		/// <summary>The reports the comments are collected for.</summary>
		public TReportGeneratorStatuses Statuses;
		public string ReportHeader = "";
		public bool SumOfRisksReport;
		public bool LetterToBoardReport;
		public bool ASMReport;
		public bool SRMReport;
		public bool CompleteReport;
		/// <summary>The number of the letter to the board (kept in the audit file's metadata).</summary>
		public int LetterToBoardIndex;
		public void Free() { }
	}
}
