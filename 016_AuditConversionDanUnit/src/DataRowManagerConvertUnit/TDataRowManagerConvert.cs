/*
 * Copies rows from a template row manager into a working row manager while keeping the working
 * tree's order. Init stores the working manager and storage unit, then loads the template into
 * FMasterRowManager. It must therefore run before AddRow, CopyRow or DeleteRow, which look rows up
 * by ID in both managers but change only the working one. AddRow places a missing row next to the
 * nearest sibling that both trees share, and DoAddRow inserts an XML copy of the template row at
 * that spot. Dispose frees only the template manager, and the working manager and storage unit
 * stay with the caller.
 */
namespace DataRowManagerConvertUnit {
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using System.Windows.Forms;

using System.Reflection;
using System.Runtime.CompilerServices;
using CyveviaSystemTypes;
using AuditStorageUnit;
using RowAttributeUnit;
using AccountRows;
using RowUnit;
using CustomRuntimeRows;
using CustomDataRows;
using MainAccountListUnit;
using DataModelTypes;
using RowAccountUnit;
using AccountRowIntervalUnit;

[Elrevia.Delphi.TUnitNameAttribute(@"DataRowManagerConvertUnit")]
public partial class TDataRowManagerConvert : IDisposable {
    #region IDisposable Members

    /// <summary>
    /// Working row manager that every public method reads and changes; set by Init and never freed
    /// by this class.
    /// </summary>
    internal TDataRowManager FRowManager;
    /// <summary>
    /// Storage unit whose AccountRowModelManager.TemplateMetaData tells LoadDefaultFromTemplate
    /// which template file to load.
    /// </summary>
    internal TAuditStorageUnit FAuditStorageUnit;
    /// <summary>
    /// Template manager built by LoadDefaultFromTemplate and freed by Dispose; null when no
    /// template file was found, so callers reach it through ?. or after a null check.
    /// </summary>
    internal TDataRowManager FMasterRowManager;
    /// <summary>
    /// Set by the first Dispose call so that later calls free nothing again.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// Loads the template used as the source of rows (FMasterRowManager). With UseSystemTemplate
    /// and a BasedOnName set, the template is looked up by name among the program's templates.
    /// Otherwise the stored file name is tried as is, then by bare file name under the program
    /// path. If nothing is found FMasterRowManager stays null, and later lookups in it find
    /// nothing.
    /// </summary>
    internal void LoadDefaultFromTemplate(bool UseSystemTemplate, [System.Runtime.InteropServices.DefaultParameterValueAttribute((AccountRowManagerTypes.TARMKind)(AccountRowManagerTypes.TARMKind.amkAuditRan))]AccountRowManagerTypes.TARMKind RowmanagerType) {
                // The metadata records the template the working data came from: its file name,
                // template type, kind and BasedOnName.
                var val = FAuditStorageUnit.AccountRowModelManager.
                  TemplateMetaData;
                var templFileName = @"";
                var templ = default(TemplateMetadataUnit.TTemplateMetadata);
                if (UseSystemTemplate && (val.BasedOnName != @"")) {
                    // The search pattern is "*" plus the extension of the stored file name, so
                    // only templates with that extension are matched against the type, base name
                    // and kind.
                    if (TemplateManagerUnit.TTemplateManager.GetTemplateByName(TMEPGlobal.GetInstance().
                      ProgramPath, @"*" + SysUtils.ExtractFileExt(val.Filename), val.TemplateType, val.BasedOnName, val.Kind, ref templ)) {
                        templFileName = templ.Filename;
                        // Only the file name is kept, so the metadata object filled by the lookup
                        // is freed at once.
                        templ.Free();
                    } else {
                        templFileName = @"";
                    }
                } else {
                    templFileName = val.Filename;
                    if (!SysUtils.FileExists(templFileName)) {
                        var path = TMEPGlobal.GetInstance().ProgramPath;
                        // Fallback for a stored path that no longer exists: the bare file name is
                        // appended directly to ProgramPath, with no separator added here.
                        templFileName = path + SysUtils.ExtractFileName(val.Filename);
                        if (!SysUtils.FileExists(templFileName)) {
                            templFileName = @"";
                        }
                    }
                }
                // An empty name here means no lookup found a file, and FMasterRowManager is left
                // unchanged.
                if (templFileName != @"") {
                    FMasterRowManager = new TDataRowManager(null, null);
                    FMasterRowManager.LoadTemplate(templFileName, false, RowmanagerType);
                }
    }
    
