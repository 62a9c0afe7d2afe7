/*
 * Walks every row of a row manager, pairs each with the row of the same ID in a freshly loaded
 * template, and hands each pair of attribute lists to a caller-supplied handler.
 * LoadDefaultFromTemplate resolves the template file and loads it into a temporary master row
 * manager held in FMasterRowManager. It then optionally passes both metadata lists to
 * OnConvertMetaData and calls ConvertRow for each TDataRow. ConvertRow depends on that master
 * being loaded, so it only works while LoadDefaultFromTemplate is running. Run, Execute and
 * LoadDefaultFromTemplate2 are entry points that differ in which handlers are wired and which
 * template kind is loaded. The class changes no attributes itself; all conversion happens in the
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace DataRowManagerAttributeConvertUnit {
  [TUnitName("DataRowManagerAttributeConvertUnit")]
  public partial class TDataRowManagerAttributeConvert {
    /// <summary>
    /// Receives a current attribute list, the matching template list and the template row ID. The
    /// template list is null when the row has no template counterpart or an interval index is past
    /// the template's count, and the current list is null when the index is past the row's own
    /// count. The ID is empty when there is no template row.
    /// </summary>
    public delegate void TConvertAttributeEvent(global::RowAttributeUnit.TRowAttributeList CurrentAttributes, global::RowAttributeUnit.TRowAttributeList MasterAttributes, string MasterRowID);
    public delegate void TConvertMetaDataEvent(global::RowAttributeUnit.TRowAttributeMetaDataList CurrentMetaDataList, global::RowAttributeUnit.TRowAttributeMetaDataList MasterMetaDataList);
    /// <summary>
    /// Called for each row whose ID is absent from the template; DoConvertAttributes arrives false,
    /// and the handler sets it true to have the row's lists passed on without a template
    /// counterpart.
    /// </summary>
    public delegate void TRowNotFoundInTemplateEvent(global::AccountRows.TDataRow Row, ref bool DoConvertAttributes);
    /// <summary>
    /// Supplies the template metadata used to locate the template file.
    /// </summary>
    internal global::AuditStorageUnit.TAuditStorageUnit FAuditStorageUnit;
    /// <summary>
    /// Rows being converted; set by the constructor and only read here.
    /// </summary>
    internal global::AccountRows.TDataRowManager FRowManager;
    /// <summary>
    /// Temporary manager holding the loaded template; it is created and freed inside
    /// LoadDefaultFromTemplate, so it refers to a live object only during that call.
    /// </summary>
    internal global::AccountRows.TDataRowManager FMasterRowManager;
    internal TDataRowManagerAttributeConvert.TConvertAttributeEvent FOnConvertAttribute;
    internal TDataRowManagerAttributeConvert.TRowNotFoundInTemplateEvent FOnRowNotFoundInTemplate;
    internal TDataRowManagerAttributeConvert.TConvertMetaDataEvent FOnConvertMetaData;
    /// <summary>
    /// Returns true only when a template file was resolved, loaded and all rows were visited.
    /// Returns false when no file is found, or when aNewAttributeId is given but the template does
    /// not use that attribute. RowmanagerType is the kind passed to LoadTemplate.
    /// </summary>
    internal bool LoadDefaultFromTemplate(bool UseSystemTemplate, [DefaultParameterValue("")] string aNewAttributeId, [DefaultParameterValue(global::AccountRowManagerTypes.TARMKind.arkDefault)] global::AccountRowManagerTypes.TARMKind RowmanagerType) {
      bool result;
      result = false;
      TemplateMetadataUnit.TTemplateMetadata template;
      template = FAuditStorageUnit.AccountRowModelManager.TemplateMetaData;
      string TemplateFilename;
      // With UseSystemTemplate and a BasedOnName, the template is looked up by name, type and kind
      // among program-path files sharing the current template's extension; a template ending in
      // .tpl gives the pattern *.tpl. With UseSystemTemplate set but BasedOnName empty, the last
      // branch below uses the template's own file.
      if (template != null && UseSystemTemplate != false && !System.String.IsNullOrEmpty(template.BasedOnName)) {
        TemplateMetadataUnit.TTemplateMetadata found = null;
        if (TemplateManagerUnit.TTemplateManager.GetTemplateByName(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath,"*" + SysUtils.ExtractFileExt(template.Filename),template.TemplateType,template.BasedOnName,template.Kind,ref found)) {
          TemplateFilename = found.Filename;
          // Only the file name is needed, so the looked-up metadata object is freed at once.
          found.Free();
        }
        else
          TemplateFilename = "";
      }
      else if (template == null)
        TemplateFilename = "";
      else {
        TemplateFilename = template.Filename;
        // If the stored path does not exist, the same file name is tried in the program path
        // before giving up with an empty name.
        if (!SysUtils.FileExists(TemplateFilename)) {
          string programpath;
          programpath = CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath;
          TemplateFilename = programpath + SysUtils.ExtractFileName(template.Filename);
          if (!SysUtils.FileExists(TemplateFilename))
            TemplateFilename = "";
        }
      }
      // An empty name means no template was found; the method then returns false without touching
      // any row.
      if (!System.String.IsNullOrEmpty(TemplateFilename)) {
        FMasterRowManager = new global::AccountRows.TDataRowManager(null,null);
        try {
          ((global::CustomRuntimeRows.TCustomRuntimeDataRowManager)FMasterRowManager).LoadTemplate(TemplateFilename,false,RowmanagerType);
          // This check runs before any handler, so when the template lacks the new attribute no
          // metadata or row is passed on; the finally block still frees the master.
          if (!System.String.IsNullOrEmpty(aNewAttributeId)
            && ((global::CustomDataRows.TCustomDataRowManager)FMasterRowManager).UsedRowAttributes.ContainsId(aNewAttributeId) == null) {
            return result;
          };
          // Metadata lists are handed over once, before any row is converted.
          if (this.get_OnConvertMetaData() != null) {
            this.get_OnConvertMetaData()(((global::CustomDataRows.TCustomDataRowManager)FRowManager).RowAttributesMetaData,((global::CustomDataRows.TCustomDataRowManager)FMasterRowManager).RowAttributesMetaData);
          };
          global::CustomDataRows.TCustomDataRow row;
          // GetNextRow(null) yields the first row, and each call with the previous row yields the
          // next, ending with null; rows that are not TDataRow are skipped.
          row = (global::CustomDataRows.TCustomDataRow)((RowUnit.TRowManager)FRowManager).GetNextRow(null);
          if (row != null) {
            do {
              if (row is global::AccountRows.TDataRow) {
                ConvertRow((global::AccountRows.TDataRow)row);
              };
              row = (global::CustomDataRows.TCustomDataRow)((RowUnit.TRowManager)FRowManager).GetNextRow(row);
            } while (!(row == null));
          };
          result = true;
        }
        finally {
          // Runs whether loading succeeds, the early return is taken or a handler throws.
          FMasterRowManager.Free();
        }
      };
      return result;
    }
    /// <summary>
    /// Pairs a row with the template row of the same ID. It passes the plain, sum, total-sum and
    /// default interval lists to ConvertAttribute, then every interval list by index.
    /// </summary>
    internal void ConvertRow(global::AccountRows.TDataRow Row) {
      global::AccountRows.TDataRow MasterRow;
      MasterRow = (global::AccountRows.TDataRow)((global::CustomDataRows.TCustomDataRowManager)FMasterRowManager).FindRow(((global::CustomDataRows.TCustomDataRow)Row).ID);
      if (MasterRow != null) {
        string MasterRowID;
        MasterRowID = ((global::CustomDataRows.TCustomDataRow)MasterRow).ID;
        this.ConvertAttribute(((global::CustomDataRows.TCustomDataRow)Row).RowAttributes,((global::CustomDataRows.TCustomDataRow)MasterRow).RowAttributes,MasterRowID);
        this.ConvertAttribute(((global::CustomDataRows.TCustomDataRow)Row).SumRowAttributes,((global::CustomDataRows.TCustomDataRow)MasterRow).SumRowAttributes,MasterRowID);
        this.ConvertAttribute(((global::CustomDataRows.TCustomDataRow)Row).TotalSumRowAttributes,((global::CustomDataRows.TCustomDataRow)MasterRow).TotalSumRowAttributes,MasterRowID);
        this.ConvertAttribute(Row.AccountIntervals.DefaultRowAttributes,MasterRow.AccountIntervals.DefaultRowAttributes,MasterRowID);
        int i,_stop;
        i = 0;
        // The loop runs to the larger of the two interval counts, so an interval present on only
        // one side still reaches the handler with null for the other. For example, 3 current and 5
        // template intervals give indexes 0 to 4, with the current list null at 3 and 4. With both
        // counts 0, _stop is -1 and the loop is skipped.
        _stop = Elrevia.Vcl.Units.Math.MaxIntValue(new int[]{Row.AccountIntervals.Count,MasterRow.AccountIntervals.Count}) - 1;
        if (i <= _stop) {
          // Raised by one so the do-while, which ends when i reaches _stop, still processes the
          // last index.
          _stop = _stop + 1;
          do {
            this.ConvertAttribute(GetIntervalAttributes(Row.AccountIntervals,i),GetIntervalAttributes(MasterRow.AccountIntervals,i),MasterRowID);
            i = i + 1;
          } while (!(i == _stop));
        };
      }
      else if (FOnRowNotFoundInTemplate != null) {
        // Without a handler, rows missing from the template are skipped silently; with one, the
        // row is converted only if the handler sets the flag.
        bool DoConvertAttributes;
        DoConvertAttributes = false;
        FOnRowNotFoundInTemplate(Row,ref DoConvertAttributes);
        if (DoConvertAttributes) {
          string MasterRowID;
          MasterRowID = "";
          this.ConvertAttribute(((global::CustomDataRows.TCustomDataRow)Row).RowAttributes,null,MasterRowID);
          this.ConvertAttribute(((global::CustomDataRows.TCustomDataRow)Row).SumRowAttributes,null,MasterRowID);
          this.ConvertAttribute(((global::CustomDataRows.TCustomDataRow)Row).TotalSumRowAttributes,null,MasterRowID);
          this.ConvertAttribute(Row.AccountIntervals.DefaultRowAttributes,null,MasterRowID);
          int i,_stop;
          i = 0;
          // Only the row's own intervals are visited here, since there is no template row to
          // compare with.
          _stop = Row.AccountIntervals.Count - 1;
          if (i <= _stop) {
            _stop = _stop + 1;
            do {
              this.ConvertAttribute(GetIntervalAttributes(Row.AccountIntervals,i),null,MasterRowID);
              i = i + 1;
            } while (!(i == _stop));
          };
        };
      };
    }
    /// <summary>
    /// Forwards to OnConvertAttribute; with no handler assigned nothing happens, and a run then
    /// only reports whether a template was loaded.
    /// </summary>
    internal void ConvertAttribute(global::RowAttributeUnit.TRowAttributeList CurrentAttributes, global::RowAttributeUnit.TRowAttributeList MasterAttributes, [In]string MasterRowID) {
      if (FOnConvertAttribute != null)
        FOnConvertAttribute(CurrentAttributes,MasterAttributes,MasterRowID);
    }
    /// <summary>
    /// Handlers start unassigned; they must be set before Run for anything to be converted.
    /// </summary>
    public TDataRowManagerAttributeConvert(global::AccountRows.TDataRowManager aRowManager, global::AuditStorageUnit.TAuditStorageUnit aAuditStorageUnit) {
      FRowManager = aRowManager;
      FAuditStorageUnit = aAuditStorageUnit;
    }
    /// <summary>
    /// Loads the default kind of template, using whatever handlers are already set on this
    /// instance.
    /// </summary>
    public bool Run(bool UseSystemTemplate, [DefaultParameterValue("")] string aNewAttributeId) {
      bool result;
      result = LoadDefaultFromTemplate(UseSystemTemplate,aNewAttributeId,global::AccountRowManagerTypes.TARMKind.arkDefault);
      return result;
    }
    /// <summary>
    /// Performs a one-shot conversion: wires the attribute and row-not-found handlers, loads a
    /// template of the same Kind as aRowManager, and frees the converter even on failure.
    /// OnConvertMetaData is not set, so metadata is not passed on.
    /// </summary>
    public static bool Execute(global::AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, global::AccountRows.TDataRowManager aRowManager, bool UseSystemTemplate, TDataRowManagerAttributeConvert.TConvertAttributeEvent aOnConvertAttribute, TDataRowManagerAttributeConvert.TRowNotFoundInTemplateEvent aOnRowNotFoundInTemplate) {
      bool result;
      TDataRowManagerAttributeConvert Converter;
      Converter = new TDataRowManagerAttributeConvert(aRowManager,AuditStorageUnit);
      try {
        Converter.set_OnConvertAttribute(aOnConvertAttribute);
        Converter.set_OnRowNotFoundInTemplate(aOnRowNotFoundInTemplate);
        result = Converter.LoadDefaultFromTemplate(UseSystemTemplate,"",((global::CustomDataRows.TCustomDataRowManager)aRowManager).Kind);
      }
      finally {
        Converter.Free();
      }
      return result;
    }
    /// <summary>
    /// Works like Execute but assigns no handlers. Rows are visited without being changed, and the
    /// result only tells whether a template of aRowManager's Kind was found and loaded.
    /// </summary>
    [TMethod(4u)]
    public static bool LoadDefaultFromTemplate2(ConverterClassRef Self, global::AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, global::AccountRows.TDataRowManager aRowManager, bool UseSystemTemplate) {
      bool result;
      TDataRowManagerAttributeConvert Converter;
      Converter = new TDataRowManagerAttributeConvert(aRowManager,AuditStorageUnit);
      try {
        result = Converter.LoadDefaultFromTemplate(UseSystemTemplate,"",((global::CustomDataRows.TCustomDataRowManager)aRowManager).Kind);
      }
      finally {
        Converter.Free();
      }
      return result;
    }
    /// <summary>
    /// The accessors lock on the instance. Each event holds a single handler, so add replaces any
    /// earlier one instead of chaining it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataRowManagerAttributeConvert.TConvertAttributeEvent get_OnConvertAttribute() { return FOnConvertAttribute; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnConvertAttribute(TDataRowManagerAttributeConvert.TConvertAttributeEvent Value) { FOnConvertAttribute = Value; }
    [Browsable(false)]
    public event TDataRowManagerAttributeConvert.TConvertAttributeEvent OnConvertAttribute {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnConvertAttribute(value); }
      // Remove clears the handler only if the same delegate is still assigned.
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnConvertAttribute() == value) set_OnConvertAttribute(null); }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataRowManagerAttributeConvert.TRowNotFoundInTemplateEvent get_OnRowNotFoundInTemplate() { return FOnRowNotFoundInTemplate; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnRowNotFoundInTemplate(TDataRowManagerAttributeConvert.TRowNotFoundInTemplateEvent Value) { FOnRowNotFoundInTemplate = Value; }
    [Browsable(false)]
    public event TDataRowManagerAttributeConvert.TRowNotFoundInTemplateEvent OnRowNotFoundInTemplate {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnRowNotFoundInTemplate(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnRowNotFoundInTemplate() == value) set_OnRowNotFoundInTemplate(null); }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataRowManagerAttributeConvert.TConvertMetaDataEvent get_OnConvertMetaData() { return FOnConvertMetaData; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnConvertMetaData(TDataRowManagerAttributeConvert.TConvertMetaDataEvent Value) { FOnConvertMetaData = Value; }
    [Browsable(false)]
    public event TDataRowManagerAttributeConvert.TConvertMetaDataEvent OnConvertMetaData {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnConvertMetaData(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnConvertMetaData() == value) set_OnConvertMetaData(null); }
    }
    /// <summary>
    /// Free and the class-information members below delegate to TObjectHelper for object-style
    /// lifetime and type queries.
    /// </summary>
    public void Free() { TObjectHelper.Free(this); }
    [return: TAliasType(typeof(ObjectClassRef))]
    public ObjectClassRef ClassType() { return TObjectHelper.ClassType(this); }
    [TMethod(4u)]
    public static string ClassName(ConverterClassRef Self) { return TObjectHelper.ClassName((ObjectClassRef)Self); }
    [TMethod(4u)]
    public static bool ClassNameIs(ConverterClassRef Self, [In]string Name) { return TObjectHelper.ClassNameIs((ObjectClassRef)Self,Name); }
    [TMethod(4u)]
    [return: TAliasType(typeof(ObjectClassRef))]
    public static ObjectClassRef ClassParent(ConverterClassRef Self) { return TObjectHelper.ClassParent((ObjectClassRef)Self); }
    [TMethod(4u)]
    public static global::System.Type ClassInfo(ConverterClassRef Self) { return TObjectHelper.ClassInfo((ObjectClassRef)Self); }
    [TMethod(4u)]
    public static bool InheritsFrom(ConverterClassRef Self, ObjectClassRef AClass) { return TObjectHelper.InheritsFrom((ObjectClassRef)Self,AClass); }
    [TMethod(4u)]
    public static global::System.Reflection.MemberInfo MethodAddress(ConverterClassRef Self, [In]string AName) { return TObjectHelper.MethodAddress((ObjectClassRef)Self,AName); }
    [TMethod(4u)]
    public static string MethodName(ConverterClassRef Self, global::System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName((ObjectClassRef)Self,ACode); }
    public object FieldAddress([In]string AName) { return TObjectHelper.FieldAddress(this,AName); }
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this,ref Message); }
    /// <summary>
    /// Returns null for an index at or past the list's count, which lets ConvertRow walk two
    /// interval lists of different lengths.
    /// </summary>
    private static global::RowAttributeUnit.TRowAttributeList GetIntervalAttributes(global::AccountRowIntervalUnit.TRowAccountIntervalList Intervals, int Index) {
      if (Index < Intervals.Count)
        return Intervals.get_AccountInterval(Index).RowAttributes;
      else
        return null;
    }
  }
}
