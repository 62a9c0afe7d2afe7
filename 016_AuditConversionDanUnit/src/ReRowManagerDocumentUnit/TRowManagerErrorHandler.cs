/*
 * Runs three warning checks over the audit storage's row model and records each result through
 * TRegisterError.UpdateErrorStatus. The three checks are accounts without connections, a balance
 * sheet that does not net to zero, and accounts lacking a post connection. All three registrations
 * share the "rowmanagermodel" group, warning severity and one navigation action, and each has its
 * own id. SeekErrors builds an AuditContext, then calls the private checks in a fixed order,
 * passing the context by ref. Only the post-connection walk writes back into the context, storing
 * the flagged account's caption in AccountName for the third message.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;

namespace ReRowManagerDocumentUnit
{
	[TUnitName("ReRowManagerDocumentUnit")]
	public partial class TRowManagerErrorHandler : ErrorRegistrationUnit.IErrorSeeker
	{
		public void SeekErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ErrorRegistrationUnit.TTimePoint TimePoint)
		{
			// All flags start false, so when the storage unit or its AccountRowModelManager is
			// missing, all three statuses are still updated, each with a false flag.
			bool NotConnected = false;
			bool BalanceDiff = false;
			bool PostParentError = false;

			// The context is filled in place and passed by ref so FindMissingPostConnection can
			// write AccountName back for the third message.
			AuditContext Context = default(AuditContext);

			NavigationViewTypesUnit.TExecuteMvForm ExecuteMvForm;
			// A storage unit that is not a TAuditStorageUnit throws here. A null passes through
			// and is caught by the guard below.
			Context.AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

			if (Context.AuditStorageUnit != null && Context.AuditStorageUnit.AccountRowModelManager != null)
			{
				NotConnected = HasNotConnectedAccounts(ref Context);
				BalanceDiff = HasBalanceDifference(ref Context);
				// This check runs last because it is the only one that sets Context.AccountName.
				PostParentError = HasMissingPostConnection(ref Context);
			}

			// One navigation action object is built and passed to all three registrations.
			ExecuteMvForm = new NavigationViewTypesUnit.TExecuteMvForm("{C49DA2CE-2719-4155-B19A-8022D9DB08DA}");

			// The call is made on every run with the current flag, whether true or false.
			ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(Context.AuditStorageUnit, "{317D8C04-CE9A-4010-8E6D-450592220F8F}",
				"rowmanagermodel", NotConnected, ErrorRegistrationUnit.TValidationControlType.vcWarning,
				"Det finnes ikke tilknyttede konti i linjeinndelingen.",
				"Gå til linjeinndelingen og fanen \"Konto uten kobling\"", ExecuteMvForm);

			ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(Context.AuditStorageUnit, "{B0C846DB-5637-4922-8A3F-8618B40FCEE5}",
				"rowmanagermodel", BalanceDiff, ErrorRegistrationUnit.TValidationControlType.vcWarning,
				"Sum eiendeler - sum egenkapital og gjeld er ikke null",
				"Gå til Linjeinndeling Balansen for å sjekke differanser nederst i Linjeinndelingen", ExecuteMvForm);

			// When no account was flagged, AccountName keeps its default and the message ends
			// after the fixed prefix.
			ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(Context.AuditStorageUnit, "{D8E607D7-1BB3-4307-AE5A-5DE6B7AD76BB}",
				"rowmanagermodel", PostParentError, ErrorRegistrationUnit.TValidationControlType.vcWarning,
				"Kobling til Post/regnskapslinje i linjeinndelingen mangler for " + Context.AccountName,
				"Kobling til Post/regnskapslinje i linjeinndelingen mangler for ", ExecuteMvForm);
		}

		/// <summary>
		/// These object-model members only forward to TObjectHelper.
		/// </summary>
		public void Free() => TObjectHelper.Free(this);
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() => TObjectHelper.ClassType(this);
		[TMethod(4u)]
		public static string ClassName(RowManagerSelf Self) => TObjectHelper.ClassName(Self);
		[TMethod(4u)]
		public static bool ClassNameIs(RowManagerSelf Self, [In] string Name) =>
			TObjectHelper.ClassNameIs(Self, Name);
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(RowManagerSelf Self) =>
			TObjectHelper.ClassParent(Self);
		[TMethod(4u)]
		public static Type ClassInfo(RowManagerSelf Self) => TObjectHelper.ClassInfo(Self);
		[TMethod(4u)]
		public static bool InheritsFrom(RowManagerSelf Self, ClassReference AClass) =>
			TObjectHelper.InheritsFrom(Self, AClass);
		[TMethod(4u)]
		public static MemberInfo MethodAddress(RowManagerSelf Self, [In] string AName) =>
			TObjectHelper.MethodAddress(Self, AName);
		[TMethod(4u)]
		public static string MethodName(RowManagerSelf Self, MemberInfo ACode) =>
			TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) =>
			TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref object Message) =>
			TObjectHelper.Dispatch(this, ref Message);
		/// <summary>
		/// Forces the Units.ReRowManagerDocumentUnit class constructor to run before anything in
		/// this type is touched.
		/// </summary>
		static TRowManagerErrorHandler() => RuntimeHelpers.RunClassConstructor(typeof(Units.ReRowManagerDocumentUnit).TypeHandle);
		public TRowManagerErrorHandler()
		{
		}

		/// <summary>
		/// Returns true as soon as a not-connected account has values and is not internal. An empty
		/// list returns false. Example: for A (values, internal) then B (values, not internal), A
		/// sets Result true then false, and B sets it true and breaks.
		/// </summary>
		private static bool HasNotConnectedAccounts([In] ref AuditContext Context)
		{
			bool Result = false;
			RowAccountUnit.TRowAccount RowAccount;
			int i;
			SortedObjectListUnit.TSortedObjectList AccountList = Context.AuditStorageUnit.AccountRowModelManager.AccountList.GetNotConnected();
			for (i = 0; i < AccountList.Count; i++)
			{
				RowAccount = (RowAccountUnit.TRowAccount)AccountList.get_Items(i);
				// Result is overwritten on every pass, so an account without values leaves it
				// false and the loop continues.
				Result = RowAccount.Values.HasValues();
				if (Result)
				{
					// An internal account with values is ignored, and the scan moves on to the
					// next account.
					if (Context.AuditStorageUnit.AccountsManager.GetAccount(RowAccount.AccountId).GetInternal())
					{
						Result = false;
					}
					else
					{
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Compares the first-column totals of the two sum rows after rounding. When they do not
		/// cancel, it retries after taking the rounding line's amount off the first sum. Example:
		/// first 1000, second -1001 and rounding line -1 give a sum of -1. The first sum then
		/// becomes 1000 - (-1) = 1001, and 1001 + -1001 = 0, so the method returns false.
		/// </summary>
		private static bool HasBalanceDifference([In] ref AuditContext Context)
		{
			bool Result = false;
			CustomVisualRows.TCustomVisualRow CustomVisualRow, CustomVisualRow2, CustomVisualRow3;
			int i;
			double NetAmounts = 0, FirstBalanceSum, SecondBalanceSum;
			CustomVisualRows.TCustomVisualRow RoundLine = null;
			/* The sum must be changed due to round off */
			if (Context.AuditStorageUnit.BalanceSheetVisualRowManager.DataRowManager.UseRoundRow)
			{
				// The first parent row is searched only when the data row manager uses a round
				// row. The loop does not break, so if several children carry the caption, the last
				// one wins.
				CustomVisualRow2 = Context.AuditStorageUnit.BalanceSheetVisualRowManager.FindRow("{AFF595C1-1A22-453F-838F-E6278D977344}");
				if (CustomVisualRow2 != null)
				{
					for (i = 0; i < ((RowUnit.TRow)CustomVisualRow2).ChildCount; i++)
					{
						CustomVisualRow3 = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)CustomVisualRow2).get_Children(i);
						if (string.Equals(CustomVisualRow3.Caption, "Avrundingslinje"))
						{
							RoundLine = CustomVisualRow3;
						}
					}
				}
			}
			// The second parent row is searched whenever no rounding line has been found yet,
			// including when UseRoundRow is false.
			if (RoundLine == null)
			{
				CustomVisualRow2 = Context.AuditStorageUnit.BalanceSheetVisualRowManager.FindRow("{E54832C6-DC11-408C-9ADD-1E3D54761C13}");
				if (CustomVisualRow2 != null)
				{
					for (i = 0; i < ((RowUnit.TRow)CustomVisualRow2).ChildCount; i++)
					{
						CustomVisualRow3 = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)CustomVisualRow2).get_Children(i);
						if (string.Equals(CustomVisualRow3.Caption, "Avrundingslinje"))
						{
							RoundLine = CustomVisualRow3;
						}
					}
				}
			}
			if (RoundLine != null)
			{
				// Without a rounding line, NetAmounts stays 0, so any nonzero total of the two
				// sums counts as a difference.
				NetAmounts = (double)Elrevia.Delphi.Currency.op_Round(RoundLine.Values.get_Values(0));
			}
			FirstBalanceSum = 0;
			// A missing sum row counts as 0 in the comparison.
			CustomVisualRow = Context.AuditStorageUnit.BalanceSheetVisualRowManager.FindRow("SUM{63C25E58-29DA-42AF-A314-1275BA428194}");
			if (CustomVisualRow != null)
			{
				FirstBalanceSum = (double)Elrevia.Delphi.Currency.op_Round(CustomVisualRow.Values.get_Values(0));
			}
			SecondBalanceSum = 0;
			CustomVisualRow = Context.AuditStorageUnit.BalanceSheetVisualRowManager.FindRow("SUM{AA257EC3-36EF-4EFD-8D21-C0AF05A533D1}");
			if (CustomVisualRow != null)
			{
				SecondBalanceSum = (double)Elrevia.Delphi.Currency.op_Round(CustomVisualRow.Values.get_Values(0));
			}
			// The values were rounded through Currency.op_Round before being converted to double,
			// and the tests compare for exact zero.
			if (FirstBalanceSum + SecondBalanceSum != 0)
			{
				Result = true;
				FirstBalanceSum = FirstBalanceSum - NetAmounts;
				if (FirstBalanceSum + SecondBalanceSum == 0)
				{
					Result = false;
				}
			}
			return Result;
		}

		/// <summary>
		/// Scans the top-level children of the balance sheet root, then those of the income
		/// statement root. It stops at the first child whose subtree contains an account missing a
		/// post connection, so the income statement is not scanned once a balance row is flagged.
		/// Both roots are cast to TCustomVisualDataRow.
		/// </summary>
		private static bool HasMissingPostConnection([In] ref AuditContext Context)
		{
			CustomVisualRows.TCustomVisualRow Row;
			CustomVisualRows.TCustomVisualRow BalanceRoot;
			CustomVisualRows.TCustomVisualRow IncomeRoot;
			bool HasValues;
			int i;
			bool Result = false;
			bool ResultBool = false;
			BalanceRoot = (CustomVisualRows.TCustomVisualDataRow)Context.AuditStorageUnit.BalanceSheetVisualRowManager.Root;
			for (i = 0; i < ((RowUnit.TRow)BalanceRoot).ChildCount; i++)
			{
				Row = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)BalanceRoot).get_Children(i);
				// Data rows are always examined. Other rows are examined only when column 0 or
				// column 1 of their visual values is nonzero.
				HasValues = true;
				if (!(Row is CustomVisualRows.TCustomVisualDataRow))
				{
					HasValues = Row.VisualValues.get_Values(0) != 0 || Row.VisualValues.get_Values(1) != 0;
				}
				if (HasValues && FindMissingPostConnection(ref Context, ResultBool, Row))
				{
					Result = true;
				}
				if (Result)
				{
					return Result;
				}
			}
			// Reached only when no balance sheet row was flagged.
			IncomeRoot = (CustomVisualRows.TCustomVisualDataRow)Context.AuditStorageUnit.IncomeStatementVisualRowManager.Root;
			for (i = 0; i < ((RowUnit.TRow)IncomeRoot).ChildCount; i++)
			{
				Row = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)IncomeRoot).get_Children(i);
				HasValues = true;
				if (!(Row is CustomVisualRows.TCustomVisualDataRow))
				{
					HasValues = Row.VisualValues.get_Values(0) != 0 || Row.VisualValues.get_Values(1) != 0;
				}
				if (HasValues && FindMissingPostConnection(ref Context, ResultBool, Row))
				{
					Result = true;
				}
				if (Result)
				{
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Walks ChildRow's descendants and tests account rows (TVisualAccountRow or
		/// TSplitAccountRow) found at the fourth, fifth and sixth levels below it. An account row
		/// is not descended into further. A null ChildRow returns false. The walk does not stop at
		/// a match, so AccountName ends up holding the caption of the last flagged account in this
		/// subtree.
		/// </summary>
		private static bool FindMissingPostConnection([In] ref AuditContext Context, bool ResultBool, CustomVisualRows.TCustomVisualRow ChildRow)
		{
			CustomVisualRows.TCustomVisualRow FirstLevelRow, SecondLevelRow, ThirdLevelRow, FourthLevelRow, FifthLevelRow, SixthLevelRow;
			int i1, i2, i3, i4, i5, i6;
			bool Result = false;
			RowAttributeUnit.IRowAttribute RowAttribute;
			RowAttributeUnit.IRowAttribute RowAttribute2;
			RowAttributeUnit.IRowAttribute RowAttribute3;
			string PostId, PreviousPostId, PreviousPreviousPostId;
			if (ChildRow != null)
			{
				for (i1 = 0; i1 < ((RowUnit.TRow)ChildRow).ChildCount; i1++)
				{
					FirstLevelRow = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)ChildRow).get_Children(i1);
					for (i2 = 0; i2 < ((RowUnit.TRow)FirstLevelRow).ChildCount; i2++)
					{
						SecondLevelRow = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)FirstLevelRow).get_Children(i2);
						for (i3 = 0; i3 < ((RowUnit.TRow)SecondLevelRow).ChildCount; i3++)
						{
							ThirdLevelRow = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)SecondLevelRow).get_Children(i3);
							for (i4 = 0; i4 < ((RowUnit.TRow)ThirdLevelRow).ChildCount; i4++)
							{
								FourthLevelRow = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)ThirdLevelRow).get_Children(i4);
								// Because of the else order, the shallowest account
								// level wins on each pass.
								if (FourthLevelRow is AccountVisualRows.TVisualAccountRow || FourthLevelRow is SplitAccountRowAttributeUnit.TSplitAccountRow)
								{
									// The three lookups read the attribute with the fixed id from
									// the account row's parent, grandparent and great-grandparent.
									// At this level those are ThirdLevelRow, SecondLevelRow and
									// FirstLevelRow.
									RowAttribute = (((RowUnit.TRow)FourthLevelRow).Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
									RowAttribute2 = (((RowUnit.TRow)ThirdLevelRow).Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
									RowAttribute3 = (((RowUnit.TRow)ThirdLevelRow).Parent.Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
									// An account row is flagged only when its parent carries the
									// attribute.
									if (RowAttribute != null)
									{
										PostId = ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute.GetInstance()).PostId;
										// A missing attribute on the grandparent or
										// great-grandparent counts as a null post id.
										PreviousPostId = RowAttribute2 == null ? null : ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute2.GetInstance()).PostId;
										PreviousPreviousPostId = RowAttribute3 == null ? null : ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute3.GetInstance()).PostId;
										// An account is flagged only when none of the three
										// ancestors holds a non-empty PostId.
										if (string.IsNullOrEmpty(PostId) && string.IsNullOrEmpty(PreviousPreviousPostId) && string.IsNullOrEmpty(PreviousPostId))
										{
											Context.AccountName = FourthLevelRow.Caption;
											Result = true;
										}
									}
								}
								else
								for (i5 = 0; i5 < ((RowUnit.TRow)FourthLevelRow).ChildCount; i5++)
								{
									FifthLevelRow = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)FourthLevelRow).get_Children(i5);
									if (FifthLevelRow is AccountVisualRows.TVisualAccountRow || FifthLevelRow is SplitAccountRowAttributeUnit.TSplitAccountRow)
									{
										// At this level the parent, grandparent and
										// great-grandparent are FourthLevelRow, ThirdLevelRow and
										// SecondLevelRow.
										RowAttribute = (((RowUnit.TRow)FifthLevelRow).Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
										RowAttribute2 = (((RowUnit.TRow)FourthLevelRow).Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
										RowAttribute3 = (((RowUnit.TRow)FourthLevelRow).Parent.Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
										if (RowAttribute != null)
										{
											PostId = ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute.GetInstance()).PostId;
											PreviousPostId = RowAttribute2 == null ? null : ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute2.GetInstance()).PostId;
											PreviousPreviousPostId = RowAttribute3 == null ? null : ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute3.GetInstance()).PostId;
											if (string.IsNullOrEmpty(PostId) && string.IsNullOrEmpty(PreviousPreviousPostId) && string.IsNullOrEmpty(PreviousPostId))
											{
												Result = true;
												Context.AccountName = FifthLevelRow.Caption;
												Result = true;
											}
										}
									}
									else
									for (i6 = 0; i6 < ((RowUnit.TRow)FifthLevelRow).ChildCount; i6++)
									{
										SixthLevelRow = (CustomVisualRows.TCustomVisualRow)((RowUnit.TRow)FifthLevelRow).get_Children(i6);
										if (SixthLevelRow is AccountVisualRows.TVisualAccountRow || SixthLevelRow is SplitAccountRowAttributeUnit.TSplitAccountRow)
										{
											// At this level the parent, grandparent and
											// great-grandparent are FifthLevelRow, FourthLevelRow
											// and ThirdLevelRow.
											RowAttribute = (((RowUnit.TRow)SixthLevelRow).Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
											RowAttribute2 = (((RowUnit.TRow)FifthLevelRow).Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
											RowAttribute3 = (((RowUnit.TRow)FifthLevelRow).Parent.Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
											if (RowAttribute != null)
											{
												PostId = ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute.GetInstance()).PostId;
												PreviousPostId = RowAttribute2 == null ? null : ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute2.GetInstance()).PostId;
												PreviousPreviousPostId = RowAttribute3 == null ? null : ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)RowAttribute3.GetInstance()).PostId;
												if (string.IsNullOrEmpty(PostId) && string.IsNullOrEmpty(PreviousPreviousPostId) && string.IsNullOrEmpty(PreviousPostId))
												{
													Context.AccountName = SixthLevelRow.Caption;
													Result = true;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// The result is true if any account in the walk was flagged, even when later accounts
			// were not.
			return Result;
		}
	}
}
