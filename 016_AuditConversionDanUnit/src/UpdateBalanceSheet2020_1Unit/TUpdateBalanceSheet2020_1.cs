/*
 * Applies a one-time change to a balance sheet row tree. Execute builds the updater, and Init
 * wraps the given row manager in a TDataRowManagerConvert that loads the system template; Run
 * proceeds only when that succeeds. Run does nothing if the new row's ID is already present, so
 * that row marks the update as done. Otherwise Run collects accounts 2230 to 2239 from the
 * intervals of the source row and adds the new row from the template with its intervals cleared.
 * It then refreshes the source row's captions and moves the collected accounts into the new row.
 */
namespace UpdateBalanceSheet2020_1Unit {
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using System.Windows.Forms;

using System.Reflection;
using System.Runtime.CompilerServices;
using AuditStorageUnit;
using AccountRows;
using DataRowManagerConvertUnit;
using RowAccountUnit;
using AccountRowIntervalUnit;
using CustomDataRows;

[Elrevia.Delphi.TUnitNameAttribute(@"UpdateBalanceSheet2020_1Unit")]
public partial class TUpdateBalanceSheet2020_1 : IDisposable {
    #region IDisposable Members

    /// <summary>
    /// Converter created by Init and freed by Dispose.
    /// </summary>
    internal TDataRowManagerConvert FDataRowManagerConvert;
    protected internal bool Disposed_;
    /// <summary>
    /// Returns false for a null row manager or when the converter's Init throws; the exception is
    /// swallowed, so Execute just skips Run.
    /// </summary>
    internal bool Init(TAuditStorageUnit aStorageUnit, TDataRowManager aRowManager) {
        var result = false;
        if (aRowManager != null) {
            FDataRowManagerConvert = new TDataRowManagerConvert();
            try {
                FDataRowManagerConvert.Init(aRowManager, aStorageUnit, true);
                result = true;
            } catch(Exception) {
            }
        }
        return result;
    }
    internal void Run() {
        if (FDataRowManagerConvert.RowManager.FindRow(@"{9E51F0DD-1E67-4680-BE87-E19303E93EBF}") == null) { // check if the update has been run
            int i;
            // Filled from the source row, handed to MoveAccounts once the new row exists, and
            // freed in the finally block.
            TMoveAccountList moveList = new TMoveAccountList();
            // Paired with EndUpdate in the finally block, so the update bracket closes even if a
            // step throws.
            FDataRowManagerConvert.RowManager.BeginUpdate();
            try {
                TDataRow row = (TDataRow)(FDataRowManagerConvert.RowManager.FindRow(@"{194A5C84-50CF-4D66-A132-BA7923B106E4}"));
                // If the source row is missing, nothing is collected, but the new row is still
                // added.
                if (row != null) {
                    // i runs from 2230 through 2239, ten account numbers, each tested as its
                    // decimal string.
                    for(i = 2230; i != 2240; i++) {
                        var rowAccount = default(TRowAccountList);
                        if (FindAccount(SysUtils.IntToStr(i), row.AccountIntervals, ref rowAccount)) {
                            moveList.Add(new TMoveAccount(SysUtils.IntToStr(i), rowAccount));
                        }
                    }
                }
                // aoDeleteIntervals clears the intervals copied from the template, so the new row
                // starts with none before accounts are moved in.
                if (FDataRowManagerConvert.AddRow(@"{9E51F0DD-1E67-4680-BE87-E19303E93EBF}", TAddOptions.aoDeleteIntervals)) {
                    // refresh the caption of the source row from the template
                    FDataRowManagerConvert.CopyRow(@"{194A5C84-50CF-4D66-A132-BA7923B106E4}", TCopyOptions.coCaption);
                    // Looked up again because AddRow only reports success and does not return the
                    // new row.
                    TDataRow rowEx = (TDataRow)(FDataRowManagerConvert.RowManager.FindRow(@"{9E51F0DD-1E67-4680-BE87-E19303E93EBF}"));
                    // The move is skipped when no account in the range was found.
                    if (moveList.Count > 0) {
                        FDataRowManagerConvert.RowManager.MoveAccounts(moveList, rowEx); // move accounts
                    }
                }
            } finally {
                moveList.Free();
                FDataRowManagerConvert.RowManager.EndUpdate();
            }
        }
    }
    /// <summary>
    /// Stops at the first interval whose ContainsAccountId returns true and keeps what that call
    /// wrote to aRowAccountList; an empty interval list returns false.
    /// </summary>
    internal bool FindAccount([System.Runtime.InteropServices.In]System.String aAccountId, [System.Runtime.InteropServices.In]TRowAccountIntervalList aIntervals, ref TRowAccountList aRowAccountList) {
        int i;
        for (i = 0; i < aIntervals.Count; i++) {
            TRowAccountInterval interval = aIntervals.get_AccountInterval(i);
            if (interval.ContainsAccountId(aAccountId, ref aRowAccountList)) {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// The updater is freed in the finally block whether Init fails or Run throws.
    /// </summary>
    public static void Execute(TAuditStorageUnit aStorageUnit, TDataRowManager aRowManager) {
        var updater = new TUpdateBalanceSheet2020_1();
        try {
            if (updater.Init(aStorageUnit, aRowManager)) {
                updater.Run();
            }
        } finally {
            updater.Free();
        }
    }

    /// <summary>
    /// Freeing the converter also frees its template manager.
    /// </summary>
    public virtual void Dispose() {
        if (!Disposed_) {
            FDataRowManagerConvert.Free();
            Disposed_ = true;
        }
    }

    #endregion
    #region Autogenerated code block


    public void Free() => TObjectHelper.Free(this);



    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public Elrevia.Delphi.ObjectClassRef ClassType() {
        return TObjectHelper.ClassType(this);
    }


    [Elrevia.Delphi.TMethodAttribute(4)]
    public static string ClassName(UpdateBalanceSheet2020_1ClassRef Self) {
        return TObjectHelper.ClassName(Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static bool ClassNameIs(UpdateBalanceSheet2020_1ClassRef Self, [System.Runtime.InteropServices.In]string Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(UpdateBalanceSheet2020_1ClassRef Self) {
        return TObjectHelper.ClassParent(Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static Type ClassInfo(UpdateBalanceSheet2020_1ClassRef Self) {
        return TObjectHelper.ClassInfo(Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static bool InheritsFrom(UpdateBalanceSheet2020_1ClassRef Self, Elrevia.Delphi.ObjectClassRef AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static System.Reflection.MemberInfo MethodAddress(UpdateBalanceSheet2020_1ClassRef Self, [System.Runtime.InteropServices.In]string AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    [Elrevia.Delphi.TMethodAttribute(4)]
    public static string MethodName(UpdateBalanceSheet2020_1ClassRef Self, System.Reflection.MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.In]string AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref Object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }
#endregion Autogenerated code block
    static TUpdateBalanceSheet2020_1() => RuntimeHelpers.RunClassConstructor(typeof(UpdateBalanceSheet2020_1Unit.Units.UpdateBalanceSheet2020_1Unit).TypeHandle);
}

}
