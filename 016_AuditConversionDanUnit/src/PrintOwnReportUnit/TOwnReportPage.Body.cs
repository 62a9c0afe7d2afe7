// PrintOwnReportUnit's report items (their bodies are not in the tree; TOwnReportPage.cs holds their class references):
// a page of an own report (the caption and navigation node of a form the report takes), and the audit steps, notes
// and risk notes a form adds to it. TOwnReportData.AddPage makes the pages.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReTypes;

namespace PrintOwnReportUnit
{
	public partial class TOwnReportPage
	{
		public partial class OwnReportPageFactory { public static OwnReportPageFactory OwnReportPageFactoryInstance; }

		internal string FCaption;
		internal TItemMd FTreeMd;
		internal readonly List<TOwnReportNote> FNotes = new List<TOwnReportNote>();

		public TOwnReportPage([In] string Caption, TItemMd TreeMd)
		{
			FCaption = Caption;
			FTreeMd = TreeMd;
		}

		public string Caption { get { return FCaption; } }
		public TItemMd TreeMd { get { return FTreeMd; } }
		public int NoteCount { get { return FNotes.Count; } }
		public TOwnReportNote get_Notes(int I) { return FNotes[I]; }

		internal readonly List<TOwnReportAuditStep> FAuditSteps = new List<TOwnReportAuditStep>();
		internal readonly List<TOwnReportRiskNote> FRiskNotes = new List<TOwnReportRiskNote>();
		internal bool FClosingIsSet;
		internal double FCurrentYearClosing;
		internal double FLastYearClosing;

		/// <summary>The audit steps of the page (TOwnReport.Body prints Header and Note of each).</summary>
		public int AuditStepsCount { get { return FAuditSteps.Count; } }
		public TOwnReportAuditStep this[int I] { get { return FAuditSteps[I]; } }
		public int RiskNoteCount { get { return FRiskNotes.Count; } }
		public TOwnReportRiskNote get_RiskNotes(int I) { return FRiskNotes[I]; }

		/// <summary>The workpaper's account sums; setting either marks the closing as set, so the report prints both.</summary>
		public bool ClosingIsSet { get { return FClosingIsSet; } }
		public double CurrentYearClosing { get { return FCurrentYearClosing; } set { FCurrentYearClosing = value; FClosingIsSet = true; } }
		public double LastYearClosing { get { return FLastYearClosing; } set { FLastYearClosing = value; FClosingIsSet = true; } }

		/// <summary>A workpaper without steps keeps its page only when this is set (the option "posts without notes").</summary>
		public bool AlwaysShowWorkpaperCaption;

		/// <summary>The page has something to print: steps, risks, notes, or a workpaper caption always shown.</summary>
		public bool HasData()
		{
			return AuditStepsCount > 0 || RiskNoteCount > 0 || NoteCount > 0 || AlwaysShowWorkpaperCaption;
		}

		public void AddAuditSteps([In] string Header, [In] string Note)
		{
			FAuditSteps.Add(new TOwnReportAuditStep(Header, Note));
		}

		/// <summary>
		/// Adds a note per checklist row the options take: answered "yes", "no" or "na" with wsYes, wsNo or
		/// wsNotApplicableChklst in Status, marked for the planning memo (AddToPmCol) with wsNote, or not answered
		/// when IncludeWithoutAnswer. The note is the row's caption and its note column.
		/// </summary>
		public void AddNoteChecklist(TGridMd Grid, [In] string AnswerCol, [In] string CaptionCol, [In] string NoteCol, [In] string AddToPmCol, TWhenStatusSet Status, bool IncludeWithoutAnswer)
		{
			if (Grid == null) return;
			TColMd Answers = Grid.FindModel(AnswerCol, false) as TColMd;
			TColMd Captions = Grid.FindModel(CaptionCol, false) as TColMd;
			TColMd Notes = Grid.FindModel(NoteCol, false) as TColMd;
			TColMd AddToPm = Grid.FindModel(AddToPmCol, false) as TColMd;
			for (int Row = 0; Row < Grid.RowCount(); Row++)
			{
				string Answer = Answers == null ? "" : Answers.get_Value(Row).ValueAsString();
				bool Take = (Answer == "" && IncludeWithoutAnswer)
					|| (Answer == "yes" && (Status & TWhenStatusSet.wsYes) != 0)
					|| (Answer == "no" && (Status & TWhenStatusSet.wsNo) != 0)
					|| (Answer == "na" && (Status & TWhenStatusSet.wsNotApplicableChklst) != 0)
					|| (AddToPm != null && AddToPm.get_Value(Row).ValueAsBoolean() && (Status & TWhenStatusSet.wsNote) != 0);
				if (Take)
					FNotes.Add(new TOwnReportNote(Captions == null ? "" : Captions.get_Value(Row).ValueAsString(), Notes == null ? "" : Notes.get_Value(Row).ValueAsString()));
			}
		}

