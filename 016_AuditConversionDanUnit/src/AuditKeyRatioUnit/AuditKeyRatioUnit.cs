/*
 * Keeps a key ratio grid named "year-data", with id, text and four year columns, on one of two
 * parent models. The fixed page is a model fetched from the company description data, and the
 * temporary page is a model tree this manager builds and owns. A country calculator, chosen once
 * from the storage unit's local language, supplies default row ids, display names and the computed
 * value for each id and year. UpdateKeyRatio fills the temporary grid from the fixed grid or from
 * the defaults and then recalculates. YearConvert moves the fixed grid's values one year back. The
 * Swedish calculator and the abstract base all calculators derive from appear further down.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
using Elrevia.Vcl;
using SimpleObjects;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
namespace AuditKeyRatioUnit
{
  using global::BaseAppStorageUnit;
  using global::AuditStorageUnit;
  using global::MvModelUnit;
  using global::AuditKeyRatioSveUnit;
  using global::AuditKeyRatioNorUnit;
  using global::AuditKeyRatioDanUnit;
  using global::AuditKeyRatioEnuUnit;
  using global::MvCompanyDescriptionUnit;

  public partial class TAuditKeyRatioManager : IDisposable
  {
    /// <summary>
    /// Shared storage unit; the fixed page model, the storage model manager and every calculator
    /// are reached through it.
    /// </summary>
    internal TBaseAppStorageUnit FAppStorageUnit;
    /// <summary>
    /// Owns the temporary "parent" model tree built in the constructor; Dispose frees it.
    /// </summary>
    internal TModelManager FTmpModelManager;
    /// <summary>
    /// Owned calculator, freed in Dispose; it stays null when the language matches none of the four
    /// codes.
    /// </summary>
    internal TCountryKeyRatio FCountryKeyRatio;
    protected internal bool Disposed_;

    internal void InitLanguage()
    {
      string language = ((TAuditStorageUnit)FAppStorageUnit).LocalLanguage;
      // AnsiSameText matches without regard to case, so "SVE" and "sve" select the same
      // calculator.
      if (SysUtils.AnsiSameText(language, "sve"))
        FCountryKeyRatio = new TAuditKeyRatioSve(FAppStorageUnit);
      else if (SysUtils.AnsiSameText(language, "nor"))
        FCountryKeyRatio = new TAuditKeyRatioNor(FAppStorageUnit);
      else if (SysUtils.AnsiSameText(language, "dan"))
        FCountryKeyRatio = new TAuditKeyRatioDan(FAppStorageUnit);
      else if (SysUtils.AnsiSameText(language, "enu"))
        FCountryKeyRatio = new TAuditKeyRatioEnu(FAppStorageUnit);
      else
        FCountryKeyRatio = null;
    }

    internal bool FixedPageExist()
    {
      // Passing true asks for the fixed page model, which may be null, so both the parent and its
      // grid are checked.
      TMd parentModel = GetKeyRatioParentModel(true);
      return parentModel != null && parentModel.GetModelWithAddress("year-data") != null;
    }

    internal void CopyRowsFromFixedPage()
    {
      // Neither model is null-checked here; UpdateKeyRatio calls this only after FixedPageExist
      // returned true.
      TGridMd source = (TGridMd)GetKeyRatioParentModel(true).GetModelWithAddress("year-data");
      TGridMd target = (TGridMd)GetKeyRatioParentModel(false).GetModelWithAddress("year-data");
      // Because the target is emptied first, each AddRow appends at the same index as the source
      // row being read. Only id and name are copied; the year values come from the recalculation
      // that follows in UpdateKeyRatio.
      target.DeleteAllRows();
      int rowCount = source.RowCount();
      for (int row = 0; row < rowCount; row++)
      {
        string id = GetId(source, row).Value;
        string name = GetName(source, row).Value;
        target.AddRow();
        GetId(target, row).Value = id;
        GetName(target, row).Value = name;
      }
    }

    internal void UpdateCalculations(bool FixedPage)
    {
      // FixedPage picks the fixed page grid or the temporary one. The sum decides whether every
      // row recalculates all years or only year1.
      TGridMd grid = GetGrid(GetKeyRatioParentModel(FixedPage));
      double sum = 0;
      if (grid != null)
      {
        // This sums year1 over the first nine rows, which is the number of ids in the Swedish
        // default list. A nonzero sum means year1 already holds values. In that case each row
        // recalculates only year1 and keeps the stored older years. A zero sum recalculates all
        // four years. A shorter list is summed over the rows it has.
        for (int row = 0; row < 9 && row < grid.RowCount(); row++)
          sum = sum + GetValue(grid, row, 0).Value;
      }
      int rowCount = grid.RowCount();
      for (int row = 0; row < rowCount; row++)
        CalculateValuesOnRow(FixedPage, row, sum != 0);
    }

    internal void SetDefaultRows(bool FixedPage)
    {
      TMd parentModel = GetKeyRatioParentModel(FixedPage);
      if (parentModel != null)
        SetDefaultRows(GetGrid(parentModel));
    }

    /// <summary>
    /// The number of default ids sets the row count. The Swedish list gives nine ids, so nine rows
    /// are added, each with its id and the name looked up for it.
    /// </summary>
    internal void SetDefaultRows(TGridMd GridMd)
    {
      if (GridMd != null)
      {
        GridMd.DeleteAllRows();
        TStringList rows = new TStringList();
        try
        {
          // CommaText splits the comma-separated default list into one string per id.
          rows.CommaText = FCountryKeyRatio.GetDefaultRows();
          int count = rows.Count;
          for (int row = 0; row < count; row++)
          {
            string id = rows.get_Strings(row);
            string name = FCountryKeyRatio.GetKeyRatioName(id);
            GridMd.AddRow();
            GetId(GridMd, row).Value = id;
            GetName(GridMd, row).Value = name;
          }
        }
        finally
        {
          // The finally block frees the list even when a lookup throws.
          rows.Free();
        }
      }
    }

    /// <summary>
    /// InitLanguage must run before Factory, because Factory fills default rows through
    /// FCountryKeyRatio.
    /// </summary>
    public TAuditKeyRatioManager(TBaseAppStorageUnit AppStorageUnit)
    {
      FAppStorageUnit = AppStorageUnit;
      InitLanguage();
      FTmpModelManager = new TModelManager(null);
      FTmpModelManager.Model = new TMd("parent");
      Factory((TMd)FTmpModelManager.Model);
    }

    public virtual void Dispose()
    {
      // The flag makes a second Dispose call do nothing.
      if (!Disposed_)
      {
        FTmpModelManager.Free();
        FCountryKeyRatio.Free();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Column order matters: GetId reads column 0, GetName column 1, and GetValue reads columns 2
    /// to 5 for year offsets 0 to 3.
    /// </summary>
    public void Factory(TMd ParentModel)
    {
      TGridMd grid = ParentModel.AddModel(new TGridMd("year-data"), true);
      grid.AddModel(new TColMd("id", new TStrMd("id")), true);
      grid.AddModel(new TColMd("text", new TStrMd("text")), true);
      grid.AddModel(new TColMd("year1", new TFloatMd("year1")), true);
      grid.AddModel(new TColMd("year2", new TFloatMd("year2")), true);
      grid.AddModel(new TColMd("year3", new TFloatMd("year3")), true);
      grid.AddModel(new TColMd("year4", new TFloatMd("year4")), true);
      SetDefaultRows(grid);
    }

    public TMd GetKeyRatioParentModel(bool FixedPage)
    {
      // The fixed page is looked up under "/root/years[1]/" each time it is asked for, so it can
      // be null when that data is absent.
      if (FixedPage)
        return (TMd)TMvCompanyDescriptionModel.GetKeyRatioModel(TMvKeyRatioModel.KeyRatioKind.Instance, FAppStorageUnit, "/root/years[1]/");
      else
        return (TMd)FTmpModelManager.Model;
    }

    public void UpdateKeyRatio(bool FixedPage)
    {
      if (FixedPage)
      {
        // For the fixed page, rows are left as they are and are only recalculated, and only when
        // the grid exists.
        if (FixedPageExist())
          UpdateCalculations(FixedPage);
      }
      else
      {
        // The temporary page follows the fixed page's row list when there is one and otherwise
        // starts from the country defaults.
        if (FixedPageExist())
          CopyRowsFromFixedPage();
        else
          SetDefaultRows(FixedPage);
        UpdateCalculations(FixedPage);
      }
    }

    /// <summary>
    /// When ValueInGrid is true, only year1 is recomputed and years 2 to 4 keep their stored
    /// values. Rows with an empty id are skipped.
    /// </summary>
    public void CalculateValuesOnRow(bool FixedPage, int Row, [DefaultParameterValue(false)] bool ValueInGrid)
    {
      TGridMd grid = GetGrid(GetKeyRatioParentModel(FixedPage));
      if (grid != null)
      {
        string id = GetId(grid, Row).Value;
        if (!string.IsNullOrEmpty(id))
        {
          if (ValueInGrid)
            GetValue(grid, Row, 0).Value = FCountryKeyRatio.Calculate(id, 0);
          else
          {
            for (int year = 0; year < 4; year++)
              GetValue(grid, Row, year).Value = FCountryKeyRatio.Calculate(id, year);
          }
        }
      }
    }

    /// <summary>
    /// Returns the storage unit's model manager for the fixed page and the owned temporary one
    /// otherwise.
    /// </summary>
    public TModelManager GetModelManager(bool FixedPage)
    {
      if (FixedPage)
        return ((TAuditStorageUnit)FAppStorageUnit).ModelManager;
      else
        return FTmpModelManager;
    }

    public TGridMd GetGrid(TMd ParentModel)
    {
      if (ParentModel != null)
        return (TGridMd)ParentModel.GetModelWithAddress("year-data");
      else
        return null;
    }

    public TStrMd GetId(TGridMd GridMd, int Row)
    {
      return (TStrMd)((TColMd)GridMd.GetModel(0)).get_Value(Row);
    }

    public TStrMd GetName(TGridMd GridMd, int Row)
    {
      return (TStrMd)((TColMd)GridMd.GetModel(1)).get_Value(Row);
    }

    /// <summary>
    /// Year is an offset from year1. For example, Year 2 gives column 2 + 2 = 4, which Factory
    /// created as year3.
    /// </summary>
    public TFloatMd GetValue(TGridMd GridMd, int Row, int Year)
    {
      return (TFloatMd)((TColMd)GridMd.GetModel(2 + Year)).get_Value(Row);
    }

    public string GetNameFromId([In] string Id)
    {
      return FCountryKeyRatio.GetKeyRatioName(Id);
    }

    public double GetCalculatedValue([In] string Id, int year)
    {
      return FCountryKeyRatio.Calculate(Id, year);
    }

    public string GetKeyRatioId(int Index)
    {
      return FCountryKeyRatio.GetKeyRatioId(Index);
    }

    /// <summary>
    /// Index goes through the calculator's id table first, so an index out of its range yields the
    /// name for an empty id.
    /// </summary>
    public string GetKeyRatioName(int Index)
    {
      return FCountryKeyRatio.GetKeyRatioName(FCountryKeyRatio.GetKeyRatioId(Index));
    }

    public int GetKeyRatioCount()
    {
      return FCountryKeyRatio.GetKeyRatioCount();
    }

    /// <summary>
    /// Works only on the fixed page. Columns are found by name, not by position.
    /// </summary>
    public void YearConvert()
    {
      TMd parentModel = GetKeyRatioParentModel(true);
      if (parentModel != null)
      {
        TGridMd grid = (TGridMd)parentModel.FindModel("year-data", false);
        if (grid != null)
        {
          TColMd year1 = (TColMd)grid.FindModel("year1", false);
          TColMd year2 = (TColMd)grid.FindModel("year2", false);
          TColMd year3 = (TColMd)grid.FindModel("year3", false);
          TColMd year4 = (TColMd)grid.FindModel("year4", false);
          int rowCount = grid.RowCount();
          // Each row is shifted oldest first, so no value is overwritten before it is copied. A
          // row holding 10, 20, 30, 40 becomes 0, 10, 20, 30, and the old year4 value is dropped.
          for (int row = 0; row < rowCount; row++)
          {
            ((TFloatMd)year4.get_Value(row)).Value = ((TFloatMd)year3.get_Value(row)).Value;
            ((TFloatMd)year3.get_Value(row)).Value = ((TFloatMd)year2.get_Value(row)).Value;
            ((TFloatMd)year2.get_Value(row)).Value = ((TFloatMd)year1.get_Value(row)).Value;
            ((TFloatMd)year1.get_Value(row)).Value = 0;
          }
        }
      }
    }

    /// <summary>
    /// Does nothing once aResult is already true, so an earlier handler's answer stands. The double
    /// goes through a local variable because a property cannot be passed by ref, and it is written
    /// back afterwards.
    /// </summary>
    public void BasKeyRatioEvent(string aTerm, int aYear, TDoubleObject aValue, TBooleanObject aResult)
    {
      if (!aResult.Value)
      {
        double value = aValue.Value;
        aResult.Value = FCountryKeyRatio.BasKeyRatioEvent(aTerm, aYear, ref value);
        aValue.Value = value;
      }
    }

    /// <summary>
    /// Free and the class-inspection members below forward to TObjectHelper, passing either this
    /// instance or the class reference.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(ManagerClassRef Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(ManagerClassRef Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(ManagerClassRef Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(ManagerClassRef Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(ManagerClassRef Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(ManagerClassRef Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(ManagerClassRef Self, MemberInfo ACode)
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
  }
}

namespace AuditKeyRatioSveUnit
{
  using global::AuditKeyRatioUnit;
  using global::AuditAppUnit;
  using global::BaseAppStorageUnit;
  using global::CompDataUnit;

  /// <summary>
  /// Holds one id and its display text as a pair.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  internal struct TIdText
  {
    public string Id;
    public string Text;
  }

  public class TAuditKeyRatioSve : TCountryKeyRatio
  {
    /// <summary>
    /// Nine ids, in the order they become grid rows.
    /// </summary>
    public override string GetDefaultRows()
    {
      return "A8,A1,A2,A3,A21,A20,A5,A7,A4";
    }

    /// <summary>
    /// Index is 1-based: 1 reads entry 0 and 38 reads entry 37. Zero, negative values and anything
    /// above 38 give an empty string.
    /// </summary>
    public override string GetKeyRatioId(int Index)
    {
      if (Index > 0 && Index <= 38)
        return Units.AuditKeyRatioSveUnit.KeyRatioArraySve[Index - 1].Id;
      else
        return "";
    }

    /// <summary>
    /// Linear search with exact, case-sensitive equality. An id not in the table gives an empty
    /// name.
    /// </summary>
    public override string GetKeyRatioName([In] string Id)
    {
      string name = "";
      for (int index = 0; index < 38; index++)
      {
        if (Units.AuditKeyRatioSveUnit.KeyRatioArraySve[index].Id == Id)
        {
          name = Units.AuditKeyRatioSveUnit.KeyRatioArraySve[index].Text;
          break;
        }
      }
      return name;
    }

    public override int GetKeyRatioCount()
    {
      return 38;
    }

    /// <summary>
    /// Every id and year goes to the shared calculation with the Swedish country kind.
    /// </summary>
    public override double Calculate([In] string Id, int Year)
    {
      return TCalcFromBasKeyRatio.Calc(TCalcFromBasKeyRatio.TKeyRatioCountry.kcSve, AppStorageUnit, Id, Year);
    }

    /// <summary>
    /// Only the term "LS" is handled; it sets Value and returns true. Any other term returns false
    /// and leaves Value as it was.
    /// </summary>
    public override bool BasKeyRatioEvent(string aTerm, int aIndex, ref double Value)
    {
      bool result;
      TDateTime endOf2012 = SysUtils.EncodeDate(2012, 12, 31);
      TDateTime endOf2018 = SysUtils.EncodeDate(2018, 12, 31);
      TDateTime endOf2020 = SysUtils.EncodeDate(2020, 12, 31);
      result = false;
      if (aTerm == "LS")
      {
        // 28 stays when the company has no financial years, or when the end date fails every check
        // below.
        Value = 28;
        // Financial years are counted from 1, so aIndex 0 asks for the first year's end date. The
        // cutoffs are tested from latest to earliest, so the first one the end date reaches sets
        // Value. An end date on or after the second cutoff but before the third gives 21.4. The
        // last check compares only the calendar year of the end date.
        if (TCompData.GetFinancialYearCount(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) > 0)
        {
          if (TCompData.GetEndFinancialYearTDateTime(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, aIndex + 1) >= endOf2020)
            Value = 20.6;
          else if (TCompData.GetEndFinancialYearTDateTime(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, aIndex + 1) >= endOf2018)
            Value = 21.4;
          else if (TCompData.GetEndFinancialYearTDateTime(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, aIndex + 1) >= endOf2012)
            Value = 22;
          else if (TCompData.GetEndFinancialYearTDateTime(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, aIndex + 1).Year() + 1 > 2008)
            Value = 26.3;
        }
        result = true;
      }
      return result;
    }

    public TAuditKeyRatioSve(TBaseAppStorageUnit AppStorageUnit) : base(AppStorageUnit)
    {
    }
  }
}

namespace AuditKeyRatioUnit
{
  using global::BaseAppStorageUnit;
  using global::AuditStorageUnit;
  using global::CompDataUnit;

  public abstract partial class TCountryKeyRatio
  {
    /// <summary>
    /// Storage unit passed in by the constructor and read by subclasses through AppStorageUnit.
    /// </summary>
    internal TBaseAppStorageUnit FAppStorageUnit;

    /// <summary>
    /// Returns a comma-separated list of ids, which the manager splits with CommaText.
    /// </summary>
    public abstract string GetDefaultRows();

    /// <summary>
    /// Subclasses decide the index range and what an out-of-range index returns.
    /// </summary>
    public abstract string GetKeyRatioId(int Index);

    public abstract string GetKeyRatioName([In] string Id);

    public abstract int GetKeyRatioCount();

    public abstract double Calculate([In] string Id, int Year);

    /// <summary>
    /// Returns true when the term was handled. Value is both input and output.
    /// </summary>
    public abstract bool BasKeyRatioEvent(string aTerm, int aIndex, ref double Value);

    /// <summary>
    /// Year is 0-based here and shifted to the 1-based financial year, so Year 0 asks for financial
    /// year 1. The result is the "B1" term for that year's start and end dates, looked up through
    /// the storage unit's key ratio manager.
    /// </summary>
    protected internal double GetBasKeyRatio([In] string Id, int Year)
    {
      TDateTime startDate = TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, Year + 1);
      TDateTime endDate = TCompData.GetEndFinancialYearTDateTime(FAppStorageUnit, Year + 1);
      return ((TAuditStorageUnit)AppStorageUnit).KeyRatioManager.GetValueForYearAndTerm(startDate, endDate, "B1");
    }

    public TCountryKeyRatio(TBaseAppStorageUnit AppStorageUnit)
    {
      FAppStorageUnit = AppStorageUnit;
    }

    [Browsable(false)]
    public TBaseAppStorageUnit AppStorageUnit
    {
      get { return FAppStorageUnit; }
    }

    /// <summary>
    /// Free and the class-inspection members below forward to TObjectHelper, the same way as in the
    /// manager.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(CountryClassRef Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(CountryClassRef Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(CountryClassRef Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(CountryClassRef Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(CountryClassRef Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(CountryClassRef Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(CountryClassRef Self, MemberInfo ACode)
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
  }
}
