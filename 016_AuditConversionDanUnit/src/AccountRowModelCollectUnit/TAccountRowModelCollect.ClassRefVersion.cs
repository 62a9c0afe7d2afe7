/*
 * Builds the account-compilation model for one post: a grid of account rows showing the closing
 * value, the percentage change and the opening value, plus the three column totals.
 * CreateAccountGridModel sets up the columns, then walks the balance-sheet and/or income-statement
 * visual row trees through AddRowsToAccountGrid. That method recurses into data rows and hands
 * each qualifying account, split-account or split row to AddAccountRow. AddAccountRow writes one
 * grid row and adds to the closing and opening running sums that every caller passes by reference.
 * Income-statement accounts found through the post's processes are appended afterwards, and a
 * reference column is wired to the shared account reference model.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using RxUnit;

namespace AccountRowModelCollectUnit
{
	[
		TUnitName("AccountRowModelCollectUnit"),
	]
	public partial class TAccountRowModelCollect
	{
		/// <summary>
		/// Depth-first search of Row's descendants for the account row whose AccountId equals
		/// AccountNo; a match copies that row's account value into Closing. Closing is left
		/// untouched when nothing matches, so callers should initialise it. Non-data rows whose
		/// account and previous values are both zero are skipped, data rows are always searched,
		/// and a true result from a subtree ends the loop.
		/// </summary>
		[TMethod(4u)]
		internal static bool GetAccountRowClosing(TAccountRowModelCollect.AccountRowModelClassRef
			Self, CustomVisualRows.TCustomVisualRow Row, string AccountNo, ref double Closing)
		{
			bool result = default;
			int I = 0;
			result = false;
			for (I = 0; I <= Row.ChildCount - 1; I++)
			{
				CustomVisualRows.TCustomVisualRow ChildRow = (CustomVisualRows.TCustomVisualRow)
					Row.get_Children(I);
				bool ValidCalcRow = true;
				// Data rows always pass this check; any other row passes only if its current or
				// previous account value is non-zero.
				if (!(ChildRow is CustomVisualRows.TCustomVisualDataRow))
					ValidCalcRow = (ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.AccountValueColumn) != (Currency)0) || 
						(ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.PreviousAccountValueColumn) != (Currency)0);
				if (ValidCalcRow)
				{
					if (ChildRow is AccountVisualRows.TVisualAccountRow &&
						Elrevia.Delphi.Units.System.WStrCmp(((CustomRuntimeVisualRows.TRuntimeAccountRow)ChildRow).RowAccount.AccountId, AccountNo) == 0)
					{
						Closing = (double)ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.AccountValueColumn);
						result = true;
					}
					else
					{
						if (ChildRow is CustomVisualRows.TCustomVisualDataRow)
						{
							result = GetAccountRowClosing(Self, ChildRow, AccountNo, ref Closing);
							if (result)
								break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the change from StartValue to EndValue as a percentage of |StartValue|, rounded
		/// to two decimals: start 200, end 250 gives 50/200*10000 = 2500, then /100 = 25. Dividing
		/// by the absolute value keeps the sign as the direction, so start -200, end -100 gives
		/// +50. A start within 0.000001 of zero yields 0. A non-finite |StartValue| or a quotient
		/// too large for long throws OverflowException.
		/// </summary>
		[TMethod(4u)]
		internal static double GetEndStart_Change(TAccountRowModelCollect.AccountRowModelClassRef
			Self, double StartValue, double EndValue)
		{
			double result = default;
			if (CheckFinite(System.Math.Abs(StartValue)) > 0.00000100d)
				result = checked((long)System.Math.Round((EndValue - StartValue) / System.Math.Abs(StartValue) * 10000.000d)) / 100.000d;
			else
				result = 0.000d;
			return result;
		}

		/// <summary>
		/// Appends one row and fills columns 0 to 4 by position, so it depends on the column order
		/// set up in CreateAccountGridModel; the ref column at index 5 is filled later. It also
		/// adds Closing and Opening to the caller's running sums and throws OverflowException if
		/// either sum becomes infinite or NaN.
		/// </summary>
		[TMethod(4u)]
		internal static void AddAccountRow(TAccountRowModelCollect.AccountRowModelClassRef Self,
			MvModelUnit.TGridMd Grid, string AccountId, string Description, double Closing, double Opening, ref double ClosingSum, ref double OpeningSum)
		{
			Grid.AddRow();
			// RowCount already counts the row just added, so the new row is at index i - 1.
			int i = Grid.RowCount();
			((MvModelUnit.TStrMd)Grid.GetModel(0).GetModel(i - 1)).Value = AccountId;
			((MvModelUnit.TStrMd)Grid.GetModel(1).GetModel(i - 1)).Value = Description;
			((MvModelUnit.TFloatMd)Grid.GetModel(2).GetModel(i - 1)).Value = Closing;
			((MvModelUnit.TFloatMd)Grid.GetModel(3).GetModel(i - 1)).Value = GetEndStart_Change(Self, Opening, Closing);
			((MvModelUnit.TFloatMd)Grid.GetModel(4).GetModel(i - 1)).Value = Opening;
			ClosingSum = CheckFinite(ClosingSum + Closing);
			OpeningSum = CheckFinite(OpeningSum + Opening);
		}

		/// <summary>
		/// Recursively walks Row's children and adds a grid row for each account, split-account or
		/// split row whose parent belongs to post Id; other data rows are descended into, and any
		/// remaining rows add nothing. StartRow stays the tree root across the recursion, so
		/// split-account lookups search the whole tree. Split rows are added with an empty account
		/// id and their caption unchanged, and the ref column later falls back to that description.
		/// </summary>
		[TMethod(4u)]
		internal static void AddRowsToAccountGrid(TAccountRowModelCollect.AccountRowModelClassRef
			Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, CustomVisualRows.TCustomVisualRow Row, CustomVisualRows.TCustomVisualRow StartRow, MvModelUnit.TGridMd Grid, ref double ClosingSum, ref double OpeningSum, string Id)
		{
			int I = 0;
			for (I = 0; I <= Row.ChildCount - 1; I++)
			{
				CustomVisualRows.TCustomVisualRow ChildRow = (CustomVisualRows.TCustomVisualRow)
					Row.get_Children(I);
				bool ValidCalcRow = true;
				if (!(ChildRow is CustomVisualRows.TCustomVisualDataRow))
					ValidCalcRow = (ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.AccountValueColumn) != (Currency)0) || 
						(ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.PreviousAccountValueColumn) != (Currency)0);
				if (ValidCalcRow)
				{
					// The account id goes into column 0 and is removed from the caption to form
					// the description column.
					if (ChildRow is AccountVisualRows.TVisualAccountRow &&
						ChildRow.HasParentRow() && TAccountRowModelCollect.IsRowOfPost(Id, (CustomVisualRows.TCustomVisualRow)ChildRow.Parent))
					{
						string StrAcc = ((CustomRuntimeVisualRows.TRuntimeAccountRow)ChildRow).RowAccount.AccountId;
						AddAccountRow(Self, Grid, StrAcc, StripAccountFromCaption(StrAcc, ChildRow.Caption), (double)ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.AccountValueColumn), (double)ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.PreviousAccountValueColumn), ref ClosingSum, ref OpeningSum);
					}
					else if (ChildRow is SplitAccountRowAttributeUnit.TSplitAccountRow &&
						 ChildRow.HasParentRow() && TAccountRowModelCollect.IsRowOfPost(Id, (CustomVisualRows.TCustomVisualRow)ChildRow.Parent))
					{
						// A split-account row is keyed by its account id plus a resource suffix,
						// so its reference entry is kept apart from that of the plain account.
						string StrAcc = ((SplitAccountRowAttributeUnit.TSplitAccountRow)ChildRow).GetAccountId();
						string StrIndex = (StrAcc + AuditAppRes.Properties.Resources.AccountRowModelCollect_SplitAccMarkId);
						double Value = 0;
						MvAccountReferenceModelUnit.TMvAccountReferenceModel ARefModel =
							MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, AppStorageUnit);
						// Only the first time this key is seen is it registered with an empty
						// reference, and possibly given the plain account's reference.
						if (ARefModel.FindReference(StrIndex) == -1)
						{
							ARefModel.SetReference(StrIndex, "");
							// Value stays 0 when the plain account is not found under StartRow. If
							// the plain account has no closing value but the split row does, the
							// reference stored under the plain account id moves to the split key
							// and the plain entry is cleared, so the reference follows the row
							// that carries the amount.
							GetAccountRowClosing(Self, StartRow, StrAcc, ref Value);
							if (0.000d == Value && ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.AccountValueColumn) != (Currency)0)
							{
								string Temp = ARefModel.GetReference(StrAcc);
								ARefModel.SetReference(StrIndex, Temp);
								ARefModel.SetReference(StrAcc, "");
							}
						}

						AddAccountRow(Self, Grid, StrIndex, StripAccountFromCaption(StrAcc, ChildRow.Caption),
							 (double)ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.AccountValueColumn), (double)ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.PreviousAccountValueColumn), ref ClosingSum, ref OpeningSum);
					}
					else if (ChildRow is SplitRowAttributeUnit.TSplitRow && ChildRow.HasParentRow() && TAccountRowModelCollect.IsRowOfPost
						(Id, (CustomVisualRows.TCustomVisualRow)ChildRow.Parent))
						AddAccountRow(Self, Grid, "", ChildRow.Caption, (double)ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.AccountValueColumn),
							 (double)ChildRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.PreviousAccountValueColumn), ref ClosingSum, ref OpeningSum);
					else
					{
						if (ChildRow is CustomVisualRows.TCustomVisualDataRow)
							AddRowsToAccountGrid(Self, AppStorageUnit, ChildRow, StartRow, Grid, ref ClosingSum, ref OpeningSum, Id);
					}
				}
			}
		}

		/// <summary>
		/// Builds and returns the model node. ShowAccountTypes selects which trees are read, and Id
		/// limits the rows to one post. AppStorageUnit must be a TAuditStorageUnit, or the cast
		/// throws.
		/// </summary>
		[TMethod(4u)]
		public static MvModelUnit.ModelNode CreateAccountGridModel(TAccountRowModelCollect.AccountRowModelClassRef
			Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TPostAccountTypeSet
				ShowAccountTypes, string Id)
		{
			MvModelUnit.ModelNode result = default;
			AuditStorageUnit.TAuditStorageUnit
				Storage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			MvModelUnit.TStrMd NewValue = default;
			result = new MvModelUnit.ModelNode("accountcompilation-model");
			double ClosingSum = 0;
			double OpeningSum = 0;
			MvModelUnit.TGridMd Grid = default;
			Grid = new MvModelUnit.TGridMd("accountcompilation-model-endless");
			// Column order matters, because AddAccountRow writes columns 0 to 4 by position.
			// ColModel and RefModel are kept for the reference loop below.
			MvModelUnit.TColMd ColModel = new MvModelUnit.TColMd("account-edit",
				 new MvModelUnit.TStrMd("", ""));
			Grid.AddModel(ColModel, true);
			Grid.AddModel(new MvModelUnit.TColMd("term-edit",
				 new MvModelUnit.TStrMd("", "")), true);
			Grid.AddModel(new MvModelUnit.TColMd(
				"periodend-floatedit", new MvModelUnit.TFloatMd("", 0.000d)), true);
			Grid.AddModel(new MvModelUnit.TColMd(
				"variation-floatedit", new MvModelUnit.TFloatMd("", 0.000d)), true);
			Grid.AddModel(new MvModelUnit.TColMd(
				"periodstart-floatedit", new MvModelUnit.TFloatMd("", 0.000d)), true);
			MvModelUnit.TColMd RefModel = new MvModelUnit.TColMd("ref-edit",
				new MvModelUnit.TStrMd("", ""));
			Grid.AddModel(RefModel, true);
			Grid.DeleteAllRows();
			// The set is tested as a bit mask in which each type's ordinal is the bit position.
			if (((int)(ShowAccountTypes) & (1 << (int)(ReTypes.TPostAccountType.pacBalance))) != 0)
			{
				CustomVisualRows.TCustomVisualRow StartRow = (CustomVisualRows.TCustomVisualDataRow)
				Storage.BalanceSheetVisualRowManager.Root;
				AddRowsToAccountGrid(Self, AppStorageUnit, StartRow, StartRow, Grid,
				ref ClosingSum, ref OpeningSum, Id);
			}

			if (((int)(ShowAccountTypes) & (1 << (int)(ReTypes.TPostAccountType.pacIncome))) != 0)
			{
				TStringList ProcessStrs = default;
				TObjectList ProcessProxyList = default;
				AccountUnit.IAccountList Accounts = default;
				AccountUnit.IAccountYears Account = default;
				double AccountYear_1 = 0;
				double AccountYear_2 = 0;
				CustomVisualRows.TCustomVisualRow StartRow = (CustomVisualRows.TCustomVisualDataRow)
				Storage.IncomeStatementVisualRowManager.Root;
				AddRowsToAccountGrid(Self, AppStorageUnit, StartRow, StartRow,
				Grid, ref ClosingSum, ref OpeningSum, Id);
				ProcessStrs = new TStringList();
				try
				{
					ProcessProxyList = new TObjectList();
					Accounts = new AccountUnit.TAccountList("");
					try
					{
						// Collects the processes attached to post Id on the balance-sheet tree,
						// then the income-statement accounts of those processes, and converts them
						// into account years in Accounts.
						WorkPageRowAttributeUnit.TWorkPageRowAttribute.GetProcesses(WorkPageRowAttributeUnit.TWorkPageRowAttribute.WorkPageProcessKind.ProcessList,
						Storage.BalanceSheetVisualRowManager, Id,
						ProcessStrs);
						ProcessRowAttributeUnit.TProcessRowAttribute.GetAccountsFromProcesses(ProcessRowAttributeUnit.TProcessRowAttribute.ProcessAccountKind.Default,
						Storage.IncomeStatementDataRowManager,
						ProcessStrs,
						ProcessProxyList);
						AccountUnit.TAccountManager.AccountProxysToAccountYears(AccountUnit.TAccountManager.AccountManagerFactory.Standard,
						Storage, 1, 2, ProcessProxyList, Storage.IncomeStatementVisualRowManager, Accounts);
						if (Accounts != null)
						{
							for (int i = 0; i <= Accounts.GetAccountCount() - 1; i++)
							{
								Account = Accounts.GetAccount(i);
								// The year 1 and year 2 balances are rounded to whole units and
								// used as closing and opening. Math.Round rounds half to even, so
								// 2.5 becomes 2.
								AccountYear_1 = checked((long)System.Math.Round(Account.GetUB(1)));
								AccountYear_2 = checked((long)System.Math.Round(Account.GetUB(2)));
								AddAccountRow(Self, Grid, Account.GetAccountNo(), Account.GetAccountName(), AccountYear_1, 
								AccountYear_2, ref ClosingSum, ref OpeningSum);
							}
						}
					}
					finally
					{
						// ProcessProxyList and ProcessStrs are freed in nested finally blocks even
						// when a step throws.
						TObjectHelper.Free(ProcessProxyList);
					}
				}
				finally
				{
					TObjectHelper.Free(ProcessStrs);
				}
			}

			// An empty grid still gets one blank row.
			if (Grid.RowCount() == 0)
			{
				Grid.AddRow();
			}

			result.AddModel(Grid, true);
			MvAccountReferenceModelUnit.TMvAccountReferenceModel RefModel_Ref =
				MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, 
				AppStorageUnit);
			((MvModelUnit.TStrMd)RefModel.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(RefModel_Ref.GetVirtualReferenceEvent)
				;
			((MvModelUnit.TStrMd)RefModel.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(RefModel_Ref.SetVirtualReferenceEvent
				);
			// Each row's ref cell starts from its account id, or from its description when the id
			// is empty. Its reads and writes are routed through the reference model's virtual
			// events, so the reference shown is looked up by that key.
			for (int i = 0; i <= ColModel.ModelCount() - 1; i++)
			{
				NewValue = (MvModelUnit.TStrMd)RefModel.GetModel(i);
				NewValue.Value = ((MvModelUnit.TStrMd)ColModel.GetModel(i)).Value;
				if (0 == Elrevia.Delphi.Units.System.WStrCmp(NewValue.Value, ""))
				{
					NewValue.Value = ((MvModelUnit.TStrMd)Grid.GetModel(1).GetModel(i)).Value;
				}

				NewValue.OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(RefModel_Ref.GetVirtualReferenceEvent);
				NewValue.OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(RefModel_Ref.SetVirtualReferenceEvent);
			}

			// Totals are added after the grid. The variation total is computed from the two sums,
			// not by adding up the row variations.
			result.AddModel(new MvModelUnit.TFloatMd("periodstartsum-floatedit", OpeningSum), true);
			result.AddModel(new MvModelUnit.TFloatMd("variationsum-floatedit", GetEndStart_Change(Self,
				 OpeningSum, ClosingSum)), true);
			result.AddModel(new MvModelUnit.TFloatMd("periodendsum-floatedit", ClosingSum), true);
			return result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(TAccountRowModelCollect.AccountRowModelClassRef
			Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TAccountRowModelCollect.AccountRowModelClassRef
			Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		public static Elrevia.Delphi.ObjectClassRef ClassParent(TAccountRowModelCollect.AccountRowModelClassRef
			Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(TAccountRowModelCollect.AccountRowModelClassRef
			Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TAccountRowModelCollect.AccountRowModelClassRef
			Self, Elrevia.Delphi.ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TAccountRowModelCollect.AccountRowModelClassRef
			Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TAccountRowModelCollect.AccountRowModelClassRef
			Self, MemberInfo ACode)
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
		/// Forces the unit's class constructor to run before this class is used.
		/// </summary>
		static TAccountRowModelCollect()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountRowModelCollectUnit.Units.AccountRowModelCollectUnit).TypeHandle);
		}

		/// <summary>
		/// True only when PostIdName is non-empty, Row is non-null, and Row carries the work-page
		/// attribute with the given id whose PostId equals PostIdName.
		/// </summary>
		private static bool IsRowOfPost(string PostIdName, CustomVisualRows.TCustomVisualRow Row)
		{
			bool result = false;
			if (Elrevia.Delphi.Units.System.WStrCmp(PostIdName, "") != 0 && Row != null)
			{
				RowAttributeUnit.IRowAttribute Attribute = Row.RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
				if (Attribute != null)
				{
					string PostId = ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)Attribute.GetInstance()).PostId;
					result = Elrevia.Delphi.Units.System.WStrCmp(PostId, PostIdName) == 0;
				}
			}

			return result;
		}

		/// <summary>
		/// Removes the first occurrence of aAccStr from the caption using one-based Pos and Delete:
		/// account "1910" with caption "1910 Cash" gives " Cash", keeping the leading space. An
		/// empty caption or account string returns the caption unchanged.
		/// </summary>
		private static string StripAccountFromCaption(string aAccStr, string aCaption)
		{
			string result = "";
			string Caption = aCaption;
			if (Elrevia.Delphi.Units.System.WStrCmp(Caption, "") != 0 && Elrevia.Delphi.Units.System.WStrCmp(aAccStr, "") != 0)
			{
				int Position = Elrevia.Delphi.Units.System.Pos(aAccStr, Caption);
				int Count = aAccStr.Length;
				Elrevia.Delphi.Units.System.Delete(ref Caption, Position, Count);
				result = Caption;
			}
			else
				result = Caption;
			return result;
		}

		/// <summary>
		/// Turns NaN or infinity into an OverflowException so that a bad sum fails at once instead
		/// of reaching the grid.
		/// </summary>
		private static double CheckFinite(double Value)
		{
			if (double.IsNaN(Value) || double.IsInfinity(Value))
				throw new OverflowException();
			return Value;
		}
	}
}