    /// <summary>
    /// Inserts a copy of aSourceRow next to the child at aDestIndex of aDestParentRow, and aZone
    /// gives the position relative to that child. The copy is made by writing the row to XML and
    /// reading it back, so FRowManager.AddRow receives a new object rather than the template's row.
    /// Always returns true. With aoDeleteIntervals the copied account intervals are cleared, but
    /// only when the new row is a TDataRow.
    /// </summary>
    internal bool DoAddRow(CustomDataRows.TCustomDataRow aSourceRow, CustomDataRows.TCustomDataRow aDestParentRow, int aDestIndex, AccountRowManagerTypes.TRowZone aZone, TAddOptions aOptions) {
                var xmlRow = CustomDataRows.TCustomDataRow.CreateRowFromXml(aSourceRow.RowToXml(false));
                CustomDataRows.TCustomDataRow row = FRowManager.AddRow((CustomDataRows.TCustomDataRow)(((RowUnit.TRow)(aDestParentRow)).get_Children(aDestIndex)), aZone, false, xmlRow, true);
                if ((aOptions & TAddOptions.aoDeleteIntervals) != 0 && row is TDataRow) {
                    ((TDataRow)(row)).AccountIntervals.Clear();
                }
                return true;
    }
    
    /// <summary>
    /// Frees FMasterRowManager only; FRowManager and FAuditStorageUnit are left to the caller.
    /// </summary>
    public virtual void Dispose() {
        if (!Disposed_) {
            FMasterRowManager?.Free();
            Disposed_ = true;
        }
    }

    #endregion
    
    /// <summary>
    /// Must run before any other method, since they read FRowManager without a null check. The
    /// template is loaded with the working manager's Kind as its row manager type.
    /// </summary>
    public void Init(TDataRowManager aRowManager, TAuditStorageUnit aAuditStorageUnit, bool UseSystemTemplate) {
        FRowManager = aRowManager;
        FAuditStorageUnit = aAuditStorageUnit;
        LoadDefaultFromTemplate(UseSystemTemplate, aRowManager.Kind);
    }
    
