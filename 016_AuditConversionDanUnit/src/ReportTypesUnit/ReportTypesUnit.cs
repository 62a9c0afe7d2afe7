// ReportTypesUnit (not in the tree): the types of the report engine the audit printouts are written with: row spacing,
// tab alignment, the engine's font aliases (those AuditPrint.CnvFontAlias maps), attachments and the report interfaces.
// The values carry the names TAuditPrintout (the printouts' base) uses; the translator's other spellings of the same
// alignment are aliases of them.
namespace ReportTypesUnit
{
	/// <summary>The space of a new row: one line (the default), the usual paragraph space, one and a half, large, or a height given in points
	/// (see CyveviaReportUnit.TCyveviaReport.NewRow); the translator's other spellings are aliases.</summary>
	public enum TRowSpacing : byte
	{
		rsSingle, rsNormal, rsOneAndHalf, rsLarge, rsCustom, rsOneAndThreeQuarters,
		fsSingleLine = rsSingle, rsOne = rsSingle, rsZero = rsSingle, rsStandard = rsNormal, rsNormalLine = rsNormal,
		rsAfter1and3QuartersLine = rsOneAndThreeQuarters,
		rsNoExtraSpace = rsSingle, rswNoSpace = rsSingle, RS0 = rsSingle, rsSpacingNone = rsSingle, rsNoOffset = rsSingle, rsEmpty = rsSingle, rsThin = rsSingle,
		rs_Normal = rsSingle, rsDefault = rsSingle, SingleSpace = rsSingle, rswSingleSpace = rsSingle, LessSpacing = rsSingle,
		Normal = rsNormal, rsSpacingNormal = rsNormal, rsw15Space = rsOneAndHalf, MoreSpacing = rsOneAndHalf,
		rsSpace2 = rsLarge, rsDouble = rsLarge, DoubleSpace = rsLarge, rsTwo = rsLarge, RowSpacingLarge = rsLarge, rsThick = rsLarge, rs_LargerPlus = rsLarge,
		Custom = rsCustom, RSmm = rsCustom, rsXsf = rsCustom, rxSpace6 = rsCustom
	}

	public enum TTabAlignment : byte
	{
		taLeft, taRight, taCenter,
		Left = taLeft, ttaLeft = taLeft, atLeft = taLeft, LeftAligned = taLeft, taLeftAligned = taLeft, taLeftAlignment = taLeft,
		taLeftJustify = taLeft, ta_leftjust = taLeft, LeftTab = taLeft,
		Right = taRight, taRightJustify = taRight, taRightAlignment = taRight, taRightAligned = taRight, RightAligned = taRight,
		RightAlign = taRight, ta_Right = taRight, ta_rightjust = taRight,
		Center = taCenter, TA_LEFT = taLeft, TA_CENTER = taCenter, taAbsLeft = taLeft, AuditTabInCol = taLeft, taNoTab = taLeft, taNone = taLeft
	}

	/// <summary>The engine's fonts (AuditPrint.CnvFontAlias gives their style names H0, H1, H2, BL... FM: B bold, I italic, N normal,
	/// F footnote; L large, M medium, S small); the translator's other spellings are aliases.</summary>
	public enum TFontAlias : byte
	{
		faHeadline0, faHeadline1, faHeadline2, faBigLikeNormal, faBigMediumLikeNormal, faBigSmallLikeNormal,
		faItalicLargeLikeNormal, faItalicMediumLikeNormal, faItalicSmallLikeNormal, faNormalLarge, faNormalMedium,
		faNormalSmall, faFootNoteLarge, faFootNoteMedium,
		faNormal = faNormalMedium, faNormalBold = faBigMediumLikeNormal, faSmall = faNormalSmall, faLarge = faNormalLarge, faLable2 = faNormalSmall,
		faHeader2 = faHeadline1, faHeader3 = faHeadline2, faItalicFont = faItalicMediumLikeNormal
	}

	/// <summary>What an attachment of a printout is: a file, a link to a file, or a web address.</summary>
	public enum TAttachmentType : byte { atFile, atLink, atUrl }

	/// <summary>An attachment of a printout (a page's attached file).</summary>
	public interface IAttachment { }

	/// <summary>A report the report generator can print or export.</summary>
	public interface IRendableReportData
	{
		void InitReport();
	}

	/// <summary>A report whose pages can be sent on (to an RTF file).</summary>
	public interface IRendableReportContainer { }
}
