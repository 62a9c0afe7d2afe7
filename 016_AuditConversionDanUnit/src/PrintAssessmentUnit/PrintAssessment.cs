/*
 * Prints the body of several assessment sections of an audit report. Captions come from text files
 * and values come from the storage unit's model manager, looked up by path addresses under the
 * form's base address. TPrintAssessmentHead prints a checklist heading, an action table, a
 * conclusion memo and the attachments. TPrintBaseAssessment offers a static PrintBody that five
 * subclasses share; each overrides Body to print the headline and then calls PrintBody with its
 * own text file. Every static constructor forces the unit class's static initializer to run before
 * the type is used.
 */
using Elrevia.Delphi;
using RePaths.Units;
using MvModelUnit;
using AuditStorageUnit;
using AuditPrint;
using AuditPrint.Units;
using Elrevia.Vcl;
using MvNavigationTreeUnit;

namespace PrintAssessmentUnit
{
  public partial class TPrintAssessmentHead : AuditPrint.TAuditMvPrintout
  {
    internal static void PrintBodyContentToReport(TPrintAssessmentHead.AssessmentHeadFactory Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      Elrevia.Vcl.TStringList lStrings = new Elrevia.Vcl.TStringList();
      // The finally block frees the string list even if a lookup or a print call throws. The
      // attachment list comes after the finally block, so it only prints when the body got through
      // without an exception.
      try
      {
        // The result of FillStringListFromFile is ignored here. The Count check alone decides
        // whether the heading prints.
        AuditPrint.Units.AuditPrint.FillStringListFromFile(lStrings, "AssessmentHead.txt");
        if (lStrings.Count > 0)
          Report.PrintCheckList(lStrings.get_Strings(0), MvFormItemMd);
        // The expression '/' & 0xff evaluates to 47, which is still '/'. A BasicAddress of "a"
        // therefore resolves "a/checklisten". The three columns are then looked up relative to
        // that grid.
        TGridMd lModel = (TGridMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "checklisten");
        TColMd lquestion = (TColMd)lModel.GetModelWithAddress("caption");
        TColMd lanswer = (TColMd)lModel.GetModelWithAddress("answer");
        TColMd lcol_note = (TColMd)lModel.GetModelWithAddress("col-note");
        // The table is skipped when both the answer column and the note column are empty; question
        // captions alone never produce it. The grid's RowCount sets how many rows are printed.
        if (!lanswer.IsEmptyColumn() || !lcol_note.IsEmptyColumn())
          Report.PrintAuditActionControlledByNoteTable(lquestion, lanswer, lcol_note, lModel.RowCount());
        string lValue = ((MvModelUnit.TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "conclusion")).Value;
        // Count > 1 is required because the conclusion caption is the second line. A null or empty
        // conclusion prints nothing.
        if (lStrings.Count > 1 && !string.IsNullOrEmpty(lValue))
          Report.PrintMemo(lStrings.get_Strings(1), lValue);
      }
      finally
      {
        lStrings.Free();
      }
      Report.PrintAttachmentList(MvFormItemMd);
    }

    /// <summary>
    /// Delegates to the static routine, passing the head factory prototype as Self.
    /// </summary>
    public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
    {
      TPrintAssessmentHead.PrintBodyContentToReport(TPrintAssessmentHead.AssessmentHeadFactory.assessmentHeadPrototype, BasicAddress, MvFormItemMd, Report);
    }

