/*
 * Builds and outputs a report from the audit navigation tree. TOwnReportData holds the list of
 * pages, which a tree traversal fills in MakeOwnReportList. TOwnReport, a TAuditPrintout, prints a
 * fixed three-row header and then, for each page, its caption, optional closing figures, audit
 * steps, risk notes and notes. PrintOwnReport previews or prints the result, while
 * GenerateOwnReportAsWp writes it to a temporary RTF file through CreateRtf and turns that file
 * into a document. Each entry point frees its TOwnReportData in a finally block.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using AccountClaimConnectionUnit;
using AuditPrint;
using AuditPrint.Units;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CompDataUnit;
using CyveviaFormattingUnit;
using CyveviaFrameUnit;
using CyveviaSystemTypes;
using CyveviaSystemUtils;
using CYVEVIAMessagesUnit;
using MvNavigationTreeUnit;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;
using MvCalculationUnit.Units;
using MvFundamentalDataUnit.Units;
using PrintOwnReportUnit.Units;
using AuditWpRoutinesUnit;

namespace PrintOwnReportUnit
{
    [TUnitName("PrintOwnReportUnit")]
    public partial class TOwnReportData : IDisposable
    {
        /// <summary>
        /// Holds the pages in the order they are added. Dispose frees it, and the indexer and
        /// PageCount read it directly.
        /// </summary>
        internal TObjectList FPages;
        /// <summary>
        /// Guards Dispose so the page list is freed at most once; later Dispose calls do nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// The as-cast yields null for an entry that is not a TOwnReportPage. An index outside
        /// 0..Count-1 is left to the list's own checks.
        /// </summary>
        internal TOwnReportPage GetPage(int I) => FPages[I] as TOwnReportPage;
        
        internal int GetPageCount() => FPages.Count;
        
        public TOwnReportData()
        {
            FPages = new TObjectList();
        }
        
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FPages.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Pages are appended at the end, so report order follows call order. The new page is
        /// returned so the caller can fill it.
        /// </summary>
        public TOwnReportPage AddPage(string Caption, MvNavigationTreeUnit.TItemMd TreeMd)
        {
            var vPage = new TOwnReportPage(Caption,TreeMd);
            FPages.Add(vPage);
            return vPage;
        }

        /// <summary>
        /// Only the last page is examined, so a traversal can add a page, fill it, and drop it
        /// again if HasData reports nothing. An empty list is left alone. Example: with 3 pages
        /// where the third has no data, the list ends with 2.
        /// </summary>
        public void RemoveLastPageIfNoData()
        {
            if ((PageCount > 0) && (!this[PageCount - 1].HasData()))
                FPages.Delete(PageCount - 1);
        }

        [IndexerName("Pages")]
        [Browsable(false)]
        public TOwnReportPage this[int I] => GetPage(I) ;

        [Browsable(false)]
        public int PageCount => GetPageCount() ;
        
        /// <summary>
        /// Creates a fresh data object and lets PrintOwnReportUnit.TraverseTree fill it from the
        /// tree returned by GetTreeModel(true). The caller gets the object through ReportData and
        /// must free it, as PrintOwnReport and CreateRtf do. The storage must be a
        /// TAuditStorageUnit for the cast.
        /// </summary>
        public static void MakeOwnReportList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TOwnReportOptions ReportOptions, out TOwnReportData ReportData)
        {
            ReportData = new TOwnReportData();
            var vReportTree = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(true);
            PrintOwnReportUnit.Units.PrintOwnReportUnit.TraverseTree(vReportTree, AppStorageUnit, ReportOptions, ReportData);
        }
        
        public void Free() => TObjectHelper.Free(this);
        
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
        
        [TMethod(4u)]
        public static string ClassName(OwnReportDataClassRef Self) => TObjectHelper.ClassName(Self);
        
        [TMethod(4u)]
        public static bool ClassNameIs(OwnReportDataClassRef Self, [In()] string Name) => TObjectHelper.ClassNameIs(Self,Name);
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(OwnReportDataClassRef Self) => TObjectHelper.ClassParent(Self);
        
        [TMethod(4u)]
        public static Type ClassInfo(OwnReportDataClassRef Self) => TObjectHelper.ClassInfo(Self);
        
        [TMethod(4u)]
        public static bool InheritsFrom(OwnReportDataClassRef Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(OwnReportDataClassRef Self, [In()] string AName) => TObjectHelper.MethodAddress(Self,AName);
        
        [TMethod(4u)]
        public static string MethodName(OwnReportDataClassRef Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self,ACode);
        
        public Object FieldAddress([In()] string AName) => TObjectHelper.FieldAddress(this,AName);
        
        public void Dispatch(ref Object Message) => TObjectHelper.Dispatch(this,ref Message);
        
        /// <summary>
        /// Runs the PrintOwnReportUnit unit class's static constructor before this class is first
        /// used.
        /// </summary>
        static TOwnReportData() => RuntimeHelpers.RunClassConstructor(typeof(Units.PrintOwnReportUnit).TypeHandle);
        
    }

    [TUnitName("PrintOwnReportUnit")]
    public class TOwnReport : TAuditPrintout
    {
        /// <summary>
        /// Caption printed below the header rows.
        /// </summary>
        internal string FReportCaption;
        /// <summary>
        /// Text printed under the Indeks label in the header.
        /// </summary>
        internal string FReportIndex;
        /// <summary>
        /// Pages to print. The report only reads them; the static method that built them frees them
        /// after output.
        /// </summary>
        internal TOwnReportData FReportData;
        // The header's row frame (the field was lost in translation); Header frees (clears) it after each header.
        internal CyveviaRowFrameUnit.TCyveviaRowFrame Frame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
        
        /// <summary>
        /// The base printout receives the audit storage's data provider, the caption and an empty
        /// string as its third argument, so the storage must be a TAuditStorageUnit.
        /// </summary>
        public TOwnReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string ReportCaption, string ReportIndex, TOwnReportData ReportData) : base(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetDataProvider(), ReportCaption, "", AppStorageUnit)
        {
            FReportCaption = ReportCaption;
            FReportIndex = ReportIndex;
            FReportData = ReportData;
        }
        
        /// <summary>
        /// Prints three header rows at column offsets 0, 60, 110, 130, 148 and 168. The first holds
        /// labels with the page number right-aligned at 168. The second holds the firm name and the
        /// financial year start and end joined by a dash. The third holds the current user, today's
        /// date and the report index under Sign, Dato and Indeks. A spaced gap and the report
        /// caption in the header font follow.
        /// </summary>
        public override void Header(int aPage)
        {
            TextPrint("Klient", 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2));
            TextPrint("Regnskabsår", 60, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2));
            TextPrint("Udført af", 110, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2));
            PageNumberPrint("%P (%T)", 168, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2), TTabAlignment.taRight);
            NewRow();
            TextPrint(TCompData.GetFirmName(AppStorageUnit), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal));
            TextPrint(TCompData.GetStartFinancialYearShortFormat(AppStorageUnit, 1), 60, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal));
            TextPrint("-", 74, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2));
            TextPrint(TCompData.GetEndFinancialYearShortFormat(AppStorageUnit, 1), 78, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal));
            TextPrint("Sign", 110, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2));
            TextPrint("Dato", 130, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2));
            TextPrint("Indeks", 148, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2));
            NewRow();
            TextPrint(TMEPGlobal.GetInstance().UserName, 110, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal));
            TextPrint(SysUtils.DateToStr(SysUtils.Now()), 130, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal));
            TextPrint(FReportIndex, 148, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal));
            NewRow();
            NewRow(TRowSpacing.rsOne);
            TextPrint(FReportCaption, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faHeader2));
            NewRow();
            NewRow(TRowSpacing.rsOne);
            Frame.Free();
        }
        
        /// <summary>
        /// Walks the pages in order. Each page prints its caption, then up to three sections (audit
        /// steps, risk notes, notes), and each section with entries ends with one extra spaced row.
        /// </summary>
        public override void Body()
        {
            int i;
            TOwnReportPage vPage;
            int k;
            int l;
            bool vNoteToDisplay;
            int j;
            string vValue;
            IAccountClaimConnections vAccountClaimConnection; 
            for (i = 0; i <= FReportData.PageCount - 1; i++)
            {
                // Stays true only when the page has no audit steps, risk notes or notes. Such a
                // page then gets a single spaced row, so the next caption is still set apart.
                vNoteToDisplay = true;
                vPage = FReportData[i];
                TextPrint(vPage.Caption, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faHeader3));
                // Closing figures appear on the caption row only when ClosingIsSet. The current
                // year is right-aligned at 130 and last year, in parentheses, at 160, both
                // formatted with the same FormatNumberExt options.
                if (vPage.ClosingIsSet)
                {
                    vValue = TCyveviaFormatting.FormatNumberExt(vPage.CurrentYearClosing, true, TShowZero.sz_Blank, TDecimalSeparator.ds_Period, 0, 0, TShowThousandOptions.sth_Thousands_Sep_Blank, "", false);
                    TextPrint(vValue, 130, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2), TTabAlignment.taRight);
                    vValue = TCyveviaFormatting.FormatNumberExt(vPage.LastYearClosing, true, TShowZero.sz_Blank, TDecimalSeparator.ds_Period, 0, 0, TShowThousandOptions.sth_Thousands_Sep_Blank, "", false);
                    TextPrint("(" + vValue + ")", 160, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2), TTabAlignment.taRight);
                }

                NewRow();
                if (vPage.AuditStepsCount > 0)
                {
                    vNoteToDisplay = false;
                    for (j = 0; j <= vPage.AuditStepsCount - 1; j++)
                    {
                        // Each step prints its header on one row and its note on the rows below.
                        TextPrint(vPage[j].Header, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2));
                        NewRow();
                        LongTextPrint(vPage[j].Note, 0, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal), TRowSpacing.rsZero);
                        NewRow();
                    }

                    NewRow(TRowSpacing.rsOne);
                }

                if (vPage.RiskNoteCount > 0)
                {
                    vNoteToDisplay = false;
                    for (k = 0; k <= vPage.RiskNoteCount - 1; k++)
                    {
                        // Each risk note row shows a Risk label, the note's Posts at 100 and, at
                        // 130, the short comma list built from its account claim references. The
                        // note text follows on the next rows.
                        TextPrint("Risk", 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.fmAliasSmallBold));
                        TextPrint(vPage.get_RiskNotes(k).Posts, 100, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal));
                        // A new TAccountClaimConnections is built for each risk note from that
                        // note's own AccountClaimRefs.
                        vAccountClaimConnection = new TAccountClaimConnections(AppStorageUnit, vPage.get_RiskNotes(k).AccountClaimRefs);
                        TextPrint(vAccountClaimConnection.MakeShortValueCommaList(), 130, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal));
                        NewRow();
                        LongTextPrint(vPage.get_RiskNotes(k).Text, 0, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal), TRowSpacing.rsZero);
                        NewRow();
                    }

                    NewRow(TRowSpacing.rsOne);
                }

                if (vPage.NoteCount > 0)
                {
                    vNoteToDisplay = false;
                    for (l = 0; l <= vPage.NoteCount - 1; l++)
                    {
                        // Note captions go through LongTextPrint like the note text, while audit
                        // step headers use TextPrint.
                        LongTextPrint(vPage.get_Notes(l).Caption, 0, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faLable2), TRowSpacing.rsZero);
                        NewRow();
                        LongTextPrint(vPage.get_Notes(l).Note, 0, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faNormal), TRowSpacing.rsZero);
                        NewRow();
                    }

                    NewRow(TRowSpacing.rsOne);
                }

                if (vNoteToDisplay)
                    NewRow(TRowSpacing.rsOne);
            }
        }
        
        /// <summary>
        /// Builds the page data, then previews when ReportBehaviour is rbPreview and prints for any
        /// other value. The data is freed in finally once Preview or Print returns, so the report
        /// must be done with it by then.
        /// </summary>
        public static void PrintOwnReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TReportBehaviour ReportBehaviour, ReTypes.TOwnReportOptions ReportOptions)
        {
            TOwnReportData vReportData;
            TOwnReport vReport;
            ReportTypesUnit.IRendableReportData vReportContainer;
            TOwnReportData.MakeOwnReportList(AppStorageUnit, ReportOptions, out vReportData);
            try
            {
                if (vReportData.GetPageCount() > 0)
                {
                    // An empty header index is replaced by PM-1 before the report is built.
                    // CreateRtf passes HeaderIndex through without this default.
                    if (System.String.Compare(ReportOptions.HeaderIndex, "", StringComparison.Ordinal) == 0)
                        ReportOptions.HeaderIndex = "PM-1";
                    vReport = new TOwnReport(AppStorageUnit, ReportOptions.Caption, ReportOptions.HeaderIndex, vReportData);
                    vReportContainer = vReport;
                    if (ReportBehaviour == TReportBehaviour.rbPreview)
                        TReportGeneratorManager.GetInstance().Preview(vReportContainer);
                    else
                        TReportGeneratorManager.GetInstance().Print(vReportContainer);
                }
                else
                    CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emError, 4513, "Rapporten indeholder ingen data. Dokumentet kan ikke oprettes.", "", "");

            }
            finally
            {
                vReportData.Free();
            }
        }
        
        /// <summary>
        /// Writes the report to a temporary RTF file. On success it passes that file to
        /// TWpRoutines.CreateWpFromRtfFile with the caption of the navigation item found by a fixed
        /// GUID, then deletes the file. When CreateRtf returns false, the same 4513 error is shown
        /// as in PrintOwnReport.
        /// </summary>
        public static void GenerateOwnReportAsWp(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TOwnReportOptions ReportOptions)
        {
            string vTmpName;
            MvNavigationTreeUnit.TItemMd vItemMd;
            vTmpName = CyveviaSystemUtils.TFileUtils.GetTempFileName(true);
            if (CreateRtf(AppStorageUnit, ReportOptions, vTmpName))
            {
                // vItemMd is used directly, so an item with this GUID must exist in the storage's
                // tree.
                vItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{FE88E72E-E591-4B6D-9645-8498FC79E12E}", AppStorageUnit);
                TWpRoutines.CreateWpFromRtfFile(AppStorageUnit, true, vItemMd.Caption, false, vTmpName);
                SysUtils.DeleteFile(vTmpName);
            }
            else
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emError, 4513, "Rapporten indeholder ingen data. Dokumentet kan ikke oprettes.", "", "");
        }
        
        /// <summary>
        /// Returns true only when there was at least one page and the export returned normally. An
        /// exception during export still frees the data through finally and then propagates.
        /// </summary>
        public static bool CreateRtf(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TOwnReportOptions ReportOptions, string FileName)
        {
            bool ToRtf;
            TOwnReport vReport;
            TOwnReportData vReportData;
            ToRtf = false;
            TOwnReportData.MakeOwnReportList(AppStorageUnit, ReportOptions, out vReportData);
            try
            {
                if (vReportData.PageCount > 0)
                {
                    vReport = new TOwnReport(AppStorageUnit, ReportOptions.Caption, ReportOptions.HeaderIndex, vReportData);
                    ReportTypesUnit.IRendableReportData vReportDataInterface = vReport;
                    // InitReport is called here before export, since this report goes straight to
                    // the RTF exporter and not through the report generator manager. The cast to
                    // IRendableReportContainer throws InvalidCastException if the report does not
                    // implement that interface.
                    vReportDataInterface.InitReport();
                    ExportAsRtfUnit.TExportRtf.SendAllPagesToRtfFile((ReportTypesUnit.IRendableReportContainer)vReportDataInterface, FileName);
                    ToRtf = true;
                }
            }
            finally
            {
                vReportData.Free();
            }

            return ToRtf;
        }

        /// <summary>
        /// Runs the PrintOwnReportUnit unit class's static constructor before TOwnReport is first
        /// used.
        /// </summary>
        static TOwnReport() => RuntimeHelpers.RunClassConstructor(typeof(Units.PrintOwnReportUnit).TypeHandle);
        
    }
}
