/*
 * Prints the body of eight report sections, one class per section, all derived from TPrintAI_Base.
 * Each PrintBodyContent override hands its arguments to a static PrintBodyContentToReport together
 * with a singleton target instance. Each such method loads caption lines from a section-specific
 * text file into a TStringList and reads memo or integer values from the model manager at
 * BasicAddress plus "/" plus a field name. It prints each piece only when its caption index is
 * within the list's Count and, for memos, when the value is not empty. The string list is freed in
 * a finally block. The attachment list is printed last, outside the try, so it is reached only
 * when the body printed without an exception.
 */
namespace PrintDescriptionListUnit
{
    using System;
    using System.Runtime.CompilerServices;
    using AuditPrint;
    using AuditStorageUnit;
    using BaseAppStorageUnit;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using ReportTypesUnit;

    /// <summary>
    ///     Compiled from PrintDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
    public partial class TPrintAI_SummaryJudgement : TPrintAI_Base
    {

        /// <summary>
        /// Uses caption 0 for the checklist, caption 1 for the description memo and caption 2 for
        /// the note memo, and passes index 3 to the bottom list. For example, with a two-line file
        /// the checklist and description print, the note is skipped, and the bottom list still
        /// receives start index 3.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintAI_SummaryJudgement.SummaryJudgementTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList ContentList;
            ContentList = new TStringList();
            try
            {
                // Caption lines come from the file by position. Every later use checks Count
                // first, so a shorter file drops the matching pieces instead of indexing past the
                // end.
                AuditPrint.Units.AuditPrint.FillStringListFromFile(ContentList, "AI_SummaryJudgement.txt");
                // This test governs only the PrintCheckList call. The braced block that follows is
                // not part of the if and runs in every case.
                if (ContentList.Count > 0)
                    Report.PrintCheckList(ContentList[0], MvFormItemMd);
                {
                    // The address is built by appending the field name. With BasicAddress "a/b",
                    // this reads "a/b/descriptiontext-memo" and casts the result to TStrMd.
                    string tempAnsiString = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "descriptiontext-memo")))).Value;

                    // Both conditions must hold: caption 1 must exist and the memo must be
                    // non-empty. An empty memo prints neither the caption nor a row.
                    if ((ContentList.Count > 1) && !string.IsNullOrEmpty(tempAnsiString))
                    {
                        Report.PrintMemo(ContentList[1], tempAnsiString);
                        // A spacing row follows each printed memo, so the next block starts below
                        // it.
                        Report.NewRow(TRowSpacing.rsSpacingNone, 6, null);
                    }
                }

                {
                    // The note memo is read the same way from "notetext-memo", and its guard is
                    // independent of the description memo's.
                    string tempAnsiString_2 = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "notetext-memo")))).Value;

                    if ((ContentList.Count > 2) && !string.IsNullOrEmpty(tempAnsiString_2))
                    {
                        Report.PrintMemo(ContentList[2], tempAnsiString_2);
                        Report.NewRow(TRowSpacing.rsSpacingNone, 6, null);
                    }
                }

                // The bottom list starts reading captions at index 3, after the three captions
                // used above.
                TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, ContentList, 3, Report);
            }
            finally
            {
                // Runs even if a print call throws, so the string list is always released.
                ContentList.Free();
            }

            // Lies outside the try block, so an exception in the body skips the attachment list.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        /// <summary>
        /// Delegates to the static printer with this class's singleton target. The instance fields
        /// are not passed on.
        /// </summary>
        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(TPrintAI_SummaryJudgement.SummaryJudgementTarget.Instance, BasicAddress, MvFormItemMd, Report);
        }

        /// <summary>
        /// Makes sure the unit-level class constructor of PrintDescriptionListUnit has run before
        /// this class is used.
        /// </summary>
        static TPrintAI_SummaryJudgement()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
        }

        /// <summary>
        /// Passes the report name, storage unit, form item and form address straight to
        /// TPrintAI_Base.
        /// </summary>
        public TPrintAI_SummaryJudgement(string ReportName, TBaseAppStorageUnit AppStorageUnit,
                                         TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }


    /// <summary>
    ///     Compiled from PrintDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
    public partial class TPrintAI_VestedInterest : TPrintAI_Base
    {


        /// <summary>
        /// Uses caption 0 for the grid checklist and gives the top list start index 1. The
        /// description memo uses caption 5 and the bottom list starts at 6.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintAI_VestedInterest.VestedInterestTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList ContentList;
            ContentList = new TStringList();
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(ContentList, "AI_VestedInterest.txt");
                // The grid is fetched through the extent frame from the report's storage unit and
                // not from BasicAddress. When it is null, the checklist is skipped but the rest of
                // the body still prints.
                TGridMd tempGrid = ExtentEndlessFrameUnit.TExtentEndlessFrame.GetExtentGrid(
                    ExtentEndlessFrameUnit.TExtentEndlessFrame.FrameHost.Instance, Report.AppStorageUnit);
                if ((ContentList.Count > 0) && (tempGrid != null))
                {
                    // Column models are looked up by name within the grid itself, so these
                    // addresses are relative to the grid, not to BasicAddress.
                    TColMd tempModelPath = (TColMd)tempGrid.GetModelWithAddress("labeltext-edit");
                    TColMd tempCheckbox = (TColMd)tempGrid.GetModelWithAddress("chkbox");
                    // The grid's row count is passed so the checklist covers every current row.
                    Report.PrintCheckListGridWithDots(ContentList[0], tempModelPath, tempCheckbox, tempGrid.RowCount());
                }

                // The top list is printed even when the grid was null or caption 0 is missing.
                TPrintAI_Base.PrintTopListEndless(Self, BasicAddress, ContentList, 1, Report);
                {
                    string tempAnsiString_2 = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "descriptiontext-memo")))).Value;

                    // Unlike the summary section, no spacing row follows this memo.
                    if ((ContentList.Count > 5) && !string.IsNullOrEmpty(tempAnsiString_2))
                        Report.PrintMemo(ContentList[5], tempAnsiString_2);
                }

                // The bottom list starts at caption 6, just after the memo's caption 5.
                TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, ContentList, 6, Report);
            }
            finally
            {
                ContentList.Free();
            }

            // Reached only when the body completes without an exception.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // Delegates with the VestedInterest singleton target.
            PrintBodyContentToReport(TPrintAI_VestedInterest.VestedInterestTarget.Instance, BasicAddress, MvFormItemMd, Report);
        }

        /// <summary>
        /// Runs the PrintDescriptionListUnit class constructor before first use.
        /// </summary>
        static TPrintAI_VestedInterest()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
        }

        public TPrintAI_VestedInterest(string ReportName, TBaseAppStorageUnit AppStorageUnit,
                                       TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }


    /// <summary>
    ///     Compiled from PrintDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
    public partial class TPrintAI_InternalScrutiny : TPrintAI_Base
    {


        /// <summary>
        /// Prints the top list from caption 0, then two integer amounts using captions 6 and 7,
        /// then the description memo with caption 8, and passes index 9 to the bottom list. Each
        /// amount is skipped entirely when its value is zero.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintAI_InternalScrutiny.InternalScrutinyTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList ContentList;
            int AuditRelated;
            TAuditStorageUnit _AppStorageUnit;
            string RemarkMemoText;
            string IntString;
            string LastEmptyLine = default;
            string Empty = default;
            ContentList = new TStringList();
            try
            {
                _AppStorageUnit = (TAuditStorageUnit)Report.AppStorageUnit;
                AuditPrint.Units.AuditPrint.FillStringListFromFile(ContentList, "AI_InternalScrutiny.txt");
                TPrintAI_Base.PrintTopListEndless(Self, BasicAddress, ContentList, 0, Report);
                // Casts the model at "auditrelated_intedit" to TIntMd and reads its value. A
                // missing or differently typed model fails here.
                AuditRelated = ((TIntMd)_AppStorageUnit.ModelManager.
                    GetModelWithAddress((BasicAddress + ("/" + "auditrelated_intedit")))).Value;
                // Formats the integer as a currency string with zero decimal places, using the
                // current format settings. This happens even for zero, but the text is used only
                // when the value is non-zero.
                IntString = Elrevia.Vcl.Units.SysUtils.FloatToStrF(AuditRelated, TFloatFormat.ffCurrency, 8, 0);
                // A zero amount prints nothing and adds no row.
                if (AuditRelated != 0)
                {
                    // The caption and the formatted amount are joined into one left-justified line
                    // in the normal font.
                    if (ContentList.Count > 6)
                        Report.TextPrint(ContentList[6] + IntString, 0,
                                         AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal),
                                         TTabAlignment.taLeftJustify);
                    // The row is added even when caption 6 is missing, so a non-zero amount always
                    // leaves a line break.
                    Report.NewRow(TRowSpacing.rsSpacingNormal);
                    Empty = LastEmptyLine;
                }

                // The same variable is reused for the non-audit amount. The audit amount is no
                // longer needed because it has already been printed.
                AuditRelated = ((TIntMd)_AppStorageUnit.ModelManager.
                    GetModelWithAddress((BasicAddress + ("/" + "nonaudit_intedit")))).Value;
                IntString = Elrevia.Vcl.Units.SysUtils.FloatToStrF(AuditRelated, TFloatFormat.ffCurrency, 8, 0);
                if (AuditRelated != 0)
                {
                    if (ContentList.Count > 7)
                        Report.TextPrint(ContentList[7] + IntString, 0,
                                         AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal),
                                         TTabAlignment.taLeftJustify);
                    // After the second amount the spacing is none with a value of 23, unlike the
                    // normal spacing used after the first amount.
                    Report.NewRow(TRowSpacing.rsSpacingNone, 23, null);
                    Empty = LastEmptyLine;
                }

                {
                    // Reads the description memo text from "descriptiontext-memo" under
                    // BasicAddress.
                    string tempAnsiString = ((TStrMd)_AppStorageUnit.ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "descriptiontext-memo")))).Value;

                    RemarkMemoText = tempAnsiString;
                    LastEmptyLine = RemarkMemoText;
                    if (!string.IsNullOrEmpty(LastEmptyLine) &&
                        !string.Equals(LastEmptyLine, Empty))
                    {
                        if ((ContentList.Count > 8) && !string.IsNullOrEmpty(tempAnsiString))
                            Report.PrintMemo(ContentList[8], tempAnsiString);
                        // Sits inside the outer test only, so any non-empty memo adds this row
                        // even when caption 8 is missing.
                        Report.NewRow(TRowSpacing.rsSpacingNone, 23, null);
                    }
                }

                // The bottom list starts at caption 9, after the captions used by the amounts and
                // the memo.
                TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, ContentList, 9, Report);
            }
            finally
            {
                ContentList.Free();
            }

            // Skipped if an exception escapes the try block.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // Delegates with the InternalScrutiny singleton target.
            PrintBodyContentToReport(TPrintAI_InternalScrutiny.InternalScrutinyTarget.Instance, BasicAddress, MvFormItemMd, Report);
        }

        static TPrintAI_InternalScrutiny()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
        }

        public TPrintAI_InternalScrutiny(string ReportName, TBaseAppStorageUnit AppStorageUnit,
                                         TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }


    /// <summary>
    ///     Compiled from PrintDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
    public partial class TPrintAI_PartnerStanding : TPrintAI_Base
    {


        /// <summary>
        /// Prints the top list from caption 0, the description memo with caption 2, and the bottom
        /// list from index 3. Caption 1 is not read directly here.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintAI_PartnerStanding.PartnerStandingTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList ContentList;
            ContentList = new TStringList();
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(ContentList, "AI_PartnerStanding.txt");
                // The top list is printed before any memo value is read from the model manager.
                TPrintAI_Base.PrintTopListEndless(Self, BasicAddress, ContentList, 0, Report);
                {
                    string tempAnsiString = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "descriptiontext-memo")))).Value;

                    // Caption 2 must exist and the memo must be non-empty, otherwise the memo is
                    // skipped with no spacing row.
                    if ((ContentList.Count > 2) && !string.IsNullOrEmpty(tempAnsiString))
                        Report.PrintMemo(ContentList[2], tempAnsiString);
                }

                // The bottom list always runs, even if the memo was skipped.
                TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, ContentList, 3, Report);
            }
            finally
            {
                ContentList.Free();
            }

            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // Delegates with the PartnerStanding singleton target.
            PrintBodyContentToReport(TPrintAI_PartnerStanding.PartnerStandingTarget.Instance, BasicAddress, MvFormItemMd, Report);
        }

        static TPrintAI_PartnerStanding()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
        }

        public TPrintAI_PartnerStanding(string ReportName, TBaseAppStorageUnit AppStorageUnit,
                                        TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }


    /// <summary>
    ///     Compiled from PrintDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
    public partial class TPrintAI_Friendship : TPrintAI_Base
    {


        /// <summary>
        /// Prints only the description memo with caption 0 and then the bottom list starting at
        /// index 1. There is no top list in this section.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintAI_Friendship.FriendshipTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList ContentList;
            ContentList = new TStringList();
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(ContentList, "AI_Friendship.txt");
                {
                    string tempAnsiString = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "descriptiontext-memo")))).Value;

                    // An empty file or an empty memo skips the memo, but the bottom list below is
                    // still called.
                    if ((ContentList.Count > 0) && !string.IsNullOrEmpty(tempAnsiString))
                        Report.PrintMemo(ContentList[0], tempAnsiString);
                }

                TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, ContentList, 1, Report);
            }
            finally
            {
                ContentList.Free();
            }

            // Printed after the string list has been freed, and only if no exception occurred.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // Delegates with the Friendship singleton target.
            PrintBodyContentToReport(TPrintAI_Friendship.FriendshipTarget.Instance, BasicAddress, MvFormItemMd, Report);
        }

        static TPrintAI_Friendship()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
        }

        public TPrintAI_Friendship(string ReportName, TBaseAppStorageUnit AppStorageUnit,
                                   TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }


    /// <summary>
    ///     Compiled from PrintDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
    public partial class TPrintAI_Fright : TPrintAI_Base
    {


        /// <summary>
        /// Follows the same pattern as the friendship section with its own caption file: memo with
        /// caption 0, then the bottom list from index 1.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintAI_Fright.FrightTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList ContentList;
            ContentList = new TStringList();
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(ContentList, "AI_Fright.txt");
                {
                    string tempAnsiString = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "descriptiontext-memo")))).Value;

                    // No spacing row is added after this memo.
                    if ((ContentList.Count > 0) && !string.IsNullOrEmpty(tempAnsiString))
                        Report.PrintMemo(ContentList[0], tempAnsiString);
                }

                TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, ContentList, 1, Report);
            }
            finally
            {
                ContentList.Free();
            }

            // Reached only when the body printed without an exception.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // Delegates with the Fright singleton target.
            PrintBodyContentToReport(TPrintAI_Fright.FrightTarget.Instance, BasicAddress, MvFormItemMd, Report);
        }

        static TPrintAI_Fright()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
        }

        public TPrintAI_Fright(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd,
                               string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }


    /// <summary>
    ///     Compiled from PrintDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
    public partial class TPrintAI_SelfInterest : TPrintAI_Base
    {


        /// <summary>
        /// Prints the memo with caption 0 from its own caption file and then the bottom list from
        /// index 1.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintAI_SelfInterest.SelfInterestTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList ContentList;
            ContentList = new TStringList();
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(ContentList, "AI_SelfInterest.txt");
                {
                    string tempAnsiString = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "descriptiontext-memo")))).Value;

                    if ((ContentList.Count > 0) && !string.IsNullOrEmpty(tempAnsiString))
                        Report.PrintMemo(ContentList[0], tempAnsiString);
                }

                // The bottom list reads captions starting at index 1, just after the memo's
                // caption.
                TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, ContentList, 1, Report);
            }
            finally
            {
                ContentList.Free();
            }

            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // Delegates with the SelfInterest singleton target.
            PrintBodyContentToReport(TPrintAI_SelfInterest.SelfInterestTarget.Instance, BasicAddress, MvFormItemMd, Report);
        }

        static TPrintAI_SelfInterest()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
        }

        public TPrintAI_SelfInterest(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd,
                                     string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }


    /// <summary>
    ///     Compiled from PrintDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
    public partial class TPrintAI_Other : TPrintAI_Base
    {


        /// <summary>
        /// Prints the memo with caption 0 and then the bottom list from index 1, using the "other"
        /// caption file.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintAI_Other.OtherTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList ContentList;
            ContentList = new TStringList();
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(ContentList, "AI_Other.txt");
                {
                    string tempAnsiString = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.
                        GetModelWithAddress((BasicAddress + ("/" + "descriptiontext-memo")))).Value;

                    if ((ContentList.Count > 0) && !string.IsNullOrEmpty(tempAnsiString))
                        Report.PrintMemo(ContentList[0], tempAnsiString);
                }

                // Always called, even when the caption file yielded no lines.
                TPrintAI_Base.PrintBottomListEndless(Self, BasicAddress, ContentList, 1, Report);
            }
            finally
            {
                ContentList.Free();
            }

            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // Delegates with the Other singleton target.
            PrintBodyContentToReport(TPrintAI_Other.OtherTarget.Instance, BasicAddress, MvFormItemMd, Report);
        }

        static TPrintAI_Other()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(PrintDescriptionListUnit.Units.PrintDescriptionListUnit).TypeHandle);
        }

        public TPrintAI_Other(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd,
                              string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