    /// <summary>
    /// RunClassConstructor makes sure the unit class's static initializer has run before this class
    /// is first used. The runtime runs a type initializer at most once.
    /// </summary>
    static TPrintAssessmentHead()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.Units.PrintAssessmentUnit).TypeHandle);
    }
    public TPrintAssessmentHead(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }

  public partial class TPrintBaseAssessment : TAuditMvPrintout
  {
    /// <summary>
    /// This override prints nothing. The subclasses produce their content in Body by calling
    /// PrintBody.
    /// </summary>
    public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
    {
    }

    public static void PrintBody(TPrintBaseAssessment.BaseAssessmentFactory Self, string aBasicAddress, string aFileName, TAuditMvPrintout Report, TMvFormItemMd MvFormItemMd)
    {
      if (((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aBasicAddress) != null)
      {
        // Help for the section prints at the top, addressed as the base address plus '/'. It only
        // prints when the global help-text setting returns true.
        if (RePaths.Units.RePaths.GetIfHelptext())
          Report.PrintHelpAtTop(aBasicAddress + (char)('/' & 0xff));
        Elrevia.Vcl.TStringList lStrings = new Elrevia.Vcl.TStringList();
        try
        {
          AuditPrint.Units.AuditPrint.FillStringListFromFile(lStrings, aFileName);
          TGridMd lModel = (TGridMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aBasicAddress + (char)('/' & 0xff) + "checklist");
          TColMd lquestion = (TColMd)lModel.GetModelWithAddress("caption");
          TColMd lanswer = (TColMd)lModel.GetModelWithAddress("answer");
          TColMd lcol_note = (TColMd)lModel.GetModelWithAddress("col-note");
          // Same rule as the head section: the table needs a non-empty answer or note column.
          if (!lanswer.IsEmptyColumn() || !lcol_note.IsEmptyColumn())
            Report.PrintAuditActionControlledByNoteTable(lquestion, lanswer, lcol_note, lModel.RowCount());
          string lValue = ((MvModelUnit.TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aBasicAddress + (char)('/' & 0xff) + "note")).Value;
          // The note memo needs at least one caption line and a non-empty note value.
          if (lStrings.Count > 0 && !string.IsNullOrEmpty(lValue))
            Report.PrintMemo(lStrings.get_Strings(0), lValue);
          // lValue is reused for the conclusion. With a one-line text file only the note memo can
          // appear, because Count > 1 fails.
          lValue = ((MvModelUnit.TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aBasicAddress + (char)('/' & 0xff) + "conclusion")).Value;
          if (lStrings.Count > 1 && !string.IsNullOrEmpty(lValue))
            Report.PrintMemo(lStrings.get_Strings(1), lValue);
        }
        finally
        {
          lStrings.Free();
        }
        Report.PrintAttachmentList(MvFormItemMd);
      }
    }

    static TPrintBaseAssessment()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.Units.PrintAssessmentUnit).TypeHandle);
    }
    public TPrintBaseAssessment(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }

  public partial class TPrintAssessM : TPrintBaseAssessment
  {
    /// <summary>
    /// The order is the inherited Body, then the headline, then PrintBody using this form's
    /// FormAddress as the base address and this object as the report. The other subclasses below
    /// follow the same pattern and differ only in prototype and text file.
    /// </summary>
    public override void Body()
    {
      base.Body();
      PrintHeadline(ReportName, MvFormItemMd);
      TPrintBaseAssessment.PrintBody(TPrintAssessM.AssessMFactory.assessMPrototype, FormAddress, "AssessmentAssessM.txt", this, MvFormItemMd);
    }

    static TPrintAssessM()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.Units.PrintAssessmentUnit).TypeHandle);
    }
    public TPrintAssessM(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }

  public partial class TPrintAccountingNote : TPrintBaseAssessment
  {
    public override void Body()
    {
      base.Body();
      PrintHeadline(ReportName, MvFormItemMd);
      // Captions come from AssessmentAccountingNote.txt.
      TPrintBaseAssessment.PrintBody(TPrintAccountingNote.AccountingNoteFactory.accountingNotePrototype, FormAddress, "AssessmentAccountingNote.txt", this, MvFormItemMd);
    }

    static TPrintAccountingNote()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.Units.PrintAssessmentUnit).TypeHandle);
    }
    public TPrintAccountingNote(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }

  public partial class TPrintNote : TPrintBaseAssessment
  {
    public override void Body()
    {
      base.Body();
      PrintHeadline(ReportName, MvFormItemMd);
      // Captions come from AssessmentNote.txt.
      TPrintBaseAssessment.PrintBody(TPrintNote.NoteFactory.notePrototype, FormAddress, "AssessmentNote.txt", this, MvFormItemMd);
    }

    static TPrintNote()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.Units.PrintAssessmentUnit).TypeHandle);
    }
    public TPrintNote(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }

  public partial class TPrintCashFlow : TPrintBaseAssessment
  {
    public override void Body()
    {
      base.Body();
      PrintHeadline(ReportName, MvFormItemMd);
      // Captions come from AssessmentCashFlow.txt.
      TPrintBaseAssessment.PrintBody(TPrintCashFlow.CashFlowFactory.cashFlowPrototype, FormAddress, "AssessmentCashFlow.txt", this, MvFormItemMd);
    }

    static TPrintCashFlow()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.Units.PrintAssessmentUnit).TypeHandle);
    }
    public TPrintCashFlow(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }

  public partial class TPrintKoncern : TPrintBaseAssessment
  {
    public override void Body()
    {
      base.Body();
      PrintHeadline(ReportName, MvFormItemMd);
      // Captions come from AssessmentKoncern.txt.
      TPrintBaseAssessment.PrintBody(TPrintKoncern.KoncernFactory.koncernPrototype, FormAddress, "AssessmentKoncern.txt", this, MvFormItemMd);
    }

    static TPrintKoncern()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.Units.PrintAssessmentUnit).TypeHandle);
    }
    public TPrintKoncern(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }
}
