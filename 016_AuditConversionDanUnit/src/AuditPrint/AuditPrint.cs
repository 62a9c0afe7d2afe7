/*
 * Holds the shared layout constants, answer and origin tags, and small helpers used when building
 * audit printouts. MM_tp_PT converts millimetres to whole points, the two CnvFontAlias overloads
 * turn font-alias enum values into style names, and FillStringListFromFile pulls one named text
 * entry out of an archive beside the executable into a string list. The static constructor forces
 * the listed modules to initialize in order and then calls the empty InitializeAuditPrint hook.
 * The helpers keep no mutable state between calls, so they can be called in any order.
 */
using System;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using Elrevia.Delphi.Units;
using static Elrevia.Delphi.Units.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using static Elrevia.Vcl.Units.Classes;
using static Elrevia.Vcl.Units.Math;
using static Elrevia.Vcl.Units.Forms;
using static Elrevia.Vcl.Units.SysUtils;
using static Elrevia.Vcl.Units.Graphics;
using static Elrevia.Vcl.Units.XmlDoc;
using static Elrevia.Vcl.Units.XmlDom;
using static Elrevia.Vcl.Units.XmlIntf;
using static Elrevia.Vcl.Units.Variants;
using static CyveviaSystemTypes.Units.CyveviaSystemTypes;
using CyveviaReportUnit;
using CyveviaReportUnit.Units;
using AuditStorageUnit.Units;
using static CyveviaReportUnit.Units.CyveviaReportUnit;
using ReportTypesUnit;
using ReportTypesUnit.Units;
using static ReportTypesUnit.Units.ReportTypesUnit;
using AuditPrint.Units;
using DataProviderInterfaceUnit.Units;
using static DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit;
using static AuditPrint.Units.AuditPrint;
using static MvNavigationTreeUnit.Units.MvNavigationTreeUnit;
using static BaseAppStorageUnit.Units.BaseAppStorageUnit;
using ReportCommonUnit.Units;
using static ReportCommonUnit.Units.ReportCommonUnit;
using MvModelUnit.Units;
using static MvModelUnit.Units.MvModelUnit;
using static Elrevia.Vcl.Units.SysUtils;
using AttachedFileExtenderUnit.Units;
using static AttachedFileExtenderUnit.Units.AttachedFileExtenderUnit;
using CyveviaRowFrameUnit;
using CyveviaRowFrameUnit.Units;
using static CyveviaRowFrameUnit.Units.CyveviaRowFrameUnit;
using AuditFormMdUnit.Units;
using static AuditFormMdUnit.Units.AuditFormMdUnit;
using AuditStorageUnit;
using MvNavigationTreeUnit.Units;
using static MvNavigationTreeUnit.Units.MvNavigationTreeUnit;
using static AuditStorageUnit.Units.AuditStorageUnit;
using CYVEVIAMessagesUnit.Units;
using static CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit;
using dg = DocumentGeneratorUnit.Units;
using static DocumentGeneratorUnit.Units.DocumentGeneratorUnit;
using ReportGeneratorManagerUnit.Units;
using static ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit;
using AuditStrings.Units;
using static AuditStrings.Units.AuditStrings;
using MemoTextSplitUnit.Units;
using static MemoTextSplitUnit.Units.MemoTextSplitUnit;
using TopPanelFrameUnit;
using TopPanelFrameUnit.Units;
using static TopPanelFrameUnit.Units.TopPanelFrameUnit;
using RePaths;
using RePaths.Units;
using static RePaths.Units.RePaths;
using CYVEVIAZipFileUnit;
using CYVEVIAZipFileUnit.Units;
using static CYVEVIAZipFileUnit.Units.CYVEVIAZipFileUnit;
using MvUtilsUnit;
using MvUtilsUnit.Units;
using static MvUtilsUnit.Units.MvUtilsUnit;
using FrameTypesUnit.Units;
using static FrameTypesUnit.Units.FrameTypesUnit;
using CompDataUnit.Units;
using static CompDataUnit.Units.CompDataUnit;
using CYVEVIADateUnit;
using static CYVEVIADateUnit.Units.CYVEVIADateUnit;
using FormatListUnit;
using FormatListUnit.Units;
using static FormatListUnit.Units.FormatListUnit;
using SignatureFrameUnit.Units;
using static SignatureFrameUnit.Units.SignatureFrameUnit;
using static Elrevia.Vcl.Units.Printers;
using AuditBasicUnit.Units;
using static AuditBasicUnit.Units.AuditBasicUnit;
using AuditAppUnit;
using AuditAppUnit.Units;
using static AuditAppUnit.Units.AuditAppUnit;
using ExternalDocumentUnit.Units;
using static ExternalDocumentUnit.Units.ExternalDocumentUnit;
using static BasicXmlUnit.Units.BasicXmlUnit;
using NavigationViewTypesUnit.Units;
using static NavigationViewTypesUnit.Units.NavigationViewTypesUnit;
using MvDocumentationGuideUnit.Units;
using static MvDocumentationGuideUnit.Units.MvDocumentationGuideUnit;
using static AuditConstUnit.Units.AuditConstUnit;
using static AuditPrint_FormToReport.Units.AuditPrint_FormToReport;
using CustomerInfoUnit.Units;
using static CustomerInfoUnit.Units.CustomerInfoUnit;