		/// <summary>
		/// Adds the text of the memo MemoId of Model as a note captioned Caption, when the report takes the notes (or
		/// the conclusions, by NC) marked for the planning memo, the letter to the board or the modified report (the
		/// options) and the user marked the memo so: CheckIds are the memo's three check boxes in that order.
		/// An empty memo adds nothing.
		/// </summary>
		public void AddNoteCb3([In] string Caption, ModelNode Model, [In] string MemoId, string[] CheckIds, TReportIncludeNCOption NC, TReportIncludeOptionSet Options)
		{
			TReportIncludeOptionSet[] Kinds = NC == TReportIncludeNCOption.ncNotes
				? new[] { TReportIncludeOptionSet.roNotesMarkedWithAddToPM, TReportIncludeOptionSet.roNotesMarkedWithAddToLetterForBoardOfDirectors, TReportIncludeOptionSet.roNotesMarkedWithModification }
				: new[] { TReportIncludeOptionSet.roConclusionMarkedWithAddToPM, TReportIncludeOptionSet.roConclusionMarkedWithAddToLetterForBoardOfDirectors, TReportIncludeOptionSet.roConclusionMarkedWithModification };
			bool Marked = false;
			for (int I = 0; I < Kinds.Length && I < CheckIds.Length && !Marked; I++)
			{
				ModelNode Check = (Options & Kinds[I]) != 0 ? Model.GetModelWithAddress(CheckIds[I]) : null;
				Marked = Check != null && Check.ValueAsBoolean();
			}
			ModelNode Memo = Marked ? Model.GetModelWithAddress(MemoId) : null;
			string Text = Memo == null ? "" : Memo.ValueAsString();
			if (Text != "") FNotes.Add(new TOwnReportNote(Caption, Text));
		}

		public void Dispose() { }
		public void Free() { Dispose(); }
	}

	public partial class TOwnReportAuditStep
	{
		public partial class OwnReportAuditStepFactory { public static OwnReportAuditStepFactory OwnReportAuditStepFactoryInstance; }

		public string Header;
		public string Note;

		public TOwnReportAuditStep(string Header, string Note)
		{
			this.Header = Header;
			this.Note = Note;
		}
	}

	public partial class TOwnReportNote
	{
		public partial class OwnReportNoteFactory { public static OwnReportNoteFactory OwnReportNoteFactoryInstance; }

		public string Caption;
		public string Note;

		public TOwnReportNote(string Caption, string Note)
		{
			this.Caption = Caption;
			this.Note = Note;
		}
	}

	public partial class TOwnReportRiskNote
	{
		public partial class OwnReportRiskNoteFactory { public static OwnReportRiskNoteFactory OwnReportRiskNoteFactoryInstance; }

		public string Text;
		public string Posts;
		public string AccountClaimRefs;
		public ReTypes.TRiskType RiskType;

		public TOwnReportRiskNote(string Text, string Posts, string AccountClaimRefs, ReTypes.TRiskType RiskType)
		{
			this.Text = Text;
			this.Posts = Posts;
			this.AccountClaimRefs = AccountClaimRefs;
			this.RiskType = RiskType;
		}
	}
}
