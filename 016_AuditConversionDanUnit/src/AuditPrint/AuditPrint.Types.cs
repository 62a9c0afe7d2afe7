/*
 * Declares print types: font roles with many alias names, print options with a matching flag set,
 * page orientation, and a settings contract that sets up fonts. Only the ten fa-prefixed font
 * members have their own values, from 0 for faNormal up to 9 for faFooter. Every other name reuses
 * one of these ten.
 */
using System;
using System.Runtime.InteropServices;
using CyveviaRowFrameUnit;
using Elrevia.Vcl;

namespace AuditPrint
{
	#region AuditPrint.TAuditFontAlias
	[Elrevia.Delphi.TUnitName("AuditPrint")]
	public enum TAuditFontAlias : byte
	{
		faNormal,
		faLargeHeadline,
		faHeadline,
		faSubHeadline,
		faHelpText,
		/// <summary>
		/// faCompanyName, value 5, is the only role that no alias maps to.
		/// </summary>
		faCompanyName,
		faHeaderSmall,
		faHeaderSmallNoneStatic,
		faNormalBold,
		faFooter,
		// the translator's other spellings of these roles in the printouts (same values):
		afNormal = faNormal, AFA_NORMAL = faNormal, faTFTFContentNorm = faNormal, fontnorm = faNormal, fsTableFont = faNormal,
		/// <summary>
		/// Because aliases share values, Enum.ToString and Enum.GetName may return any of the names
		/// for a value. A switch also cannot list two names with the same value as separate cases.
		/// </summary>
		fsParagraphFont = faNormal, afUnderForstaUtbrett = faNormal, afBakgr = faNormal,
		afBold = faNormalBold, fsBoldFont = faNormalBold, AFA_MATTE = faNormalBold, fmAliasSmallBold = faNormalBold,
		afHeadline = faHeadline, afSubHeadline = faSubHeadline, faSubTitle = faSubHeadline, fonth2 = faSubHeadline,
		afHelpText = faHelpText, afFooter = faFooter, afHeaderCaption = faHeaderSmall, afHeaderText = faHeaderSmallNoneStatic,
		Normal = faNormal, afaNormal = faNormal, aaPlainFont = faNormal, aft_Normal = faNormal, afaCyveviaBrod11 = faNormal, afaCyveviaBrodtxt11 = faNormal,
		afsAuditDefaultSize = faNormal, faBodyText = faNormal, fsFormRow = faNormal, afContent2 = faNormal, fonNormal = faNormal, NotBold = faNormal,
		afaRegularDisa = faNormal, AuditS3 = faNormal, AuditS4 = faNormal,
		/// <summary>
		/// Bold-italic spellings map to faNormalBold, and the plain italic ones below map to
		/// faHelpText, so no separate italic role exists.
		/// </summary>
		afaBold = faNormalBold, Bold = faNormalBold, afsBold = faNormalBold, NormalBold = faNormalBold, afaBoldDisa = faNormalBold, afaBoldItalic = faNormalBold,
		aaBoldItalicFont = faNormalBold, fonSums = faNormalBold, aft_ValueName = faNormalBold, afBoldHeading = faNormalBold,
		aaItalicFont = faHelpText, afItalic = faHelpText, afaIndications = faHelpText,
		afTitle1 = faLargeHeadline, fsFormHeader = faHeadline, afHeader4 = faSubHeadline, faSubHeading1 = faSubHeadline, faSubHeading2 = faSubHeadline,
		fsFormSubHeader = faSubHeadline, afaHeaderDisa = faHeaderSmall
	}
	
	#endregion
	
	#region AuditPrint.TAuditPrintOption
	[Elrevia.Delphi.TUnitName("AuditPrint")]
	public enum TAuditPrintOption : byte
	{
		apoPrintHelpAtTop,
		apoPrintHeader,
		apoPrintFooter,
		apoPrintAttachmentList,
		apoPrintEmptyAttachmentList,
		apoPrintEmptyHeadlines,
		apoPrintApprovedAndSignature
	}
	
	#endregion
	
	#region AuditPrint.TAuditPrintOptions
	/// <summary>
	/// Each flag is 1 shifted by the ordinal of the matching TAuditPrintOption, so
	/// apoPrintApprovedAndSignature, ordinal 6, is 64. Seven flags fit in a byte.
	/// </summary>
	[Elrevia.Delphi.TSetElementType(typeof(TAuditPrintOption))]
	[Elrevia.Delphi.TUnitName("AuditPrint")]
	[System.Flags]
	[System.Serializable]
	public enum TAuditPrintOptions : byte
	{
		apoPrintHelpAtTop = 1,
		apoPrintHeader = 2,
		apoPrintFooter = 4,
		apoPrintAttachmentList = 8,
		apoPrintEmptyAttachmentList = 16,
		apoPrintEmptyHeadlines = 32,
		apoPrintApprovedAndSignature = 64
	}
	
	#endregion
	
	#region AuditPrint.TPageLayout
	[Elrevia.Delphi.TUnitName("AuditPrint")]
	public enum TPageLayout : byte
	{
		/// <summary>
		/// plPortrait is 0, the default value of the enum.
		/// </summary>
		plPortrait,
		plLandscape
	}
	
	#endregion
	
	#region AuditPrint.IAuditPrintSettings
	[Elrevia.Delphi.TUnitName("AuditPrint")]
	public partial interface IAuditPrintSettings
	{
		void InitFonts();
	}
	
	#endregion
	[StructLayout(LayoutKind.Auto)]
	internal struct PrintRowFrame
	{
		public CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame;
	}
	
} /* namespace AuditPrint */