namespace AuditPrint
{
	namespace Units
	{
		public sealed partial class AuditPrint  // a module
		{
   public const string cCommonFileName = "Common.txt";  // NO-TRANSLATION rm cCommonFileName
   /// <summary>
   /// The spacing constants are bytes, so each must stay within 0 to 255; their unit is whatever
   /// the layout code that reads them assumes.
   /// </summary>
   public const byte cDistanceBetweenParagraphs = 23;
   public const byte cSmallDistanceBetweenParagraphs = 6;
   public const byte cMediumDistanceBetweenParagraphs = 14;
   public const byte cDistanceBetweenHeaderAndText = 9;
   public const byte cDistanceBetweenTextAndBottomBorder = 16;
   public const byte cDistanceBetweenLineAndText = 2;
   public const byte cDistanceBottomOfCellInGrid = 14;
   /// <summary>
   /// Codes 0 to 10 tag kinds of printed text; every value is distinct, so a new kind must take a
   /// number outside 0 to 10 to stay distinguishable.
   /// </summary>
   public const byte cAttachmentText = 0;
   public const byte cQuestionText = 1;
   public const byte cCorrectText = 2;
   public const byte cErrorText = 3;
   public const byte cCommentText = 4;
   public const byte cAuditActionText = 5;
   public const byte cControlledByText = 6;
   public const byte cNAText = 7;
   public const byte cComment2Text = 8;
   public const byte cQustionTrue = 9;
   public const byte cQuestionFalse = 10;
   /// <summary>
   /// Lowercase literal answer values; changing spelling or case changes every value written or
   /// matched with them.
   /// </summary>
   public const string cAnswerYes = "yes";  // NO-TRANSLATION rm cAnswerYes
   public const string cAnswerNo = "no";  // NO-TRANSLATION rm cAnswerNo
   public const string cAnswerTrue = "true";  // NO-TRANSLATION rm cAnswerTrue
   public const string cAnswerFalse = "false";  // NO-TRANSLATION rm cAnswerFalse
   /// <summary>
   /// Hyphenated lowercase tags that share the "-by" suffix and differ only in their first word.
   /// </summary>
   public const string CFromCreatedBy = "created-by";  // NO-TRANSLATION rm CFromCreatedBy
   public const string CFromAuditBy = "audit-by";  // NO-TRANSLATION rm CFromAuditBy
   public const string CFromClientBy = "client-by";  // NO-TRANSLATION rm CFromClientBy
   /// <summary>
   /// cDot is a middle dot followed by two spaces, so text appended after it starts two characters
   /// further on; cDashDash is three hyphens separated by single spaces.
   /// </summary>
   public const string cDot = "·  ";  // NO-TRANSLATION rm cDot
   public const string cDashDash = "- - -";  // NO-TRANSLATION rm cDashDash
   /// <summary>
   /// Runs once on first use of the module and makes each listed module's static constructor
   /// complete before InitializeAuditPrint; a module already initialized elsewhere is not run a
   /// second time.
   /// </summary>
   static AuditPrint()
        {
            // Naming the type itself here returns immediately, since its static constructor is
            // already in progress on this thread.
            RunClassConstructor(typeof(AuditPrint).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
            RunClassConstructor(typeof(CyveviaReportUnit.Units.CyveviaReportUnit).TypeHandle);
            RunClassConstructor(typeof(ReportTypesUnit.Units.ReportTypesUnit).TypeHandle);
            RunClassConstructor(typeof(DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit).TypeHandle);
            RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
            RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
            RunClassConstructor(typeof(ReportCommonUnit.Units.ReportCommonUnit).TypeHandle);
            RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            RunClassConstructor(typeof(AttachedFileExtenderUnit.Units.AttachedFileExtenderUnit).TypeHandle);
            RunClassConstructor(typeof(CyveviaRowFrameUnit.Units.CyveviaRowFrameUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RunClassConstructor(typeof(AuditFormMdUnit.Units.AuditFormMdUnit).TypeHandle);
            RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
            RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            RunClassConstructor(typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit).TypeHandle);
            RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
            RunClassConstructor(typeof(MemoTextSplitUnit.Units.MemoTextSplitUnit).TypeHandle);
            RunClassConstructor(typeof(TopPanelFrameUnit.Units.TopPanelFrameUnit).TypeHandle);
            RunClassConstructor(typeof(RePaths.Units.RePaths).TypeHandle);
            RunClassConstructor(typeof(CYVEVIAZipFileUnit.Units.CYVEVIAZipFileUnit).TypeHandle);
            RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
            RunClassConstructor(typeof(FrameTypesUnit.Units.FrameTypesUnit).TypeHandle);
            RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
            RunClassConstructor(typeof(CYVEVIADateUnit.Units.CYVEVIADateUnit).TypeHandle);
            RunClassConstructor(typeof(FormatListUnit.Units.FormatListUnit).TypeHandle);
            RunClassConstructor(typeof(SignatureFrameUnit.Units.SignatureFrameUnit).TypeHandle);
            RunClassConstructor(typeof(AuditBasicUnit.Units.AuditBasicUnit).TypeHandle);
            RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
            RunClassConstructor(typeof(ExternalDocumentUnit.Units.ExternalDocumentUnit).TypeHandle);
            RunClassConstructor(typeof(BasicXmlUnit.Units.BasicXmlUnit).TypeHandle);
            RunClassConstructor(typeof(NavigationViewTypesUnit.Units.NavigationViewTypesUnit).TypeHandle);
            RunClassConstructor(typeof(MvDocumentationGuideUnit.Units.MvDocumentationGuideUnit).TypeHandle);
            RunClassConstructor(typeof(AuditConstUnit.Units.AuditConstUnit).TypeHandle);
            RunClassConstructor(typeof(Elrevia.Vcl.Units.Printers).TypeHandle);
            RunClassConstructor(typeof(AuditPrint_FormToReport.Units.AuditPrint_FormToReport).TypeHandle);
            RunClassConstructor(typeof(CustomerInfoUnit.Units.CustomerInfoUnit).TypeHandle);
            // Last step, so anything placed in the hook can rely on every module above being
            // initialized.
            InitializeAuditPrint();
        }
        /// <summary>
        /// Converts millimetres to points at 72 points per inch and 25.4 millimetres per inch,
        /// rounding to the nearest whole point.
        /// </summary>
        public static int MM_tp_PT(int mm)
        {
            // Example: mm = 10 gives 720 / 25.4 = 28.35, returned as 28; mm = 25 gives 1800 / 25.4
            // = 70.87, returned as 71. The product mm * 72 is computed in int before dividing, so
            // inputs above about 29.8 million overflow; negative millimetres give negative points.
            return (int)System.Math.Round((mm * 72)/25.4);
        }
        /// <summary>
        /// Maps each handled TAuditFontAlias value to its own style name beginning with an
        /// underscore; any value not listed, such as a newly added enum member, reaches the default
        /// branch and throws instead of returning a name.
        /// </summary>
        public static string CnvFontAlias(TAuditFontAlias FontAlias)
        {
            string Result= "";
            switch (FontAlias)
            {
                case TAuditFontAlias.faNormal: 
                    Result = "_Normal";  // NO-TRANSLATION rm x "_Normal"
                    break;
                case TAuditFontAlias.faLargeHeadline: 
                    Result = "_LargeHeadline";  // NO-TRANSLATION rm x "_LargeHeadline"
                    break;
                case TAuditFontAlias.faHeadline: 
                    Result = "_Headline";  // NO-TRANSLATION rm x "_Headline"
                    break;
                case TAuditFontAlias.faSubHeadline: 
                    Result = "_SubHeadline";  // NO-TRANSLATION rm x "_SubHeadline"
                    break;
                case TAuditFontAlias.faHelpText: 
                    Result = "_HelpText";  // NO-TRANSLATION rm x "_HelpText"
                    break;
                case TAuditFontAlias.faCompanyName: 
                    Result = "_CompanyName";  // NO-TRANSLATION rm x "_CompanyName"
                    break;
                case TAuditFontAlias.faHeaderSmall: 
                    Result = "_HeaderSmall";  // NO-TRANSLATION rm x "_HeaderSmall"
                    break;
                case TAuditFontAlias.faHeaderSmallNoneStatic: 
                    Result = "_HeaderSmallNoneStatic";  // NO-TRANSLATION rm x "_HeaderSmallNoneStatic"
                    break;
                case TAuditFontAlias.faNormalBold: 
                    Result = "_NormalBold";  // NO-TRANSLATION rm x "_NormalBold"
                    break;
                case TAuditFontAlias.faFooter: 
                    Result = "_Footer";  // NO-TRANSLATION rm x "_Footer"
                    break;
                default:
                    // Throwing makes a missing case show up on first use instead of silently
                    // yielding an empty style name.
                    throw new Exception("CnvFontAlias do not contain all values");
            }
            return Result;
        }
        /// <summary>
        /// Maps fourteen TFontAlias values to two-character codes. Unlike the other overload there
        /// is no default branch, so an unlisted value returns the empty string rather than
        /// throwing, and anything looking a style up by the result must cope with "".
        /// </summary>
        public static string CnvFontAlias(TFontAlias FontAlias)
        {
            string Result= "";
            switch (FontAlias)
            {
                case TFontAlias.faHeadline0: 
                    Result = "H0";  // NO-TRANSLATION rm x "H0"
                    break;
                case TFontAlias.faHeadline1: 
                    Result = "H1";  // NO-TRANSLATION rm x "H1"
                    break;
                case TFontAlias.faHeadline2: 
                    Result = "H2";  // NO-TRANSLATION rm x "H2"
                    break;
                case TFontAlias.faBigLikeNormal: 
                    Result = "BL";  // NO-TRANSLATION rm x "BL"
                    break;
                case TFontAlias.faBigMediumLikeNormal: 
                    Result = "BM";  // NO-TRANSLATION rm x "BM"
                    break;
                case TFontAlias.faBigSmallLikeNormal: 
                    Result = "BS";  // NO-TRANSLATION rm x "BS"
                    break;
                case TFontAlias.faItalicLargeLikeNormal: 
                    Result = "IL";  // NO-TRANSLATION rm x "IL"
                    break;
                case TFontAlias.faItalicMediumLikeNormal: 
                    Result = "IM";  // NO-TRANSLATION rm x "IM"
                    break;
                case TFontAlias.faItalicSmallLikeNormal: 
                    Result = "IS";  // NO-TRANSLATION rm x "IS"
                    break;
                case TFontAlias.faNormalLarge: 
                    Result = "NL";  // NO-TRANSLATION rm x "NL"
                    break;
                case TFontAlias.faNormalMedium: 
                    Result = "NM";  // NO-TRANSLATION rm x "NM"
                    break;
                case TFontAlias.faNormalSmall: 
                    Result = "NS";  // NO-TRANSLATION rm x "NS"
                    break;
                case TFontAlias.faFootNoteLarge: 
                    Result = "FL";  // NO-TRANSLATION rm x "FL"
                    break;
                case TFontAlias.faFootNoteMedium: 
                    Result = "FM";  // NO-TRANSLATION rm x "FM"
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Returns true only when the archive exists and one of its entries matches aFileName; the
        /// matching entry's text then replaces the contents of aStringList. When the archive is
        /// missing or no entry matches, it returns false and the list is left untouched. An
        /// exception from unzipping or loading propagates to the caller.
        /// </summary>
        public static bool FillStringListFromFile(TStringList aStringList, string aFileName)
        {
            int i;
            TMemoryStream Stream;
            bool Result;
            IZipFile ZipFile;
            // The path is built from the executable's folder, with IncludeTrailingBackslash
            // guaranteeing a separator before the name, so the lookup does not depend on the
            // current directory.
            string FileName= IncludeTrailingBackslash(ExtractFilePath(Application.ExeName))+"ReportsLables.dat";  // NO-TRANSLATION rm IncludeTrailingBackslash(ExtractFilePath(Application.ExeName))+"ReportsLables.dat"
            
            // If the archive file is missing the method returns false at once without opening
            // anything.
            Result = FileExists(FileName);
            if (Result)
            {
                // Reset after the existence check so that an archive without a matching entry also
                // yields false.
                Result = false;
                ZipFile= TZipFileFactory.GetZipFile();
                ZipFile.Password = "<zip-password>";  // NO-TRANSLATION
                ZipFile.Open(FileName, false);
                // Names are compared after AnsiUpperCase on both sides, so an entry "Common.TXT"
                // matches aFileName "common.txt"; the whole entry name, including any folder part
                // inside the archive, must match.
                for (i=0; i<ZipFile.Count; i++)
                    if (AnsiUpperCase(ZipFile.get_Entry(i).Name) == AnsiUpperCase(aFileName))
                    {
                        // Holds the decompressed bytes of the matched entry in memory.
                        Stream = new TMemoryStream();
                        try
                        {
                            ZipFile.UnZip(Stream, ZipFile.get_Entry(i).Name);
                            // Unzipping into the stream leaves its position at the end; rewinding
                            // to 0 lets LoadFromStream read from the start instead of finding
                            // nothing.
                            Stream.Position = 0;
                            // LoadFromStream clears the list before loading, so earlier lines in
                            // aStringList are replaced, not appended to.
                            aStringList.LoadFromStream(Stream);
                            Result = true;
                        }
                        finally
                        {
                            {
                                // Freed in finally so the stream is released even when UnZip or
                                // LoadFromStream throws; the exception still reaches the caller.
                                Stream.Free();
                            }
                        }
                        // Setting i to Count ends the loop after the first match, because the
                        // following i++ takes i past Count; later entries with the same name are
                        // never read.
                        i = ZipFile.Count;
                    }
            }
            return Result;
        }
   /// <summary>
   /// Empty hook that the static constructor calls last.
   /// </summary>
   public static void InitializeAuditPrint()
  {
  }
 }
}
}
