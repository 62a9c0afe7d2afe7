// MvSummaryReviewViewUnit.TMvSummaryReviewFrame (not in the tree, nor its form file): the summary review page's frame with
// the members TMvSummaryReviewModel reads: the labels over the head page's conclusion (C) and the review page's summation
// (Label6) and conclusion memo (Label7), and the label captions of the last-year texts. The captions are the Danish
// interface texts of AuditStrings where it has them; the page's other controls are not written.
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace MvSummaryReviewViewUnit
{
	[Elrevia.Delphi.TUnitName("MvSummaryReviewViewUnit")]
	public partial class TMvSummaryReviewFrame : TFrame
	{
		public TLabel C;
		public TLabel Label6;
		public TLabel Label7;

		public TMvSummaryReviewFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			C = new TLabel(this) { Caption = "Konklusion", Parent = this };
			Label6 = new TLabel(this) { Caption = global::AuditStrings.Units.AuditStrings.cSummationLabel, Parent = this };
			Label7 = new TLabel(this) { Caption = "Konklusion", Parent = this };
		}

		[Elrevia.Delphi.TMethod(4)]
		public static string GetSummationLabelCaption(SummaryReviewFrameClass Self) { return global::AuditStrings.Units.AuditStrings.cSummationLabel; }

		/// <summary>The internal team meetings' notes (the minutes of the review).</summary>
		[Elrevia.Delphi.TMethod(4)]
		public static string GetMinutesLastYearLabelCaption(SummaryReviewFrameClass Self) { return global::AuditStrings.Units.AuditStrings.cNotationsTeammeeting.TrimEnd(':'); }

		[Elrevia.Delphi.TMethod(4)]
		public static string GetConclusionOfRiskLabelCaption(SummaryReviewFrameClass Self) { return global::AuditStrings.Units.AuditStrings.cConclusionOfRiskLabel; }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SummaryReviewFrameClass : TFrame.FrameClassRef
		{
			public static new SummaryReviewFrameClass Instance = new SummaryReviewFrameClass();
			public SummaryReviewFrameClass() { FInstanceTypeHandle = typeof(TMvSummaryReviewFrame).TypeHandle; FClassParent = TFrame.FrameClassRef.Instance; }
			public override object Create(System.ComponentModel.Component AOwner) { return new TMvSummaryReviewFrame(AOwner); }
		}
	}
}