    /// <summary>
    /// Adds row aRowId from the template if the working manager lacks it, and returns true if the
    /// row exists afterwards; a row already present returns true at once. A false result comes from
    /// no template, the row missing from the template, its template parent missing from the working
    /// tree, or a middle row with no sibling in the working tree.
    /// </summary>
    public bool AddRow(System.String aRowId, TAddOptions aOptions) {
        var result = FRowManager.FindRow(aRowId) != null;
        if (!result) {
            CustomDataRows.TCustomDataRow row = FMasterRowManager?.FindRow(aRowId);
            if (row != null) {
                // The parent is matched by ID, so the template parent must already exist in the
                // working tree; otherwise nothing is added.
                CustomDataRows.TCustomDataRow destParentRow = FRowManager.FindRow(((CustomDataRows.TCustomDataRow)(((RowUnit.TRow)(row)).Parent)).ID);
                if (destParentRow != null) { // destination found 
                    // find nearest sibling in FRowManager
                    int idx = row.ListIndex;
                    // A first child goes in front of the working parent's first child. This test
                    // comes first, so an only child also takes this path.
                    if (idx == 0) {
                        result = DoAddRow(row, destParentRow, 0, AccountRowManagerTypes.TRowZone.rzInFront, aOptions);
                    } else if (idx == row.Parent.ChildCount - 1) {
                        result = DoAddRow(row, destParentRow, destParentRow.ChildCount - 1, AccountRowManagerTypes.TRowZone.rzInSide, aOptions);
                    } else {
                        bool found = false;
                        int i;
                        // Middle row: scan the left siblings from nearest to farthest for one that
                        // also exists in the working tree. Example: template children A, B, C, D
                        // with C at index 2 check B, then A.
                        for (i = idx - 1; i >= 0; i--) {
                            CustomDataRows.TCustomDataRow sibling = (CustomDataRows.TCustomDataRow)(row.Parent.get_Children(i));
                            CustomDataRows.TCustomDataRow sourceSibling = FRowManager.FindRow(sibling.ID);
                            if (sourceSibling != null) {
                                // insert after
                                destParentRow = (CustomDataRows.TCustomDataRow)(sourceSibling.Parent);
                                idx = sourceSibling.ListIndex;
                                // Example: if B sits at index 5 of 6 children, the row goes in
                                // with rzInSide at index 5; if B sits at index 3 of 6, it goes in
                                // front of index 4, right after B.
                                if (idx == destParentRow.ChildCount - 1) { // append
                                    result = DoAddRow(row, destParentRow, idx, AccountRowManagerTypes.TRowZone.rzInSide, aOptions);
                                } else {
                                    result = DoAddRow(row, destParentRow, idx + 1, AccountRowManagerTypes.TRowZone.rzInFront, aOptions);
                                }
                                found = true;
                                break;
                            }
                        }
                        if (!found) { // not found, check right siblings
                            int lastIdx = row.Parent.ChildCount - 1;
                            // idx still holds the row's own template index here, because it
                            // changes only when a left sibling is found.
                            for(i = idx + 1; i <= lastIdx; i++) {
                                CustomDataRows.TCustomDataRow sibling = (CustomDataRows.TCustomDataRow)(row.Parent.get_Children(i));
                                CustomDataRows.TCustomDataRow sourceSibling = FRowManager.FindRow(sibling.ID);
                                if (sourceSibling != null) {
                                    // insert before
                                    destParentRow = (CustomDataRows.TCustomDataRow)(sourceSibling.Parent);
                                    // Every case below inserts in front of the sibling, at index 0
                                    // or at the sibling's own index, so the row lands just before
                                    // it.
                                    idx = sourceSibling.ListIndex;
                                    if (idx == 0) { // preppend
                                        result = DoAddRow(row, destParentRow, 0, AccountRowManagerTypes.TRowZone.rzInFront, aOptions);
                                    } else if (idx == destParentRow.ChildCount - 1) { // insert before
                                        result = DoAddRow(row, destParentRow, idx, AccountRowManagerTypes.TRowZone.rzInFront, aOptions);
                                    } else {
                                        // This inserts in front of the sibling, so the row lands
                                        // directly before it.
                                        result = DoAddRow(row, destParentRow, idx, AccountRowManagerTypes.TRowZone.rzInFront, aOptions);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Stays false when a middle row has no matching sibling on either side.
        return result;
    }
    
    /// <summary>
    /// Returns true when aRowId exists in both managers, whether or not any option is set. With
    /// coCaption the caption is copied for each language listed in the template, so this code
    /// leaves other languages' captions untouched.
    /// </summary>
    public bool CopyRow(System.String aRowId, TCopyOptions aOptions) {
        var result = false;
        CustomDataRows.TCustomDataRow destRow = FRowManager.FindRow(aRowId);
        if (destRow != null) {
            CustomDataRows.TCustomDataRow sourceRow = FMasterRowManager?.FindRow(aRowId);
            if (sourceRow != null) { // found source
                if ((aOptions & TCopyOptions.coCaption) != 0) {
                    int j;
                    for (j = 0; j < FMasterRowManager.Languages.Count; j++) {
                        destRow.set_Caption(FMasterRowManager.Languages.get_Strings(j), sourceRow.get_Caption(FMasterRowManager.Languages.get_Strings(j)));
                    }
                }
                result = true;
            }
        }
        return result;
    }
    
    /// <summary>
    /// Deletes row aRowId. Its account intervals go to the first row listed in aMoveIntervalToRow
    /// that exists. With aOnlyIfNotInMaster the row is kept if the template still has it, or if no
    /// template was found. A null or empty list, or no matching row, deletes the intervals along
    /// with the row.
    /// </summary>
    public void DeleteRow(System.String aRowId, System.String[] aMoveIntervalToRow, [System.Runtime.InteropServices.DefaultParameterValueAttribute((bool)(false))]bool aOnlyIfNotInMaster) {
        CustomDataRows.TCustomDataRow intervalDestRow = default(CustomDataRows.TCustomDataRow);
        CustomDataRows.TCustomDataRow row = FRowManager.FindRow(aRowId);
        if (row != null) {
            // Without aOnlyIfNotInMaster the template is not consulted at all.
            if (!aOnlyIfNotInMaster || (FMasterRowManager != null && FMasterRowManager.FindRow(aRowId) == null)) {
                int j;
                int moveCount = aMoveIntervalToRow != null ? aMoveIntervalToRow.Length : 0;
                // Takes the first listed ID that exists in the working tree; later entries are not
                // checked.
                for (j = 0; j < moveCount; j++) {
                    intervalDestRow = FRowManager.FindRow(aMoveIntervalToRow[j]);
                    if (intervalDestRow != null) {
                        break;
                    }
                }
                // Both rows must be TDataRow; otherwise the intervals are dropped along with the
                // row.
                if (intervalDestRow != null && row is TDataRow && intervalDestRow is TDataRow) { // move intervals
                    TRowAccountIntervalList intervals = ((TDataRow)(row)).AccountIntervals;
                    string l = @"";
                    int k;
                    // Joins the interval texts with commas, e.g. two intervals a and b give "a,b",
                    // which is passed to AddAccounts on the destination row.
                    for (k = 0; k < intervals.Count; k++) {
                        if (k != 0)
                            l +=  @",";
                        l +=  intervals.get_AccountInterval(k).GetInterval();
                    }
                    ((TDataRow)(intervalDestRow)).AccountIntervals.AddAccounts(l, null);
                }
                // Deletion comes last because the row's interval list is read above.
                FRowManager.DeleteRow(row);
            }
        }
    }
    
    /// <summary>
    /// Searches only the working manager, never the template.
    /// </summary>
    public CustomDataRows.TCustomDataRow FindRow(System.String aRowId) {
        return FRowManager.FindRow(aRowId);
    }
    
    /// <summary>
    /// Read-only access to the working manager set by Init.
    /// </summary>
    [System.ComponentModel.Browsable(false)]public TDataRowManager RowManager{
        get {
                return this.FRowManager;
        }
    }
    #region Autogenerated code block


    public void Free() => TObjectHelper.Free(this);



    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public Elrevia.Delphi.ObjectClassRef ClassType() {
        return TObjectHelper.ClassType(this);
    }


    [Elrevia.Delphi.TMethodAttribute(4)]
    public static string ClassName(DataRowManagerConvertClassRef Self) {
        return TObjectHelper.ClassName(Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static bool ClassNameIs(DataRowManagerConvertClassRef Self, [System.Runtime.InteropServices.In]string Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(DataRowManagerConvertClassRef Self) {
        return TObjectHelper.ClassParent(Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static Type ClassInfo(DataRowManagerConvertClassRef Self) {
        return TObjectHelper.ClassInfo(Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static bool InheritsFrom(DataRowManagerConvertClassRef Self, Elrevia.Delphi.ObjectClassRef AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static System.Reflection.MemberInfo MethodAddress(DataRowManagerConvertClassRef Self, [System.Runtime.InteropServices.In]string AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static string MethodName(DataRowManagerConvertClassRef Self, System.Reflection.MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.In]string AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref Object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }
#endregion Autogenerated code block
    /// <summary>
    /// Runs the unit class's static constructor before this type is first used.
    /// </summary>
    static TDataRowManagerConvert() => RuntimeHelpers.RunClassConstructor(typeof(DataRowManagerConvertUnit.Units.DataRowManagerConvertUnit).TypeHandle);
}

}
