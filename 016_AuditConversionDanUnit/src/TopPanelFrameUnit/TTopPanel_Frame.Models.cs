// TopPanelFrameUnit.TTopPanel_Frame, its model side (the frame is not in the tree): every page's PageFactory has the
// top panel's models made in its form model: the caption and the guide (help) text, and the approval fields
// (approved by, client responsible, audit responsible: a signature and a date each) the printouts and the report
// generator read. Models already there keep their values (a page read from the file is not reset).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MvModelUnit;

namespace TopPanelFrameUnit
{
	[TUnitName("TopPanelFrameUnit")]
	public partial class TTopPanel_Frame
	{
		/// <summary>The class reference of the frame; Basic is the instance the pages pass.</summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class TopPanelKind : ClassReference
		{
			public static TopPanelKind Basic = new TopPanelKind();
			public TopPanelKind() { FInstanceTypeHandle = typeof(TTopPanel_Frame).TypeHandle; }
		}

		const string CCaption_label = "caption-label";  // as TopPanelFrameUnit.Units.TopPanelFrameUnit names them
		const string CHelptext_memo = "helptext-memo";

		/// <summary>The caption (always the item's current one) and the guide text of the page.</summary>
		[TMethod(4)]
		public static void EstablishBasicMd(TopPanelKind Self, ModelNode Md, [In] string Caption, [In] string HelpText)
		{
			TStrMd CaptionMd = Md.FindModel(CCaption_label) as TStrMd ?? Md.AddModel(new TStrMd(CCaption_label, ""), true);
			CaptionMd.Value = Caption;
			InsertHelptext_MemoMd(Self, Md, HelpText);
		}

		/// <summary>The guide text model, made with Text when the page has none.</summary>
		[TMethod(4)]
		public static void InsertHelptext_MemoMd(TopPanelKind Self, ModelNode Md, [In] string Text)
		{
			if (!(Md.FindModel(CHelptext_memo) is TStrMd)) Md.AddModel(new TStrMd(CHelptext_memo, Text), true);
		}

		/// <summary>Sets the guide text of the page (made when missing).</summary>
		[TMethod(4)]
		public static void SetHelpText(TopPanelKind Self, ModelNode Md, [In] string Text)
		{
			InsertHelptext_MemoMd(Self, Md, Text);
			((TStrMd)Md.FindModel(CHelptext_memo)).Value = Text;
		}

		/// <summary>"approved-by-sign" (captioned Caption) and "approved-by-date".</summary>
		[TMethod(4)]
		public static void EstablishApprovedByMd(TopPanelKind Self, ModelNode Md, [In] string Sign, [In] string Caption, TDateTime Date)
		{
			EstablishSignAndDate(Md, "approved-by", Sign, Caption, Date);
		}

		/// <summary>"approved-by-client-sign" and "approved-by-client-date" (the client's responsible). The last flag is the
		/// frame's display option (every page passes false); the model does not keep it.</summary>
		[TMethod(4)]
		public static void EstablishClientRespSignAndDateMd(TopPanelKind Self, ModelNode Md, [In] string Sign, [In] string Caption, TDateTime Date, bool Dummy)
		{
			EstablishSignAndDate(Md, "approved-by-client", Sign, Caption, Date);
		}

		/// <summary>"approved-by-audit-sign" and "approved-by-audit-date" (the audit's responsible); the flag as above.</summary>
		[TMethod(4)]
		public static void EstablishAuditRespSignAndDateMd(TopPanelKind Self, ModelNode Md, [In] string Sign, [In] string Caption, TDateTime Date, bool Dummy)
		{
			EstablishSignAndDate(Md, "approved-by-audit", Sign, Caption, Date);
		}

		static void EstablishSignAndDate(ModelNode Md, string Prefix, string Sign, string Caption, TDateTime Date)
		{
			if (!(Md.FindModel(Prefix + "-sign") is TStrMd)) Md.AddModel(new TStrMd(Prefix + "-sign", Caption ?? "", Sign ?? ""), true);
			if (!(Md.FindModel(Prefix + "-date") is TDateMd)) Md.AddModel(new TDateMd(Prefix + "-date", Date), true);
		}
	}
}
