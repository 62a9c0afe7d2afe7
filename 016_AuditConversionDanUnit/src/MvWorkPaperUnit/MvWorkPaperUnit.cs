/*
 * Builds the rows of a work paper view and totals audit error counts. TMvWorkPaperRow.AddInList
 * inserts into a caller's list, for each matching when of a step model, one step item followed by
 * items for the step's selection queries and, if the view option asks for it, for word processor
 * models whose template guid equals a query's "wp-guid" attribute. All items made for one when
 * share a single TMvWorkPaperRow, and only the step item frees it. TMvWorkPaperStepItem tells its
 * own kind from which references it holds. TErrorNotationSum accumulates confirmed, corrected and
 * estimated errors and checks the totals against an acceptable limit. TPostConnection keeps a
 * post's query ids and step connections and writes them to and reads them from XML.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using MvAuditStepModelsUnit;
using AptaSelectionTypesUnit;
using WordProcessorModelUnit;
using AuditStorageUnit;
using AuditWpRoutinesUnit;

namespace MvWorkPaperUnit
{
[TUnitName("MvWorkPaperUnit")]
public partial class TMvWorkPaperRow
{
  /// <summary>
  /// Row data shared by the step item and the query and report items that AddInList creates for one
  /// when of a step.
  /// </summary>
  internal TBaseAppStorageUnit FAppStorageUnit;
  internal string FHeader;
  internal TStepMd FStepModel;
  /// <summary>
  /// Filled only when a step model is given, so it stays null for a row without one.
  /// </summary>
  internal string FPostTypeStr;
  internal TWhen FWhen;
  /// <summary>
  /// Worked out once in the constructor; assigning When later does not update it.
  /// </summary>
  internal string FWhenText;

  public TMvWorkPaperRow(TBaseAppStorageUnit AppStorageUnit, string aPost, string aHeader, TStepMd aStepModel, TWhen aWhen):
    base()
  {
    FAppStorageUnit = AppStorageUnit;
    FHeader = aHeader;
    FStepModel = aStepModel;
    FWhen = aWhen;
    // A null step model is allowed here; such a row is what TMvWorkPaperStepItem.IsOtherQueriesRow
    // recognises.
    if (aStepModel!=null)
      FPostTypeStr = TAuditStepHandler.GetPostTypeListText(AppStorageUnit, aPost, aStepModel);
    if (FWhen!=null)
      FWhenText = TAuditStepHandler.FindWhenRef(AppStorageUnit, FWhen.WhenRef, 1).Value;
  }

  [TMethod(4u)]
public static void AddSelectionQueryAndReportInList(TMvWorkPaperRow.TMvWorkPaperRowClass Self, TBaseAppStorageUnit AppStorageUnit, TObjectList List, int Index, TMvWorkPaperRow StepRow, TAptaSelectionQueries Queries, TStepItemViewOption StepItemViewOption)
  {
    // The report lookup below needs WpModelManager, so the storage passed in must be a
    // TAuditStorageUnit or this cast throws.
    TAuditStorageUnit AuditStorage = (TAuditStorageUnit)(AppStorageUnit);
    // Only the view options from sivoStepAndSelectionQuery through sivoStepSelectionQueryAndReport
    // add anything. The check compares ordinal values, so it depends on the declared order of
    // TStepItemViewOption, and any option added between those two would pass it.
    if ((Int32)StepItemViewOption<(Int32)(TStepItemViewOption.sivoStepAndSelectionQuery) || (Int32)StepItemViewOption>(Int32)(TStepItemViewOption.sivoStepSelectionQueryAndReport))
      return;

    // An empty query collection gives LastQuery = -1, so the loop body never runs and nothing is
    // inserted.
    int LastQuery = Queries.Count-1;
    for (int QueryIndex = 0; QueryIndex <= LastQuery; QueryIndex++)
    {
      TAptaSelectionQuery SelectionQuery = Queries.get_Items(QueryIndex);
      // Index goes up after each insert, so every query row lands right after the rows added
      // before it and is followed by its own report rows. With Index 5 and two queries that each
      // match one report, the list gets query 1 at 5, report 1 at 6, query 2 at 7 and report 2 at
      // 8.
      List.Insert(Index, new TMvWorkPaperStepItem(StepRow, SelectionQuery, null, ""));
      // Index is a value parameter, so the caller's index does not move.
      Index++;
      if (StepItemViewOption==TStepItemViewOption.sivoStepSelectionQueryAndReport)
      {
        // Report rows come only from a query whose "wp-guid" attribute is not empty.
        string WpGuid = SelectionQuery.Attributes.get_Attribute("wp-guid");
        if (Elrevia.Delphi.Units.System.WStrCmp(WpGuid,"")!=0)
        {
          int LastModel = AuditStorage.WpModelManager.ModelsCount-1;
          for (int ModelIndex = 0; ModelIndex <= LastModel; ModelIndex++)
          {
            TWordProcessorModel WpModel = AuditStorage.WpModelManager.get_Models(ModelIndex);
            var aWpAttribute = TWpRoutines.GetWpAttribute(WpModel);
            // A model is listed under the query only when its template guid equals the query's
            // guid and IsWpConnectedToTemplate returns false for it; a query can collect several
            // such reports.
            if (Elrevia.Delphi.Units.System.WStrCmp(aWpAttribute.TemplateDocIdGuid,WpGuid)==0 && !TWpRoutines.IsWpConnectedToTemplate(WpModel))
            {
              // The report's reference from its word processor attribute becomes the item's
              // Reference text.
              List.Insert(Index, new TMvWorkPaperStepItem(StepRow, SelectionQuery, WpModel, aWpAttribute.Reference));
              Index++;
            }
          }
        }
      }
    }
  }

[TMethod(4u)]
public static void AddInList(TMvWorkPaperRow.TMvWorkPaperRowClass Self, TBaseAppStorageUnit AppStorageUnit, TObjectList aList, System.Int32 aIndex, string aPost, string aHeader, TStepMd aStepModel, TStepItemViewOption aStepItemViewOption, string aWhenRef)
  {
    // Each when of the step model can produce its own block of rows.
    int LastWhen = aStepModel.WhenListCount()-1;
    for (int WhenIndex = 0; WhenIndex <= LastWhen; WhenIndex++)
    {
      // An empty aWhenRef means every when matches; otherwise only whens whose WhenRef equals it
      // do.
      if (Elrevia.Delphi.Units.System.WStrCmp(aWhenRef,"")==0 || Elrevia.Delphi.Units.System.WStrCmp(aStepModel[WhenIndex].WhenRef,aWhenRef)==0)
      {
        // One row object per when; the step item and the query and report items inserted next all
        // point to it.
        var stepRow = new TMvWorkPaperRow(AppStorageUnit, aPost, aHeader, aStepModel, aStepModel[WhenIndex]);
        // Every block goes in at the same aIndex, which the loop never advances, so a later when's
        // block ends up before an earlier one. Whens W0 and W1 with one query each give [S1, Q1,
        // S0, Q0].
        aList.Insert(aIndex, new TMvWorkPaperStepItem(stepRow, null, null, aStepModel[WhenIndex].Referens));
        // The queries go in starting just after the step item. The same SelectionQueries of the
        // step model are listed again under every matching when.
        AddSelectionQueryAndReportInList(TMvWorkPaperRow.TMvWorkPaperRowClass.Instance, AppStorageUnit, aList, aIndex+1, stepRow, aStepModel.SelectionQueries, aStepItemViewOption);
      }
    }
  }

[System.ComponentModel.Browsable(false)]
  public string Header{get => FHeader;}

[System.ComponentModel.Browsable(false)]
  public TStepMd StepModel{get => FStepModel;}

/// <summary>
/// Writable, unlike Header and StepModel; setting it leaves WhenText unchanged.
/// </summary>
[System.ComponentModel.Browsable(false)]
  public TWhen When{get => FWhen; set => FWhen = value;}

[System.ComponentModel.Browsable(false)]
  public string WhenText{get => FWhenText; set => FWhenText = value;}

[System.ComponentModel.Browsable(false)]
  public string PostTypeStr{get => FPostTypeStr;}

  /// <summary>
  /// The members from here down hand object lifetime and class queries to TObjectHelper.
  /// </summary>
  public void Free()
  {
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(ObjectClassRef))]
  public ObjectClassRef ClassType()
  {
    return TObjectHelper.ClassType(this);
  }

  [TMethod(4u)]
public static string ClassName(TMvWorkPaperRow.TMvWorkPaperRowClass Self)
  {
    return TObjectHelper.ClassName(Self);
  }

  [TMethod(4u)]
public static bool ClassNameIs(TMvWorkPaperRow.TMvWorkPaperRowClass Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }

  [TMethod(4u)]
[return: TAliasType(typeof(ObjectClassRef))]
public static ObjectClassRef ClassParent(TMvWorkPaperRow.TMvWorkPaperRowClass Self)
  {
    return TObjectHelper.ClassParent(Self);
  }

  [TMethod(4u)]
public static Type ClassInfo(TMvWorkPaperRow.TMvWorkPaperRowClass Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }

  [TMethod(4u)]
public static bool InheritsFrom(TMvWorkPaperRow.TMvWorkPaperRowClass Self,ObjectClassRef AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }

  [TMethod(4u)]
public static MemberInfo MethodAddress(TMvWorkPaperRow.TMvWorkPaperRowClass Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }

  [TMethod(4u)]
public static string MethodName(TMvWorkPaperRow.TMvWorkPaperRowClass Self, MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }

  public object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }

  public void Dispatch(ref object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }
  /// <summary>
  /// Forces the unit's class constructor to run before this type is first used.
  /// </summary>
  static TMvWorkPaperRow()
  {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::MvWorkPaperUnit.Units.MvWorkPaperUnit).TypeHandle);
  }
}
}

namespace MvWorkPaperUnit
{
[TUnitName("MvWorkPaperUnit")]
public partial class TMvWorkPaperStepItem  : IDisposable
{
  /// <summary>
  /// Starts at 0 and is set only through Height.
  /// </summary>
  internal System.Int32 FHeight;
  /// <summary>
  /// Shared with the other items of the same when; freed only by the step item in Dispose.
  /// </summary>
  internal TMvWorkPaperRow FStepRow;
  internal TAptaSelectionQuery FSelectionQuery;
  internal TWordProcessorModel FReportWpModel;
  internal string FReference;
  protected internal bool Disposed_;

  /// <summary>
  /// The arguments that are set pick the item's kind: a step row alone gives a step item, adding a
  /// query gives a query item, and adding a model gives a report item.
  /// </summary>
  public TMvWorkPaperStepItem(TMvWorkPaperRow StepRow, [DefaultParameterValue(null)] TAptaSelectionQuery SelectionQuery, [DefaultParameterValue(null)] TWordProcessorModel ReportWpModel, [DefaultParameterValue("")] string Reference):
    base()
  {
    FHeight = 0;
    FStepRow = StepRow;
    FSelectionQuery = SelectionQuery;
    FReportWpModel = ReportWpModel;
    FReference = Reference;
  }

  /// <summary>
  /// Disposed_ turns repeat calls into no-ops. Only a step item frees the shared row, because the
  /// query and report items built by AddInList hold the same TMvWorkPaperRow and must not free it
  /// again; the query and model references are not freed here.
  /// </summary>
  public virtual void Dispose()
  {
    if (!Disposed_)
    {
      {
        if (IsStepRow())
          FStepRow.Free();
      }
      Disposed_ = true;
    }
  }

  /// <summary>
  /// A report model outranks everything else, so an item holding both a query and a model counts as
  /// a report row.
  /// </summary>
  public Boolean IsReportRow()
  {
    return FReportWpModel!=null;
  }

  /// <summary>
  /// True when a query is set and no report model is.
  /// </summary>
  public Boolean IsSelectionQueryRow()
  {
    return !(IsReportRow() || FSelectionQuery==null);
  }

  public Boolean IsStepRow()
  {
    // A step row holds neither a query nor a report model and has a step row with a step model.
    return !(IsReportRow() || IsSelectionQueryRow() || FStepRow==null || FStepRow.FStepModel==null);
  }

  public Boolean IsPostTypeModelRow()
  {
    return !(!IsStepRow() || FStepRow.StepModel!=null);
  }

  public Boolean IsSelectionQueryConnectedToPost()
  {
    // True for a query item whose step row has no step model.
    return !(!IsSelectionQueryRow() || FStepRow.StepModel!=null);
  }

  public Boolean IsOtherQueriesRow()
  {
    // Same test as IsStepRow except that the step row's model must be null, so an item can pass at
    // most one of the two.
    return !(IsReportRow() || IsSelectionQueryRow() || FStepRow==null || FStepRow.FStepModel!=null);
  }

  [System.ComponentModel.Browsable(false)]
  public System.Int32 Height{get => FHeight; set => FHeight = value;}

  [System.ComponentModel.Browsable(false)]
  public TMvWorkPaperRow StepRow{get => FStepRow;}

  [System.ComponentModel.Browsable(false)]
  public TAptaSelectionQuery SelectionQuery{get => FSelectionQuery;}

  [System.ComponentModel.Browsable(false)]
  public TWordProcessorModel ReportWpModel{get => FReportWpModel;}

  [System.ComponentModel.Browsable(false)]
  public string Reference{get => FReference; set => FReference = value;}

  public void Free()
  {
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(ObjectClassRef))]
  public ObjectClassRef ClassType()
  {
    return TObjectHelper.ClassType(this);
  }

  [TMethod(4u)]
public static string ClassName(TMvWorkPaperStepItem.TMvWorkPaperStepItemClass Self)
  {
    return TObjectHelper.ClassName(Self);
  }

  [TMethod(4u)]
public static bool ClassNameIs(TMvWorkPaperStepItem.TMvWorkPaperStepItemClass Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }

  [TMethod(4u)]
[return: TAliasType(typeof(ObjectClassRef))]
public static ObjectClassRef ClassParent(TMvWorkPaperStepItem.TMvWorkPaperStepItemClass Self)
  {
    return TObjectHelper.ClassParent(Self);
  }

  [TMethod(4u)]
public static Type ClassInfo(TMvWorkPaperStepItem.TMvWorkPaperStepItemClass Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }

  [TMethod(4u)]
public static bool InheritsFrom(TMvWorkPaperStepItem.TMvWorkPaperStepItemClass Self,ObjectClassRef AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }

  [TMethod(4u)]
public static MemberInfo MethodAddress(TMvWorkPaperStepItem.TMvWorkPaperStepItemClass Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }

  [TMethod(4u)]
public static string MethodName(TMvWorkPaperStepItem.TMvWorkPaperStepItemClass Self, MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }

  public object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }

  public void Dispatch(ref object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }
  static TMvWorkPaperStepItem()
  {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::MvWorkPaperUnit.Units.MvWorkPaperUnit).TypeHandle);
  }
}
}

namespace MvWorkPaperUnit
{
[TUnitName("MvWorkPaperUnit")]
public partial class TErrorNotationSum
  {
    /// <summary>
    /// Confirmed and corrected totals are kept apart so the count still open after correction is
    /// their difference. All five fields are public and may be set directly.
    /// </summary>
    public Double ConfirmedErrorDeviation;
    public Double ConfirmedErrorClassification;
    public Double CorrectedErrorDeviation;
    public Double CorrectedErrorClassification;
    public Double EstimatedErrorDeviation;
    /// <summary>
    /// Every sum and difference in this class goes through this check, so a NaN or infinite result
    /// raises OverflowException instead of being stored.
    /// </summary>
    private static Double CheckFinite(Double Value)
    {
      if (Double.IsNaN(Value) || Double.IsInfinity(Value))
        throw new System.OverflowException();
      return Value;
    }
    internal Double GetClassificationErrorsAfterCorrection()
    {
      return CheckFinite(ConfirmedErrorClassification-CorrectedErrorClassification);
    }
    /// <summary>
    /// Classification errors have no estimated part, so their total is just the confirmed minus the
    /// corrected count.
    /// </summary>
    internal Double GetClassificationTotalError()
    {
      return ClassificationErrorsAfterCorrection;
    }
    internal Double GetDeviationErrorsAfterCorrection()
    {
      return CheckFinite(ConfirmedErrorDeviation-CorrectedErrorDeviation);
    }
    /// <summary>
    /// Deviation total is estimated plus uncorrected confirmed. Confirmed 5, corrected 3 and
    /// estimated 4 give 4 + (5 - 3) = 6.
    /// </summary>
    internal Double GetDeviationTotalError()
    {
      return CheckFinite(EstimatedErrorDeviation+DeviationErrorsAfterCorrection);
    }
    /// <summary>
    /// Each error always counts as confirmed and also as corrected when aCorrected is set.
    /// AddError(true, 3, 1) followed by AddError(false, 2, 0) gives confirmed deviation 5,
    /// corrected 3, confirmed classification 1 and corrected 1. The estimated deviation is never
    /// touched here.
    /// </summary>
    public void AddError(Boolean aCorrected, Double aDeviationErrorCount, Double aClassificationErrorCount)
    {
      ConfirmedErrorDeviation = CheckFinite(ConfirmedErrorDeviation+aDeviationErrorCount);
      if (aCorrected)
        CorrectedErrorDeviation = CheckFinite(CorrectedErrorDeviation+aDeviationErrorCount);

      ConfirmedErrorClassification = CheckFinite(ConfirmedErrorClassification+aClassificationErrorCount);
      if (aCorrected)
        CorrectedErrorClassification = CheckFinite(CorrectedErrorClassification+aClassificationErrorCount);
    }
    /// <summary>
    /// Adds all five fields, including the estimated deviation, so partial sums can be merged into
    /// a total.
    /// </summary>
    public void Add([In] TErrorNotationSum Sum)
    {
      ConfirmedErrorDeviation = CheckFinite(ConfirmedErrorDeviation+Sum.ConfirmedErrorDeviation);
      ConfirmedErrorClassification = CheckFinite(ConfirmedErrorClassification+Sum.ConfirmedErrorClassification);
      CorrectedErrorDeviation = CheckFinite(CorrectedErrorDeviation+Sum.CorrectedErrorDeviation);
      CorrectedErrorClassification = CheckFinite(CorrectedErrorClassification+Sum.CorrectedErrorClassification);
      EstimatedErrorDeviation = CheckFinite(EstimatedErrorDeviation+Sum.EstimatedErrorDeviation);
    }
    /// <summary>
    /// Field-by-field reverse of Add, so subtracting a sum that was added earlier gives back the
    /// previous values.
    /// </summary>
    public void Sub([In] TErrorNotationSum Sum)
    {
      ConfirmedErrorDeviation = CheckFinite(ConfirmedErrorDeviation-Sum.ConfirmedErrorDeviation);
      ConfirmedErrorClassification = CheckFinite(ConfirmedErrorClassification-Sum.ConfirmedErrorClassification);
      CorrectedErrorDeviation = CheckFinite(CorrectedErrorDeviation-Sum.CorrectedErrorDeviation);
      CorrectedErrorClassification = CheckFinite(CorrectedErrorClassification-Sum.CorrectedErrorClassification);
      EstimatedErrorDeviation = CheckFinite(EstimatedErrorDeviation-Sum.EstimatedErrorDeviation);
    }
    /// <summary>
    /// Margin is the limit minus the absolute total, so negative totals count like positive ones. A
    /// limit of 10 gives 4 for a total of 6 and -2 for a total of -12.
    /// </summary>
    public Double GetClassificationMargin(Double AcceptableError)
    {
      return CheckFinite(AcceptableError-CheckFinite(Math.Abs(ClassificationTotalError)));
    }
    public Double GetDeviationMargin(Double AcceptableError)
    {
      return CheckFinite(AcceptableError-CheckFinite(Math.Abs(DeviationTotalError)));
    }
    /// <summary>
    /// Takes two margins such as those from GetDeviationMargin and GetClassificationMargin. A
    /// margin of exactly zero still counts as inside the limit. The result is one of four fixed
    /// texts: both margins inside, both exceeded, only the deviation exceeded, or only the
    /// classification exceeded.
    /// </summary>
    [TMethod(4u)]
    public static string GetMarginText(TErrorNotationSum.TErrorNotationSumClass Self, Double DeviationError, Double ClassificationError)
    {
      // The float literal 0.0f is widened to double for these comparisons.
      if (DeviationError>=0.0f && ClassificationError>=0.0f)
        return "Marginal:";
      else if (DeviationError<0.0f && ClassificationError<0.0f)
        return "Grænserne er overskredet";
      else if (DeviationError<0.0f)
        return "Grænsen for resultatfejl er overskredet";
      else
        return "Grænsen for klassificeringsfejl er overskredet";
    }
[System.ComponentModel.Browsable(false)]
    public Double ClassificationErrorsAfterCorrection{get => GetClassificationErrorsAfterCorrection();}

[System.ComponentModel.Browsable(false)]
    public Double DeviationErrorsAfterCorrection{get => GetDeviationErrorsAfterCorrection();}

[System.ComponentModel.Browsable(false)]
    public Double ClassificationTotalError{get => GetClassificationTotalError();}

[System.ComponentModel.Browsable(false)]
    public Double DeviationTotalError{get => GetDeviationTotalError();}

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ObjectClassRef))]
    public ObjectClassRef ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
public static string ClassName(TErrorNotationSum.TErrorNotationSumClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
public static bool ClassNameIs(TErrorNotationSum.TErrorNotationSumClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
[return: TAliasType(typeof(ObjectClassRef))]
public static ObjectClassRef ClassParent(TErrorNotationSum.TErrorNotationSumClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
public static Type ClassInfo(TErrorNotationSum.TErrorNotationSumClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
public static bool InheritsFrom(TErrorNotationSum.TErrorNotationSumClass Self,ObjectClassRef AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
public static MemberInfo MethodAddress(TErrorNotationSum.TErrorNotationSumClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
public static string MethodName(TErrorNotationSum.TErrorNotationSumClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Forces the unit's class constructor to run before this type is first used.
    /// </summary>
    static TErrorNotationSum()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::MvWorkPaperUnit.Units.MvWorkPaperUnit).TypeHandle);
    }
    public TErrorNotationSum():
      base()
    {
    }
}
}

namespace ReAptaSelectionTypeUnit
{
[TUnitName("ReAptaSelectionTypeUnit")]
public partial class TPostConnection  : IDisposable
{
  /// <summary>
  /// Post id; assigned directly by LoadFromXml and otherwise through Post.
  /// </summary>
  internal string FPost;
  internal TStringList FQueries;
  internal TObjectList FStepConnections;
  protected internal bool Disposed_;

  /// <summary>
  /// Both lists are made here and freed in Dispose, so every instance owns them.
  /// </summary>
  public TPostConnection():
    base()
  {
    FQueries = new TStringList();
    FStepConnections = new TObjectList();
  }

  /// <summary>
  /// Chains to the default constructor so the lists exist before the post id is stored.
  /// </summary>
  public TPostConnection(string PostId):
    this()
  {
    Post = PostId;
  }

  public virtual void Dispose()
  {
    if (!Disposed_)
    {
      {
        FQueries.Free();
        FStepConnections.Free();
      }
      Disposed_ = true;
    }
  }

  /// <summary>
  /// Empties both lists but keeps Post.
  /// </summary>
  public void Clear()
  {
    FQueries.Clear();
    FStepConnections.Clear();
  }

  /// <summary>
  /// Writes a "post-connection" element holding a "post" text child, a "queries" element with one
  /// "id" child per query in list order, and a "steps" element that each step connection fills
  /// through its own SaveToXml.
  /// </summary>
  public void SaveToXml(IXMLNode PostsNode)
  {
    IXMLNode PostElement = PostsNode.AddChild("post-connection", -1);
    XmlUnit.TXml.AddStringChild(PostElement, "post", Post);
    IXMLNode Queries = PostElement.AddChild("queries", -1);
    int LastQuery = FQueries.Count-1;
    for (int QueryIndex = 0; QueryIndex <= LastQuery; QueryIndex++)
      XmlUnit.TXml.AddStringChild(Queries, "id", FQueries.get_Strings(QueryIndex));
    IXMLNode Steps = PostElement.AddChild("steps", -1);
    int LastStep = FStepConnections.Count-1;
    for (int StepIndex = 0; StepIndex <= LastStep; StepIndex++)
      ((TStepConnection)(FStepConnections.get_Items(StepIndex))).SaveToXml(Steps);
  }

  /// <summary>
  /// Reads the layout SaveToXml writes and appends to the current lists without clearing them
  /// first, so loading into a used instance adds to its old entries. A missing "post" child gives
  /// an empty Post.
  /// </summary>
  public void LoadFromXml(IXMLNode PostConnectionNode)
  {
    FPost = XmlUnit.TXml.ChildTextValue(PostConnectionNode, "post", "");
    IXMLNode QueriesElement = PostConnectionNode.GetChildNodes().FindNode("queries");
    // A missing "queries" element leaves the query list as it was and is not an error.
    if (QueriesElement!=null)
    {
      IXMLNode QueryElement = QueriesElement.GetChildNodes().First();
      // The guard makes the do-while run only when there is a first child; it then walks the
      // siblings in document order, so query order survives a save and load.
      if (QueryElement!=null)
      do
      {
        // Children with any local name other than "id" are skipped.
        if (Elrevia.Delphi.Units.System.WStrCmp(QueryElement.GetLocalName(),"id")==0)
          FQueries.Add(QueryElement.GetText());
        QueryElement = QueryElement.NextSibling();
      }
      while (QueryElement!=null);
    }
    TStepConnection StepConnection;
    IXMLNode StepsElement = PostConnectionNode.GetChildNodes().FindNode("steps");
    // Without a "steps" element the method returns once the queries are read.
    if (StepsElement==null)
      return;
    IXMLNode StepElement = StepsElement.GetChildNodes().First();
    if (StepElement!=null)
    do
    {
      // Only "step" children become connections; each one reads its own content through
      // TStepConnection.LoadFromXml.
      if (Elrevia.Delphi.Units.System.WStrCmp(StepElement.GetLocalName(),"step")==0)
      {
        StepConnection = new TStepConnection();
        StepConnection.LoadFromXml(StepElement);
        FStepConnections.Add(StepConnection);
      }
      StepElement = StepElement.NextSibling();
    }
    while (StepElement!=null);
  }

[System.ComponentModel.Browsable(false)]
  public string Post{get => FPost; set => FPost = value;}

[System.ComponentModel.Browsable(false)]
  public TStringList Queries{get => FQueries;}

[System.ComponentModel.Browsable(false)]
  public TObjectList StepConnections{get => FStepConnections;}

  public void Free()
  {
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(ObjectClassRef))]
  public ObjectClassRef ClassType()
  {
    return TObjectHelper.ClassType(this);
  }

  [TMethod(4u)]
public static string ClassName(TPostConnection.TPostConnectionClass Self)
  {
    return TObjectHelper.ClassName(Self);
  }

  [TMethod(4u)]
public static bool ClassNameIs(TPostConnection.TPostConnectionClass Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }

  [TMethod(4u)]
[return: TAliasType(typeof(ObjectClassRef))]
public static ObjectClassRef ClassParent(TPostConnection.TPostConnectionClass Self)
  {
    return TObjectHelper.ClassParent(Self);
  }

  [TMethod(4u)]
public static Type ClassInfo(TPostConnection.TPostConnectionClass Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }

  [TMethod(4u)]
public static bool InheritsFrom(TPostConnection.TPostConnectionClass Self,ObjectClassRef AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }

  [TMethod(4u)]
public static MemberInfo MethodAddress(TPostConnection.TPostConnectionClass Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }

  [TMethod(4u)]
public static string MethodName(TPostConnection.TPostConnectionClass Self, MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }

  public object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }

  public void Dispatch(ref object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }
  /// <summary>
  /// Forces the class constructor of ReAptaSelectionTypeUnit to run before this type is first used.
  /// </summary>
  static TPostConnection()
  {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ReAptaSelectionTypeUnit.Units.ReAptaSelectionTypeUnit).TypeHandle);
  }
}
}
