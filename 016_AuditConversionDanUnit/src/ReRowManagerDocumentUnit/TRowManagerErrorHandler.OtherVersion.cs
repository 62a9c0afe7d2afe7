/*
 * Runs three balance and mapping checks over an audit storage and reports each result as a warning
 * through the shared TRegisterError instance. SeekErrors fills an AccountNameState, calls
 * HasNotConnectedAccounts, IsBalanceNotZero and HasAccountsWithoutPost, and then passes each flag
 * to UpdateErrorStatus with its message and one shared TExecuteMvForm. HasAccountsWithoutPost
 * walks the top-level rows of the balance sheet and then the income statement. It hands each row
 * to ChildHasAccountWithoutPost, which writes the caption of a flagged account into the state for
 * the third message.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using AccountVisualRows;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CustomDataRows;
using CustomRuntimeVisualRows;
using CustomVisualRows;
using ErrorRegistrationUnit;
using NavigationViewTypesUnit;
using RowAccountUnit;
using RowAttributeUnit;
using RowUnit;
using SortedObjectListUnit;
using SplitAccountRowAttributeUnit;
using WorkPageRowAttributeUnit;

namespace ReRowManagerDocumentUnit
{
	[TUnitName("ReRowManagerDocumentUnit")]
	public partial class TRowManagerErrorHandler : IErrorSeeker
	{
		public void SeekErrors(TBaseAppStorageUnit AppStorageUnit, TTimePoint TimePoint)
		{
			// The state goes by ref to every check, so the caption written deep inside
			// ChildHasAccountWithoutPost reaches the third message. If nothing is flagged,
			// AccountName keeps its default.
			AccountNameState State = default(AccountNameState);
			// A storage of another type makes this cast throw InvalidCastException; a null storage
			// passes and only causes the checks to be skipped.
			State.AuditStorageUnit = ((TAuditStorageUnit)(AppStorageUnit));
			TExecuteMvForm ExecuteForm = default(TExecuteMvForm);
			bool NotConnected = false;
			bool BalanceNotZero = false;
			bool MissingPost = false;
			// With no storage or no account row model manager, the three flags stay false, yet all
			// three status updates below still run.
			if (((State.AuditStorageUnit != null) && (State.AuditStorageUnit.AccountRowModelManager != null)))
			{
				// Only HasAccountsWithoutPost writes State.AccountName, and it runs last of the
				// three.
				NotConnected = HasNotConnectedAccounts(ref State);
				BalanceNotZero = IsBalanceNotZero(ref State);
				MissingPost = HasAccountsWithoutPost(ref State);
			}
			// One form object is created per call and shared by all three updates.
			ExecuteForm = new TExecuteMvForm("{C49DA2CE-2719-4155-B19A-8022D9DB08DA}");
			// Each call sends its flag under a fixed identifier string, whether the flag is true
			// or false.
			TRegisterError.GetInstance().UpdateErrorStatus(State.AuditStorageUnit, "{317D8C04-CE9A-4010-8E6D-450592220F8F}", "rowmanagermodel", NotConnected, TValidationControlType.vcWarning, "Der findes ikke tilknyttede konti i posttypeinddelingen.", "Gå til posttypeinddelingen og fanen \"Konti uden tilknytning\"", ExecuteForm);
			TRegisterError.GetInstance().UpdateErrorStatus(State.AuditStorageUnit, "{B0C846DB-5637-4922-8A3F-8618B40FCEE5}", "rowmanagermodel", BalanceNotZero, TValidationControlType.vcWarning, "Sum aktiver - sum egenkapital og gæld går ikke i nul", "Summen af aktiver og passiver ikke er ikke ens.\r\nKontroller at der ikke findes poster uden tilknytning, samt at der er foretaget disponering af årets resultat", ExecuteForm);
			// The account name is appended only to the first message text, not to the second.
			TRegisterError.GetInstance().UpdateErrorStatus(State.AuditStorageUnit, "{D8E607D7-1BB3-4307-AE5A-5DE6B7AD76BB}", "rowmanagermodel", MissingPost, TValidationControlType.vcWarning, "Kobling til post/regnskabslinje i posttypeinddelingen mangler for " + State.AccountName + "", "Kobling til post/regnskabslinje i posttypeinddelingen mangler for ", ExecuteForm);
		}

		/// <summary>
		/// Returns true only when some not-connected account has values and its account in
		/// AccountsManager is not internal. The loop breaks at the first such hit. Example: A
		/// (values, internal) gives true and then false, and B (no values) gives false, so the
		/// result is false. An empty list also gives false.
		/// </summary>
		private static bool HasNotConnectedAccounts(ref AccountNameState State)
		{
			bool Result = false;
			TSortedObjectList NotConnectedList = null;

			NotConnectedList = State.AuditStorageUnit.AccountRowModelManager.AccountList.GetNotConnected();
			for (Int32 Index = 0; Index <= NotConnectedList.Count - 1; Index++)
			{
				Result = ((TRowAccount)(NotConnectedList.get_Items(Index))).Values.HasValues();
				if (Result)
				{
					// An internal account with values is cleared and the search goes on, while a
					// non-internal one ends the loop with true.
					if (State.AuditStorageUnit.AccountsManager.GetAccount(((TRowAccount)(NotConnectedList.get_Items(Index))).AccountId).GetInternal())
						Result = false;
					else
						break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Sums are read from column 0 of two sum rows, and an absent row counts as 0. Example:
		/// assets 1000, liabilities -999 and rounding 1 give 1, then 999 - 999 = 0, so the result
		/// is false; with rounding 0 it is true. Both tests are exact double comparisons, so any
		/// nonzero residue counts.
		/// </summary>
		private static bool IsBalanceNotZero(ref AccountNameState State)
		{
			TCustomVisualRow SumRow = null;
			double AssetsSum = 0;
			double LiabilitiesSum = 0;
			TCustomVisualRow ChildRow = null;
			bool Result = false;
			TCustomVisualRow ParentRow = null;
			TCustomVisualRow RoundRow = null;
			double RoundValue = 0;

			// The rounding row is looked for only when the data row manager enables it and the
			// parent row exists. Otherwise RoundValue stays 0 and the second test repeats the
			// first.
			if (((TCustomDataRowManager)(((TCustomRuntimeVisualRowManager)(State.AuditStorageUnit.BalanceSheetVisualRowManager)).DataRowManager)).UseRoundRow)
			{
				ParentRow = ((TCustomVisualRowManager)(State.AuditStorageUnit.BalanceSheetVisualRowManager)).FindRow("{AFF595C1-1A22-453F-838F-E6278D977344}");
				if (ParentRow != null)
				{
					// If several children share the caption, the last match wins.
					for (Int32 Index = 0; Index <= ((TRow)(ParentRow)).ChildCount - 1; Index++)
					{
						ChildRow = ((TCustomVisualRow)(((TRow)(ParentRow)).get_Children(Index)));
						if (String.CompareOrdinal(ChildRow.Caption, "Afrundingslinje") == 0)
						{
							RoundRow = ChildRow;
						}
					}
				}
			}
			if (RoundRow != null)
			{
				RoundValue = ((double)(RoundRow.Values.get_Values(0)));
			}
			AssetsSum = 0;
			SumRow = ((TCustomVisualRowManager)(State.AuditStorageUnit.BalanceSheetVisualRowManager)).FindRow("SUM{03E4074E-A864-458A-B55C-231E2E402C2E}");
			if (SumRow != null)
			{
				AssetsSum = ((double)(SumRow.Values.get_Values(0)));
			}
			LiabilitiesSum = 0;
			SumRow = ((TCustomVisualRowManager)(State.AuditStorageUnit.BalanceSheetVisualRowManager)).FindRow("SUM{0CA80548-B02D-4526-B35B-C2FF35F8AA1F}");
			if (SumRow != null)
			{
				LiabilitiesSum = ((double)(SumRow.Values.get_Values(0)));
			}
			// The two totals balance when they cancel, so they carry opposite signs on a balanced
			// sheet.
			if ((AssetsSum + LiabilitiesSum) != 0)
			{
				Result = true;
				// Only the assets side is adjusted by the rounding value.
				AssetsSum = AssetsSum - RoundValue;
				if ((AssetsSum + LiabilitiesSum) == 0)
				{
					Result = false;
				}
			}
			return Result;
		}

		/// <summary>
		/// The balance sheet is searched first, and the income statement only when it gave no hit.
		/// Each loop breaks at the first top-level row that yields a hit, so AccountName comes from
		/// that row's subtree.
		/// </summary>
		private static bool HasAccountsWithoutPost(ref AccountNameState State)
		{
			TCustomVisualRow CheckRow = null;
			bool ShowRow = false;
			bool Result = false;
			TCustomVisualRow BalanceRoot = null;
			TCustomVisualRow IncomeRoot = null;

			BalanceRoot = ((TCustomVisualDataRow)(((TRowManager)(State.AuditStorageUnit.BalanceSheetVisualRowManager)).Root));
			for (Int32 Index = 0; Index <= ((TRow)(BalanceRoot)).ChildCount - 1; Index++)
			{
				// Each iteration checks child Index of the root.
				CheckRow = ((TCustomVisualRow)(((TRow)(BalanceRoot)).get_Children(Index)));
				ShowRow = true;
				// A data row is always searched. Any other row is searched only when its visual
				// value in column 0 or 1 is nonzero, so all-zero rows are skipped.
				if (!(CheckRow is TCustomVisualDataRow))
				{
					ShowRow = (CheckRow.VisualValues.get_Values(0) != (Currency)(0)) || (CheckRow.VisualValues.get_Values(1) != (Currency)(0));
				}
				if (ShowRow && ChildHasAccountWithoutPost(ref State, false, CheckRow))
					Result = true;
				if (Result)
					break;
			}
			if (!Result)
			{
				IncomeRoot = ((TCustomVisualDataRow)(((TRowManager)(State.AuditStorageUnit.IncomeStatementVisualRowManager)).Root));
				for (Int32 Index = 0; Index <= ((TRow)(IncomeRoot)).ChildCount - 1; Index++)
				{
					// Like the balance loop, this one checks each child of the root.
					CheckRow = ((TCustomVisualRow)(((TRow)(IncomeRoot)).get_Children(Index)));
					ShowRow = true;
					if (!(CheckRow is TCustomVisualDataRow))
					{
						ShowRow = (CheckRow.VisualValues.get_Values(0) != (Currency)(0)) || (CheckRow.VisualValues.get_Values(1) != (Currency)(0));
					}
					if (ShowRow && ChildHasAccountWithoutPost(ref State, false, CheckRow))
						Result = true;
					if (Result)
						break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Searches only the descendants four, five and six levels below ChildRow for account or
		/// split account rows. Account rows one to three levels down are never examined, and
		/// non-account rows at the sixth level are not descended into.
		/// </summary>
		private static bool ChildHasAccountWithoutPost(ref AccountNameState State, bool ResultBool, TCustomVisualRow ChildRow)
		{
			bool Result = false;
			TCustomVisualRow FirstRow = null;
			TCustomVisualRow SecondRow = null;
			TCustomVisualRow ThirdRow = null;
			TCustomVisualRow FourthRow = null;
			TCustomVisualRow FifthRow = null;
			TCustomVisualRow SixthRow = null;
			IRowAttribute RowAttribute = null;
			IRowAttribute ParentAttribute = null;
			IRowAttribute GrandParentAttribute = null;
			String PostId = "";
			String ParentPostId = "";
			String GrandParentPostId = "";

			if (ChildRow != null)
			{
				for (Int32 FirstIndex = 0; FirstIndex <= ((TRow)(ChildRow)).ChildCount - 1; FirstIndex++)
				{
					FirstRow = ((TCustomVisualRow)(((TRow)(ChildRow)).get_Children(FirstIndex)));
					for (Int32 SecondIndex = 0; SecondIndex <= ((TRow)(FirstRow)).ChildCount - 1; SecondIndex++)
					{
						SecondRow = ((TCustomVisualRow)(((TRow)(FirstRow)).get_Children(SecondIndex)));
						for (Int32 ThirdIndex = 0; ThirdIndex <= ((TRow)(SecondRow)).ChildCount - 1; ThirdIndex++)
						{
							ThirdRow = ((TCustomVisualRow)(((TRow)(SecondRow)).get_Children(ThirdIndex)));
							for (Int32 FourthIndex = 0; FourthIndex <= ((TRow)(ThirdRow)).ChildCount - 1; FourthIndex++)
							{
								FourthRow = ((TCustomVisualRow)(((TRow)(ThirdRow)).get_Children(FourthIndex)));
								// The checks are tested in order, fourth row, then fifth, then
								// sixth. An account row at the shallowest level is checked and
								// not descended into.
								if (((FourthRow is TVisualAccountRow) || (FourthRow is TSplitAccountRow)))
								{
									// For an account row, the three attributes come from its
									// parent, grandparent and great-grandparent, not from the
									// account row itself. One shared id selects the attribute in
									// each lookup.
									RowAttribute = (((TRow)(FourthRow)).Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
									ParentAttribute = (((TRow)(ThirdRow)).Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
									GrandParentAttribute = (((TRow)(ThirdRow)).Parent.Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
									// A parent or grandparent without the attribute counts as
									// having no PostId.
									if (RowAttribute != null)
									{
										// When the account's direct parent lacks the attribute,
										// the account is skipped whatever its higher ancestors
										// hold.
										PostId = ((TWorkPageRowAttribute)(RowAttribute.GetInstance())).PostId;
										ParentPostId = ParentAttribute == null ? null : ((TWorkPageRowAttribute)(ParentAttribute.GetInstance())).PostId;
										GrandParentPostId = GrandParentAttribute == null ? null : ((TWorkPageRowAttribute)(GrandParentAttribute.GetInstance())).PostId;
										// An account is flagged only when all three PostIds are
										// null or empty, so a PostId on any one of the three
										// ancestors clears it.
										if (String.IsNullOrEmpty(PostId) && String.IsNullOrEmpty(GrandParentPostId) && String.IsNullOrEmpty(ParentPostId))
										{
											// Result is never reset and no loop breaks, so the
											// walk goes on and AccountName ends as the caption of
											// the last flagged account in traversal order.
											// Example: if X at level four and later Y at level six
											// are both flagged, the name is Y.
											State.AccountName = FourthRow.Caption;
											Result = true;
										}
									}
								}
								else
								for (Int32 FifthIndex = 0; FifthIndex <= ((TRow)(FourthRow)).ChildCount - 1; FifthIndex++)
								{
									// The fifth-level check mirrors the fourth, with the
									// attributes read one level deeper.
									FifthRow = ((TCustomVisualRow)(((TRow)(FourthRow)).get_Children(FifthIndex)));
									if (((FifthRow is TVisualAccountRow) || (FifthRow is TSplitAccountRow)))
									{
										RowAttribute = (((TRow)(FifthRow)).Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
										ParentAttribute = (((TRow)(FourthRow)).Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
										GrandParentAttribute = (((TRow)(FourthRow)).Parent.Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
										if (RowAttribute != null)
										{
											PostId = ((TWorkPageRowAttribute)(RowAttribute.GetInstance())).PostId;
											ParentPostId = ParentAttribute == null ? null : ((TWorkPageRowAttribute)(ParentAttribute.GetInstance())).PostId;
											GrandParentPostId = GrandParentAttribute == null ? null : ((TWorkPageRowAttribute)(GrandParentAttribute.GetInstance())).PostId;
											if (String.IsNullOrEmpty(PostId) && String.IsNullOrEmpty(GrandParentPostId) && String.IsNullOrEmpty(ParentPostId))
											{
												State.AccountName = FifthRow.Caption;
												Result = true;
											}
										}
									}
									else
									for (Int32 SixthIndex = 0; SixthIndex <= ((TRow)(FifthRow)).ChildCount - 1; SixthIndex++)
									{
										// At the sixth level an account row is checked the same
										// way, and any other row ends the descent.
										SixthRow = ((TCustomVisualRow)(((TRow)(FifthRow)).get_Children(SixthIndex)));
										if (((SixthRow is TVisualAccountRow) || (SixthRow is TSplitAccountRow)))
										{
											RowAttribute = (((TRow)(SixthRow)).Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
											ParentAttribute = (((TRow)(FifthRow)).Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
											GrandParentAttribute = (((TRow)(FifthRow)).Parent.Parent as TCustomVisualRow).RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
											if (RowAttribute != null)
											{
												PostId = ((TWorkPageRowAttribute)(RowAttribute.GetInstance())).PostId;
												ParentPostId = ParentAttribute == null ? null : ((TWorkPageRowAttribute)(ParentAttribute.GetInstance())).PostId;
												GrandParentPostId = GrandParentAttribute == null ? null : ((TWorkPageRowAttribute)(GrandParentAttribute.GetInstance())).PostId;
												if (String.IsNullOrEmpty(PostId) && String.IsNullOrEmpty(GrandParentPostId) && String.IsNullOrEmpty(ParentPostId))
												{
													State.AccountName = SixthRow.Caption;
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
			// True when at least one account was flagged anywhere in the subtree.
			return Result;
		}

		/// <summary>
		/// Free and the members below forward to TObjectHelper. The static ones take a class
		/// reference as Self and cast it to ObjectClassRef.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free((Object)(this));
		}

		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType((Object)(this));
		}

		[TMethod(4u)]
		public static String ClassName(RowManagerErrorHandlerRef Self)
		{
			return TObjectHelper.ClassName((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static bool ClassNameIs(RowManagerErrorHandlerRef Self, [In]String Name)
		{
			return TObjectHelper.ClassNameIs((ObjectClassRef)(Self), Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(RowManagerErrorHandlerRef Self)
		{
			return TObjectHelper.ClassParent((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static Type ClassInfo(RowManagerErrorHandlerRef Self)
		{
			return TObjectHelper.ClassInfo((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static bool InheritsFrom(RowManagerErrorHandlerRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((ObjectClassRef)(Self), AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(RowManagerErrorHandlerRef Self, [In]String AName)
		{
			return TObjectHelper.MethodAddress((ObjectClassRef)(Self), AName);
		}

		[TMethod(4u)]
		public static String MethodName(RowManagerErrorHandlerRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ObjectClassRef)(Self), ACode);
		}

		public Object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}		
	}
}
